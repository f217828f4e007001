/*
 * Clears the purchase invoice register at period end and records how many rows it removed. When
 * PirInUse is set, it first collects record IDs in memory: headers that are posted to the purchase
 * ledger or have record status 2, their detail lines (matched on account code and our reference),
 * and, if PopInUse is also set, match rows tied to those lines. Inside one transaction scope it
 * then deletes headers, lines and matches, sets PurchaseOptions Advanced to "N", and appends the
 * three counts to _resultBuilder.
 */
#region Using
using EntityFramework.Extensions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Transactions;
#endregion Using

namespace Pegasus.Opera3SE.OperaDips.DipCore.Purchase.PeriodEnd
{
    public partial class PurchasePeriodEndProcess : DipCoreBase, IServerCommand
    {
        #region Fields


        #endregion Fields

        #region Variables


        #endregion Variables


        protected virtual void TidyPIR()
        {
            var taskMessage = string.Empty;
            taskMessage = PurchaseLedgerPeriodEndTaskNames.TidyPIR;

            LogDebug(@"Starting " + taskMessage);

            Progressbar(taskMessage);

            // These stay 0 when nothing qualifies, so the result lines then report 0.
            var deletedPHEAD = 0;
            var deletedPLINE = 0;
            var deletedPMATCH = 0;

            // When the register is not in use, only the start and finish messages and the progress
            // bar run; nothing is deleted or reported.
            if (PirInUse)
            {
                var deletePHead = new List<int>();
                var deletePLine = new List<int>();
                var deletePMatch = new List<int>();

                var targetPurchasePirHeaders = TargetCompanyContext.PurchasePirHeaders;
                // Only the key columns are projected, so each qualifying header becomes a small
                // anonymous object in memory rather than a full entity.
                var targetPirHeaders = (targetPurchasePirHeaders.Where(ph => (ph.PostedToPurchaseLedger) || (int)ph.RecordStatus == 2))
                    .Select(ph => new { ph.PurchaseAccountCode, ph.OurReference, ph.RecordId }).ToList();

                var targetPurchasePirMatches = TargetCompanyContext.PurchasePirMatchTables;
                // Every match row is loaded once here, so the per-line filter below runs in memory
                // rather than as one database query per line.
                var targetPirMatches = targetPurchasePirMatches.Select(pm =>
                    new { pm.RecordId, pm.PurchaseInvoiceRegisterInvoiceReference, pm.PurchaseInvoiceRegisterLineNumber }).ToList();
                foreach (var pirHeader in targetPirHeaders)
                {
                    // This issues one database query per qualifying header.
                    var targetPirLines = TargetCompanyContext.PurchasePirLinesDetails.Where(pl => pl.PurchaseAccountCode == pirHeader.PurchaseAccountCode && pl.OurReference == pirHeader.OurReference)
                        .Select(PL => new { PL.RecordId, PL.OurReference, PL.LineNumberOfInvoice }).ToList();

                    if (targetPirLines != null)
                    {
                        foreach (var pirLine in targetPirLines)
                        {
                            deletePLine.Add(pirLine.RecordId);

                            if (PopInUse && (targetPirMatches.Count > 0))
                            {
                                var matchIds = targetPirMatches
                                    .Where(pm => pm.PurchaseInvoiceRegisterInvoiceReference == pirLine.OurReference && pm.PurchaseInvoiceRegisterLineNumber == pirLine.LineNumberOfInvoice)
                                    .Select(pm => new { pm.RecordId }).ToList();
                                // The lock is needed because List<T> is not thread-safe and this
                                // loop may add from several threads at once.
                                Parallel.ForEach(matchIds, match => { lock (deletePMatch) { deletePMatch.Add(match.RecordId); } });
                            }
                        }
                    }
                    // The header ID is queued even when it has no lines.
                    deletePHead.Add(pirHeader.RecordId);
                }

                // Headers, lines, matches and the options update commit together, and only if
                // scope.Complete is reached.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
                {
                    if (deletePHead.Count > 0)
                    {
                        var numDeleted = 0;
                        // Up to BulkBatchSize IDs go in a single Delete; larger lists are split
                        // into slices of BulkBatchSize IDs.
                        if (deletePHead.Count <= BulkBatchSize)
                            numDeleted = TargetCompanyContext.PurchasePirHeaders.Where(ph => deletePHead.Contains(ph.RecordId)).Delete();
                        else
                        {
                            int processed = 0;
                            int rangeStart = 0;
                            int rangeLength = BulkBatchSize;
                            do
                            {
                                // With BulkBatchSize 1000 and 2500 IDs, the slices are 0–999,
                                // 1000–1999 and 2000–2499; the last has length 500, set by diff
                                // below, and the break then ends the loop.
                                var pheadIDsProcess = deletePHead.GetRange(rangeStart, rangeLength);
                                try
                                {
                                    numDeleted += TargetCompanyContext.PurchasePirHeaders.Where(ph => pheadIDsProcess.Contains(ph.RecordId)).Delete();

                                    // GetRange returns a copy, so clearing it leaves deletePHead
                                    // intact.
                                    pheadIDsProcess.Clear();

                                    // Exits once this slice reaches the end of the list, before
                                    // rangeStart moves past it.
                                    if ((processed + rangeLength) >= deletePHead.Count) break;
                                }
                                catch (Exception)
                                {
                                    // Disposing the scope without calling Complete rolls back
                                    // every delete made so far, and the exception is then rethrown
                                    // to the caller.
                                    scope.Dispose();
                                    throw;
                                }
                                // Next BulkBatchSize
                                rangeStart += BulkBatchSize;
                                var diff = deletePHead.Count - rangeStart;
                                if (diff < BulkBatchSize)
                                    rangeLength = diff;
                                processed += BulkBatchSize;
                            } while (processed < deletePHead.Count());
                        }
                        deletedPHEAD = numDeleted;
                    }

                    if (deletePLine.Count > 0)
                    {
                        var numDeleted = 0;
                        // Same batching as the header deletes: for example, 1500 IDs with a batch
                        // size of 1000 give slices of 1000 and 500.
                        if (deletePLine.Count <= BulkBatchSize)
                            numDeleted = TargetCompanyContext.PurchasePirLinesDetails.Where(ph => deletePLine.Contains(ph.RecordId)).Delete();
                        else
                        {
                            int processed = 0;
                            int rangeStart = 0;
                            int rangeLength = BulkBatchSize;
                            do
                            {
                                var purchaseLineIDsProcess = deletePLine.GetRange(rangeStart, rangeLength);
                                try
                                {
                                    numDeleted += TargetCompanyContext.PurchasePirLinesDetails.Where(ph => purchaseLineIDsProcess.Contains(ph.RecordId)).Delete();
                                    purchaseLineIDsProcess.Clear();
                                    if ((processed + rangeLength) >= deletePLine.Count) break;
                                }
                                catch (Exception)
                                {
                                    scope.Dispose();
                                    throw;
                                }
                                // Next BulkBatchSize
                                rangeStart += BulkBatchSize;
                                var diff = deletePLine.Count - rangeStart;
                                if (diff < BulkBatchSize)
                                    rangeLength = diff;
                                processed += BulkBatchSize;
                            } while (processed < deletePLine.Count());
                        }
                        deletedPLINE = numDeleted;
                    }

                    if (deletePMatch.Count > 0)
                    {
                        // Match IDs are deleted in one statement, whatever their count.
                        var numDeleted = TargetCompanyContext.PurchasePirMatchTables.Where(ph => deletePMatch.Contains(ph.RecordId)).Delete();
                        deletePMatch.Clear();
                        deletedPMATCH = numDeleted;
                    }

                    // With no filter, this batch update sets Advanced to "N" on every
                    // PurchaseOptions row and stamps it with the local time.
                    TargetCompanyContext.PurchaseOptions.Update(pp => new PurchaseOption { Advanced = "N", RecordLastModifiedDate = DateTime.Now });

                    // Only after this call do the deletes and the update commit, when the scope is
                    // disposed.
                    scope.Complete();

                    // Each count is the number of rows the Delete calls reported, not the number
                    // of IDs collected.
                    _resultBuilder.AppendLine(string.Format("{0} (Deleted PHEAD {1})", taskMessage, deletedPHEAD));
                    _resultBuilder.AppendLine(string.Format("{0} (Deleted PLINE {1})", taskMessage, deletedPLINE));
                    _resultBuilder.AppendLine(string.Format("{0} (Deleted PMATCH {1})", taskMessage, deletedPMATCH));
                }
            };

            // This line is reached only if no exception escaped, and it also runs when PirInUse is
            // false.
            LogDebug(@"Finished " + taskMessage);
        }

    }
}
