/*
 * Closes off or removes bill-of-material works orders during stock period end, and does so only
 * when BOM is activated. Part-completed orders dated within the works order transaction range are
 * read first. The RemoveCompletedWorksOrder and RemovePartCompletedWorksOrder flags then decide
 * whether these orders are cut down to their made quantity and later deleted with the completed
 * orders, or deleted outright. In both cases each order's unmoved "A" transaction balance goes
 * back to the assembly's free stock, overall and in its intended warehouse, and its unmade balance
 * comes off the works order quantity. All writes share one TransactionScope, and the update and
 * delete counts are appended to _resultBuilder.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models;
using System.ComponentModel.Composition;
using EntityFramework.Extensions;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System.Data;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd
{
    /// <summary>
    /// Stock Period End Server Command
    /// </summary>
    public partial class StockPeriodEndProcess : DipCoreBase, IServerCommand
    {
        #region Protected Methods

        /// <summary>
        /// Tidy Bill Of Material
        /// </summary>
        protected virtual void TidyBillOfMaterial()
        {
            // Counts the rows changed by the bulk updates, plus whatever UpdateQuantityWipNumbers
            // returns, for the result line at the end.
            int totalUpdated = 0;
            // Only the part-only removal pass adds to this count.
            int totalDeleted = 0;
            string sProcName = StockPeriodEndTaskNames.TidyBillOfMaterial;

            // Progress and the start message are logged whether or not BOM is activated, and so is
            // the finish message at the end.
            Progressbar(sProcName);
            LogDebug($"Starting {sProcName}.");

            // When BOM is not activated nothing is read or written, and no result lines are
            // appended.
            if (IsBOMActivated())
            {
                // Selects part-completed orders: something made but less than ordered (e.g. 6 of
                // 10), ordered within WorksOrderTransactionFrom..To. The list is read once,
                // ordered by reference, before the transaction opens, and both removal passes use
                // it. Later row changes in this method don't alter these in-memory values.
                List<BOMWorkOrdersModel> WorkOrders = TargetCompanyContext.BOMWorkOrders
                    .Where(b => 
                        b.QuantityMade > 0 && 
                        (b.QuantityMade < b.QuantityOrdered) && 
                        (b.DateOrdered >= WorksOrderTransactionFrom) && 
                        (b.DateOrdered <= WorksOrderTransactionTo))
                    .OrderBy(a => a.WorksOrderReference)
                    .Select(a => new BOMWorkOrdersModel
                    {
                        Reference = a.WorksOrderReference,
                        CompletedDate = a.WorksOrderCompletionDate,
                        QuantityMade = a.QuantityMade,
                        QuantityOrdered = a.QuantityOrdered,
                        IntendedWarehouseReference = a.IntendedWarehouseReference,
                        AssemblyReference = a.AssemblyReference
                    }).ToList();

                // Every update, delete and raw SQL statement below runs inside this scope; if
                // Complete is not reached, disposing the scope rolls them back.
                using (var scope = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
                {
                    try
                    {
                        // Combined pass: part-completed orders are closed at what was made, so the
                        // completed-order pass that follows deletes them as well.
                        if (RemoveCompletedWorksOrder && RemovePartCompletedWorksOrder)
                        {
                            // Gathers new transactions across all orders so they can be inserted
                            // in one batch after the loop.
                            List<StockTransaction> StockTransactions = new List<StockTransaction>();

                            foreach (var workOrder in WorkOrders)
                            {
                                // Sets QuantityOrdered to QuantityMade and the completion date to
                                // WorksOrderTransactionTo. E.g. an order with 6 of 10 made becomes
                                // 6 of 6, completed at the range end. It then matches the delete
                                // filter of the next pass whenever the range end is not before its
                                // start.
                                totalUpdated += TargetCompanyContext.BOMWorkOrders.Where(bo => bo.WorksOrderReference == workOrder.Reference)
                                        .Update(b => new BOMWorkOrder { QuantityOrdered = b.QuantityMade, WorksOrderCompletionDate = WorksOrderTransactionTo, RecordLastModifiedDate = DateTime.Now });

                                // Read once per order, increased by the returned balances in the
                                // loop below, then written back in a single update.
                                var freeStockQuan = TargetCompanyContext.StockItems
                                    .SingleOrDefault(si => si.StockReference == workOrder.AssemblyReference)
                                    .FreeStockQuantity;

                                // The assembly's record in the order's intended warehouse, where
                                // its work in progress is counted as well.
                                var freeStockQuanWh = TargetCompanyContext.StockPerWarehouses
                                    .SingleOrDefault(sp => sp.StockReference == workOrder.AssemblyReference && sp.WarehouseReference == workOrder.IntendedWarehouseReference)
                                    .FreeStock;

                                // Finds this order's "A" transactions whose quantity has not all
                                // been moved yet; the balance Quantity - QuantityMoved is what
                                // returns to free stock.
                                var FilteredStockTran = TargetCompanyContext.StockTransactions
                                    .Where(st => 
                                        (st.WorksOrderReference == workOrder.Reference) && 
                                        (st.TransType == "A") && 
                                        (st.Quantity - st.QuantityMoved > 0))
                                    .ToList();
                                
                                foreach(var tran in FilteredStockTran)
                                {
                                    // E.g. Quantity 10 with QuantityMoved 4 adds 6 to both the
                                    // overall and the warehouse free stock.
                                    freeStockQuan += tran.Quantity - tran.QuantityMoved;
                                    freeStockQuanWh += tran.Quantity - tran.QuantityMoved;

                                    // Marks the line as fully moved, so a later run's filter above
                                    // no longer picks it up.
                                    totalUpdated += TargetCompanyContext.StockTransactions
                                        .Where(st => st.RecordId == tran.RecordId)
                                        .Update(s => new StockTransaction { QuantityMoved = s.Quantity, RecordLastModifiedDate = DateTime.Now });

                                    // GetNewStockTransaction receives the line as it was read by
                                    // the query above.
                                    StockTransactions.Add(GetNewStockTransaction(tran));
                                }

                                // The unmade balance comes from the in-memory list,
                                // QuantityOrdered - QuantityMade (e.g. 10 - 6 = 4). The stored row
                                // can't supply it, because its ordered quantity now equals the
                                // made quantity.
                                totalUpdated += TargetCompanyContext.StockItems
                                .Where(si => si.StockReference == workOrder.AssemblyReference)
                                .Update(s => new StockItem
                                {
                                    WorksOrderQuantity = s.WorksOrderQuantity - (workOrder.QuantityOrdered - workOrder.QuantityMade),
                                    FreeStockQuantity = freeStockQuan,
                                    RecordLastModifiedDate = DateTime.Now
                                });

                                // Applies the same adjustment to the assembly's row in the order's
                                // intended warehouse only.
                                totalUpdated += TargetCompanyContext.StockPerWarehouses
                                    .Where(sp => sp.StockReference == workOrder.AssemblyReference && sp.WarehouseReference == workOrder.IntendedWarehouseReference)
                                    .Update(s => new StockPerWarehouse
                                    {
                                        WorksOrderQuantity = s.WorksOrderQuantity - (workOrder.QuantityOrdered - workOrder.QuantityMade),
                                        FreeStock = freeStockQuanWh,
                                        RecordLastModifiedDate = DateTime.Now
                                    });
                            }

                            if(StockTransactions.Count > 0)
                            {
                                // Inserts all the new transactions from the order loop in one bulk
                                // call on the context's own connection.
                                BulkUpdateUtil.BulkInsert<StockTransaction>(StockTransactions, TargetCompanyContext.Database.Connection as SqlConnection, StockTransaction.GetDatabaseTableName(), false, 180, 10000);
                                StockTransactions.Clear();
                            }
                        }

                        // Also runs in the combined pass after the update above, so it picks up
                        // the orders that were just closed.
                        if (RemoveCompletedWorksOrder)
                        {
                            List<int> deleteIds = new List<int>();
                            // Selects completed orders: completion date inside the range and made
                            // at least equal to ordered. Only four columns are read.
                            var cheads = TargetCompanyContext.BOMWorkOrders.Select(wo => new { wo.RecordId, wo.WorksOrderCompletionDate, wo.QuantityOrdered, wo.QuantityMade }).Where(wo => (wo.WorksOrderCompletionDate >= WorksOrderTransactionFrom) && (wo.WorksOrderCompletionDate <= WorksOrderTransactionTo) && (wo.QuantityMade >= wo.QuantityOrdered)).ToList();

                            if (cheads.Count > 0)
                            {
                                foreach (var chead in cheads)
                                {
                                    deleteIds.Add(chead.RecordId);
                                }
                            }

                            if (deleteIds.Count > 0)
                            {
                                int totalBomWorkOrderDeleted = 0;

                                // deleteIds holds one entry per chead, so this compares the same
                                // count; up to BulkBatchSize ids are removed in a single delete.
                                if (cheads.Count <= BulkBatchSize)
                                {
                                    totalBomWorkOrderDeleted = TargetCompanyContext.BOMWorkOrders.Where(pt => deleteIds.Contains(pt.RecordId)).Delete();
                                }
                                else
                                {
                                    // Deletes in slices of BulkBatchSize ids. E.g. 2500 ids with a
                                    // size of 1000: ranges 0-999 and 1000-1999, then take drops to
                                    // 500 for 2000-2499. At that point 2000 + 500 >= 2500 ends the
                                    // loop.
                                    int totalProcessed = 0;
                                    int skip = 0;
                                    int take = BulkBatchSize;
                                    do
                                    {
                                        // take is reduced for the last slice, so GetRange stays
                                        // inside the list.
                                        List<int> cheadIDsProcess = deleteIds.GetRange(skip, take);

                                        try
                                        {
                                            totalBomWorkOrderDeleted += TargetCompanyContext.BOMWorkOrders.Where(pt => cheadIDsProcess.Contains(pt.RecordId)).Delete();
                                            cheadIDsProcess.Clear();

                                            // Stops once this slice reaches the end of the id
                                            // list.
                                            if (totalProcessed + take >= deleteIds.Count)
                                            {
                                                break;
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            // Rethrown unchanged; the outer catch wraps the error
                                            // and the scope rolls back.
                                            throw;
                                        }

                                        skip += BulkBatchSize;
                                        // After moving on, shrinks take when fewer than a full
                                        // batch of ids remain.
                                        if (deleteIds.Count - skip < BulkBatchSize)
                                        {
                                            take = deleteIds.Count - skip;
                                        }
                                        totalProcessed += BulkBatchSize;

                                    } while (totalProcessed < deleteIds.Count());
                                }
                            }

                            // Database.CommandTimeout is in seconds, and it stays set on this
                            // context for every command after it.
                            TargetCompanyContext.Database.CommandTimeout = 6000;
                            // Deletes cline rows whose cy_cxref matches no remaining cx_ref in
                            // chead, so the lines of the headers just deleted go too.
                            TargetCompanyContext.Database.ExecuteSqlCommand(@"delete from cline where cy_cxref not in (select cx_ref from chead)");

                            // Receives the running count, and its result is added on top of it.
                            totalUpdated += UpdateQuantityWipNumbers(totalUpdated);
                        }

                        // Part-only pass: part-completed orders are not closed here. Each order's
                        // header and lines are deleted through DeleteRecords.
                        if (RemovePartCompletedWorksOrder && !RemoveCompletedWorksOrder)
                        {
                            List<StockTransaction> StockTransactions = new List<StockTransaction>();

                            foreach (var workOrder in WorkOrders)
                            {
                                // Header rows are matched by works order reference and counted as
                                // deletions, not updates.
                                totalDeleted += BulkUpdateUtil.DeleteRecords<BOMWorkOrder>(TargetCompanyContext, bo => bo.WorksOrderReference == workOrder.Reference, x => x.RecordId, sProcName, false);

                                totalDeleted += BulkUpdateUtil.DeleteRecords<BOMWOrderLine>(TargetCompanyContext, ol => ol.WorksOrderReference == workOrder.Reference, x => x.RecordId, sProcName, false);

                                var freeStockQuan = TargetCompanyContext.StockItems
                                    .SingleOrDefault(si => si.StockReference == workOrder.AssemblyReference)
                                    .FreeStockQuantity;

                                var freeStockQuanWh = TargetCompanyContext.StockPerWarehouses
                                    .SingleOrDefault(sp => sp.StockReference == workOrder.AssemblyReference && sp.WarehouseReference == workOrder.IntendedWarehouseReference)
                                    .FreeStock;

                                var FilterStockTran = TargetCompanyContext.StockTransactions
                                    .Where(st => 
                                        (st.WorksOrderReference == workOrder.Reference) && 
                                        (st.TransType == "A") && 
                                        (st.Quantity - st.QuantityMoved > 0))
                                    .ToList();

                                foreach(var tran in FilterStockTran)
                                {
                                    // The same free-stock return as in the combined pass. Here the
                                    // update does not set RecordLastModifiedDate.
                                    freeStockQuan += tran.Quantity - tran.QuantityMoved;
                                    freeStockQuanWh += tran.Quantity - tran.QuantityMoved;

                                    totalUpdated += TargetCompanyContext.StockTransactions
                                        .Where(st => st.RecordId == tran.RecordId)
                                        .Update(s => new StockTransaction { QuantityMoved = s.Quantity });

                                    StockTransactions.Add(GetNewStockTransaction(tran));
                                }

                                // Besides the same quantity changes, this also sets
                                // WorksOrderAllocated to zero, unlike the combined pass.
                                totalUpdated += TargetCompanyContext.StockItems
                                .Where(si => si.StockReference == workOrder.AssemblyReference)
                                .Update(s => new StockItem
                                {
                                    // The removed order's unmade balance comes off the works
                                    // order quantity, as in the combined pass.
                                    WorksOrderQuantity = s.WorksOrderQuantity - (workOrder.QuantityOrdered - workOrder.QuantityMade),
                                    WorksOrderAllocated = 0,
                                    FreeStockQuantity = freeStockQuan
                                });

                                // The intended-warehouse row gets the same three changes.
                                totalUpdated += TargetCompanyContext.StockPerWarehouses
                                    .Where(sp => sp.StockReference == workOrder.AssemblyReference && sp.WarehouseReference == workOrder.IntendedWarehouseReference)
                                    .Update(s => new StockPerWarehouse
                                    {
                                        WorksOrderQuantity = s.WorksOrderQuantity - (workOrder.QuantityOrdered - workOrder.QuantityMade),
                                        WorksOrderAllocated = 0,
                                        FreeStock = freeStockQuanWh
                                    });

                            }

                            // This is called once after all deletions, as in the combined path.
                            totalUpdated += UpdateQuantityWipNumbers(totalUpdated);

                            // Here the insert runs after UpdateQuantityWipNumbers, while the
                            // combined pass inserts before its call.
                            if (StockTransactions.Count > 0)
                            {
                                BulkUpdateUtil.BulkInsert<StockTransaction>(StockTransactions, TargetCompanyContext.Database.Connection as SqlConnection, StockTransaction.GetDatabaseTableName(), false, 180, 10000);
                                StockTransactions.Clear();
                            }
                            
                        }

                        // Commits only after every selected pass has finished without an
                        // exception.
                        scope.Complete();
                        _resultBuilder.AppendLine($"{sProcName} (Updated {totalUpdated})");
                        _resultBuilder.AppendLine($"{sProcName} (Deleted {totalDeleted})");
                    }
                    catch (Exception ex)
                    {
                        // Wraps the error with the process name; leaving the using block without
                        // Complete rolls back all the work above.
                        throw new Exception($"Error occured {sProcName}: {ex.Message}", ex);
                    }
                }
            }

            // Also logged when BOM is not activated, even though nothing was changed.
            LogDebug($"Finished {sProcName}.");
        }

        #endregion
    }
}
