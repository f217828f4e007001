/*
 * Runs the stock period end for one company as a server command. Execute checks its arguments,
 * stores the header, details and core objects, calls Initialise, and returns a failure result if
 * no target company is set. Otherwise StartProcessing runs a fixed chain of tidy-up steps over the
 * company's stock data, ending with PackTables. The outcome, success or error, is sent as a final
 * progress message, logged, and returned as a SimpleMessage.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd
{
    using System;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Transactions;

    using EntityFramework.Extensions;

    using Data.OperaORM.Company.Models;
    using Data.OperaORM.System.Models;
    using SystemCompanyControl = Data.OperaORM.System.Models.SystemCompanyControl;
    using DipCommonClasses;
    using DipUtils;

    [Export(typeof(Commands.IServerCommand))]
    [Commands.ServerCommand(Name = nameof(StockPeriodEndProcess),
                    Description = "Data Intensive Process - Stock Period End",
                    Author = "Pegasus",
                    AllowCallerRoles = "ClientDLL",
                    AllowUserTypes = "Opera",
                    AllowRunModes = "Async,Planned",
                    AllowDetailTypes = nameof(IMS.Messages.NamedStringsMessage),
                    AllowOverride = true,
                    AllowWhenNotActivated = false)]
    public partial class StockPeriodEndProcess : DipCoreBase, Commands.IServerCommand
    {
        protected const string Receipt = "R";
        protected const string Return = "T";
        protected const string Issue = "I";
        protected const string Allocation = "A";
        protected const string DeAllocaton = "D";
        protected const string Adjustment = "J";
        protected const string Transfer = "X";
        protected const string Discarded = "W";
        protected const string Negative = "N";
        protected const string Factor = "F";
        protected const string Order = "O";
        /// <summary>
        /// RecordStatus value that PackTables treats as marking a row for physical removal.
        /// </summary>
        protected const int Deleted = 2;

        /// <summary>
        /// Number of ids sent in each delete statement when PackTables splits a large delete into
        /// batches.
        /// </summary>
        protected const int BulkBatchSize = 1000;
        protected const int UpdateProgressMinCount = 20;

        protected bool RemoveCompletedMovement { get; set; }
        protected bool RemoveMatchedGrns { get; set; }
        protected bool RemoveTraceableGrns { get; set; }
        protected bool RemoveReturnedGrns { get; set; }
        protected bool RemoveRtvsPickedFromGrn { get; set; }
        protected bool UpdateIssuesHistory { get; set; }
        protected bool ZeroiseIssuesHistory { get; set; }
        protected int ZeroiseIssuesHistoryFrom { get; set; }
        protected int ZeroiseIssuesHistoryTo { get; set; }
        protected bool RemoveInactiveStockFromWarehouse { get; set; }
        protected bool RemoveCompletedWorksOrder { get; set; }
        protected bool RemovePartCompletedWorksOrder { get; set; }
        protected DateTime? KeepTraceableFrom { get; set; }
        protected DateTime? KeepHistoricalStkValuationAfter { get; set; }

        protected DateTime? StockTransactionFrom { get; set; }
        protected DateTime? StockTransactionTo { get; set; }
        protected DateTime? GrnTransactionFrom { get; set; }
        protected DateTime? GrnTransactionTo { get; set; }
        protected DateTime? RtvTransactionFrom { get; set; }
        protected DateTime? RtvTransactionTo { get; set; }
        protected DateTime? WorksOrderTransactionFrom { get; set; }
        protected DateTime? WorksOrderTransactionTo { get; set; }

        protected string InputBy { get; set; }
        protected string ProcessName => "Stock Period End";

        /// <summary>
        /// A new instance is created on each Execute call, after argument checks pass, and is the
        /// value Execute returns.
        /// </summary>
        protected IMS.Messages.SimpleMessage ProcessResult { get; set; }
        protected IMS.Messages.ProgressMessage ProcessProgressMessage { get; set; }
        protected IMS.Messages.CommonRequestHeader RequestHeader { get; set; }
        protected IMS.Messages.NamedStringsMessage MessageDetails { get; set; }

        protected DateTime SystemDate { get; set; }

        protected bool TrackStockHistory { get; set; }
        protected bool UseMultiWarehouse { get; set; }
        protected decimal KeepTraceItems { get; set; }
        private TransactionOptions _transactionOptions;
        private bool _useTraceability;
        private bool _useUpdateBalance;
        private BulkUpdateUtil _bulkUpdateUtil;
        private SystemCompanyControl _sysCompanyControlRecord;
        protected bool IsUserConnected { get; set; }
        
        /// <summary>
        /// Created on first use and then reused for the lifetime of this command instance.
        /// </summary>
        private BulkUpdateUtil BulkUpdateUtil => _bulkUpdateUtil ?? (_bulkUpdateUtil = new BulkUpdateUtil());

        /// <summary>
        /// Argument checks run before the try block, so a null or wrongly typed argument throws to
        /// the caller instead of producing a failure result.
        /// </summary>
        public IMS.Messages.MessageBase Execute(IMS.Messages.CommonRequestHeader header, IMS.Messages.MessageBase details, Commands.ICoreObjects coreObjects)
        {
            if (header == null)
            {
                throw new Exception("The header can not be null.");
            }

            if (details == null)
            {
                throw new Exception("The message details can not be null.");
            }
            if (!(details is IMS.Messages.NamedStringsMessage))
            {
                throw new Exception("The details must be of NamedStringsMessage type.");
            }

            if (coreObjects == null)
            {
                throw new Exception("The core objects can not be null.");
            }

            // Created before the try block so that both catch handlers can fill it in.
            ProcessResult = new IMS.Messages.SimpleMessage();

            try
            {
                RequestHeader = header;
                MessageDetails = (IMS.Messages.NamedStringsMessage)details;
                CoreObjects = coreObjects;
                // Must run before StartProcessing, which throws if ProcessProgressMessage is still
                // null afterwards.
                Initialise();
                // The company id is tested only after Initialise. When it is empty, the failure
                // result is returned at once, with no processing and no progress message.
                if (string.IsNullOrEmpty(TargetCompanyId))
                {
                    ProcessResult.MessageText = "No company has been selected. Stock Period End cannot take place.";
                    ProcessResult.Success = false;
                    return ProcessResult;
                }

                // Any exception from the steps skips the success progress message and falls into
                // one of the handlers below.
                StartProcessing();

                SendFinalProgress(success: true, message: "Finished " + ProcessName);

                Clean();

                ProcessResult.Success = true;
                LogAudit("Finished " + ProcessName + " for CompanyId " + TargetCompanyId + ".");
            }
            catch (DipValidationException ex)
            {
                // Validation failures pass their own message to the client through both the result
                // and the final progress message.
                UnlockAllTables();
                ProcessResult.Success = false;
                ProcessResult.MessageText = ex.Message;
                LogError("Failed " + ProcessName + ". " + ex.Message + ".", null);
                SendFinalProgress(success: false, message: ex.Message);
                Clean();
            }
            catch (Exception ex)
            {
                // For other exceptions the progress message shows only ClientExceptionText, while
                // ProcessResult.MessageText and the error log still carry the exception details.
                UnlockAllTables();
                ProcessResult.Success = false;
                ProcessResult.MessageText = ex.Message;
                LogError("Failed " + ProcessName + ".", ex);
                SendFinalProgress(success: false, message: ClientExceptionText);
                Clean();
            }

            return ProcessResult;
        }

        public bool IsAvailable()
        {
            return true;
        }

        /// <summary>
        /// The steps run in the order shown, each with no return value, so a failure in any step
        /// stops the remaining ones.
        /// </summary>
        protected void StartProcessing()
        {
            LogTrace("Starting StartProcessing.");

            if (ProcessProgressMessage == null)
            {
                throw new Exception("ProcessProgressMessage must not be null. Make sure Initialise() is called before calling StartProcessing().");
            }

            InitialiseData();
            ReorganisingStockFile();
            ReorganisingTransactions();
            UpdateTransactionsCreationDate();
            TidyGoodsReceivedNotes();
            TidyReturnToVendor();
            TidyBillOfMaterial();
            TidyTraceablity();
            TidyStockPerWarehouses();
            TidyStockNominalTransfer();
            TidyStockTransactionExtra();
            TidyHistoricalStockValuation();
            // Runs last, after every other step has finished.
            PackTables();

            LogTrace("Finished StartProcessing.");
        }

        /// <summary>
        /// Reports whether DateTime.Parse accepts the text using the current culture, so a value
        /// such as 31/12/2020 can pass or fail depending on the culture. Null or unparseable input
        /// returns false instead of throwing.
        /// </summary>
        protected bool CheckDate(string date)
        {
            try
            {
                DateTime.Parse(date);
                return true;
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// Makes two passes, each in its own transaction scope using _transactionOptions. The first
        /// removes matched GRN lines whose purchase order line or purchase order no longer exists.
        /// The second deletes every row marked Deleted across the stock, GRN, RTV, BOM,
        /// traceability and related tables.
        /// </summary>
        protected virtual void PackTables()
        {
            var taskName = StockPeriodEndTaskNames.PackFiles;
            Progressbar(taskName);
            LogDebug($"Starting {taskName}.");

            using (var scope1 = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
            {
                // AsEnumerable loads every matched GRN line, with its order line and purchase
                // order, into memory. The missing-parent test therefore runs in code, not in SQL.
                var recordIds = TargetCompanyContext.StockGRNLinesMatcheds
                    .Include(x => x.POPOrderLine)
                    .Include(x => x.POPOrderLine.POPPurchaseOrder)
                    .AsEnumerable()
                    .Where(x => x.POPOrderLine == null || x.POPOrderLine.POPPurchaseOrder == null)
                    .Select(x => x.RecordId).ToList();

                if (recordIds.Count > 0)
                {
                    LogTrace($"Deleting StockGRNLinesMatcheds ({recordIds.Count}) record ids {string.Join(",", recordIds.ToArray())}");

                    // The bulkBatch flag and the counter i are used only on the batched path
                    // below.
                    var bulkBatch = false;
                    var i = 0;

                    // If processing >5000 records then do a bulk delete, cannot do Where(x => recordIds.Contains(x.RecordId)) more than 5000 records
                    if (recordIds.Count > 5000)
                    {
                        bulkBatch = true;
                    }

                    if (bulkBatch)
                    {
                        var deleteIds = new List<int>();
                        foreach (var recordId in recordIds)
                        {
                            deleteIds.Add(recordId);
                            i++;

                            // With 12,345 ids, for example, deletes run when i reaches 1,000,
                            // 2,000 and so on up to 12,000, then once more at i equal to 12,345
                            // for the last 345 ids.
                            if (i % BulkBatchSize == 0 || i == recordIds.Count)
                            {
                                if (deleteIds != null && deleteIds.Count > 0)
                                {
                                    // Delete runs immediately against the database, so clearing
                                    // the list afterwards does not affect the statement already
                                    // sent.
                                    TargetCompanyContext.StockGRNLinesMatcheds.Where(t => deleteIds.Contains(t.RecordId)).Delete();
                                    deleteIds.Clear();
                                }
                            }
                        }

                    }
                    else
                    {
                        // With 5,000 ids or fewer, a single delete removes all of them.
                        TargetCompanyContext.StockGRNLinesMatcheds.Where(t => recordIds.Contains(t.RecordId)).Delete();
                        recordIds.Clear();
                    }

                    // Completed only when ids were found. When none were found, the scope is
                    // disposed without completing, but nothing had been written.
                    scope1.Complete();
                }
            }

            // All 27 deletes share one scope. If any of them throws before Complete, the scope is
            // not completed and none of them commit.
            using (var scope1 = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
            {
                TargetCompanyContext.StockItems.Where(s => s.RecordStatus == Deleted).Delete();
                TargetCompanyContext.StockWarehouses.Where(s => s.RecordStatus == Deleted).Delete();
                TargetCompanyContext.StockPerWarehouses.Where(s => s.RecordStatus == Deleted).Delete();
                TargetCompanyContext.StockProfiles.Where(s => s.RecordStatus == Deleted).Delete();
                TargetCompanyContext.StockCategories.Where(s => s.RecordStatus == Deleted).Delete();
                TargetCompanyContext.StockCarriers.Where(s => s.RecordStatus == Deleted).Delete();
                TargetCompanyContext.StockTransactions.Where(s => s.RecordStatus == Deleted).Delete();
                TargetCompanyContext.StockTransactionExtras.Where(s => s.RecordStatus == Deleted).Delete();
                // Also catches matched GRN lines that were already marked Deleted, separately from
                // the orphan pass above.
                TargetCompanyContext.StockGRNLinesMatcheds.Where(s => s.RecordStatus == Deleted).Delete();
                TargetCompanyContext.StockGRNHeaders.Where(s => s.RecordStatus == Deleted).Delete();
                TargetCompanyContext.StockGRNLines.Where(s => s.RecordStatus == Deleted).Delete();
                TargetCompanyContext.StockRTVHeaders.Where(s => s.RecordStatus == Deleted).Delete();
                TargetCompanyContext.StockRTVLines.Where(s => s.RecordStatus == Deleted).Delete();
                TargetCompanyContext.StockViews.Where(s => s.RecordStatus == Deleted).Delete();
                TargetCompanyContext.BOMAssemblyComponents.Where(s => s.RecordStatus == Deleted).Delete();
                TargetCompanyContext.BOMWorkOrders.Where(s => s.RecordStatus == Deleted).Delete();
                TargetCompanyContext.BOMWOrderLines.Where(s => s.RecordStatus == Deleted).Delete();
                TargetCompanyContext.StockTrackingOfItems.Where(s => s.RecordStatus == Deleted).Delete();
                TargetCompanyContext.StockSerialNumbers.Where(s => s.RecordStatus == Deleted).Delete();
                TargetCompanyContext.StockBatchNumbers.Where(s => s.RecordStatus == Deleted).Delete();
                TargetCompanyContext.StockBatchSplits.Where(s => s.RecordStatus == Deleted).Delete();
                TargetCompanyContext.StockTraceableItems.Where(s => s.RecordStatus == Deleted).Delete();
                TargetCompanyContext.StockNominalTransfers.Where(s => s.RecordStatus == Deleted).Delete();
                TargetCompanyContext.StockTakeProfiles.Where(s => s.RecordStatus == Deleted).Delete();
                TargetCompanyContext.StockLandedCostGroups.Where(s => s.RecordStatus == Deleted).Delete();
                TargetCompanyContext.StockLandedCostTypes.Where(s => s.RecordStatus == Deleted).Delete();
                TargetCompanyContext.StockNameExtras.Where(s => s.RecordStatus == Deleted).Delete();

                scope1.Complete();
            }

            LogDebug($"Finished {taskName}.");
        }
    }
}
