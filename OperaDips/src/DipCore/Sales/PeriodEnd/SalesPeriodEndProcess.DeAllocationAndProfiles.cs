/*
 * Sales-ledger period-end housekeeping: three tasks that trim rectified-allocation data and
 * profile rows, each reporting progress and appending its counts to _resultBuilderList. The
 * allocation task loads every header's id, account and creation date up front. It then works
 * inside one transaction scope: headers past retention lose their detail rows and then the header
 * itself, while newer headers keep their details but have the advance indicator cleared. Deletes
 * and updates use set-based Delete()/Update() from EntityFramework.Extensions, falling back to id
 * batches when a header has too many rows or the single statement fails with an inner
 * NullReferenceException. The two profile tasks compare each profile row against the already
 * loaded _salesNamesList, so that list must be filled before they run, and then delete the chosen
 * ids through BulkUpdateUtil.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Security;
using System.Transactions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd.Models;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using EntityFramework.Extensions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd
{
    public partial class SalesPeriodEndProcess : DipCoreBase, IServerCommand
    {
        #region Individual Tasks        
        /// <summary>
        /// For each rectified-allocation header, retention decides the outcome: past retention
        /// means delete (details first, then header), within retention means update the details.
        /// Work runs under one TransactionScope, so any rethrown failure rolls back every header
        /// processed so far in this run.
        /// </summary>
        protected virtual void TidySalesAllocationsTidySalesDeAllocation()
        {
            string taskName = SalesLedgerPeriodEndTaskNames.TidySalesAllocationsStep4;
            LogDebug($"Starting {taskName}.");
            bool doSendProgress = false;
            int deleteCount = 0;
            int updateCount = 0;

            // Headers are projected into a small model and materialised before the scope opens, so
            // the loop below issues its own queries against the context while iterating an
            // in-memory list.
            List<TidySallocHeaderModel> headerRecords = TargetCompanyContext.SalesRectfdAllocations.Select
            (
                t => new TidySallocHeaderModel
                {
                    Account = t.SalesAccountCode,
                    CreationDate = t.CreationDate,
                    RecordId = t.RecordId,
                }
            ).ToList();

            // The 1000-minute timeout covers the whole loop; if an exception escapes before
            // Complete(), disposing the scope discards every delete and update made here.
            using (TransactionScope scope = CreateTransactionScope(TimeSpan.FromMinutes(1000)))
            {
                // Bar 2 is sized to the header count for this task, and bar 1 advances by one to
                // mark the task as started.
                ProcessProgressMessage.MessageText2 = taskName;
                ProcessProgressMessage.Bar2Current = 0;
                ProcessProgressMessage.Bar2Max = headerRecords.Count;
                ProcessProgressMessage.Bar1Current++;
                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

                // An empty header table skips straight to logging, but the scope is still
                // completed and zero counts are reported.
                if (headerRecords != null && headerRecords.Count > 0)
                {
                    string recordHeaderTable = SalesRectfdAllocation.GetDatabaseTableName();
                    string recordDetailTable = SalesRectfdAllocTran.GetDatabaseTableName();

                    int progressCount = 0;
                    decimal updateProgressStep = 0;
                    // A progress step is only computed above UpdateProgressMinCount; at or below
                    // it the step stays 0 and the periodic send further down is skipped.
                    if (headerRecords.Count > UpdateProgressMinCount)
                    {
                        // The step is 20% of the header count, rounded to a whole number: 1,003
                        // headers gives 200.6, rounded to 201, so updates would fall at 201, 402,
                        // 603, 804 and at the last record.
                        updateProgressStep = Math.Round((decimal).2 * headerRecords.Count);
                    }

                    foreach (TidySallocHeaderModel record in headerRecords)
                    {
                        progressCount = progressCount + 1;
                        ProcessProgressMessage.Bar2Current = progressCount;
                        // The retention test uses the header's creation date, the period-end date
                        // and the account, under sales retention rules.
                        if (IsRecordAgeOlderThanRetentionDate(record.CreationDate, PeriodEndDate, record.Account, RecordRetentionType.Sales))
                        {
                            // Detail ids are fetched first, both to choose between one set-based
                            // statement and batching and to supply the ids if batching is needed.
                            List<int> recordIds = TargetCompanyContext.SalesRectfdAllocTrans.Where(h => h.HeaderTableId == record.RecordId)
                                .Select(x => x.RecordId)
                                .ToList();

                            bool batchProcessDetail = false;
                            // More than MaxDeleteCount detail rows goes straight to batched
                            // deletes instead of one large DELETE.
                            if (recordIds.Count > MaxDeleteCount)
                            {
                                batchProcessDetail = true;
                            }

                            if (!batchProcessDetail)
                            {
                                try
                                {
                                    // One DELETE filtered by header id; the affected-row count is
                                    // added to the running total.
                                    deleteCount += TargetCompanyContext.SalesRectfdAllocTrans.Where(h => h.HeaderTableId == record.RecordId).Delete();
                                }
                                catch (Exception ex)
                                {
                                    // An inner NullReferenceException is treated as a cue to retry
                                    // the same rows in batches; any other failure is wrapped with
                                    // the full exception text and rethrown, which abandons the
                                    // transaction.
                                    if (ex.InnerException != null && ex.InnerException is NullReferenceException)
                                    {
                                        batchProcessDetail = true;
                                    }
                                    else
                                    {
                                        throw new Exception($"Deleting {nameof(SalesRectfdAllocTran)}s failed in a {nameof(this.TidySalesAllocationsTidySalesDeAllocation)}() : {ex}");
                                    }
                                }
                            }

                            if (batchProcessDetail)
                            {
                                List<int> deleteIds = new List<int>();
                                int batchCount = 0;
                                // Ids are collected one by one and flushed when the count reaches
                                // a multiple of BulkBatchSize or the last id; with a batch size of
                                // 500 and 1,200 ids, flushes happen at 500, 1,000 and 1,200.
                                foreach (int recordId in recordIds)
                                {
                                    deleteIds.Add(recordId);
                                    batchCount++;
                                    if (batchCount % BulkBatchSize == 0
                                        || batchCount == recordIds.Count)
                                    {
                                        if (deleteIds != null && deleteIds.Count > 0)
                                        {
                                            try
                                            {
                                                // The Contains filter becomes an IN list of the
                                                // batch's ids, so clearing the list afterwards keeps
                                                // each batch to at most BulkBatchSize ids.
                                                int batchDeleteCount = TargetCompanyContext.SalesRectfdAllocTrans.Where(t => deleteIds.Contains(t.RecordId)).Delete();
                                                deleteCount = deleteCount + batchDeleteCount;
                                                deleteIds.Clear();
                                            }
                                            catch (Exception ex)
                                            {
                                                throw new Exception($"Deleting {nameof(SalesRectfdAllocTran)}s failed in a {nameof(this.TidySalesAllocationsTidySalesDeAllocation)}() : {ex}");
                                            }

                                        }
                                    }
                                }
                            }

                            // The header is re-queried by its own RecordId, so the same count
                            // check and fallback logic decide how the header row is removed.
                            recordIds = TargetCompanyContext.SalesRectfdAllocations.Where(h => h.RecordId == record.RecordId)
                                .Select(x => x.RecordId)
                                .ToList();

                            // The flag is reset so the header stage chooses its own path
                            // regardless of how the details were deleted.
                            batchProcessDetail = false;
                            if (recordIds.Count > MaxDeleteCount)
                            {
                                batchProcessDetail = true;
                            }

                            if (!batchProcessDetail)
                            {
                                try
                                {
                                    // Header deletions add to the same deleteCount as detail
                                    // deletions, so the reported "Deleted" total mixes both
                                    // tables.
                                    int headerDeleteCount = TargetCompanyContext.SalesRectfdAllocations.Where(h => h.RecordId == record.RecordId).Delete();
                                    deleteCount = deleteCount + headerDeleteCount;
                                }
                                catch (Exception ex)
                                {
                                    if (ex.InnerException != null && ex.InnerException is NullReferenceException)
                                    {
                                        batchProcessDetail = true;
                                    }
                                    else
                                    {
                                        throw new Exception($"Deleting {nameof(SalesRectfdAllocation)}s failed in a {nameof(this.TidySalesAllocationsTidySalesDeAllocation)}() : {ex}");
                                    }
                                }
                            }

                            if (batchProcessDetail)
                            {
                                List<int> deleteIds = new List<int>();
                                int batchCount = 0;
                                foreach (int recordId in recordIds)
                                {
                                    deleteIds.Add(recordId);
                                    batchCount++;
                                    if (batchCount % BulkBatchSize == 0
                                        || batchCount == recordIds.Count)
                                    {
                                        if (deleteIds != null && deleteIds.Count > 0)
                                        {
                                            try
                                            {
                                                int batchDeleteCount = TargetCompanyContext.SalesRectfdAllocations.Where(t => deleteIds.Contains(t.RecordId)).Delete();
                                                deleteCount = deleteCount + batchDeleteCount;
                                                deleteIds.Clear();
                                            }
                                            catch (Exception ex)
                                            {
                                                throw new Exception($"Deleting {nameof(SalesRectfdAllocTran)}s failed in a {nameof(this.TidySalesAllocationsTidySalesDeAllocation)}() : {ex}");
                                            }

                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Within retention nothing is deleted; only this header's detail rows
                            // are touched, and the header row itself is left unchanged.
                            List<int> recordIds = TargetCompanyContext.SalesRectfdAllocTrans.Where(h => h.HeaderTableId == record.RecordId)
                                .Select(x => x.RecordId)
                                .ToList();

                            bool batchProcessDetail = false;
                            if (recordIds.Count > MaxDeleteCount)
                            {
                                batchProcessDetail = true;
                            }

                            if (!batchProcessDetail)
                            {
                                try
                                {
                                    // A single UPDATE blanks AdvanceIndicator and stamps
                                    // RecordLastModifiedDate on every detail row of the header;
                                    // the affected count goes to updateCount.
                                    int updateDetailCount = TargetCompanyContext.SalesRectfdAllocTrans.Where(h => h.HeaderTableId == record.RecordId)
                                        .Update(t => new SalesRectfdAllocTran { AdvanceIndicator = string.Empty, RecordLastModifiedDate = DateTime.Now });

                                    updateCount = updateCount + updateDetailCount;
                                }
                                catch (Exception ex)
                                {
                                    // The same fallback rule as for deletes applies: an inner
                                    // NullReferenceException switches to batches, and anything
                                    // else is rethrown.
                                    if (ex.InnerException != null && ex.InnerException is NullReferenceException)
                                    {
                                        batchProcessDetail = true;
                                    }
                                    else
                                    {
                                        throw new Exception($"Updating {nameof(SalesRectfdAllocTran)}s failed in a {nameof(this.TidySalesAllocationsTidySalesDeAllocation)}() : {ex}");
                                    }
                                }
                            }

                            if (batchProcessDetail)
                            {
                                List<int> updateIds = new List<int>();
                                int batchCount = 0;
                                // Batching for updates flushes on the same rule as for deletes, at
                                // multiples of BulkBatchSize and at the last id.
                                foreach (int recordId in recordIds)
                                {
                                    updateIds.Add(recordId);
                                    batchCount++;
                                    if (batchCount % BulkBatchSize == 0
                                        || batchCount == recordIds.Count)
                                    {
                                        if (updateIds != null && updateIds.Count > 0)
                                        {
                                            try
                                            {
                                                int batchUpdateCount = TargetCompanyContext.SalesRectfdAllocTrans.Where(t => updateIds.Contains(t.RecordId))
                                                    .Update(t => new SalesRectfdAllocTran { AdvanceIndicator = string.Empty, RecordLastModifiedDate = DateTime.Now });

                                                updateCount += batchUpdateCount;
                                                updateIds.Clear();
                                            }
                                            catch (Exception ex)
                                            {
                                                throw new Exception($"Updating {nameof(SalesRectfdAllocTran)}s failed in a {nameof(this.TidySalesAllocationsTidySalesDeAllocation)}() : {ex}");
                                            }

                                        }
                                    }
                                }
                            }
                        }

                        // Periodic progress is only sent when doSendProgress is set and a step was
                        // computed; it fires when progressCount is a multiple of the step and on
                        // the final header.
                        if (doSendProgress && updateProgressStep > 0)
                        {
                            if (progressCount % updateProgressStep == 0 ||
                                progressCount == headerRecords.Count)
                            {
                                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                            }
                        }
                    }

                    headerRecords.Clear();
                }
                else
                {
                    LogTrace("No records found in sdeallochs.");
                }

                // Complete() is only reached when no exception escaped the loop; the commit itself
                // happens when the scope is disposed at the end of the using block.
                scope.Complete();

                // The two counts are appended as separate result lines, one for deletions and one
                // for updates.
                _resultBuilderList.AppendLine($"{taskName} (Deleted {deleteCount})");
                _resultBuilderList.AppendLine($"{taskName} (Updated {updateCount})");
            }

            // Once the scope has closed, bar 2 is reset to zero and a final update is sent,
            // whether or not any headers existed.
            ProcessProgressMessage.MessageText2 = taskName;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

            LogDebug($"Finished {taskName}.");
        }

        /// <summary>
        /// Deletes customer-profile rows that no longer fit their sales account, judged against
        /// _salesNamesList, which this method reads but does not load. A profile is deleted when no
        /// account in the list matches and its code is not blank; when the matching account is
        /// disabled; when the account carries a non-blank profile code; or when the profile row
        /// itself is disabled. All ids are collected first and then removed in one BulkUpdateUtil
        /// call.
        /// </summary>
        protected virtual void TidyCustomerProfiles()
        {
            string taskName = SalesLedgerPeriodEndTaskNames.TidyCustomerProfiles;
            LogDebug($"Starting {taskName}.");
            int deleteCount = 0;
            List<int> deleteIds = new List<int>();

            // Only account code, id and status are read for every profile row; the decisions below
            // need nothing else.
            List<TidySalesCustomerProfileModel> records = TargetCompanyContext.SalesCustomerProfiles.Select(
                t => new TidySalesCustomerProfileModel { AccountNumber = t.SalesAccountCode, RecordId = t.RecordId, RecordStatus = t.RecordStatus }
            ).ToList();

            if (records != null && records.Count > 0)
            {
                string tableName = SalesCustomerProfile.GetDatabaseTableName();

                foreach (TidySalesCustomerProfileModel record in records)
                {
                    // A linear search of _salesNamesList by exact account code where the first
                    // match wins, so the work grows with profiles times accounts.
                    var matchCheck = _salesNamesList.Select(sn => new
                    {
                        sn.SalesAccountCode,
                        sn.SalesProfileCode,
                        sn.RecordStatus
                    })
                        .FirstOrDefault(sn => sn.SalesAccountCode == record.AccountNumber);

                    // With no matching account, a profile whose code is non-blank after trimming
                    // is deleted; a blank-code profile is deleted only if it is disabled itself. A
                    // code of spaces counts as blank.
                    if (matchCheck == null)
                    {
                        if (!string.IsNullOrEmpty(record.AccountNumber.Trim()))
                        {
                            deleteIds.Add(record.RecordId);
                        }
                        else if (record.RecordStatus == (short)RecordStatusEnum.Disabled)
                        {
                            deleteIds.Add(record.RecordId);
                        }
                    }
                    else if (matchCheck.RecordStatus == (short)RecordStatusEnum.Disabled)
                    {
                        deleteIds.Add(record.RecordId);
                    }
                    else if (!string.IsNullOrEmpty(matchCheck.SalesProfileCode.Trim()))
                    {
                        deleteIds.Add(record.RecordId);
                    }
                    else if (record.RecordStatus == (short)RecordStatusEnum.Disabled)
                    {
                        deleteIds.Add(record.RecordId);
                    }
                }
            }

            // Bar 1 is advanced in both branches, so the overall bar moves once for this task
            // whether or not anything is deleted.
            if (deleteIds.Count > 0)
            {
                ProcessProgressMessage.Bar1Current++;
                // BulkUpdateUtil is handed the shared progress message before the delete;
                // deleteCount takes the value DeleteRecords returns.
                BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
                try
                {
                    deleteCount = BulkUpdateUtil.DeleteRecords<SalesCustomerProfile>(TargetCompanyContext, deleteIds, taskName, true);
                }
                catch (Exception ex)
                {
                    // A failure is wrapped with the full exception text and rethrown, so no result
                    // line is appended for this task.
                    throw new Exception(
                        $"{nameof(BulkUpdateUtil)}.{nameof(BulkUpdateUtil.DeleteRecords)} {nameof(SalesCustomerProfile)} failed in a {nameof(this.TidyCustomerProfiles)}() : {ex}");
                }
            }
            else
            {
                // When nothing is deleted, this branch resets bar 2 and sends the progress update
                // itself.
                LogTrace("No records to delete.");

                ProcessProgressMessage.MessageText2 = taskName;
                ProcessProgressMessage.Bar1Current++;
                ProcessProgressMessage.Bar2Max = 0;
                ProcessProgressMessage.Bar2Current = 0;
                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
            }

            // deleteCount stays 0 when no ids were collected, so a zero result line is still
            // reported.
            _resultBuilderList.AppendLine($"{taskName} (Deleted {deleteCount})");
            deleteIds.Clear();

            LogDebug($"Finished {taskName}.");
        }

        /// <summary>
        /// Applies the same deletion rules as TidyCustomerProfiles to terms-profile rows, with the
        /// account's TermsProfileCode taking the place of its sales profile code. Ids are collected
        /// first and removed in one BulkUpdateUtil call; when there are none, progress is reset
        /// directly.
        /// </summary>
        protected virtual void TidyTermsProfiles()
        {
            string taskName = SalesLedgerPeriodEndTaskNames.TidyTermsProfiles;
            LogDebug($"Starting {taskName}.");
            int deleteCount = 0;
            List<int> deleteIds = new List<int>();

            List<TidySalesTermsProfileModel> records = TargetCompanyContext.SalesTermsProfiles.Select(
                t => new TidySalesTermsProfileModel { AccountNumber = t.SalesAccountCode, RecordId = t.RecordId, RecordStatus = t.RecordStatus }
            ).ToList();

            if (records != null && records.Count > 0)
            {
                string tableName = SalesCustomerProfile.GetDatabaseTableName();

                foreach (TidySalesTermsProfileModel record in records)
                {
                    // Again the first account in _salesNamesList with an exactly equal code is
                    // used; only its terms profile code and status are considered.
                    var matchCheck = _salesNamesList.Select(sn => new
                    {
                        sn.SalesAccountCode,
                        sn.TermsProfileCode,
                        sn.RecordStatus
                    })
                        .FirstOrDefault(sn => sn.SalesAccountCode == record.AccountNumber);

                    // With no matching account, a terms profile is deleted if its code is
                    // non-blank after trimming, or if it is blank and the row is disabled.
                    if (matchCheck == null)
                    {
                        if (!string.IsNullOrEmpty(record.AccountNumber.Trim()))
                        {
                            deleteIds.Add(record.RecordId);
                        }
                        else if (record.RecordStatus == (short)RecordStatusEnum.Disabled)
                        {
                            deleteIds.Add(record.RecordId);
                        }
                    }
                    else if (matchCheck.RecordStatus == (short)RecordStatusEnum.Disabled)
                    {
                        deleteIds.Add(record.RecordId);
                    }
                    else if (!string.IsNullOrEmpty(matchCheck.TermsProfileCode.Trim()))
                    {
                        deleteIds.Add(record.RecordId);
                    }
                    else if (record.RecordStatus == (short)RecordStatusEnum.Disabled)
                    {
                        deleteIds.Add(record.RecordId);
                    }
                }
            }

            // Bar 1 advances once here or in the else branch, keeping the overall count of tasks
            // consistent.
            if (deleteIds.Count > 0)
            {
                ProcessProgressMessage.Bar1Current++;
                BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
                try
                {
                    // The delete goes against SalesTermsProfile, reusing the shared progress
                    // message set just above.
                    deleteCount = BulkUpdateUtil.DeleteRecords<SalesTermsProfile>(TargetCompanyContext, deleteIds, taskName, true);
                }
                catch (Exception ex)
                {
                    throw new Exception(
                        $"{nameof(BulkUpdateUtil)}.{nameof(BulkUpdateUtil.DeleteRecords)} {nameof(SalesTermsProfile)} failed in a {nameof(this.TidyTermsProfiles)}() : {ex}");
                }
            }
            else
            {
                LogTrace("No records to delete");

                ProcessProgressMessage.MessageText2 = taskName;
                ProcessProgressMessage.Bar1Current++;
                ProcessProgressMessage.Bar2Max = 0;
                ProcessProgressMessage.Bar2Current = 0;
                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
            }

            // The deleted count is reported even when zero, and the id list is then cleared.
            _resultBuilderList.AppendLine($"{taskName} (Deleted {deleteCount})");
            deleteIds.Clear();

            LogDebug($"Finished {taskName}.");
        }
        #endregion
    }
}
