using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Pegasus.Opera3SE.OperaDips.DipUtils
{
    /// <summary>
    /// Written here from its callers (no file held it): the shared helpers of the processes, for
    /// progress, database contexts, strings and nominal account period balances.
    /// </summary>
    public static class DipUtil
    {
        /// <summary>
        /// The core objects of the last GetSystemContext call; the system lookups that take only a
        /// company id read the system database through them.
        /// </summary>
        private static ICoreObjects _coreObjects;

        /// <summary>
        /// Each progress update is also written to the trace log with a millisecond timestamp;
        /// with suppressProgressUpdates it is only logged, not sent.
        /// </summary>
        public static void SendProgressUpdate(ICoreObjects coreObjects, CommonRequestHeader requestHeader, ProgressMessage progressMessage, bool suppressProgressUpdates = false)
        {
            coreObjects.Logging.WriteTrace(string.Format("{0} Progress: Bar1Max = {1}, Bar1Current = {2}, Bar2Max = {3}, Bar2Current = {4}, Ongoing = {5}, Success = {6}, Text1 = {7}, Text2 = {8}.",
                                                         DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"),
                                                         progressMessage.Bar1Max,
                                                         progressMessage.Bar1Current,
                                                         progressMessage.Bar2Max,
                                                         progressMessage.Bar2Current,
                                                         progressMessage.Ongoing,
                                                         progressMessage.Success,
                                                         progressMessage.MessageText1,
                                                         progressMessage.MessageText2));

            if (!suppressProgressUpdates)
            {
                coreObjects.InternalMessaging.SendProgress(requestHeader, progressMessage, false);
            }
        }

        /// <summary>
        /// Like the processes' own IsUserStillConnected: whether the user's session still exists.
        /// </summary>
        public static bool IsUserStillConnected(ICoreObjects coreObjects, string userSessionId)
        {
            return coreObjects.Sessions.UserSessionExists(userSessionId);
        }

        public static int SaveChanges(DbContext context)
        {
            return context.SaveChanges();
        }

        /// <summary>
        /// Opens the system database; throws with the context's last exception when it cannot.
        /// </summary>
        public static SystemDatabase GetSystemContext(ICoreObjects coreObjects)
        {
            var systemContext = new SystemDatabase(coreObjects);
            if (!systemContext.OpenDatabase())
            {
                throw new Exception(string.Format("Could not open system database. ExceptionType:{0}, Message:{1}, Details:{2}.", systemContext.LastException?.ExceptionType, systemContext.LastException?.Message, systemContext.LastException?.Details));
            }
            _coreObjects = coreObjects;
            return systemContext;
        }

        /// <summary>
        /// Opens the company database of the given system and company and tracks the connection
        /// against the session and correlation of the request; throws when it cannot be opened.
        /// </summary>
        public static CompanyDatabase GetCompanyContext(ICoreObjects CoreObjects, int targetSystemId, string targetCompanyCode, string userSessionId, string correlationId, string sourceProcessName)
        {
            var companyContext = new CompanyDatabase(CoreObjects);
            if (!companyContext.OpenDatabase(targetSystemId, targetCompanyCode))
            {
                throw new Exception(string.Format("Could not open company database. SystemId={0}, CompanyId={1}, ExceptionType:{2}, Message:{3}, Details:{4}.", targetSystemId, targetCompanyCode, companyContext.LastException?.ExceptionType, companyContext.LastException?.Message, companyContext.LastException?.Details));
            }
            CoreObjects.Databases.TrackCommandDataConnection(string.Format("C{0:D2}{1}", targetSystemId, targetCompanyCode), userSessionId, correlationId, null, sourceProcessName);
            return companyContext;
        }

        /// <summary>
        /// Random upper-case letters and digits, as used for posting ids.
        /// </summary>
        public static string GetUniqueString(int maxSize)
        {
            char[] characters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890".ToCharArray();
            byte[] randomBytes = new byte[maxSize];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetNonZeroBytes(randomBytes);
            }
            StringBuilder result = new StringBuilder(maxSize);
            foreach (byte randomByte in randomBytes)
            {
                result.Append(characters[randomByte % characters.Length]);
            }
            return result.ToString();
        }

        public static string GetSpaces(int count)
        {
            return new string(' ', count);
        }

        public static bool ValidateDate(string date)
        {
            return DateTime.TryParse(date, out _);
        }

        /// <summary>
        /// Like FoxPro VAL(): the number at the start of the text, or 0 when there is none.
        /// </summary>
        public static double Val(string text)
        {
            if (string.IsNullOrEmpty(text)) return 0;
            string trimmed = text.Trim();
            int length = 0;
            while (length < trimmed.Length && (char.IsDigit(trimmed[length]) || (length == 0 && (trimmed[0] == '-' || trimmed[0] == '+')) || trimmed[length] == '.'))
            {
                length++;
            }
            double value;
            return double.TryParse(trimmed.Substring(0, length), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// The digits in the text as a number, e.g. "28 Days" gives 28; 0 when there are none.
        /// </summary>
        public static int GetNumberFromString(string text)
        {
            string digits = new string((text ?? string.Empty).Where(char.IsDigit).ToArray());
            int number;
            return int.TryParse(digits, out number) ? number : 0;
        }

        /// <summary>
        /// The search keys of a description: "#" then the first four words, each cut to the four
        /// characters of a key field, joined by "#" (a word that is not there gives an empty key).
        /// With upperCase the keys are in capitals.
        /// </summary>
        public static string GenerateKeys(string description, bool upperCase)
        {
            string[] words = (description ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            StringBuilder keys = new StringBuilder();
            for (int i = 0; i < 4; i++)
            {
                string key = i < words.Length ? words[i] : string.Empty;
                if (key.Length > 4) key = key.Substring(0, 4);
                keys.Append('#').Append(upperCase ? key.ToUpper() : key);
            }
            return keys.ToString();
        }

        /// <summary>
        /// A quantity as the documents show it: plain, to the profile's decimals, for a decimal
        /// profile or none; "packs/units" for a factor profile, e.g. 22 with factor 6 gives "3/4".
        /// </summary>
        public static string ApplyFactorToQuantity(decimal quantity, string stockProfileCode, decimal decimalsQuantity, string foreignDecimalOrFactor, decimal rateFactor)
        {
            if (string.IsNullOrEmpty(stockProfileCode) || foreignDecimalOrFactor == "D" || rateFactor == 0)
            {
                return Math.Round(quantity, (int)decimalsQuantity).ToString("F" + (int)decimalsQuantity, CultureInfo.InvariantCulture);
            }
            int primary = (int)Math.Truncate(quantity / rateFactor);
            int secondary = (int)(quantity - primary * rateFactor);
            return string.Format("{0}/{1}", primary, secondary);
        }

        /// <summary>
        /// How many periods lie between the record's date and the cut-off date: calendar months
        /// when the periods are monthly, otherwise blocks of periodDays days counted back from the
        /// period end date. A record with no date is 0 periods old.
        /// </summary>
        public static int GetRecordAge(DateTime? recordDate, DateTime cutOffDate, DateTime periodEndDate, int periodDays, bool isPeriodMonthly)
        {
            if (!recordDate.HasValue) return 0;
            if (isPeriodMonthly || periodDays <= 0)
            {
                return (cutOffDate.Year * 12 + cutOffDate.Month) - (recordDate.Value.Year * 12 + recordDate.Value.Month);
            }
            int recordPeriodsBack = (int)Math.Floor((periodEndDate.Date - recordDate.Value.Date).TotalDays / periodDays);
            int cutOffPeriodsBack = (int)Math.Floor((periodEndDate.Date - cutOffDate.Date).TotalDays / periodDays);
            return recordPeriodsBack - cutOffPeriodsBack;
        }

        public static NominalTranDetail CopyNominalTransactionDetail(NominalTranDetail source, NominalTranDetail target)
        {
            source.CopyRecord().Into(target);
            return target;
        }

        public static decimal GetNominalAccountBalancePeriod(NominalAccount account, decimal period) => GetPeriodValue(account, "BalancePeriod", period);
        public static void SetNominalAccountBalancePeriod(NominalAccount account, decimal period, decimal value) => SetPeriodValue(account, "BalancePeriod", period, value);
        public static decimal GetNominalAccountForeignBalancePeriod(NominalAccount account, decimal period) => GetPeriodValue(account, "ForeignBalancePeriod", period);
        public static void SetNominalAccountForeignBalancePeriod(NominalAccount account, decimal period, decimal value) => SetPeriodValue(account, "ForeignBalancePeriod", period, value);
        public static decimal GetNominalAccountBalanceLastYearPeriod(NominalAccount account, decimal period) => GetPeriodValue(account, "BalanceLastYearPeriod", period);
        public static void SetNominalAccountBalanceLastYearPeriod(NominalAccount account, decimal period, decimal value) => SetPeriodValue(account, "BalanceLastYearPeriod", period, value);
        public static decimal GetNominalAccountForeignBalanceLastYearPeriod(NominalAccount account, decimal period) => GetPeriodValue(account, "ForeignBalanceLastYearPeriod", period);
        public static void SetNominalAccountForeignBalanceLastYearPeriod(NominalAccount account, decimal period, decimal value) => SetPeriodValue(account, "ForeignBalanceLastYearPeriod", period, value);

        /// <summary>
        /// The account holds one balance member per period, e.g. BalancePeriod1 to BalancePeriod24.
        /// </summary>
        private static decimal GetPeriodValue(NominalAccount account, string prefix, decimal period)
        {
            return (decimal)PeriodProperty(prefix, period).GetValue(account);
        }

        private static void SetPeriodValue(NominalAccount account, string prefix, decimal period, decimal value)
        {
            PeriodProperty(prefix, period).SetValue(account, value);
        }

        private static System.Reflection.PropertyInfo PeriodProperty(string prefix, decimal period)
        {
            var property = typeof(NominalAccount).GetProperty(prefix + ((int)period).ToString(CultureInfo.InvariantCulture));
            if (property == null)
            {
                throw new ArgumentOutOfRangeException(nameof(period), period, "No such nominal account period.");
            }
            return property;
        }

        public static bool GetSystemIsProjectActivated(string companyId) => ReadCompanyControl(companyId, c => c.AdvanceNominalProject);
        public static bool GetSystemIsDepartmentActivated(string companyId) => ReadCompanyControl(companyId, c => c.AdvanceNominalJob);
        public static bool GetSystemIsCostCentreActivated(string companyId) => ReadCompanyControl(companyId, c => c.CostCentres);

        public static string GetSystemProjectCustomDescription() => ReadPreference(p => p.AdvnlProjectDescription);
        public static string GetSystemDeptartmentCustomDescription() => ReadPreference(p => p.AdvnlDeptDescription);

        private static bool ReadCompanyControl(string companyId, Func<Data.OperaORM.System.Models.SystemCompanyControl, bool> read)
        {
            using (var systemContext = GetSystemContext(_coreObjects))
            {
                var company = systemContext.SystemCompanyControls.AsNoTracking().FirstOrDefault(c => c.CompanyId == companyId);
                return company != null && read(company);
            }
        }

        private static string ReadPreference(Func<Data.OperaORM.System.Models.SystemPreference, string> read)
        {
            using (var systemContext = GetSystemContext(_coreObjects))
            {
                var preference = systemContext.SystemPreferences.AsNoTracking().FirstOrDefault();
                return preference == null ? string.Empty : (read(preference) ?? string.Empty).Trim();
            }
        }
    }
}
