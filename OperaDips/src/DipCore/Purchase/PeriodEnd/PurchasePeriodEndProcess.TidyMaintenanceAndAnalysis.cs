/*
 * Runs the tidy-up and analysis steps of purchase period end against TargetCompanyContext:
 * soft-deleted rows are hard-deleted from several purchase tables, and purchase analysis rows are
 * copied into the history table and the VAT transaction table. After that, analysis and nominal
 * transfer rows are deleted or reset. Every step adds a summary line to the shared _resultBuilder
 * and drives the shared ProcessProgressMessage. The two copy steps stage rows in
 * _bulkPurchaseHistory and _bulkZVtran and clear them after inserting. Because TidyAnalysis
 * deletes every analysis row whose Advanced is not "Y", the copy steps must run before it to see
 * the current non-advanced rows.
 */
using System;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EntityFramework.Extensions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System.Transactions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Purchase.PeriodEnd
{
    /// <summary>
    /// This command runs Purchase Period End
    /// </summary>
    public partial class PurchasePeriodEndProcess : DipCoreBase, IServerCommand
    {
        #region PURCHASE LEDGER POST PERIOD END SPECIFIC PROCESSES
        /// <summary>
        /// Hard-deletes purchase lookup rows marked as soft-deleted and records the count. The
        /// other Tidy methods down to TidySupplyCodes follow the same steps with a different
        /// entity.
        /// </summary>
        protected virtual void TidyLookups()
        {
            string taskName = PurchaseLedgerPeriodEndTaskNames.TidyLookups;
            this.Progressbar(taskName);
            this.LogDebug($"Starting {taskName}.");

            // The bulk utility reports progress through this shared message object, so it is
            // pointed at this process's message before each delete.
            this.BulkUpdateUtil.ProgressMessage = this.ProcessProgressMessage;
            // Deletes every row whose RecordStatus equals the soft-delete value, keyed by
            // RecordId. The returned count feeds the summary line.
            int recordsDeleted = this.BulkUpdateUtil.DeleteRecords<PurchaseLookup>(this.TargetCompanyContext, t => t.RecordStatus == (int)RecordStatusType.SoftDelete,
                x => x.RecordId, taskName);

            _resultBuilder.AppendLine($"{taskName} (Deleted {recordsDeleted})");
            this.LogDebug($"Finished {taskName}.");
        }

        /// <summary>
        /// Same soft-delete purge as TidyLookups, applied to purchase view rows.
        /// </summary>
        protected virtual void TidyViews()
        {
            string taskName = PurchaseLedgerPeriodEndTaskNames.TidyViews;
            this.Progressbar(taskName);
            this.LogDebug($"Starting {taskName}.");

            this.BulkUpdateUtil.ProgressMessage = this.ProcessProgressMessage;
            int recordsDeleted = this.BulkUpdateUtil.DeleteRecords<PurchaseView>(this.TargetCompanyContext, t => t.RecordStatus == (int)RecordStatusType.SoftDelete,
                x => x.RecordId, taskName);

            _resultBuilder.AppendLine($"{taskName} (Deleted {recordsDeleted})");
            this.LogDebug($"Finished {taskName}.");
        }

        /// <summary>
        /// Same soft-delete purge, applied to purchase reasons-for-holding rows.
        /// </summary>
        protected virtual void TidyReasons()
        {
            string taskName = PurchaseLedgerPeriodEndTaskNames.TidyReasons;
            this.Progressbar(taskName);
            this.LogDebug($"Starting {taskName}.");

            this.BulkUpdateUtil.ProgressMessage = this.ProcessProgressMessage;
            int recordsDeleted = this.BulkUpdateUtil.DeleteRecords<PurchaseReasonsForHolding>(this.TargetCompanyContext, t => t.RecordStatus == (int)RecordStatusType.SoftDelete,
                x => x.RecordId, taskName);

            _resultBuilder.AppendLine($"{taskName} (Deleted {recordsDeleted})");
            this.LogDebug($"Finished {taskName}.");
        }

        /// <summary>
        /// Same soft-delete purge, applied to supplier attribute rows.
        /// </summary>
        protected virtual void TidyContacts()
        {
            string taskName = PurchaseLedgerPeriodEndTaskNames.TidyContacts;
            this.Progressbar(taskName);
            this.LogDebug($"Starting {taskName}.");

            this.BulkUpdateUtil.ProgressMessage = this.ProcessProgressMessage;
            int recordsDeleted = this.BulkUpdateUtil.DeleteRecords<PurchaseSupplierAttribute>(this.TargetCompanyContext, t => t.RecordStatus == (int)RecordStatusType.SoftDelete,
                x => x.RecordId, taskName);

            _resultBuilder.AppendLine($"{taskName} (Deleted {recordsDeleted})");
            this.LogDebug($"Finished {taskName}.");
        }

        /// <summary>
        /// Purges soft-deleted system contacts, restricted to one ledger, because the contact table
        /// is shared by other ledgers.
        /// </summary>
        protected virtual void TidyZContacts()
        {
            string taskName = PurchaseLedgerPeriodEndTaskNames.TidyZContacts;
            this.Progressbar(taskName);
            this.LogDebug($"Starting {taskName}.");

            this.BulkUpdateUtil.ProgressMessage = this.ProcessProgressMessage;
            // ToUpper makes the ledger match case-insensitive, so both "p" and "P" rows are
            // purged. Rows with any other ledger code are kept even when soft-deleted.
            int recordsDeleted = this.BulkUpdateUtil.DeleteRecords<SystemContact>(this.TargetCompanyContext, t => t.Ledger.ToUpper() == "P" && t.RecordStatus == (int)RecordStatusType.SoftDelete,
                x => x.RecordId, taskName);


            _resultBuilder.AppendLine($"{taskName} (Deleted {recordsDeleted})");
            this.LogDebug($"Finished {taskName}.");
        }


        /// <summary>
        /// Same soft-delete purge, applied to supply code rows.
        /// </summary>
        protected virtual void TidySupplyCodes()
        {
            string taskName = PurchaseLedgerPeriodEndTaskNames.TidySupplyCodes;
            this.Progressbar(taskName);
            this.LogDebug($"Starting {taskName}.");

            this.BulkUpdateUtil.ProgressMessage = this.ProcessProgressMessage;
            int recordsDeleted = this.BulkUpdateUtil.DeleteRecords<PurchaseSupplyCode>(this.TargetCompanyContext, t => t.RecordStatus == (int)RecordStatusType.SoftDelete,
                x => x.RecordId, taskName);

            _resultBuilder.AppendLine($"{taskName} (Deleted {recordsDeleted})");
            this.LogDebug($"Finished {taskName}.");
        }

        /// <summary>
        /// Copies each non-advanced purchase analysis row into the purchase history table in one
        /// bulk insert. The copy is skipped entirely unless CreateAnalysisHistory is set.
        /// </summary>
        protected virtual void CreateHistoryofAnalysis()
        {
            // History of Analysis during period end.
            string taskName = PurchaseLedgerPeriodEndTaskNames.CreateHistoryofAnalysis;
            this.Progressbar(taskName);
            this.LogDebug($"Starting {taskName}.");

            bool isStillConnected = false;
            decimal progressFactor = 0;
            int processCounter = 0;
            string historyTable = PurchaseHistory.GetDatabaseTableName();
            // Only rows with Advanced == "N" are copied. Rows with any other value, such as "Y",
            // are left out of history.
            var panalFullSet = this.TargetCompanyContext.PurchaseAnalysisSet
                .Where(p => p.Advanced == "N")
                .ToList();

            // An empty set or an unset CreateAnalysisHistory flag falls through to the trace
            // message, and nothing is inserted.
            if (panalFullSet != null && panalFullSet.Count > 0 && this.CreateAnalysisHistory)
            {

                // Progress is sent about every tenth of the set. For example, 35 rows give 3.5,
                // which rounds to even as 4, while 4 rows give 0.4, which rounds to 0 and
                // suppresses per-row updates.
                progressFactor = Math.Round((decimal)0.1 * (decimal)panalFullSet.Count);

                // Connection state is checked once, before the loop, and that result decides
                // whether any progress is sent for the rest of the task.
                isStillConnected = this.IsUserStillConnected();

                if (isStillConnected)
                {
                    this.ProcessProgressMessage.MessageText2 = taskName;
                    this.ProcessProgressMessage.Bar2Current = 0;
                    this.ProcessProgressMessage.Bar2Max = panalFullSet.Count;
                    this.ProcessProgressMessage.Bar2Current = 1;
                    DipUtil.SendProgressUpdate(this.CoreObjects, this.RequestHeader, this.ProcessProgressMessage, false);
                }

                // Gets a starting id for panalFullSet.Count new history rows. The loop passes
                // recordId and then increments it, so with a start of 500 the rows receive 500,
                // 501, 502 and so on.
                int recordId = this.TargetCompanyContext.GetNewRecordIdBatch(historyTable, panalFullSet.Count);
                foreach (PurchaseAnalysis panal in panalFullSet)
                {
                    CopyPanalToPurchaseHistory(panal, recordId++);
                    // The progressFactor > 0 guard also keeps the modulo below from dividing by
                    // zero on small sets.
                    if (isStillConnected && progressFactor > 0)
                    {
                        if ((processCounter % progressFactor == 0) || processCounter == panalFullSet.Count)
                        {
                            DipUtil.SendProgressUpdate(this.CoreObjects, this.RequestHeader, this.ProcessProgressMessage, false);
                        }
                    }
                }
                // The buffered history rows are written in a single bulk call on the context's SQL
                // connection, not saved row by row.
                if (_bulkPurchaseHistory.Count() > 0)
                {
                    this.BulkUpdateUtil.BulkInsert<PurchaseHistory>(_bulkPurchaseHistory, this.TargetCompanyContext.Database.Connection as SqlConnection, historyTable, false, 180, 10000);
                }

                _resultBuilder.AppendLine($"{taskName} (Inserted {_bulkPurchaseHistory.Count})");
                this.LogDebug($"Finished {taskName}.");
                // The buffer is a shared field, so it is cleared here to stop a later call from
                // inserting the same rows again.
                _bulkPurchaseHistory.Clear();
                panalFullSet.Clear();
            }
            else
            {
                this.LogTrace($"No records found in {taskName}");
            }
        }

        /// <summary>
        /// Copies every analysis row not yet sent to VAT into the VAT transaction table and flags
        /// each source row as transferred.
        /// </summary>
        protected virtual void TransferToZVTRAN()
        {
            // Transfer record to ZVTran
            string taskName = PurchaseLedgerPeriodEndTaskNames.TransferToZVTRAN;
            this.Progressbar(taskName);
            this.LogDebug($"Starting {taskName}");

            bool isStillConnected = false;
            decimal progressFactor = 0;
            int processCounter = 0;
            string vatTable = SystemVatTransaction.GetDatabaseTableName();
            // Selecting on TransferredToVat == false, together with the flag set in the loop,
            // keeps a row from being copied twice across runs.
            var panalFullSet = this.TargetCompanyContext.PurchaseAnalysisSet
                .Where(p => p.TransferredToVat == false)
                .ToList();                
            if (panalFullSet != null && panalFullSet.Count > 0)
            {
                progressFactor = Math.Round((decimal)0.1 * (decimal)panalFullSet.Count);

                // The per-row flag updates run inside this transaction, so a failure before
                // Complete rolls all of them back.
                using (TransactionScope vatScope = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
                {
                    isStillConnected = this.IsUserStillConnected();

                    if (isStillConnected)
                    {
                        this.ProcessProgressMessage.MessageText2 = taskName;
                        this.ProcessProgressMessage.Bar2Current = 0;
                        this.ProcessProgressMessage.Bar2Max = panalFullSet.Count;
                    }

                    int recordId = this.TargetCompanyContext.GetNewRecordIdBatch(vatTable, panalFullSet.Count);
                    foreach (PurchaseAnalysis panal in panalFullSet)
                    {
                        // Each row is staged with the next id from the batch. Its TransferredToVat
                        // flag and modified date are then set with a direct database update keyed
                        // on RecordId.
                        CopyPanalToZvtran(panal, recordId++);

                        // Update the analysis record to say it has been transferred
                        this.TargetCompanyContext.PurchaseAnalysisSet
                            .Where(pa => pa.RecordId == panal.RecordId)
                            .Update(pa => new PurchaseAnalysis()
                            {
                                TransferredToVat = true,
                                RecordLastModifiedDate = DateTime.Now
                            });

                        if (isStillConnected && progressFactor > 0)
                        {
                            if ((processCounter % progressFactor == 0) || processCounter == panalFullSet.Count)
                            {
                                DipUtil.SendProgressUpdate(this.CoreObjects, this.RequestHeader, this.ProcessProgressMessage, false);
                            }
                        }
                    }
                    // Commits the flag updates. Without Complete, disposing the scope would roll
                    // them back.
                    vatScope.Complete();
                    this.LogDebug($"Finished {taskName}");
                    panalFullSet.Clear();
                }
                // The VAT bulk insert runs after the scope has been disposed, so it is not part of
                // the transaction that set the flags.
                if (_bulkZVtran.Count() > 0)
                {
                    this.BulkUpdateUtil.BulkInsert<SystemVatTransaction>(_bulkZVtran, this.TargetCompanyContext.Database.Connection as SqlConnection, vatTable, false, 180, 10000);
                }

                _resultBuilder.AppendLine($"{taskName} (Inserted {_bulkZVtran.Count})");
                // Clears the shared VAT buffer so a later call starts empty.
                _bulkZVtran.Clear();
            }
            else
            {
                this.LogTrace($"No records found in {taskName}");
            }
        }

        /// <summary>
        /// Deletes analysis rows whose Advanced is not "Y", then resets every "Y" row to "N". The
        /// "Y" rows therefore survive only one more period end.
        /// </summary>
        protected virtual void TidyAnalysis()
        {
            string taskName = PurchaseLedgerPeriodEndTaskNames.TidyAnalysis;
            this.Progressbar(taskName);
            this.BulkUpdateUtil.ProgressMessage = this.ProcessProgressMessage;
            this.LogDebug($"Starting {taskName}");

            // The delete must run before the reset. Run the other way round, every row would be
            // "N" and all of them would be deleted. Note that any value other than "Y", including
            // null, is deleted.
            int recordsDeleted = this.BulkUpdateUtil.DeleteRecords<PurchaseAnalysis>(this.TargetCompanyContext, t => t.Advanced != "Y",
                    x => x.RecordId, taskName);


            // Only the Advanced reset is inside this transaction. The delete above has already run
            // outside it.
            using (TransactionScope tidyScope = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
            {

                // Update PANAL
                int recordsUpdated = TargetCompanyContext.PurchaseAnalysisSet
                    .Where(panal => panal.Advanced == "Y")
                    .Update(panal => new PurchaseAnalysis()
                    {
                        Advanced = "N",
                        RecordLastModifiedDate = DateTime.Now,
                    });

                tidyScope.Complete();

                _resultBuilder.AppendLine($"{taskName} (Deleted {recordsDeleted})");
                _resultBuilder.AppendLine($"{taskName} (Updated {recordsUpdated})");
            }

            this.LogDebug($"Finished {taskName}");

        }

        /// <summary>
        /// Removes purchase nominal transfer rows already marked "Y" and clears the "A" marker on
        /// purchase and cashbook transfer rows. It can also switch the current purchase ledger
        /// period to read-only.
        /// </summary>
        protected virtual void TidyNominalTransfer()
        {
            string taskName = PurchaseLedgerPeriodEndTaskNames.TidyNominalTransfer;
            this.Progressbar(taskName);
            this.LogDebug($"Starting {taskName}");

            // Deletes only rows whose Transferred value is exactly "Y". Rows marked "A" are reset
            // below instead of deleted.
            int recordsDeleted = this.BulkUpdateUtil.DeleteRecords<PurchaseNominalTransfer>(this.TargetCompanyContext, t => t.Transferred == "Y",
                    x => x.RecordId, taskName, false);

            using (TransactionScope tidyScope = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
            {

                // Rows marked "A" get an empty Transferred value, so they are no longer in the "A"
                // state.
                int recordsUpdated = TargetCompanyContext.PurchaseNominalTransfers
                .Where(pnoml => pnoml.Transferred == "A")
                .Update(pnoml => new PurchaseNominalTransfer()
                {
                    Transferred = string.Empty,
                    RecordLastModifiedDate = DateTime.Now,
                });

                // Only cashbook transfer rows whose Source is "P" are reset, so cashbook rows from
                // other sources are left alone.
                int cashBookModified = TargetCompanyContext.CashbookNominalTransfers
                    .Where(anoml => anoml.Transferred == "A" && anoml.Source == "P")
                    .Update(anoml => new CashbookNominalTransfer()
                    {
                        Transferred = string.Empty,
                        RecordLastModifiedDate = DateTime.Now,
                    });

                // Blocking runs only when both OpaInUse and BlockPurchasePostings are true.
                if (this.OpaInUse && this.BlockPurchasePostings)
                {
                    // Block PL postings
                    int curYear = 0,
                        curPeriod = 0;

                    NominalOption nomOpts = TargetCompanyContext.NominalOptions.FirstOrDefault();
                    // The throw happens inside the open scope before Complete, so the resets above
                    // are rolled back when the scope is disposed.
                    if (nomOpts == null)
                    {
                        throw new System.Exception("Nominal Options is not initialised.");
                    }
                    else
                    {
                        curYear = (int)nomOpts.Year;
                        curPeriod = (int)nomOpts.PeriodNumber;
                    }

                    this.LogInfo($"Current Period Year is [{curYear}] and Period Number is [{curPeriod}].");

                    // Changes the purchase ledger status from LedgerWrite to LedgerRead only for
                    // the current year and period, and only where it is currently LedgerWrite.
                    // Rows with any other status are unchanged.
                    TargetCompanyContext.NominalCalendarDetails
                           .Where(CL => CL.Year == curYear && CL.PeriodNumber == curPeriod && CL.PurchaseLedgerPeriodStatus == (decimal)LedgerPeriodStatusType.LedgerWrite)
                           .Update(CL => new NominalCalendarDetail
                           {
                               PurchaseLedgerPeriodStatus = (decimal)LedgerPeriodStatusType.LedgerRead,
                               RecordLastModifiedDate = DateTime.Now,
                           });

                }

                // Commits the resets and, when it ran, the period status change together.
                tidyScope.Complete();

                _resultBuilder.AppendLine($"{taskName} (Deleted {recordsDeleted})");
                _resultBuilder.AppendLine($"{taskName} (Updated {recordsUpdated})");
                _resultBuilder.AppendLine($"{taskName} (Updated PNOML {cashBookModified})");
                _resultBuilder.AppendLine($"{taskName} (Updated NCLNDD {cashBookModified})");

                this.LogDebug($"Finished {taskName}");
            }
        }
        #endregion PURCHASE LEDGER POST PERIOD END SPECIFIC PROCESSES
    }
}
