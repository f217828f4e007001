/*
 * Copies the system database's payroll rate tables into one company, threading a single
 * SimpleMessage through every step so that the first failure stops the rest and supplies the
 * returned text. The company code is read from the request, both ORM contexts are opened, and
 * seven system tables and seven company tables are locked before any data moves. A loop over
 * _rateTables then calls ReplaceTableValues on plain database connections, sharing one nextIds
 * list that UpdateNextIds applies afterwards through the company context. Locks are released and
 * contexts disposed once the steps end, and the success text is set last.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.Collections.Generic;

namespace OperaServiceHelpers
{
    public partial class Opera_PostC_UpdatePayrollRates
    {
        /// <summary>
        /// The statutory rate tables of the system database and the company tables they are
        /// deployed to, as source / destination table names.
        /// </summary>
        private static readonly KeyValuePair<string, string>[] _rateTables = new KeyValuePair<string, string>[]
        {
            new KeyValuePair<string, string>("frwnitb", "wnitb"),
            new KeyValuePair<string, string>("frwpaye", "wpaye"),
            new KeyValuePair<string, string>("frwpayec", "wpayec"),
            new KeyValuePair<string, string>("frwpayes", "wpayes"),
            new KeyValuePair<string, string>("frwssmp", "wssmp"),
            new KeyValuePair<string, string>("frwsspt", "wsspt")
        };

        /// <summary>
        /// Deploys the system's payroll rates to one company: the rate tables are replaced from
        /// the system's, their next ids recorded, and the miscellaneous statutory settings merged
        /// into the payroll options. Every step runs only while the result is still successful.
        /// </summary>
        private SimpleMessage ProcessCompany(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects, SimpleMessage result)
        {
            // The cast assumes details is a NamedStringsMessage; any other message type throws
            // here, before any context is opened or any table is locked.
            string companyCode = ((NamedStringsMessage)details).GetItem(CommandParameters.DatabaseKeys);
            // Both contexts start as null so the null-conditional unlock and dispose calls at the
            // end skip a context whose open step never ran or failed.
            CompanyDatabase companyDb = null;
            SystemDatabase systemDb = null;

            // The context is passed by ref so the helper can assign it; the returned result
            // replaces the current one.
            result = OpenCompanyContext(ref companyDb, companyCode, coreObjects, result);
            if (result.Success)
                result = OpenSystemContext(ref systemDb, coreObjects, result);
            if (result.Success)
                result = LockSystemTables(systemDb, result, SystemTables.PayrollNationalInsuranceRatesAndBands, SystemTables.PayrollPAYERates,
                                          SystemTables.PayrollWelshPAYERates, SystemTables.PayrollScottishPAYERates, SystemTables.PayrollStatutoryPaymentSettings,
                                          SystemTables.PayrollSSPRatesAndBands, SystemTables.MiscellaneousStatutorySettings);
            // The company tables take an exclusive lock. Both sets of locks are held across the
            // copy, the next-id update and the merge, and are released only at the end.
            if (result.Success)
                result = LockCompanyTables(companyDb, result, TableLockingMode.Exclusive, CompanyTables.PayrollNiTables, CompanyTables.PayrollTaxTable1s,
                                           CompanyTables.PayrollWelshTaxTables, CompanyTables.PayrollScottishTaxTables, CompanyTables.PayrollSspSmpParameters,
                                           CompanyTables.PayrollSspTables, CompanyTables.PayrollOptions);

            if (result.Success)
            {
                var nextIds = new List<KeyValuePair<string, int>>();
                try
                {
                    // The rows are copied over raw connections rather than through the ORM
                    // contexts. The using blocks close both connections even when a copy throws.
                    using (var source = GetDatabaseConnection(coreObjects.Databases.GetOperaSystemConnectionString("0")))
                    using (var destination = GetDatabaseConnection(coreObjects.Databases.GetOperaCompanyConnectionString(companyCode)))
                    {
                        // An exception in any table ends the loop, skips the remaining tables, and
                        // also skips the next-id update and the merge.
                        foreach (var table in _rateTables)
                            ReplaceTableValues(source, table.Key, destination, table.Value, nextIds);
                    }
                }
                catch (Exception ex)
                {
                    // The exception becomes a failed result instead of propagating, so control
                    // still reaches the unlock and dispose calls below.
                    result.Success = false;
                    result.MessageText = "Unable to deploy payroll rates to company " + companyCode + ". Reason: " + ex.Message;
                }

                // nextIds is applied only after every table in _rateTables has been copied without
                // an exception.
                if (result.Success)
                    result = UpdateNextIds(nextIds, companyDb, coreObjects, result);
                if (result.Success)
                    result = MergeMiscellaneousStatutorySettings(systemDb, companyDb, coreObjects, result);
            }

            // Tables are unlocked before their contexts are disposed, with the company side first.
            companyDb?.UnlockAllTables();
            systemDb?.UnlockAllTables();
            companyDb?.Dispose();
            systemDb?.Dispose();

            // This overwrites any text earlier helpers set. On failure, the text from the step
            // that failed is kept, because every later step is skipped.
            if (result.Success)
                result.MessageText = "Payroll rates deployed to company " + companyCode;

            return result;
        }
    }
}
