/*
 * Runs two purchase-ledger period-end clean-up steps over allocation tables in
 * TargetCompanyContext. Each step loads a small, untracked list of rows ordered by RecordId. It
 * walks that list inside a TransactionScope, collects the IDs of rows to remove by status or by
 * age, and deletes them in batches of BulkBatchSize. Age is measured against PeriodEndDate and
 * checked against the account's retention setting. After the loop, bulk updates or status-based
 * deletes run through BulkUpdateUtil, and both steps write their deleted and updated counts to
 * _resultBuilder.
 */
using EntityFramework.Extensions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Transactions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Purchase.PeriodEnd
{
    /// <summary>
    /// Class PurchasePeriodEndProcess.
    /// Implements the <see cref="DipCoreBase" />
    /// Implements the <see cref="IServerCommand" />
    /// </summary>
    /// <seealso cref="DipCoreBase" />
    /// <seealso cref="IServerCommand" />
    public partial class PurchasePeriodEndProcess : DipCoreBase, IServerCommand
    {
        #region Helper Methods

        /// <summary>
        /// Tidy allocations. <para/> <para/>
        /// For each record without the advanced indicator:
        ///         <para/>If status = 2 or record age &gt; retention days, delete
        ///         <para/><para/>
        /// Set PreviousPeriodIndicator where AdvancedIndicator = 0
        /// Update AdvancedIndicator = 0
        /// Update AdvancedSourceTran = 0
        /// </summary>
        protected virtual void TidyAllocations()
        {
            string taskName = PurchaseLedgerPeriodEndTaskNames.TidyAllocations;
            Progressbar(taskName);
            LogDebug("Starting " + taskName);
            int resultFromBulkUpdates = 0;
            bool isTransactionCancelled = false;
            int resultFromDeleteBatch = 0;

            // The list holds only the columns the loop needs and is not change-tracked. Because it
            // is fully loaded before any delete runs, the batch deletes below do not disturb the
            // rows being iterated. Ordering by RecordId makes the batches follow a fixed sequence.
            var query = TargetCompanyContext.PurchaseAllocations
                .Select(pa => new { pa.PurchaseAccountCode, pa.AdvancedIndicator, pa.PaidDate, pa.RecordId, pa.RecordStatus })
                .Where(pa=>pa.AdvancedIndicator==false)
                .OrderBy(pa => pa.RecordId).AsNoTracking().ToList();

            var recordsCount = query.Count();

            if (recordsCount > 0)
            {
                // With a using declaration, the scope is disposed at the end of this if block. If
                // Complete is not reached, for example when a delete throws, the batch deletes are
                // not committed.
                using var scope = new TransactionScope(TransactionScopeOption.Required, _transactionOptions);
                //Check if user is still connected to the database
                isTransactionCancelled = IsUserStillConnected();
                // Progress fields are set, and progress updates sent, only when
                // IsUserStillConnected returned true.
                if(isTransactionCancelled)
                {
                    ProcessProgressMessage.MessageText2 = taskName;
                    ProcessProgressMessage.Bar2Current = 0;
                    ProcessProgressMessage.Bar2Max = recordsCount;
                }
                int progressCounter = 0;
                int recordAge = 0;
                decimal sendProgressFreq = 0;
                if (recordsCount > UpdateProgressMinCount) // Only send updates if more than specified count
                {
                    // For example, 250 records give a frequency of 25, so updates go out at
                    // records 25, 50 and so on up to 250. Math.Round on a decimal rounds halves to
                    // even, so 125 records give 12.5, which becomes 12.
                    sendProgressFreq = Math.Round(0.1M * recordsCount); // Send progress at 10% interval
                }

                List<int> deleteIds = new List<int>();
                foreach (var item in query)
                {
                    progressCounter++;
                    ProcessProgressMessage.Bar2Current = progressCounter;
                    // Age runs from the paid date to the period end date.
                    recordAge = GetRecordAge(item.PaidDate, this.PeriodEndDate);
                    // Status 2 rows are deleted whatever their age. Every other row is deleted
                    // only if its age exceeds the retention period for its account.
                    if(item.RecordStatus==2)
                    {
                        deleteIds.Add(item.RecordId);
                    }
                    else if (IsRecordAgeOlderThanRetentionDate(item.PurchaseAccountCode, recordAge, RecordRetentionType.RetainTransactions))
                    {
                        deleteIds.Add(item.RecordId);
                    }
                    if (isTransactionCancelled && sendProgressFreq > 0)
                    {
                        // The last record always triggers an update, so the bar reaches its
                        // maximum even when the count is not a multiple of the frequency.
                        if (progressCounter % sendProgressFreq == 0 || progressCounter == query.Count)
                        {
                            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
                        }
                    }


                    // Deletes are flushed every BulkBatchSize records and again at the last
                    // record, so a partial final batch is not left behind. For example, a batch
                    // size of 500 over 1200 records gives deletes at 500, 1000 and 1200.
                    if (progressCounter % BulkBatchSize == 0 || progressCounter == query.Count)
                    {
                        if (deleteIds != null && deleteIds.Count > 0)
                        {
                            var deletedInBatch = TargetCompanyContext.PurchaseAllocations
                                .Where(t => deleteIds.Contains(t.RecordId))
                                .Delete();

                            // Clearing the list after each flush keeps every IN list no larger
                            // than one batch.
                            resultFromDeleteBatch += deletedInBatch;
                            deleteIds.Clear();
                        }
                    }
                }
                query.Clear();
                scope.Complete();
            }
            // These updates run after the scope block and regardless of whether any non-advanced
            // rows existed. This one runs first, so rows whose AdvancedIndicator is cleared by the
            // next update are not also marked as previous period here.
            var resultFromAdvInd0 = BulkUpdateUtil.UpdateRecords<PurchaseAllocation>(TargetCompanyContext,
                 t => t.AdvancedIndicator == false, x => new PurchaseAllocation()
                 {
                     PreviousPeriodIndicator=true,
                     RecordLastModifiedDate = DateTime.Now
                 }, x => x.RecordId, taskName, true);

            var resultFromAdvInd1 = BulkUpdateUtil.UpdateRecords<PurchaseAllocation>(TargetCompanyContext,
                 t => t.AdvancedIndicator == true, x => new PurchaseAllocation()
                 {
                     AdvancedIndicator = false,
                     RecordLastModifiedDate = DateTime.Now
                 }, x => x.RecordId, taskName, true);

            // AdvancedSourceTran is cleared on its own, whatever the row's AdvancedIndicator is.
            var resultFromAdvSourceTran = BulkUpdateUtil.UpdateRecords<PurchaseAllocation>(TargetCompanyContext,
                 t => t.AdvancedSourceTran == true, x => new PurchaseAllocation()
                 {
                     AdvancedSourceTran = false,
                     RecordLastModifiedDate = DateTime.Now
                 }, x => x.RecordId, taskName, true);

            // A row matched by more than one update is counted once for each update, so this total
            // can exceed the number of distinct rows.
            resultFromBulkUpdates = resultFromAdvInd0 +
                resultFromAdvInd1 +
                resultFromAdvSourceTran;

            _resultBuilder.AppendLine($"{taskName} (Deleted {resultFromDeleteBatch})");
            _resultBuilder.AppendLine($"{taskName} (Updated {resultFromBulkUpdates})");
            LogDebug("Finished " + taskName);
        }

        /// <summary>
        /// Tidy Rect Allocations. <para/> <para/>
        /// 
        /// NOTE: Deleting of header is based on creation date, NOT payement date
        /// 
        /// For each record:
        ///         <para/>If record age &gt; retention days, delete header and its trans
        ///         <para/><para/>
        /// Delete Rect headers and trans with status = 2
        /// Set Deallocated Advanced Indicator in Rect tran to blank 
        /// </summary>
        protected virtual void TidyRectifyAllocations()
        {
            string taskName = PurchaseLedgerPeriodEndTaskNames.TidyRectifyAllocations;
            Progressbar(taskName);
            LogDebug("Starting " + taskName);
            bool isTransactionCancelled = false;
            int resultFromDeleteButch = 0;
            int resultFromBulkInc4DeletesOnly = 0; //Due to creation date, tran record status might not work
            int UpdateOnlyPDEALLOCT = 0;
           
            // Every header is loaded here, whatever its status. Status 2 rows are removed later by
            // DeleteRecords, not in this loop.
            var query = TargetCompanyContext.PurchaseRectfdAllocations
                .Select(pa => new { pa.PurchaseAccountCode, pa.RecordId, pa.CreationDate, pa.RecordStatus })
                .OrderBy(pa=> pa.RecordId).AsNoTracking().ToList();

            var recordsCount = query.Count();
            if (recordsCount> 0)
            {
                using var scope = new TransactionScope(TransactionScopeOption.Required, _transactionOptions);
                //Check if user is still connected to the database
                isTransactionCancelled = IsUserStillConnected();
                if (isTransactionCancelled)
                {
                    ProcessProgressMessage.MessageText2 = taskName;
                    ProcessProgressMessage.Bar2Current = 0;
                    ProcessProgressMessage.Bar2Max = recordsCount;
                }
                int progressCounter = 0;
                int recordAge = 0;
                decimal sendProgressFreq = 0;
                if (recordsCount > UpdateProgressMinCount) // Only send updates if more than specified count
                {
                    sendProgressFreq = Math.Round(0.1M * recordsCount); // Send progress at 10% interval
                }
                List<int> deleteIds = new List<int>();
                foreach (var item in query)
                {
                    progressCounter++;
                    ProcessProgressMessage.Bar2Current = progressCounter;
                    // Unlike TidyAllocations, age here is taken from the creation date.
                    recordAge = GetRecordAge(item.CreationDate, this.PeriodEndDate);

                    if (IsRecordAgeOlderThanRetentionDate(item.PurchaseAccountCode, recordAge, RecordRetentionType.RetainTransactions))
                    {
                        deleteIds.Add(item.RecordId);
                    }
                    if (isTransactionCancelled && sendProgressFreq > 0)
                    {
                        if (progressCounter % sendProgressFreq == 0 || progressCounter == query.Count)
                        {
                            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
                        }
                    }


                    if (progressCounter % BulkBatchSize == 0 || progressCounter == query.Count)
                    {
                        if (deleteIds != null && deleteIds.Count > 0)
                        {
                            // Headers and their trans are deleted in the same batch. Trans are
                            // matched through HeaderTableId against the header IDs collected so
                            // far.
                            var deletedHeaders = TargetCompanyContext.PurchaseRectfdAllocations
                                .Where(header => deleteIds.Contains(header.RecordId))
                                .Delete();
                            var deletedDetails = TargetCompanyContext.PurchaseRectfdAllocTrans
                                .Where(details => deleteIds.Contains((int)details.HeaderTableId))
                                .Delete();
                            resultFromDeleteButch += deletedHeaders;
                            resultFromBulkInc4DeletesOnly += deletedDetails;

                            deleteIds.Clear();
                        }
                    }
                }
                query.Clear();


                // This runs inside the scope after all age-based deletes. It blanks
                // AdvanceIndicator on every remaining tran row with no filter. It runs only when
                // at least one header existed, so with no headers the reported count stays 0.
                UpdateOnlyPDEALLOCT = TargetCompanyContext.PurchaseRectfdAllocTrans.Update(pDealloct => new PurchaseRectfdAllocTran()
                {
                    AdvanceIndicator = string.Empty,
                    RecordLastModifiedDate = DateTime.Now
                });

                scope.Complete();
            }

            // The updated count is written before the status-based deletes, which run after the
            // scope has been disposed.
            _resultBuilder.AppendLine($"{taskName} (Updated PDEALLOCT {UpdateOnlyPDEALLOCT})");

            var resultFromDeleteOnlyDEALLOCH = BulkUpdateUtil.DeleteRecords<PurchaseRectfdAllocation>(TargetCompanyContext,
                 t => t.RecordStatus == 2,x=> x.RecordId, taskName, true);

            // Trans are deleted by their own status, separately from the status of their header.
            var resultFromDeleteOnlyPDEALLOCT = BulkUpdateUtil.DeleteRecords<PurchaseRectfdAllocTran>(TargetCompanyContext,
                 t => t.RecordStatus == 2, x => x.RecordId, taskName, true);


            // Adding these counts to the batch counts makes the reported totals cover both the
            // age-based and the status-based deletes.
            resultFromDeleteButch += resultFromDeleteOnlyDEALLOCH;
            resultFromBulkInc4DeletesOnly += resultFromDeleteOnlyPDEALLOCT;

            _resultBuilder.AppendLine($"{taskName} (Deleted DEALLOCH {resultFromDeleteButch})");
            _resultBuilder.AppendLine($"{taskName} (Deleted PDEALLOCT {resultFromBulkInc4DeletesOnly})");
            LogDebug("Finished " + taskName);
        }

        #endregion Helper Methods
    }
}
