/*
 * Builds SQL Server connection strings from records supplied by the server component and keeps
 * them in a shared static cache keyed by a coded string. It validates system and company ids
 * against that cache and rescales raw stored numbers for display. Init must run first, because it
 * stores the server component and fills the cache that every lookup and the licence check read.
 * Company entries are keyed as "C" plus the two-digit system id plus the company id, and the
 * system database is the entry keyed "S".
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalreZa.Helpers
{
    public class OperaServiceHelper : IOperaServiceHelper
    {
        /// <summary>
        /// Pairs the key from one server record with the connection string built from that record's
        /// other fields; both are fixed at construction.
        /// </summary>
        private class DbConnectionStringCacheItem
        {
            public string SysCo { get; init; }
            public string ConnectionString { get; init; }

            public DbConnectionStringCacheItem(string sysCo, string sqlServerName, string sqlDatabaseName, string useSqlSecurity, string sqlUserName, string sqlPassword)
            {
                SysCo = sysCo;
                ConnectionString = $"Data Source={sqlServerName};" +
                    $"Initial Catalog={sqlDatabaseName};" +
                    $"Integrated Security=True;" +
                    $"Integrated Security=SSPI;" +
                    $"MultipleActiveResultSets=True;" +
                    $"trusted_connection=true;" +
                    $"TrustServerCertificate=True;" +
                    $"Encrypt=false" +
                    // A database kept with SQL security is joined with its own login (later keywords win).
                    (bool.TryParse(useSqlSecurity, out bool sqlSecurity) && sqlSecurity ? $";Integrated Security=False;User ID={sqlUserName};Password={sqlPassword}" : "");
            }
        }

        /// <summary>
        /// Filled only by Init. Lookups take the first matching key, so calling Init again appends
        /// duplicates that are never returned.
        /// </summary>
        private static List<DbConnectionStringCacheItem> DbConnectionStringCache = new List<DbConnectionStringCacheItem>();
        private static DataConnectorServices.ISEServerComms _seServerComms;

        private const string AllowedCompanyCodes = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        #region On Start Up. Any initial stuff required can be called here
        public void Init(DataConnectorServices.ISEServerComms seServerComms)
        {
            _seServerComms = seServerComms;

            string[] cons = _seServerComms.GetDBConnections();
            foreach (string con in cons)
            {
                // Each record must hold at least six "|"-separated parts: key, server, database,
                // SQL-security flag, user name, password. Fewer parts throw
                // IndexOutOfRangeException.
                string[] conparts = con.Split("|");
                DbConnectionStringCache.Add(
                    new DbConnectionStringCacheItem(conparts[0], conparts[1], conparts[2], conparts[3], conparts[4], conparts[5])
                );
            }
        }
        #endregion

        #region GetConnectionString
        /// <summary>
        /// Checks whether the server component reports an activated licence.
        /// </summary>
        /// <returns>true if activated, false if not.</returns>
        public static bool IsValidDCLicense()
        {
            return _seServerComms.IsActivated(true);
        }

        public static bool IsViableCompany(string systemId, string companyId)
        {
            string target = MakeCompanyCodeString(systemId, companyId);
            return DbConnectionStringCache.Exists(d => d.SysCo == target);
        }

        public static string GetCompanyConnectionString(string systemId, string companyId)
        {
            string target = MakeCompanyCodeString(systemId, companyId);
            if (IsViableCompany(systemId, companyId))
            {
                return DbConnectionStringCache.First(d => d.SysCo == target).ConnectionString;
            }

            return null;
        }

        public static string GetSystemConnectionString()
        {
            return DbConnectionStringCache.First(d => d.SysCo == "S").ConnectionString;
        }

        /// <summary>
        /// Example: system "1" and company "A" give "C01A".
        /// </summary>
        public static string MakeCompanyCodeString(string systemId, string companyId)
        {
            return "C" + systemId.PadLeft(2, '0') + companyId;
        }

        public static string MakeSystemCodeString(string systemId)
        {
            return "S" + systemId.PadLeft(2, '0');
        }
        #endregion
        #region Format* Functions

        /// <summary>
        /// Formats raw Value field to 2dp monetary with/without the implicit value.
        /// </summary>
        public static decimal PgfnFormatVal(decimal rawVal, string check, decimal firstDps, decimal secondDps) =>
            rawVal * ScaleDecimal(String.IsNullOrEmpty(check) ? secondDps : firstDps);

        /// <summary>
        /// Turns a count of implied decimal places into a multiplier. For example, 3 gives .001, so
        /// raw 12345 becomes 12.345, and 2 or any unlisted value gives .01. PgfnFormatVal uses
        /// secondDps when check is null or empty, and firstDps otherwise.
        /// </summary>
        static decimal ScaleDecimal(decimal dps)
        {
            switch (dps)
            {
                case 0:
                    return 1.000000m;
                case 1:
                    return .100000m;
                case 3:
                    return .001000m;
                case 4:
                    return .000100m;
                case 5:
                    return .000010m;
                case 6:
                    return .000001m;
                default: // 2
                    return .010000m;
            }
        }

        /// <summary>
        /// Formats raw Qty field to 2dp fixed point with/without factoring.
        /// </summary>
        public static string PgfnFormatQty(decimal rawQty, string factDp, decimal factor, decimal dps) =>
            factDp == "F" ? FormatFactoredQty(rawQty, factor) : FormatDecimalQty(rawQty, dps);

        /// <summary>
        /// Divides by ten to the power dps and prints exactly dps decimals, so raw 12345 with dps 2
        /// gives "123.45".
        /// </summary>
        static string FormatDecimalQty(decimal rawQty, decimal dps) => 
            ((double)rawQty / Math.Pow(10, (double)dps)).ToString($"F{(int)dps}");

        /// <summary>
        /// Splits a quantity into whole units and remainder. For example, raw 149 with factor 12
        /// gives "12/05". Adding 1000000 pads the remainder with leading zeros, and the substring
        /// keeps ceil(log10(factor)) digits, which is two for factor 100. A negative raw value only
        /// adds a leading "-". Factor must be nonzero.
        /// </summary>
        static string FormatFactoredQty(decimal rawQty, decimal factor) =>
            (rawQty >= 0 ? String.Empty : "-") +
            Math.Floor(Math.Abs(rawQty) / factor).ToString() +
            "/" +
            ((int)(Math.Abs(rawQty) % factor + 1000000)).ToString().Substring(7 - (int)Math.Ceiling(Math.Log10((double)factor)));
        #endregion

        /// <summary>
        /// Checks the ids' shape before the cache lookup. The system id must be one or two
        /// characters that parse to a non-negative integer. The company id must be exactly one
        /// character from AllowedCompanyCodes, so lowercase letters are rejected.
        /// </summary>
        internal static bool PrevalidateIds(string systemid, string companyid)
        {
            if (String.IsNullOrEmpty(systemid) || String.IsNullOrEmpty(companyid)) return false;

            if (systemid.Length > 2 || companyid.Length > 1) return false;
            if (!AllowedCompanyCodes.Contains(companyid)) return false;

            int parsedSysId;
            bool parsedOK = int.TryParse(systemid, out parsedSysId);
            if (!parsedOK || parsedSysId < 0) return false;

            return IsViableCompany(systemid, companyid);
        }
    }
}
