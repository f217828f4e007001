/*
 * Adds a sales debt management options record to each named company database that has none,
 * copying its values from that company's first sales options record. The work happens in
 * ExecuteHelper; Execute returns success without opening any database. ExecuteHelper acts only
 * when the activation flags contain a specific key. It splits DatabaseKeys on commas and runs
 * ProcessCompany for each code, and every company writes into one shared result whose text each
 * step overwrites. GetNumberOfLevels derives the level count from which letter day values are
 * positive.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.IMS.Messages;

namespace OperaServiceHelpers
{
    //This helper is used to perform a task after the completion of post update tasks
    [Export(typeof(IServerHelper))]
    //Change the ServerHelper name to a removed/renamed helper to create space for helpers to be added in the future
    [ServerHelper(Name = "Opera.PostC.UpdateSLADLOpts", Description = "Post-Update for Company - UpdateSLADLOpts",
        SequenceName = "PostCompanyUpdate", SequenceOrder = 1000)]
    public class Opera_PostC_UpdateSLADLOpts : IServerHelper
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            return new SimpleMessage { Success = true };
        }

        public MessageBase ExecuteHelper(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var result = new SimpleMessage { Success = true };

            try
            {
                // Without that activation flag nothing is processed, and the result keeps Success
                // true with no message text.
                if (coreObjects.Activation.GetFlags().ContainsKey("M["))
                {
                    string databaseKeys = ((NamedStringsMessage)details).GetItem("DatabaseKeys");
                    string comp = string.Empty;
                    // A value such as "A,B" processes A and then B. A value without a comma,
                    // including an empty string, is treated as a single company code.
                    if (databaseKeys.Contains(","))
                    {
                        foreach(string c in databaseKeys.Split(','))
                        {
                            comp = c;
                            ProcessCompany(header, details, coreObjects, result, comp);
                        }
                    }
                    else
                    {
                        comp = databaseKeys;
                        ProcessCompany(header, details, coreObjects, result, comp);
                    }
                    
                    // Set after the loop, so it replaces the last per-company message written by
                    // ProcessCompany.
                    result.MessageText = "Finished Post-Update UpdateSLADLOpts";
                    coreObjects.Logging.WriteInfo(result.MessageText);
                }
            }
            catch (Exception)
            {
                // Any exception from any company ends up here, including a failed cast of details
                // or a null DatabaseKeys. Companies already saved stay saved, and the exception
                // itself is not logged.
                result.MessageText = "Post-Update UpdateSLADLOpts Failed";
                result.Success = false;
            }

            return result;
        }

        private void ProcessCompany(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects, SimpleMessage result, string companyCode)
        {
            result.MessageText = $"Performing Post-Update UpdateSLADLOpts for Company {companyCode}.";
            coreObjects.Logging.WriteInfo(result.MessageText);

            using (var companyDb = new CompanyDatabase(coreObjects))
            {
                var connectionString = coreObjects.Databases.GetOperaCompanyConnectionString(companyCode);

                // If the database fails to open, the company is skipped without any log entry.
                if (companyDb.OpenDatabaseWithConnectionString(connectionString))
                {
                    // Only a company with no existing record gets one, so running the helper again
                    // changes nothing for a company already processed.
                    if (companyDb.SalesDebtMgmtOptions.Count() == 0)
                    {
                        var saleOption = companyDb.SalesOptions.FirstOrDefault();
                        if(saleOption != null)
                        {
                            // With FailWithException a lock failure raises, and ExecuteHelper's
                            // catch turns that into a failed result. A false return skips the
                            // insert, but the method still returns normally.
                            if (companyDb.LockTables(TableLockingMode.FailWithException, CompanyTables.SLADLOpts))
                            {
                                var newRecord = companyDb.GetNewSalesDebtMgmtOption(true, true);
                                newRecord.NumberOfLevels = GetNumberOfLevels(saleOption);
                                // A DebtorsLtr1Method of 1 gives "P", and any other value gives
                                // "D".
                                newRecord.CorrespFrequency = saleOption.DebtorsLtr1Method == 1 ? "P" : "D";
                                newRecord.CorrDaysLevel1 = saleOption.DebtorsLetter1Days;
                                newRecord.CorrDaysLevel2 = saleOption.DebtorsLetter2Days;
                                newRecord.CorrDaysLevel3 = saleOption.DebtorsLetter3Days;
                                newRecord.ResetLevelIndctr = saleOption.AskRecResetDLett;
                                newRecord.MinimumDebt = saleOption.LetterMinimumValue;

                                companyDb.SalesDebtMgmtOptions.Add(newRecord);
                                companyDb.SaveChanges();

                                companyDb.UnlockTables(CompanyTables.SLADLOpts);
                            }

                            return;
                        }
                        else
                        {
                            coreObjects.Logging.WriteInfo("The sparm is empty.");
                            return;
                        }
                    }
                    else
                    {
                        coreObjects.Logging.WriteDebug("The sladlopts is not empty.");
                    }
                }
            }
        }

        /// <summary>
        /// Returns the number of the highest letter whose day value is positive, whatever the lower
        /// letters hold. With Letter3Days 0 and Letter2Days 14 the result is 2; with Letter3Days 5
        /// it is 3 even if Letter1Days is 0. When none is positive the result is 0.
        /// </summary>
        private int GetNumberOfLevels(SalesOption saleOptions)
        {
            int result = 0;

            if (saleOptions.DebtorsLetter3Days > 0) result = 3;
            else if (saleOptions.DebtorsLetter2Days > 0) result = 2;
            else if (saleOptions.DebtorsLetter1Days > 0) result = 1;
            else result = 0;

            return result;
        }
    }
}
