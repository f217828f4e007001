/*
 * Fills in required default records for one or more Opera company databases after a company
 * update, reporting success or failure in a SimpleMessage. ExecuteHelper reads a comma-separated
 * list of company keys and runs the same steps for each key in turn: debt-management options (only
 * when an activation flag is present), sales lookups copied from the system database, default
 * stock warehouses, and costing types. Each step opens its own CompanyDatabase and only adds rows
 * that are missing, so running it again on an already prepared company saves no new rows. Any
 * exception from any step ends the whole run and turns the response into a failure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using Pegasus.Opera3SE.IMS.Messages;

namespace OperaServiceHelpers
{
    /// <summary>
    /// MEF exports the class as an IServerHelper, and the ServerHelper attribute attaches its name,
    /// description, sequence name and sequence order as metadata.
    /// </summary>
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Opera.PostC.SetMandatoryData", Description = "Post-Update for Company sets up required data",
        SequenceName = "PostCompanyUpdate", SequenceOrder = 1000)]
    public class Opera_PostC_SetMandatoryData : IServerHelper
    {
        /// <summary>
        /// Entry point of the IServerHelper contract; it passes every argument unchanged to
        /// ExecuteHelper.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            return ExecuteHelper(header, details, coreObjects);
        }

        public MessageBase ExecuteHelper(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // The response starts as successful and is changed only by the catch block below.
            SimpleMessage responseMessage = new SimpleMessage { Success = true };

            // Whether the activation flags contain the key "M[" decides if the debt-management
            // step runs. That step is skipped for every company when the key is absent.
            var flags = coreObjects.Activation.GetFlags();
            var EnableStockCosting = flags.ContainsKey("M[");

            // The request details are read as a NamedStringsMessage whose "DatabaseKeys" item
            // lists the companies to process.
            var parms = details as NamedStringsMessage;
            string sDatabaseKeys = parms.GetItem("DatabaseKeys");
            string Databasekey = string.Empty;
            try
            {

                // A null key list throws here inside the try and produces the failure response. An
                // empty or comma-free string is used whole as one key.
                if (sDatabaseKeys.Contains(","))
                {
                    // Split pieces are passed on exactly as split, with no trimming and no removal
                    // of empty entries; "A,B" processes company A and then company B.
                    string[] keys = sDatabaseKeys.Split(',');

                    // Companies are handled one after another. If a later key fails, changes
                    // already saved for earlier keys stay in place.
                    foreach (string key in keys)
                    {
                        Databasekey = key;
                        if (EnableStockCosting)
                        {
                            // The same four-step order is used as in the single-key branch below.
                            ProcessSalesDebtMgmtOptionCompany(coreObjects, key);
                        }

                        ProcessCopySalesLook(coreObjects, key);
                        ProcessInsertCWare(coreObjects, key);
                        ProcessInsertJCType(coreObjects, key);
                    }
                }
                else
                {
                    Databasekey = sDatabaseKeys;
                    if (EnableStockCosting)
                    {
                        ProcessSalesDebtMgmtOptionCompany(coreObjects, Databasekey);
                    }

                    ProcessCopySalesLook(coreObjects, Databasekey);
                    ProcessInsertCWare(coreObjects, Databasekey);
                    ProcessInsertJCType(coreObjects, Databasekey);
                }
            }
            catch (Exception)
            {
                // The exception itself is discarded, so the caller sees only this fixed text and
                // Success false.
                responseMessage.MessageText = "Post-Update SetMandatoryData Failed";
                responseMessage.Success = false;
            }

            return responseMessage;
        }

        /// <summary>
        /// Adds a "MAIN" warehouse and a quarantine warehouse "QURN" when either is missing. If the
        /// company database cannot be opened, nothing happens and no error is raised.
        /// </summary>
        private void ProcessInsertCWare(ICoreObjects coreObjects, string companyCode)
        {
            var companyConnectionString = coreObjects.Databases.GetOperaCompanyConnectionString(companyCode);
            using (CompanyDatabase operaContext = new CompanyDatabase(coreObjects))
            {
                if (operaContext.OpenDatabaseWithConnectionString(companyConnectionString))
                {
                    // The comparison lowercases both sides, so an existing "Main" or "main" counts
                    // as present and no second MAIN row is added.
                    bool hasMain = operaContext.StockWarehouses.Any(x => x.WarehouseReference.ToLower() == "MAIN".ToLower());
                    bool hasQurn = operaContext.StockWarehouses.Any(x => x.WarehouseReference.ToLower() == "QURN".ToLower());

                    // The warehouse table is locked in ExclusiveMultisession mode before the
                    // inserts and unlocked only after SaveChanges. The lock's return value is not
                    // checked.
                    operaContext.LockTables(TableLockingMode.ExclusiveMultisession, CompanyTables.StockWarehouse);

                    if (hasMain == false)
                    {
                        var stockWarehouse = operaContext.GetNewStockWarehouse();
                        stockWarehouse.WarehouseReference = "MAIN";
                        stockWarehouse.Description = "Main Warehouse";
                        // Both new warehouses get all four block-movement flags set to true. They
                        // differ only in reference, description and QuarantineIndicator.
                        stockWarehouse.QuarantineIndicator = false;
                        stockWarehouse.RecBlockMovements = true;
                        stockWarehouse.IssBlockMovements = true;
                        stockWarehouse.RetBlockMovements = true;
                        stockWarehouse.TrfBlockMovements = true;
                        operaContext.StockWarehouses.Add(stockWarehouse);
                    }

                    if (hasQurn == false)
                    {
                        var stockWarehouse = operaContext.GetNewStockWarehouse();
                        stockWarehouse.WarehouseReference = "QURN";
                        stockWarehouse.Description = "Quarantine Warehouse";
                        stockWarehouse.QuarantineIndicator = true;
                        stockWarehouse.RecBlockMovements = true;
                        stockWarehouse.IssBlockMovements = true;
                        stockWarehouse.RetBlockMovements = true;
                        stockWarehouse.TrfBlockMovements = true;
                        operaContext.StockWarehouses.Add(stockWarehouse);
                    }

                    // SaveChanges runs even when both warehouses already existed, in which case it
                    // has nothing to write.
                    operaContext.SaveChanges();
                    operaContext.UnlockTables(CompanyTables.StockWarehouse);
                }
            }
        }

        /// <summary>
        /// Fills an empty company sales-lookup table with a copy of the system database's Addslooks
        /// rows. A table that already has any row is left untouched.
        /// </summary>
        private void ProcessCopySalesLook(ICoreObjects coreObjects, string companyCode)
        {
            // The system database is always reached through the fixed key "S", whatever the
            // company key is.
            var systemConnectionString = coreObjects.Databases.GetOperaSystemConnectionString("S");
            var companyConnectionString = coreObjects.Databases.GetOperaCompanyConnectionString(companyCode);
            using (CompanyDatabase operaContext = new CompanyDatabase(coreObjects))
            {
                if (operaContext.OpenDatabaseWithConnectionString(companyConnectionString))
                {
                    if (operaContext.SalesLookups.Count() == 0)
                    {
                        List<Addslook> records = new List<Addslook>();
                        using (SystemDatabase systemContext = new SystemDatabase(coreObjects))
                        {
                            // If the system database fails to open, records stays as the empty
                            // list, and the step ends in the error log below instead of an
                            // exception.
                            if (systemContext.OpenDatabaseWithConnectionString(systemConnectionString))
                            {
                                // AsNoTracking reads the source rows without the system context
                                // tracking them. New entities are then built through the company
                                // context, so nothing is attached to both contexts.
                                records = systemContext.Addslooks.AsNoTracking().ToList();
                            }
                        }

                        if (records.Count > 0)
                        {
                            // The lock is taken only when there is something to insert, and it
                            // covers the whole batch up to SaveChanges.
                            operaContext.LockTables(TableLockingMode.ExclusiveMultisession, CompanyTables.SalesLookup);
                            foreach (Addslook item in records)
                            {
                                // Each source row maps field by field: LkCode to Code, LkDesc to
                                // Description, LkResv to ReservedCodeIndicator, LkType to
                                // TypeCode.
                                var addSlook = operaContext.GetNewSalesLookup();
                                addSlook.Code = item.LkCode;
                                addSlook.Description = item.LkDesc;
                                addSlook.ReservedCodeIndicator = item.LkResv;
                                addSlook.TypeCode = item.LkType;
                                operaContext.SalesLookups.Add(addSlook);
                            }

                            operaContext.SaveChanges();
                            operaContext.UnlockTables(CompanyTables.SalesLookup);
                        }
                        else
                        {
                            // An empty system lookup table is logged as an error but does not fail
                            // the response.
                            coreObjects.Logging.WriteError("AddSlook must not be empty");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the single debt-management options row from the first SalesOptions row, but only
        /// when the options table is empty. It logs at info level when there is no source row and
        /// at debug level when options already exist.
        /// </summary>
        private void ProcessSalesDebtMgmtOptionCompany(ICoreObjects coreObjects, string companyCode)
        {
            coreObjects.Logging.WriteInfo("Performing Post-Update UpdateSLADLOpts for Company " + companyCode + ".");

            using (CompanyDatabase operaContext = new CompanyDatabase(coreObjects))
            {
                var companyConnectionString = coreObjects.Databases.GetOperaCompanyConnectionString(companyCode);
                if (operaContext.OpenDatabaseWithConnectionString(companyConnectionString))
                {
                    if (operaContext.SalesDebtMgmtOptions.Count() == 0) // SLADLOPTS
                    {
                        var sparm = operaContext.SalesOptions.FirstOrDefault(); // SPARM
                        if (sparm != null)
                        {
                            // This step uses Exclusive rather than ExclusiveMultisession mode and
                            // checks the lock result. If the lock fails, no row is added and
                            // nothing is logged.
                            if (operaContext.LockTables(TableLockingMode.Exclusive,
                                CompanyTables.SalesDebtMgmtOption))
                            {
                                var salesDebtMgmtOption = operaContext.GetNewSalesDebtMgmtOption();
                                salesDebtMgmtOption.NumberOfLevels = GetNumberOfLevels(sparm);
                                // A DebtorsLtr1Method of 1 gives "P"; every other value, including
                                // 0, gives "D".
                                salesDebtMgmtOption.CorrespFrequency = sparm.DebtorsLtr1Method == 1 ? "P" : "D";
                                salesDebtMgmtOption.CorrDaysLevel1 = sparm.DebtorsLetter1Days;
                                salesDebtMgmtOption.CorrDaysLevel2 = sparm.DebtorsLetter2Days;
                                salesDebtMgmtOption.CorrDaysLevel3 = sparm.DebtorsLetter3Days;
                                // The three letter-day fields and the minimum debt are copied as
                                // they are, and NumberOfLevels is worked out from those same day
                                // fields.
                                salesDebtMgmtOption.ResetLevelIndctr = sparm.AskRecResetDLett ? true : false;
                                salesDebtMgmtOption.MinimumDebt = sparm.LetterMinimumValue;
                                operaContext.SalesDebtMgmtOptions.Add(salesDebtMgmtOption);
                                operaContext.SaveChanges();
                                operaContext.UnlockTables(CompanyTables.SalesDebtMgmtOption);
                            }
                        }
                        else
                        {
                            coreObjects.Logging.WriteInfo("The sparm is empty.");
                            // Returning here has the same effect as falling through, because
                            // nothing follows in the method.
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
        /// Makes sure the company's costing-type table holds each of the eleven fixed codes 1–7,
        /// 11–13 and 21, adding only the missing ones with their fixed descriptions. For example, a
        /// table that already has codes 1, 2 and 3 gets eight new rows. Rows with other codes are
        /// left alone.
        /// </summary>
        private void ProcessInsertJCType(ICoreObjects coreObjects, string companyCode)
        {
            var companyConnectionString = coreObjects.Databases.GetOperaCompanyConnectionString(companyCode);
            using (CompanyDatabase operaContext = new CompanyDatabase(coreObjects))
            {
                if (operaContext.OpenDatabaseWithConnectionString(companyConnectionString))
                {
                    // All eleven existence checks run before the lock is taken, and each check is
                    // a separate query against CostingTypes.
                    bool hasStockCosting = operaContext.CostingTypes.Any(x => x.CostType == 1); // 1 - Stock (Cost)
                    bool hasLabour = operaContext.CostingTypes.Any(x => x.CostType == 2); // 2 - Labour (Cost)
                    bool hasNarrative = operaContext.CostingTypes.Any(x => x.CostType == 3); // 3 - Narrative 
                    bool hasDirectExp = operaContext.CostingTypes.Any(x => x.CostType == 4); // 4 - Direct Expense (Cost)
                    bool hasRechargeExp = operaContext.CostingTypes.Any(x => x.CostType == 5); // 5 - Recharge Expense (Cost)
                    bool hasContractor = operaContext.CostingTypes.Any(x => x.CostType == 6); // 6 - Contractor (Cost) 
                    bool hasOverhead = operaContext.CostingTypes.Any(x => x.CostType == 7); // 7 - Overhead (Cost) 
                    bool hasInterim = operaContext.CostingTypes.Any(x => x.CostType == 11); // 11 - Interim Billing (Revenue) 
                    bool hasFinal = operaContext.CostingTypes.Any(x => x.CostType == 12); // 12 - Final Billing (Revenue) 
                    bool hasRetention = operaContext.CostingTypes.Any(x => x.CostType == 13); // 13 - Retention (Revenue) 
                    bool hasWriteUp = operaContext.CostingTypes.Any(x => x.CostType == 21); // 21 - Write Up/Off

                    // As with warehouses, the lock's return value is ignored, and the unlock comes
                    // after SaveChanges.
                    operaContext.LockTables(TableLockingMode.ExclusiveMultisession, CompanyTables.CostingType);

                    if (hasStockCosting == false)
                    {
                        // GetNewCostingType supplies the new entity; only CostType and Description
                        // are set here before it is added.
                        var costingType = operaContext.GetNewCostingType();
                        costingType.CostType = 1; // 1 - Stock (Cost)
                        costingType.Description = "Stock (Cost)";
                        operaContext.CostingTypes.Add(costingType);
                    }

                    if (hasLabour == false)
                    {
                        var costingType = operaContext.GetNewCostingType();
                        costingType.CostType = 2; // 2 - Labour (Cost)
                        costingType.Description = "Labour (Cost)";
                        operaContext.CostingTypes.Add(costingType);
                    }

                    if (hasNarrative == false)
                    {
                        var costingType = operaContext.GetNewCostingType();
                        costingType.CostType = 3; // 3 - Narrative
                        costingType.Description = "Narrative";
                        operaContext.CostingTypes.Add(costingType);
                    }

                    if (hasDirectExp == false)
                    {
                        var costingType = operaContext.GetNewCostingType();
                        costingType.CostType = 4; // 4 - Direct Expense (Cost)
                        costingType.Description = "Direct Expense (Cost)";
                        operaContext.CostingTypes.Add(costingType);
                    }

                    if (hasRechargeExp == false)
                    {
                        var costingType = operaContext.GetNewCostingType();
                        costingType.CostType = 5; // 5 - Recharge Expense (Cost)
                        costingType.Description = "Recharge Expense (Cost)";
                        operaContext.CostingTypes.Add(costingType);
                    }

                    if (hasContractor == false)
                    {
                        var costingType = operaContext.GetNewCostingType();
                        costingType.CostType = 6; // 6 - Contractor (Cost)
                        costingType.Description = "Contractor (Cost)";
                        operaContext.CostingTypes.Add(costingType);
                    }

                    if (hasOverhead == false)
                    {
                        var costingType = operaContext.GetNewCostingType();
                        costingType.CostType = 7; // 7 - Overhead (Cost)
                        costingType.Description = "Overhead (Cost)";
                        operaContext.CostingTypes.Add(costingType);
                    }

                    if (hasInterim == false)
                    {
                        var costingType = operaContext.GetNewCostingType();
                        costingType.CostType = 11; // 11 - Interim Billing (Revenue)
                        costingType.Description = "Interim Billing (Revenue)";
                        operaContext.CostingTypes.Add(costingType);
                    }

                    if (hasFinal == false)
                    {
                        var costingType = operaContext.GetNewCostingType();
                        costingType.CostType = 12; // 12 - Final Billing (Revenue)
                        costingType.Description = "Final Billing (Revenue)";
                        operaContext.CostingTypes.Add(costingType);
                    }

                    if (hasRetention == false)
                    {
                        var costingType = operaContext.GetNewCostingType();
                        costingType.CostType = 13; // 13 - Retention (Revenue)
                        costingType.Description = "Retention (Revenue)";
                        operaContext.CostingTypes.Add(costingType);
                    }

                    if (hasWriteUp == false)
                    {
                        var costingType = operaContext.GetNewCostingType();
                        costingType.CostType = 21; // 21 - Write Up/Off
                        costingType.Description = "Write Up/Off";
                        operaContext.CostingTypes.Add(costingType);
                    }

                    // One SaveChanges writes every missing type together. It still runs when all
                    // eleven codes already exist.
                    operaContext.SaveChanges();
                    operaContext.UnlockTables(CompanyTables.CostingType);
                }
            }
        }

        /// <summary>
        /// Picks the highest letter level whose day count is above zero; lower levels are not
        /// checked once a higher one qualifies. For example, Letter1Days 14, Letter2Days 0 and
        /// Letter3Days 30 give 3. When all three are zero or negative, the result is 0.
        /// </summary>
        private int GetNumberOfLevels(SalesOption saleOptions)
        {
            int numberoflevels = 0;

            if (saleOptions.DebtorsLetter3Days > 0)
            {
                numberoflevels = 3;
            }
            else if (saleOptions.DebtorsLetter2Days > 0)
            {
                numberoflevels = 2;
            }
            else if (saleOptions.DebtorsLetter1Days > 0)
            {
                numberoflevels = 1;
            }
            else
            {
                // This branch only restates the starting value of 0.
                numberoflevels = 0;
            }
            return numberoflevels;
        }
    }
}
