/*
 * Runs the stock period-end step that rolls expired future and sale prices forward and rebuilds
 * each stock item's search key fields, and declares which company tables need exclusive locks.
 * ReorganisingStockFile walks _listStockReferenceModel inside one transaction, bulk-updating
 * StockItems rows whose next-price start or sale end is before SystemDate. The same loop fills the
 * shared stockKeySearchFields dictionary, keyed by RecordId; a second pass writes those keys back.
 * Progress goes to the client through ProcessProgressMessage about every 5% of items.
 * SetExclusiveCompanyTablesList only adds table identifiers to
 * ExclusiveLocksTargetCompanyTablesList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using EntityFramework.Extensions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models;
using Pegasus.Opera3SE.OperaDips.DipUtils;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd
{
    #region classes
    public partial class StockPeriodEndProcess : DipCoreBase, IServerCommand
    {
        #endregion classes

        #region subroutines
        protected virtual void ReorganisingStockFile()
        {
            var taskString = StockPeriodEndTaskNames.ReorganisingStockFile;

            Progressbar(taskString);

            LogDebug($"Starting {taskString}.");
            // Gives the bulk update helper the same progress message object, so both report into
            // one message.
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;

            int recordCount = 0;
            decimal newNextPrice = 0;
            decimal newSellingPrice = 0;
            decimal newSalePrice = 0;
            bool primary = true;
            bool proceed = false;
            int current = 0;
            // proceed gates only the progress reporting below; the price and key updates run
            // whatever it returns.
            proceed = IsUserStillConnected();

            if (proceed)
            {
                ProcessProgressMessage.MessageText2 = taskString;
                ProcessProgressMessage.Bar2Current = 0;
                ProcessProgressMessage.Bar2Max = _listStockReferenceModel.Count;
            }

            decimal barThreshold = 0;
            // Small lists get no periodic updates, because barThreshold stays 0 and the check
            // inside the loop is then skipped.
            if (_listStockReferenceModel.Count > UpdateProgressMinCount)
            {
                // Roughly one update per 5% of items, e.g. 1000 items gives a threshold of 50, so
                // updates go out at items 50, 100 and so on. Math.Round on a decimal rounds halves
                // to even, so 250 items gives 12.5, which becomes 12.
                barThreshold = Math.Round((decimal)0.05 * _listStockReferenceModel.Count);
                ProcessProgressMessage.Bar2Current = 1;
                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
            }

            // Every bulk update in both passes runs in this scope. A throw before ts.Complete,
            // such as the duplicate-ID exception, rolls back all rows already changed.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
            {
                foreach (StockReferenceModel stock in _listStockReferenceModel)
                {
                    current++;
                    ProcessProgressMessage.Bar2Current = current;

                    // Start from the stored values so that a price which has not expired is
                    // written back unchanged when only the other one expired.
                    newNextPrice = stock.NextPrice;
                    DateTime? nextPriceStartDate = stock.NextPriceStart;
                    newSellingPrice = stock.SellingPrice;
                    newSalePrice = stock.SalePrice;
                    DateTime? saleStartDate = stock.SaleStartDate;
                    DateTime? saleEndDate = stock.SaleEndDate;

                    // A RecordId already in stockKeySearchFields aborts the whole step rather than
                    // overwriting its key entry.
                    if (stockKeySearchFields.ContainsKey(stock.RecordId))
                    {
                        throw new DipValidationException("Duplicate IDs found in CNAME table.");
                    }
                    else
                    {
                        stockKeySearchFields.Add(stock.RecordId, DipUtil.GenerateKeys(stock.Description, primary));
                    }

                    // With nullable DateTime the comparison is false when the date is null, so
                    // items with no next-price start or sale end are never touched here.
                    if (stock.NextPriceStart < SystemDate || stock.SaleEndDate < SystemDate)
                    {
                        // The next price becomes the live selling price and the pending price is
                        // cleared. For example, a NextPrice of 12.50 starting yesterday gives
                        // SellingPrice 12.50, NextPrice 0 and a null start date.
                        if (stock.NextPriceStart < SystemDate)
                        {
                            newSellingPrice = stock.NextPrice;
                            newNextPrice = 0;
                            nextPriceStartDate = null;
                        }
                        // An ended sale clears the sale price and both sale dates. Both rollovers
                        // can apply to the same item in one update.
                        if (stock.SaleEndDate < SystemDate)
                        {
                            newSalePrice = 0;
                            saleStartDate = null;
                            saleEndDate = null;
                        }
                        // Issues a set-based UPDATE for this one row without loading the entity,
                        // using the values worked out above.
                        TargetCompanyContext.StockItems
                                            .Where(s => s.RecordId == stock.RecordId)
                                            .Update(s => new StockItem
                                            {
                                                SellingPrice = newSellingPrice,
                                                NextPrice = newNextPrice,
                                                NextPriceStart = nextPriceStartDate,
                                                SalePrice = newSalePrice,
                                                SaleStartDate = saleStartDate,
                                                SaleEndDate = saleEndDate,
                                                RecordLastModifiedDate = System.DateTime.Now
                                            });


                        // Counts only items whose prices changed; the key rewrite below does not
                        // add to this total.
                        recordCount++;
                    }

                    if (proceed && (barThreshold > 0))
                    {
                        // Sends an update on each exact multiple of the threshold, and always on
                        // the last item so the bar ends full.
                        if (((decimal)current % barThreshold == 0) || (current == _listStockReferenceModel.Count))
                        {
                            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
                        }
                    }
                }

                if (stockKeySearchFields.Count > 0)
                {
                    foreach (KeyValuePair<int, string> kvp in stockKeySearchFields)
                    {
                        // Entries whose generated key is null or empty are skipped, so their key
                        // fields keep their old values.
                        if (!string.IsNullOrEmpty(kvp.Value))
                        {
                            // The generated key is split on '#' and parts 1 to 4 go to the four
                            // key fields; part 0 is not written.
                            string[] keyfields = kvp.Value.Split('#');
                            TargetCompanyContext.StockItems
                                    .Where(s => s.RecordId == kvp.Key)
                                    .Update(pn => new StockItem()
                                    {
                                        Key1Field = keyfields[1],
                                        Key2Field = keyfields[2],
                                        Key3Field = keyfields[3],
                                        Key4Field = keyfields[4],
                                        RecordLastModifiedDate = System.DateTime.Now
                                    });
                        }
                    }
                }

                ts.Complete();
                // Reports the count only after the transaction is marked complete, so a
                // rolled-back run adds no line to the result.
                resultBuilder.AppendLine($"{taskString} (Updated {recordCount})");
            }

            LogDebug($"Finished {taskString}.");
        }
        #endregion subroutines

        /// <summary>
        /// Only adds table identifiers to ExclusiveLocksTargetCompanyTablesList; it takes no locks
        /// itself. StockItems, which ReorganisingStockFile updates, is among the tables added.
        /// </summary>
        protected virtual void SetExclusiveCompanyTablesList()
        {
            LogDebug("Starting SetExclusiveCompanyTableLists().");
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.AccountsAnalysisFiles);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.AccountsAnalysisSalesHistory);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.AccountsAnalysisPurchaseHistory);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.BankTransactionDetails);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.BankTransactionHeaders);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.BankTransactionNotes);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.Barcodes);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.StockProfiles);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.StockCodeVariable2s);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.StockGLTransactionDetails);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.StockBinLocations);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.StockBinLocationSetups);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.StockBinTransferLines);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.StockBinTransferHeaders);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.StockReorderNotes);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.StockAllocationLineDetails);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.StockBatchRegisters);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.StockItems);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.StockItemClasses);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.StockItemMovements);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.StockItemTranslations);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.CashbookLineDetails);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.StockStockAdjustmentLines);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.StockStockAdjustments);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.StockStockCounts);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.StockSupplierPartCodes);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SystemSettings);
            LogDebug("Finished SetExclusiveCompanyTableLists().");
        }
    }
}
