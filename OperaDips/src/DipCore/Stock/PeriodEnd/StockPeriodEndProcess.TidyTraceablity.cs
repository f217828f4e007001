/*
 * Clears completed traceability records during stock period end, when traceability is in use and
 * completed movements are to be removed. Each serial and batch item is kept if history tracking
 * shows a transaction on or after KeepTraceableFrom. Otherwise it is marked when its GRN reference
 * is blank or its GRN delete status is 2; batches also need at least one fully issued split.
 * Marked records are collected as record ids and stock-reference-plus-number keys while reporting
 * progress on the second bar. All deletions then run together in one transaction scope.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Transactions;
    using EntityFramework.Extensions;
    using Pegasus.Opera3SE.Commands;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
    using Pegasus.Opera3SE.IMS.Messages;
    using Pegasus.Opera3SE.OperaDips.DipUtils;
    using Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models;

    public partial class StockPeriodEndProcess : DipCoreBase, IServerCommand
    {
        protected virtual void TidyTraceablity()
        {
            string task = StockPeriodEndTaskNames.TidyTraceablity;
            Progressbar(task);
            LogDebug("Starting " + task + ".");

            /*
              * Method Steps:
              *
              * 1. Create list of history transactions
              * 2. Delete traceablity item and delete history item from list
              */
            if (_useTraceability && RemoveCompletedMovement)
            {
                // Runs before the loops read _listStockTraceablitySerialModel and
                // _listStockTraceablityBatchModel, which supply every candidate item.
                PrepareTraceability();
                int deleteSplits = 0;
                int deleteHistory = 0;
                int deleteTraceable = 0;
                DateTime? lastTrackingDate = null;

                bool isClientStillConnected = false;
                int index = 0;
                int itemMax = 0;
                decimal progressTotal = 0;

                // Connection is checked once, so the per-item progress settings and updates below
                // either all apply or all skip for this run.
                isClientStillConnected = IsUserStillConnected();

                var serialIds = new List<int>();
                var batchIds = new List<int>();
                var splitIds = new List<int>();
                var itemSerialKeys = new List<string>();
                var itemBatchKeys = new List<string>();

                // 1. Create list of history transactions...
                var batchSplitsList = TargetCompanyContext.StockBatchSplits
                     .Select(c => new StockBatchSplitsModel
                     {
                         RecordId = c.RecordId,
                         StockReference = c.StockReference,
                         Warehouse = c.WarehouseReference,
                         BatchNumber = c.BatchNumber,
                         BatchPartQuantity = c.BatchPartQuantity,
                         IssuedQuantity = c.IssuedQuantity
                     })
                     .ToList();

                // The final OrderByDescending becomes the primary sort, so rows come newest first
                // and FirstOrDefault in the loops returns the latest TransactionDate for a key.
                var trackingList = TargetCompanyContext.StockTrackingOfItems
                    .Where(c => c.RecordStatus != Deleted)
                    .OrderBy(c => c.StockReference)
                    .ThenBy(c => c.BatchNumber)
                    .ThenBy(c => c.SerialNumberValue)
                    .ThenBy(c => c.TransactionDate)
                    .OrderByDescending(c => c.TransactionDate)
                    .Select(c => new StockTrackingModel
                    {
                        RecordId = c.RecordId,
                        StockReference = c.StockReference,
                        Warehouse = c.WarehouseReference,
                        BatchNumber = c.BatchNumber,
                        SerialNumber = c.SerialNumberValue,
                        TransactionDate = c.TransactionDate
                    })
                    .ToList();

                var traceableList = TargetCompanyContext.StockTraceableItems
                    .Where(c => c.RecordStatus != Deleted)
                    .Select(c => new StockTraceableItemsModel
                    {
                        RecordId = c.RecordId,
                        StockReference = c.StockReference,
                        BatchNumber = c.BatchNumber,
                        SerialNumber = c.SerialNumberValue,
                    })
                    .ToList();

                // Serial and batch items share one index, so Bar2Current runs from 1 to itemMax
                // across both loops.
                itemMax = _listStockTraceablitySerialModel.Count + _listStockTraceablityBatchModel.Count;
                if (isClientStillConnected)
                {
                    ProcessProgressMessage.MessageText2 = task;
                    ProcessProgressMessage.Bar2Current = 0;
                    ProcessProgressMessage.Bar2Max = itemMax;
                }

                // Below the threshold progressTotal stays 0, which turns off the per-item updates
                // in both loops.
                if (itemMax > StockPeriodEndProcess.UpdateProgressMinCount)
                {
                    // Decimal Math.Round rounds halves to even: itemMax 400 gives 20, so an update
                    // every 20 items; itemMax 250 gives 12.5, which becomes 12.
                    progressTotal = Math.Round(0.05M * itemMax);
                    ProcessProgressMessage.Bar2Current = 1;
                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
                }

                // 2. Delete traceablity item and delete history item from list...
                foreach (var stockSerial in _listStockTraceablitySerialModel)
                {
                    index = index + 1;
                    ProcessProgressMessage.Bar2Current = index;
                    lastTrackingDate = null;

                    if (TrackStockHistory)
                    {
                        // Without history tracking the date stays null, so the keep test below
                        // fails and only the GRN test decides.
                        lastTrackingDate = trackingList
                            .Where(c => c.StockReference == stockSerial.StockReference && c.SerialNumber == stockSerial.SerialNumber)
                            .Select(c => c.TransactionDate)
                            .FirstOrDefault();
                    }

                    // The item is kept only when a history date exists and is not earlier than
                    // KeepTraceableFrom; a null date or an older date falls through to the GRN
                    // check.
                    if (TrackStockHistory && lastTrackingDate != null && !(lastTrackingDate < KeepTraceableFrom))
                    {
                        // Keep this one
                    }
                    else
                    {
                        if (stockSerial.GrnReference.Trim() == string.Empty || stockSerial.DeleteStatusOfGrn == 2)
                        {
                            // GRN has been deleted
                            serialIds.Add(stockSerial.RecordId);
                            // The key joins stock reference and serial number with no separator,
                            // and the delete queries below rebuild it from the same two columns.
                            itemSerialKeys.Add(stockSerial.StockReference + stockSerial.SerialNumber);
                        } 
                    }

                    if (isClientStillConnected && progressTotal > 0)
                    {
                        // Sends on every progressTotal-th item and always on the last one, so the
                        // bar ends at itemMax.
                        if ((index % progressTotal) == 0 || index == itemMax)
                        {
                            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
                        }
                    }
                }

                foreach (var stockBatches in _listStockTraceablityBatchModel)
                {
                    index = index + 1;
                    ProcessProgressMessage.Bar2Current = index;
                    lastTrackingDate = null;

                    if (TrackStockHistory)
                    {
                        lastTrackingDate = trackingList
                            .Where(c => c.StockReference == stockBatches.StockReference && c.BatchNumber == stockBatches.BatchNumber)
                            .Select(c => c.TransactionDate)
                            .FirstOrDefault();
                    }

                    if (TrackStockHistory && lastTrackingDate != null && !(lastTrackingDate < KeepTraceableFrom))
                    {
                        // Keep this one
                    }
                    else
                    {
                        // Same keep-or-check rule as for serials, with the batch number in place
                        // of the serial number.
                        if (stockBatches.GrnReference.Trim() == string.Empty || stockBatches.DeleteStatusOfGrn == 2)
                        {
                            // GRN has been deleted
                            var batchSplits = batchSplitsList
                                .Where(s => s.StockReference == stockBatches.StockReference &&
                                 s.BatchNumber == stockBatches.BatchNumber &&
                                 s.BatchPartQuantity == s.IssuedQuantity)
                                .Select(c => new
                                {
                                    RecordId = c.RecordId
                                })
                                .ToList();

                            // A batch is marked only when some split has its part quantity fully
                            // issued; its matching split ids are queued with it, and batches
                            // without such a split are left untouched.
                            if (batchSplits.Count() > 0)
                            {
                                foreach (var splits in batchSplits)
                                {
                                    splitIds.Add(splits.RecordId);
                                }

                                batchIds.Add(stockBatches.RecordId);
                                itemBatchKeys.Add(stockBatches.StockReference + stockBatches.BatchNumber);
                            }

                            batchSplits.Clear();
                        }
                    }

                    if (isClientStillConnected && progressTotal > 0)
                    {
                        if ((index % progressTotal) == 0 || index == itemMax)
                        {
                            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
                        }
                    }
                }

                // Everything from here runs in one ambient transaction, so a failure in any delete
                // leaves none of them committed.
                using (var writeTransacation = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
                {
                    try
                    {
                        // Serial
                        if (serialIds.Count > 0)
                        {
                            // These batch Delete calls run as set-based statements on the database
                            // and skip loading entities; they are skipped when a list is empty.
                            TargetCompanyContext.StockSerialNumbers.Where(s => serialIds.Contains(s.RecordId))
                                .Delete();
                        }

                        // Bacth
                        if (batchIds.Count > 0)
                        {
                            TargetCompanyContext.StockBatchNumbers.Where(b => batchIds.Contains(b.RecordId))
                                .Delete();
                        }

                        // Split
                        if (splitIds.Count > 0)
                        {
                            // Plain assignment is enough here because deleteSplits is still 0 at
                            // this point.
                            deleteSplits = TargetCompanyContext.StockBatchSplits.Where(s => splitIds.Contains(s.RecordId))
                                .Delete();
                        }
                        // Splits with a negative part quantity are removed whether or not any
                        // batch was marked.
                        deleteSplits = deleteSplits + TargetCompanyContext.StockBatchSplits.Where(s => s.BatchPartQuantity < 0M)
                                .Delete();

                        // StockTraceableItems/StockTrackingOfItem
                        if (itemSerialKeys.Count > 0)
                        {
                            // Traceable items and, with history on, their tracking rows are
                            // matched by the same concatenated key that was built in the serial
                            // loop.
                            deleteTraceable = TargetCompanyContext.StockTraceableItems.Where(s => itemSerialKeys.Contains((s.StockReference + s.SerialNumberValue)))
                                .Delete();

                            if (TrackStockHistory)
                            {
                                deleteHistory = TargetCompanyContext.StockTrackingOfItems.Where(s => itemSerialKeys.Contains((s.StockReference + s.SerialNumberValue)))
                                    .Delete();
                            }
                        }
                        if (itemBatchKeys.Count > 0)
                        {
                            // Batch keys add to the same counters as the serial deletes, so the
                            // totals cover both kinds.
                            deleteTraceable = deleteTraceable + TargetCompanyContext.StockTraceableItems.Where(s => itemBatchKeys.Contains((s.StockReference + s.BatchNumber)))
                                .Delete();

                            if (TrackStockHistory)
                            {
                                deleteHistory = deleteHistory + TargetCompanyContext.StockTrackingOfItems.Where(s => itemBatchKeys.Contains((s.StockReference + s.BatchNumber)))
                                    .Delete();
                            }
                        }

                        // Clean out secondary split information
                        deleteSplits = deleteSplits + TargetCompanyContext.StockBatchSplits.Where(s => s.BatchPartQuantity <= 0M)
                                .Delete();

                        // Without Complete the scope rolls back when disposed, which is what
                        // happens when the catch below rethrows.
                        writeTransacation.Complete();
                    }
                    catch (Exception ex)
                    {
                        // Wraps the failure with the task name and keeps the original exception as
                        // the inner one.
                        throw new Exception("Error occured " + task + ": " + ex.Message, ex);
                    }
                }
            }

            // Logged whether or not any cleanup ran, since the whole body above is skipped when
            // traceability or completed-movement removal is off.
            LogDebug("Finished " + task + ".");
        }
    }
}
