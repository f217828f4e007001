/*
 * Three period-end clean-up steps prune stock tables in the target company database. Historical
 * valuation rows are grouped per stock reference and warehouse, matched to current warehouse
 * prices and bin, and passed to UpdateHistoricalStockValuaion. The rows in _bulkChval are then
 * bulk inserted, and rows dated before KeepHistoricalStkValuationAfter are deleted. Transaction
 * extras whose parent transaction no longer exists are deleted, as are nominal transfers flagged
 * as transferred. Each deletion runs in a TransactionScope built from _transactionOptions, and a
 * failure is rethrown wrapped with the task name.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using EntityFramework.Extensions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd
{
    /// <summary>
    /// Stock Period End Process
    /// </summary>
    public partial class StockPeriodEndProcess : DipCoreBase, IServerCommand
    {
        /// <summary>
        /// Tidy Historical Stock Valuation
        /// </summary>
        protected virtual void TidyHistoricalStockValuation()
        {
            var taskName = StockPeriodEndTaskNames.TidyHistoricalStockValuation;

            Progressbar(taskName);

            LogDebug($"Starting {taskName}.");

            decimal sellingPrice, costPrice;
            var binNo = string.Empty;

            // With no cut-off date set, the whole step is skipped apart from the progress and log
            // calls.
            if (KeepHistoricalStkValuationAfter.HasValue)
            {
                PrepareHistoricalStockValuation();

                // Rows sharing a stock reference and warehouse collapse to one entry. Prices and
                // the Fifo, batch and serial flags come from the group's first row, while
                // quantities and values are summed. For example, two rows for the same item and
                // warehouse with quantities 3 and 5 give one entry with quantity 8 and the first
                // row's cost price.
                var groupedHistoricalStkVals = _listHistoricalStockValuationModel
                    .GroupBy(i => new { i.StockReference, i.Warehouse })
                    .Select(g => new
                    {
                        StockRef = g.FirstOrDefault().StockReference,
                        Warehouse = g.FirstOrDefault().Warehouse,
                        SellingPrice = g.FirstOrDefault().StockSellingPrice,
                        CostPrice = g.FirstOrDefault().StockCost,
                        Fifo = g.FirstOrDefault().Fifo,
                        BatchValuation = g.FirstOrDefault().Batch,
                        SerialValuation = g.FirstOrDefault().Serial,
                        Quantity = g.Sum(i => i.Quantity),
                        CostValue = g.Sum(i => i.CostValue),
                        LandedCost = g.Sum(i => i.LandedCost),
                        WipQuantity = g.Sum(i => i.WipQuantity),
                        WipValue = g.Sum(i => i.WipValue)
                    }).ToList();

                foreach (var historicalStockValuation in groupedHistoricalStkVals)
                {
                    // These are reset for each item, so a stock reference with no warehouse record
                    // gets zero prices and an empty bin rather than the previous item's values.
                    sellingPrice = 0.00M;
                    costPrice = 0.00M;
                    binNo = string.Empty;

                    // If several warehouse records match, only the first is used.
                    var stockPerWarehouse = _listStockPerWarehouses
                        .Where(i => i.StockReference == historicalStockValuation.StockRef && i.WarehouseReference == historicalStockValuation.Warehouse)
                        .Select(w => new { w.StockSellingPrice, w.StockCostPrice, w.BinNumber })
                        .FirstOrDefault();

                    if (stockPerWarehouse != null)
                    {
                        sellingPrice = stockPerWarehouse.StockSellingPrice;
                        costPrice = stockPerWarehouse.StockCostPrice;
                        binNo = stockPerWarehouse.BinNumber;
                    }

                    UpdateHistoricalStockValuaion(TargetCompanyContext,
                    historicalStockValuation.StockRef,
                    historicalStockValuation.Warehouse,
                    historicalStockValuation.CostPrice,
                    costPrice,
                    historicalStockValuation.SellingPrice,
                    sellingPrice,
                    historicalStockValuation.Fifo,
                    historicalStockValuation.BatchValuation,
                    historicalStockValuation.SerialValuation,
                    historicalStockValuation.Quantity,
                    historicalStockValuation.CostValue,
                    historicalStockValuation.LandedCost,
                    historicalStockValuation.WipQuantity,
                    historicalStockValuation.WipValue,
                    binNo);
                }

                // Writes the collected _bulkChval rows to the historical stock table in batches of
                // 10000, with 180 as the timeout argument. It runs before and outside the
                // transaction scope below, so a failed delete does not undo this insert.
                BulkUpdateUtil.BulkInsert(_bulkChval, TargetCompanyContext.Database.Connection as SqlConnection,
                    StockHistoricalStock.GetDatabaseTableName(), false, 180, 10000);

                using (var transaction = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
                {
                    try
                    {
                        // The batch delete is issued as one statement without loading entities,
                        // and rows dated on or after the cut-off stay.
                        TargetCompanyContext.StockHistoricalStocks.Where(c => c.Date < KeepHistoricalStkValuationAfter).Delete();

                        transaction.Complete();
                    }
                    catch (Exception ex)
                    {
                        // Leaving the scope without calling Complete rolls the delete back, and
                        // the original exception is kept as the inner exception.
                        throw new Exception($"Error occured {taskName} : {ex.Message}", ex);
                    }
                }
            }

            LogDebug($"Finished {taskName}.");
        }

        /// <summary>
        /// Tidy Stock Transaction Extra
        /// </summary>
        protected virtual void TidyStockTransactionExtra()
        {
            var taskName = StockPeriodEndTaskNames.TidyStockTransactionExtra;
            Progressbar(taskName);

            LogDebug($"Starting {taskName}.");

            var stockTransactionExtraIds = new List<int>();

            // Only the id pairs are loaded. Each pair is then checked with its own Any query
            // against StockTransactions, so the number of database round trips grows with the
            // number of extras.
            var stockTranExtras = TargetCompanyContext.StockTransactionExtras.Select(c => new { c.RecordId, c.ParentId }).ToList();

            foreach (var stockTranExtra in stockTranExtras)
            {
                if (!TargetCompanyContext.StockTransactions.Any(d => d.RecordId == stockTranExtra.ParentId))
                {
                    stockTransactionExtraIds.Add(stockTranExtra.RecordId);
                }
            }

            // When no orphans are found, no transaction is opened and nothing is deleted.
            if (stockTransactionExtraIds.Count > 0)
            {
                using (var transaction = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
                {
                    try
                    {
                        // The id list is turned into a Contains filter, so a single delete removes
                        // every orphan collected above.
                        TargetCompanyContext.StockTransactionExtras.Where(c => stockTransactionExtraIds.Contains(c.RecordId)).Delete();

                        transaction.Complete();
                    }
                    catch (Exception ex)
                    {
                        var err = $"Error occured {taskName} : {ex.Message}";

                        throw new Exception(err, ex);
                    }
                }
            }

            stockTransactionExtraIds.Clear();

            LogDebug($"Finished {taskName}.");
        }

        /// <summary>
        /// Tidy Stock Nominal Transfer
        /// </summary>
        protected virtual void TidyStockNominalTransfer()
        {
            var taskName = StockPeriodEndTaskNames.TidyStockNominalTransfer;
            Progressbar(taskName);

            LogDebug($"Starting {taskName}.");

            using (var transaction = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
            {
                try
                {
                    // Only rows whose Transferred flag is exactly Y are removed, and rows with any
                    // other value remain.
                    TargetCompanyContext.StockNominalTransfers.Where(c => c.Transferred == "Y").Delete();

                    transaction.Complete();
                }
                catch (Exception ex)
                {
                    // If the delete fails, the scope is disposed without Complete and the delete
                    // is rolled back before the wrapped exception propagates.
                    throw new Exception($"Error occured {taskName}: {ex.Message}", ex);
                }
            }

            LogDebug($"Finished {taskName}.");
        }
    }
}
