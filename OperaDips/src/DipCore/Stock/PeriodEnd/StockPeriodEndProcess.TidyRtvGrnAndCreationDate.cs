#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using EntityFramework.Extensions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models;

#endregion

namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd
{
    public partial class StockPeriodEndProcess : DipCoreBase, IServerCommand
    {
        /// <summary>
        /// boxes_in_  where return reference has a completed movement and the linked grn has been removed
        /// boxes_out consolidatedrtvheader where return reference has a completed movement and the linked grn has been removed
        /// boxes_out consolidatedrtvline   where return reference has a completed movement and the linked grn has been removed
        /// boxes_out rtvheader where return reference has a completed movement and the linked grn has been removed
        /// boxes_out rtvline   where return reference has a completed movement and the linked grn has been removed
        /// </summary>
        protected virtual void TidyReturnToVendor()
        {
            // get a reference to the task name so we don't need to keep typing it everywhere!
            var taskName = StockPeriodEndTaskNames.TidyReturnToVendor;

            Progressbar(taskName);
           
            LogDebug(string.Format("Starting {0}.", taskName));
           
            if (RemoveCompletedMovement)
            {
                var canProcessRtv = false;
                var statusProgressCount = 0;
                var linesProgressCount = 0;
                var rtvHeaders = new List<StockRTVHeader>();
                var rtvHeaderIDs = new List<int>();
                var rtvReferences = new List<string>();
                var operaConnected = false;
                var rowCount = 0;
                decimal perFiveProgressUpdate=0;

                // Connection state is taken once. A user who disconnects part-way still gets the
                // sends that do not check this flag.
                operaConnected = IsUserStillConnected();

                using (var scope = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
                {
                    // Headers are read inside the same scope that deletes them, so reading and
                    // removal share one transaction.
                    rtvHeaders = TargetCompanyContext.StockRTVHeaders.Where(h =>
                        h.DeliveryDate >= RtvTransactionFrom && h.DeliveryDate <= RtvTransactionTo).ToList();

                    // only set up the progress details if the user is still connected
                    if (operaConnected == true)
                    {
                        ProcessProgressMessage.MessageText2 = taskName;
                        ProcessProgressMessage.Bar2Current = 0;
                        ProcessProgressMessage.Bar2Max = rtvHeaders.Count;
                    }
                    // to allow user to see progress on large processes!
                    if (rtvHeaders.Count > UpdateProgressMinCount)
                    {
                       
                        // This is 5% of the header count, rounded with Math.Round's default
                        // midpoint handling. For 400 headers it is 20, so an update goes out at
                        // rows 20, 40 and so on. For 250 headers, 12.5 rounds to 12.
                        perFiveProgressUpdate = Math.Round(((decimal)0.05) * rtvHeaders.Count);

                        // The bar starts at 1 so the first update shows movement before any row
                        // has been checked.
                        ProcessProgressMessage.Bar2Current = 1;
                        DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                    }
                    foreach (var rtvHeader in rtvHeaders)
                    {
                        rowCount++;
                       // can still do this as the count here should be quite small
                        ProcessProgressMessage.Bar2Current = rowCount;
                        // Lines come from the preloaded _listStockRtvModel and are matched on
                        // RtvReference. No query is made per header.
                        var rtvLines = _listStockRtvModel.Where(l => l.RtvReference == rtvHeader.RtvReference).ToList();
                       
                        // A header with no matching entries never reaches the check below, so it
                        // is never queued for removal.
                        canProcessRtv = true;

                        // check if the transactions / movements can be tidied
                        if (rtvLines.Count > 0)
                        {
                            // lines linked to a GRN should have their GRN Pick-From value satisfied
                            foreach (var rtvLine in rtvLines)
                            {
                                // only items that are linked to GRN References
                                if (rtvLine.GrnReference.Trim() != string.Empty)
                                {
                                    // only remove when RTVs picked from a GRN may be removed and the GRN is satisfied
                                    if (!RemoveRtvsPickedFromGrn || !rtvLine.GrnSatisfied)
                                    {
                                        // then we dont want to remove
                                        canProcessRtv = false;
                                        // One line that blocks removal keeps the whole header and
                                        // all of its lines.
                                        break;
                                    }
                                }
                            }

                            // The reference and the record ID are added together, so both delete
                            // passes cover the same RTVs.
                            if (canProcessRtv)
                            {
                                // remove the rtv header and lines
                                rtvReferences.Add(rtvHeader.RtvReference);
                                rtvHeaderIDs.Add(rtvHeader.RecordId);
                            }
                        }
                       
                        // The greater-than-zero check stops a modulo by zero when the count is at
                        // or below UpdateProgressMinCount. Connection state is read only once,
                        // before the loop.
                        if (operaConnected == true && perFiveProgressUpdate > 0)
                        {
                            // The final row always sends an update, even when the count is not a
                            // multiple of the step, so the bar finishes at its maximum.
                            if (((decimal) rowCount) % (perFiveProgressUpdate) == 0 || rowCount == rtvHeaders.Count)
                            {
                                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                            }
                        }
                    }

                    if (rtvHeaderIDs != null && rtvHeaderIDs.Count > 0)
                    {
                        var batchCount = 0;
                        var currentIndex = 0;
                        // Each pass deletes at most BulkBatchSize headers. With 2,500 IDs and a
                        // batch size of 1,000, the ranges are 0–999, 1000–1999 and then 2000–2499,
                        // and the loop stops after the third pass.
                        var batchSize = rtvHeaderIDs.Count > BulkBatchSize ? BulkBatchSize : rtvHeaderIDs.Count;
                        do
                        {
                            var rtvHeaderIDsProcess = rtvHeaderIDs.GetRange(currentIndex, batchSize);
                            try
                            {
                                // EntityFramework.Extended turns this into one set-based DELETE
                                // per batch without loading entities. The context therefore does
                                // not track these rows as deleted.
                                statusProgressCount += TargetCompanyContext.StockRTVHeaders
                                      .Where(pt => rtvHeaderIDsProcess.Contains(pt.RecordId))
                                      .Delete();
                                rtvHeaderIDsProcess.Clear();

                                // This exit ends the loop once the current range reaches the end
                                // of the list. It fires before currentIndex can run past Count, so
                                // GetRange always gets a valid range.
                                if (batchCount + batchSize >= rtvHeaderIDs.Count) break;
                            }
                            catch (Exception ex)
                            {
                                // Rethrowing leaves the scope uncompleted, so every batch already
                                // deleted, headers and lines alike, is rolled back together.
                                throw new Exception("Error occured Tidying RTV Header in Batches: " + ex.Message, ex);
                            }

                            currentIndex = currentIndex + BulkBatchSize;
                            // The last range is cut down to whatever IDs are left. For 2,500 IDs
                            // at index 2,000 this gives 500.
                            if (rtvHeaderIDs.Count - currentIndex < BulkBatchSize)
                            {
                                batchSize = rtvHeaderIDs.Count - currentIndex;
                            }

                            batchCount = batchCount + BulkBatchSize;
                        } while (batchCount < rtvHeaderIDs.Count());
                    }

                    if (rtvReferences != null && rtvReferences.Count > 0)

                    {
                        var batchCount = 0;
                        var currentIndex = 0;
                        // Lines are removed by RTV reference, batched the same way as the header
                        // IDs. The two lists were filled in step, so they hold the same count.
                        var batchSize = rtvReferences.Count > BulkBatchSize ? BulkBatchSize : rtvReferences.Count;
                        do
                        {
                            var rtvRefrenceProcess = rtvReferences.GetRange(currentIndex, batchSize);
                            try
                            {
                                linesProgressCount += TargetCompanyContext.StockRTVLines
                                       .Where(l => rtvRefrenceProcess.Contains(l.RtvReference))
                                       .Delete();
                                rtvRefrenceProcess.Clear();

                                if (batchCount + batchSize >= rtvReferences.Count) break;
                            }
                            catch (Exception ex)
                            {
                                throw new Exception("Error occured RTV Details in Batches : " + ex.Message, ex);
                            }

                            currentIndex = currentIndex + BulkBatchSize;
                            if (rtvReferences.Count - currentIndex < BulkBatchSize)
                            {
                                batchSize = rtvReferences.Count - currentIndex;
                            }

                            batchCount = batchCount + BulkBatchSize;
                        } while (batchCount < rtvReferences.Count());
                    }


                    // Header and line deletions commit only here, as one unit. Any earlier
                    // exception discards all of them.
                    scope.Complete();
                }
            }

            // this should not be localised as it will be logged!
            LogDebug(string.Format("Finished {0}.", taskName));
        }

        /// <summary>
        /// Remove
        /// boxes_in_grnheader where transaction has a completed movement and has been assigned to the supplier
        /// boxes_in_grnline   where transaction has a completed movement and has been assigned to the supplier
        /// boxes_in_grnmatched where transaction has a completed movement and has been assigned to the supplier
        /// </summary>
        protected virtual void TidyGoodsReceivedNotes()
        {
            // get a reference to the task name so we don't need to keep typing it everywhere!
            var taskName = StockPeriodEndTaskNames.TidyGoodsReceivedNotes;


            Progressbar(taskName);
        

            LogDebug(string.Format("Starting {0}.", taskName));

            if (RemoveCompletedMovement)
            {
                var grnHeaders = new List<StockGRNHeader>();
                var statusProgressCount = 0;
                var linesProgressCount = 0;
                var matchingProgressCount = 0;
                var grnHeadersCanProcess = false;
                var grnHeaderIDs = new List<int>();
                var grnReferences = new List<string>();
                var operaConnected = false;
                var rowCount = 0;
                decimal perFiveProgressUpdate=0;

                // GRN headers are read before the transaction scope opens. Only the deletes below
                // run inside it.
                grnHeaders = TargetCompanyContext.StockGRNHeaders.Where(h =>
                    h.DeliveryDate >= GrnTransactionFrom && h.DeliveryDate <= GrnTransactionTo)
                    .ToList();

                operaConnected = IsUserStillConnected();

                // only set up the progress details if the user is still connected
                if (operaConnected == true)
                {
                    ProcessProgressMessage.MessageText2 = taskName;
                    ProcessProgressMessage.Bar2Current = 0;
                    ProcessProgressMessage.Bar2Max = grnHeaders.Count;
                }
                // to allow user to see progress on large processes!
                if (grnHeaders.Count > UpdateProgressMinCount)
                {
                  
                    // This uses the same 5% step as the RTV pass. For 1,000 headers it is 50.
                    perFiveProgressUpdate = Math.Round(((decimal)0.05) * grnHeaders.Count);

                    ProcessProgressMessage.Bar2Current = 1;
                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                }

           
                foreach (var grnHeader in grnHeaders)
                {
                    rowCount++;
                    ProcessProgressMessage.Bar2Current = rowCount;

                    // Headers that are already Completed skip the line checks and are queued
                    // straight away, in the else branch.
                    if (grnHeader.RecordStatus != (int) RecordStatusEnum.Completed)
                    {
                        var grnLines =
                            _listStockGrnModel1.Where(l => l.GrnReference == grnHeader.GrnReference).ToList();
                        // The header is removable unless one of its lines blocks it. A header with
                        // no lines in _listStockGrnModel1 is therefore queued.
                        grnHeadersCanProcess = true;

                        foreach (var grnLine in grnLines)
                        {
                            // if all has been received - make sure it has also been released
                            if (grnLine.GrnQuantityReceive == grnLine.GrnQuantityRelease)
                            {
                                // if it has been matched and we do not want to remove the GRN
                                if (grnLine.GrnQuantityMatch > 0 && RemoveMatchedGrns == false)
                                {
                                    grnHeadersCanProcess = false;
                                    break;
                                }

                                // if it is technically captured (serial/batch numbers) and we dont want to remove lines
                                if (
                                    (grnLine.Batch || grnLine.Serial) &&
                                    RemoveTraceableGrns == false
                                )
                                {
                                    grnHeadersCanProcess = false;
                                    break;
                                }
                            }
                            else
                            {
                                // we only worry about received and released values for stock only lines

                                // it has not all be received
                                if (grnLine.StockReference.Trim() != string.Empty && grnLine.StockItem)
                                {
                                    // is it because units were not received? if so we might want to remove because RTV was created
                                    if (grnLine.GrnQuantityReturn == 0 || RemoveReturnedGrns == false ||
                                        !grnLine.Satisfied) // and removal of returned grns was not requested
                                    {
                                        grnHeadersCanProcess = false;
                                        break;
                                    }
                                }
                            }
                        }

                        if (grnHeadersCanProcess)
                        {
                            grnReferences.Add(grnHeader.GrnReference);
                            grnHeaderIDs.Add(grnHeader.RecordId);
                        }
                    }
                    else
                    {
                        // This is the same paired add as above, in the opposite order. It is
                        // harmless because the two lists are used separately.
                        grnHeaderIDs.Add(grnHeader.RecordId);
                        grnReferences.Add(grnHeader.GrnReference);
                    }
                   
                    if (operaConnected == true && perFiveProgressUpdate>0)
                    {
                        // check for every 5% completed, so as not send too many messages
                        if (((decimal) rowCount) % (perFiveProgressUpdate) == 0 || rowCount == grnHeaders.Count)
                        {
                            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                        }
                    }
                }

                // remove old transactions
                using (var scope = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
                {
                    if (grnHeaderIDs != null && grnHeaderIDs.Count > 0)
                    {
                        var batchCount = 0;
                        var currentIndex = 0;
                        var batchSize = grnHeaderIDs.Count > BulkBatchSize ? BulkBatchSize : grnHeaderIDs.Count;
                        do
                        {
                            var headerIDsProcess = grnHeaderIDs.GetRange(currentIndex, batchSize);
                            try
                            {
                                statusProgressCount += TargetCompanyContext.StockGRNHeaders
                                      .Where(pt => headerIDsProcess.Contains(pt.RecordId))
                                      .Delete();
                                headerIDsProcess.Clear();

                                // This exit works as in the RTV header loop. It stops once the
                                // range that was just deleted reaches the end of the list.
                                if (batchCount + batchSize >= grnHeaderIDs.Count) break;
                            }
                            catch (Exception ex)
                            {
                                throw new Exception("Error occured Tidying Header Ids: " + ex.Message, ex);
                            }

                            currentIndex = currentIndex + BulkBatchSize;
                            if (grnHeaderIDs.Count - currentIndex < BulkBatchSize)
                            {
                                batchSize = grnHeaderIDs.Count - currentIndex;
                            }

                            batchCount = batchCount + BulkBatchSize;
                        } while (batchCount < grnHeaderIDs.Count());
                    }

                    if (grnReferences != null && grnReferences.Count > 0)
                    {
                        var batchCount = 0;
                        var currentIndex = 0;
                        var batchSize = grnReferences.Count > BulkBatchSize ? BulkBatchSize : grnReferences.Count;
                        do
                        {
                            var grnRefrenceProcess = grnReferences.GetRange(currentIndex, batchSize);
                            try
                            {
                                // GRN lines and matched records for the same references are
                                // deleted in the same batch, so no matched rows are left for
                                // removed lines.
                                linesProgressCount += TargetCompanyContext.StockGRNLines
                                       .Where(l => grnRefrenceProcess.Contains(l.GrnReference))
                                       .Delete();

                                matchingProgressCount += TargetCompanyContext.StockGRNLinesMatcheds
                                       .Where(l => grnRefrenceProcess.Contains(l.GrnReference))
                                       .Delete();
                                grnRefrenceProcess.Clear();

                                if (batchCount + batchSize >= grnReferences.Count) break;
                            }
                            catch (Exception ex)
                            {
                                // Throwing here abandons the scope, which rolls back every header,
                                // line and matched deletion made so far.
                                throw new Exception("Error occured Tidying GRN Line References: " + ex.Message, ex);
                            }

                            currentIndex = currentIndex + BulkBatchSize;
                            if (grnReferences.Count - currentIndex < BulkBatchSize)
                            {
                                batchSize = grnReferences.Count - currentIndex;
                            }

                            batchCount = batchCount + BulkBatchSize;
                        } while (batchCount < grnReferences.Count());
                    }

                    // The header, line and matched deletions all commit together at this point.
                    scope.Complete();
                    // Clearing the lists after completion only frees memory, since the method
                    // builds new lists on each call.
                    grnHeaderIDs.Clear();
                    grnReferences.Clear();
                }
            }

            // this should not be localised as it will be logged!
            LogDebug(string.Format("Finished {0}.", taskName));
        }

        /// <summary>
        /// boxes_out_stktrnfile where if creation date is not null
        /// - by definition is should have already been posted and hence already been available since the last update
        /// </summary>
        protected virtual void UpdateTransactionsCreationDate()
        {
            // get a reference to the task name so we don't need to keep typing it everywhere!
            var taskName = StockPeriodEndTaskNames.UpdateTransactionsCreationDate;

            Progressbar(taskName);
        

            LogDebug(string.Format("Starting {0}.", taskName));

            // clear the creation date
            using (var scope = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
            {
                try
                {
                    // This is one set-based UPDATE through EntityFramework.Extended. Only rows
                    // that have a creation date and are not Completed are touched, and Completed
                    // rows keep theirs.
                    TargetCompanyContext.StockTransactions
                       .Where(s => s.CreationDate.HasValue && s.RecordStatus != ((int)RecordStatusEnum.Completed)).Update(
                             s => new StockTransaction

                             {
                                 CreationDate = null,
                                 RecordLastModifiedDate = DateTime.Now
                             }

                       );

                    // Completion comes inside the try, so a failing update never commits.
                    scope.Complete();
                }
                catch (Exception ex)
                {
                    // The rethrow keeps the original exception as the inner exception and adds the
                    // task name to the message.
                    throw new Exception(string.Format("Error occured {0}: {1}", taskName, ex.Message), ex);
                }
            }



            // this should not be localised as it will be logged!
            LogDebug(string.Format("Finished {0}.", taskName));
        }


    }
}
