/*
 * Tidies nominal ledger data at year end. Transaction and detail rows older than the retention
 * window are deleted, and every row up to the current year is flagged as a previous-year row.
 * Journal memos whose journal number no longer appears on a kept transaction are then removed.
 * Each step runs its writes in its own TransactionScope, so a failure rolls back only that step,
 * logs the error and returns false. On success each step appends its counts to the shared
 * _resultBuilder. NominalOptions.Year, RetentionYears and JournalImageRetain set the cut-offs, and
 * BulkBatchSize caps how many keys go into one delete.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.YearEnd
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Pegasus.Opera3SE.Commands;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
    using EntityFramework.Extensions;
    using System.ComponentModel.Composition;
    using System.Transactions;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public partial class NominalYearEndProcess : NominalProcessBase, IServerCommand
    {

        #region Nominal Tab 
        protected virtual bool TidyingTransactions()
        {
            string taskName = NominalYearEndTaskNames.TidyingTransactions;
            Progressbar(taskName);
            LogDebug($"Starting { taskName }.");
            int ntranDelCnt = 0, ntranUpdatedCnt = 0;
            using (var tran = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
            {
                try
                {
                    List<int>  ntranIDs = new List<int>();
                    // IDs are loaded only to count the rows and slice them into batches; with Year
                    // 20 and RetentionYears 3, every row with Year 17 or lower is selected.
                    ntranIDs = TargetCompanyContext.NominalTransactions.Where(n => n.Year <= NominalOptions.Year - NominalOptions.RetentionYears ).Select(a => a.RecordId).ToList();
                    if (ntranIDs.Count <= BulkBatchSize)
                    {
                        // A small set goes through one set-based delete on the same year
                        // predicate, and the returned row count becomes the deleted total.
                        ntranDelCnt = TargetCompanyContext.NominalTransactions.Where(n => n.Year <= NominalOptions.Year - NominalOptions.RetentionYears).Delete();
                    }
                    else
                    {
                        int bulkProcessedCnt = 0;
                        int startNum = 0;
                        int count = BulkBatchSize;
                        // Each pass deletes the slice starting at startNum of length count, so one
                        // Contains list never holds more than BulkBatchSize IDs. With
                        // BulkBatchSize 1000 and 2500 IDs, the passes take 0–999 and 1000–1999,
                        // then count drops to 500 for 2000–2499, where 2000 + 500 reaches 2500 and
                        // the break ends the loop.
                        do
                        {
                            List<int> ntranIDsProcess = ntranIDs.GetRange(startNum, count);
                            try
                            {
                                ntranDelCnt += TargetCompanyContext.NominalTransactions.Where(n => ntranIDsProcess.Contains(n.RecordId)).Delete(); 
                                ntranIDsProcess.Clear();
                                if ((bulkProcessedCnt + count) >= ntranIDs.Count)
                                    break;
                            }
                            catch (Exception )
                            {
                                // Rethrowing hands the error to the outer catch; since Complete
                                // was never reached, batches already deleted roll back with this
                                // one.
                                tran.Dispose();
                                throw;
                            }
                            startNum += BulkBatchSize;
                            // Shrinks the final slice so GetRange never reads past the end of the
                            // list.
                            if ((ntranIDs.Count - startNum) < BulkBatchSize)
                            {
                                count = ntranIDs.Count - startNum;
                            }
                            bulkProcessedCnt += BulkBatchSize;
                        } while (bulkProcessedCnt < ntranIDs.Count);

                    }
                    //Update transaction previous year 
                    ntranUpdatedCnt = TargetCompanyContext.NominalTransactions.Where(t => t.Year <= NominalOptions.Year).Update(t => new NominalTransaction() { PrevYearTransaction = true });
                    // Complete is reached only after both the delete and the update succeed. The
                    // update covers every row with Year up to the current year, so rows kept by
                    // the retention cut are also flagged, in the same transaction.
                    tran.Complete();

                    // Counts reach the shared result text only after Complete, so a failed step
                    // adds nothing here.
                    _resultBuilder.AppendLine(string.Format("{0} (Deleted {1})", taskName, ntranDelCnt));
                    _resultBuilder.AppendLine(string.Format("{0} (Updated {1})", taskName, ntranUpdatedCnt));

                }
                catch (Exception ex)
                {
                    // Leaving the using block without Complete undoes every delete and update of
                    // this step; false tells the caller the step failed.
                    LogError($@"Error occured  while { taskName }: { ex.Message}", ex);
                    return false;
                }
            }
            LogDebug($"Finished { taskName }.");
            return true;
        }

        protected virtual bool TidyingTransactionDetails()
        {
            string taskName = NominalYearEndTaskNames.TidyingTransactionDetails;
            Progressbar(taskName);
            LogDebug($"Starting { taskName }.");
            int ntranDetDelCnt = 0, ntranDetUpdatedCnt = 0;
            using (var tran = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
            {
                try
                {
                    // Uses the same cut-off as the transaction step, but deletes in one statement
                    // with no batching, since no ID list is built.
                    ntranDetDelCnt = TargetCompanyContext.NominalTranDetails.Where(n => n.Year <= NominalOptions.Year - NominalOptions.RetentionYears).Delete();

                    // Runs after the delete, so only surviving detail rows up to the current year
                    // get the flag.
                    ntranDetUpdatedCnt = TargetCompanyContext.NominalTranDetails.Where(t => t.Year <= NominalOptions.Year ).Update(t => new NominalTranDetail() { PrevYearTransaction = true });
                    tran.Complete();
                    _resultBuilder.AppendLine(string.Format("{0} (Deleted {1})", taskName, ntranDetDelCnt));
                    _resultBuilder.AppendLine(string.Format("{0} (Updated {1})", taskName, ntranDetUpdatedCnt));
                }
                catch (Exception ex)
                {
                    LogError($@"Error occured  while { taskName }: { ex.Message}", ex);
                    return false;
                }
            }
            LogDebug($"Finished { taskName }.");
            return true;
        }

        protected virtual bool TidyingJournalMemos()
        {
            string taskName = NominalYearEndTaskNames.TydyingNominalJournalMemo;
            Progressbar(taskName);
            LogDebug($"Starting { taskName }.");

            int journalDelCnt = 0;
            // With Year 20 and JournalImageRetain 2, transactions from year 18 onward keep their
            // journal memos.
            var yearToValidate = NominalOptions.Year - NominalOptions.JournalImageRetain;
            List<decimal> ntrans = new List<decimal>(), journals = new List<decimal>();

            // These reads run before the TransactionScope opens and without change tracking.
            // Transactions whose RecordStatus is 2 do not keep a memo.
            ntrans = TargetCompanyContext.NominalTransactions.AsNoTracking()
                .Where(t => t.Year >= yearToValidate && (int)t.RecordStatus != 2).Select(t => t.JournalNumber).Distinct().ToList();

            journals = TargetCompanyContext.NominalJournalMemos.AsNoTracking().Select(x => x.JournalNumber).Distinct().ToList();
            // Except yields each memo journal number once, and only if no qualifying transaction
            // uses it; memos 5, 6 and 7 against transaction journals 6 and 9 give 5 and 7.
            var journalsToDelete = journals.Except(ntrans).ToList();

            using (var tran = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
            {
                try
                {
                    // With nothing to delete, the scope still completes and the result reports
                    // Deleted 0.
                    if (journalsToDelete.Count > 0)
                    {
                        if (journalsToDelete.Count <= BulkBatchSize)
                        {
                            journalDelCnt = TargetCompanyContext.NominalJournalMemos.Where(j => journalsToDelete.Contains(j.JournalNumber)).Delete();
                        }
                        else
                        {
                            int bulkProcessedCnt = 0;
                            int startNum = 0;
                            int count = BulkBatchSize;
                            do
                            {
                                // Slicing follows the same arithmetic as the transaction loop,
                                // keeping each delete to at most BulkBatchSize journal numbers.
                                List<decimal> journalIDsProcess = journalsToDelete.GetRange(startNum, count);
                                try
                                {
                                    journalDelCnt += TargetCompanyContext.NominalJournalMemos.Where(j => journalIDsProcess.Contains(j.JournalNumber)).Delete();
                                    journalIDsProcess.Clear();
                                    if ((bulkProcessedCnt + count) >= journalsToDelete.Count)
                                        break;
                                }
                                catch (Exception)
                                {
                                    tran.Dispose();
                                    throw;
                                }
                                startNum += BulkBatchSize;
                                if ((journalsToDelete.Count - startNum) < BulkBatchSize)
                                {
                                    count = journalsToDelete.Count() - startNum;
                                }
                                bulkProcessedCnt += BulkBatchSize;
                            } while (bulkProcessedCnt < journalsToDelete.Count());
                        }
                    }
                    tran.Complete();
                    _resultBuilder.AppendLine(string.Format("{0} (Deleted {1})", taskName, journalDelCnt));
                }
                catch (Exception ex)
                {
                    // Batches already deleted in this scope roll back along with the failing one.
                    LogError($@"Error occured  while { taskName }: { ex.Message}", ex);
                    return false;
                }
            }
            LogDebug($"Finished { taskName }.");
            return true;
        }
        #endregion Nominal Tab

    }
}
