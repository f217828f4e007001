/*
 * Runs the nominal transfers for a list of source and target company pairings. For each pairing it
 * starts the sales, purchase, cashbook, payroll and stock transfer processes in that fixed order,
 * but only the ones whose flags are set. The caller must set the properties first and then call
 * RunNominalAllCompanyTransfers. Every sub-process receives the same request header, message
 * details, core objects and progress message as this object. Before each stage starts, the shared
 * progress message is relabelled and sent. The cashbook transfer runs at most once per call,
 * however many pairings ask for it.
 */
using System;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
using System.Transactions;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal
{
    public class NominalAllCompanyTransfers
    {
        /// <summary>
        /// The name of the process that called the transfers
        /// </summary>
        public string CalledByProcessName { get; set; }

        public bool LandedCostsModuleEnabled { get; set; }

        /// <summary>
        /// Passed to every sub-process as its TargetSystemId.
        /// </summary>
        public int SystemIdToUse { get; set; }

        public string InputBy { get; set; }

        public ICoreObjects CoreObjects { get; set; }

        public ProgressMessage ProcessProgressMessage { get; set; }

        public CompanyDatabase TargetCompanyContext { get; set; }

        public CommonRequestHeader RequestHeader { get; set; }

        public NamedStringsMessage MessageDetails { get; set; }

        public bool OpaInUse { get; set; }

        public DateTime SystemDate { get; set; }

        /// <summary>
        /// Starts as an empty list, so a caller that adds nothing gets a run that does nothing.
        /// Entries are processed in list order.
        /// </summary>
        public List<NominalTransferCompanyModel> NominalTransferCompanyModelList { get; set; } =  new List<NominalTransferCompanyModel>();
        private BulkUpdateUtil _bulkUpdateUtil;
        private BulkUpdateUtil BulkUpdateUtil
        {
            // Creates the utility on the first read and returns the same instance on every later
            // read.
            get { return _bulkUpdateUtil ?? (_bulkUpdateUtil = new BulkUpdateUtil()); }
        }

        /// <summary>
        /// Run Transfer for all user selected companies
        /// </summary>
        public void RunNominalAllCompanyTransfers()
        {
            #region CoreObjects is null - Throw exception

            // These checks run before the list is inspected, so a null CoreObjects or
            // TargetCompanyContext throws even when the list is empty.
            if (CoreObjects == null)
            {
                throw new Exception("RunNominalAllCompanyTransfers failed. CoreObjects must not be null.");
            }

            #endregion

            #region TargetCompanyContext is null - Throw exception

            if (TargetCompanyContext == null)
            {
                throw new Exception("RunNominalAllCompanyTransfers failed. TargetCompanyContext must not be null.");
            }

            #endregion

            // A null or empty list returns without sending any progress update or starting any
            // process.
            if (NominalTransferCompanyModelList != null && NominalTransferCompanyModelList.Count > 0)
            {
                // Shared across all pairings so that the cashbook stage below runs only for the
                // first pairing that requests it.
                var runCashbookTransfer = false;

                // ProcessProgressMessage must be non-null here. Its base text is captured once so
                // that each stage replaces the previous suffix instead of appending to it. After
                // the loop, MessageText2 keeps the last stage's suffix and is not put back to this
                // base text.
                string OriginalMessageText2 = ProcessProgressMessage.MessageText2;
                foreach (var NominalTransferCompanyModel in NominalTransferCompanyModelList)
                {
                    var SourceCompanyId = NominalTransferCompanyModel.SourceCompanyId;
                    var TargetCompanyId = NominalTransferCompanyModel.TargetCompanyId;

                    if (NominalTransferCompanyModel.RunSalesTransfer)
                    {
                        // For example, a base text of "Transferring" is shown as "Transferring
                        // (Sales)" while the sales stage runs.
                        ProcessProgressMessage.MessageText2 = OriginalMessageText2 + " (Sales)";
                        // The update is sent before the sub-process is built, so the label changes
                        // before that stage does any work.
                        DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

                        #region Run Sales Transfer
                        var SalesProcess = new Transfers.Sales.NominalSalesTransferProcess()
                        {
                            RequestHeader = this.RequestHeader,
                            MessageDetails = this.MessageDetails,
                            CoreObjects = this.CoreObjects,
                            CorrelationId = this.RequestHeader.CorrelationId,
                        };

                        // The target context's tables are unlocked before every stage, not only
                        // once, so each sub-process starts after a fresh unlock.
                        TargetCompanyContext.UnlockAllTables();

                        SalesProcess.SourceCompanyId = SourceCompanyId;
                        SalesProcess.TargetCompanyId = TargetCompanyId;
                        // The sub-process is given no context object, so it works only from the
                        // source and target company ids set above.
                        SalesProcess.TargetCompanyContext = null;
                        SalesProcess.ProcessProgressMessage = this.ProcessProgressMessage;
                        SalesProcess.IgnoreAdvanced = false;
                        SalesProcess.InputBy = this.InputBy;
                        SalesProcess.OpaInUse = this.OpaInUse;
                        SalesProcess.RealTimeUpdateInUse = true;
                        SalesProcess.SystemDate = this.SystemDate;
                        // Each of the five stages receives the same SystemIdToUse, SystemDate,
                        // InputBy and OpaInUse values, and RealTimeUpdateInUse is always true.
                        SalesProcess.TargetSystemId = SystemIdToUse;
                        SalesProcess.CalledByProcessName = CalledByProcessName;
                        // Only the sales and purchase stages set transaction options here. The
                        // timeout of 1000 minutes is roughly 16.7 hours, with ReadCommitted
                        // isolation.
                        SalesProcess.TransactionOption = new TransactionOptions()
                        {
                            IsolationLevel = IsolationLevel.ReadCommitted,
                            Timeout = TimeSpan.FromMinutes(1000)
                        };
                        // Runs synchronously. An exception from any stage leaves this method, so
                        // the remaining stages and pairings are not started.
                        SalesProcess.StartProcessing();
                        #endregion
                    }

                    // This stage is set up the same way as sales, including the same transaction
                    // options and the same unlock before it starts.
                    if (NominalTransferCompanyModel.RunPurchaseTransfer)
                    {

                        ProcessProgressMessage.MessageText2 = OriginalMessageText2 + " (Purchase)";
                        DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

                        #region Run Purchase Transfer
                        var PurchaseProcess = new Transfers.Purchase.NominalPurchaseTransferProcess()
                        {
                            RequestHeader = this.RequestHeader,
                            MessageDetails = this.MessageDetails,
                            CoreObjects = this.CoreObjects,
                            CorrelationId = this.RequestHeader.CorrelationId,
                        };

                        TargetCompanyContext.UnlockAllTables();

                        PurchaseProcess.SourceCompanyId = SourceCompanyId;
                        PurchaseProcess.TargetCompanyId = TargetCompanyId;
                        PurchaseProcess.TargetCompanyContext = null;
                        PurchaseProcess.ProcessProgressMessage = this.ProcessProgressMessage;
                        PurchaseProcess.IgnoreAdvanced = false;
                        PurchaseProcess.InputBy = this.InputBy;
                        PurchaseProcess.OpaInUse = this.OpaInUse;
                        PurchaseProcess.RealTimeUpdateInUse = true;
                        PurchaseProcess.SystemDate = this.SystemDate;
                        PurchaseProcess.TargetSystemId = SystemIdToUse;
                        PurchaseProcess.CalledByProcessName = CalledByProcessName;
                        PurchaseProcess.TransactionOption = new TransactionOptions()
                        {
                            IsolationLevel = IsolationLevel.ReadCommitted,
                            Timeout = TimeSpan.FromMinutes(1000)
                        };
                        PurchaseProcess.StartProcessing();
                        #endregion
                    }

                    // For example, if the first and third pairings both request cashbook, only the
                    // first pairing's target company gets a cashbook transfer, and the third's
                    // request is skipped.
                    if (NominalTransferCompanyModel.RunCashbookTransfer && !runCashbookTransfer)
                    {
                        ProcessProgressMessage.MessageText2 = OriginalMessageText2 + " (Cashbook)";
                        DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

                        #region  Run Cashbook Transfer
                        var CashbookProcess = new Transfers.Cashbook.NominalCashbookTransferProcess()
                         {
                             RequestHeader = this.RequestHeader,
                             MessageDetails = this.MessageDetails,
                             CoreObjects = this.CoreObjects,
                             CorrelationId = this.RequestHeader.CorrelationId,
                         };

                        TargetCompanyContext.UnlockAllTables();

                        // Unlike the other stages, cashbook receives only the target company id
                        // and no source company id.
                        CashbookProcess.TargetCompanyContext = null;
                        CashbookProcess.TargetCompanyId = TargetCompanyId;
                        CashbookProcess.ProcessProgressMessage = this.ProcessProgressMessage;
                        CashbookProcess.TargetSystemId = SystemIdToUse;
                        CashbookProcess.IgnoreAdvanced = false;
                        CashbookProcess.InputBy = this.InputBy;
                        CashbookProcess.OpaInUse = this.OpaInUse;
                        CashbookProcess.RealTimeUpdateInUse = true;
                        CashbookProcess.SystemDate = this.SystemDate;
                        CashbookProcess.CalledByProcessName = CalledByProcessName;
                        CashbookProcess.StartProcessing();
                        #endregion

                        // The flag is set only after StartProcessing returns. If that call throws,
                        // the whole method stops anyway.
                        runCashbookTransfer = true;
                    }

                    // Payroll runs after cashbook within the same pairing, so a pairing requesting
                    // both sees the cashbook stage first (if it has not already run).
                    if (NominalTransferCompanyModel.RunPayrollTransfer)
                    {

                        ProcessProgressMessage.MessageText2 = OriginalMessageText2 + " (Payroll)";
                        DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                        #region  Run Payroll Transfer
                        var PayrollProcess = new Transfers.Payroll.NominalPayrollTransferProcess()
                        {
                            RequestHeader = this.RequestHeader,
                            MessageDetails = this.MessageDetails,
                            CoreObjects = this.CoreObjects,
                            CorrelationId = this.RequestHeader.CorrelationId,
                        };

                        TargetCompanyContext.UnlockAllTables();

                        PayrollProcess.SourceCompanyId = SourceCompanyId;
                        PayrollProcess.TargetCompanyId = TargetCompanyId;
                        PayrollProcess.TargetCompanyContext = null;
                        PayrollProcess.ProcessProgressMessage = this.ProcessProgressMessage;
                        PayrollProcess.IgnoreAdvanced = false;
                        PayrollProcess.InputBy = this.InputBy;
                        PayrollProcess.OpaInUse = this.OpaInUse;
                        PayrollProcess.RealTimeUpdateInUse = true;
                        PayrollProcess.SystemDate = this.SystemDate;
                        PayrollProcess.TargetSystemId = SystemIdToUse;
                        // Multi-currency is always switched off for payroll here, whatever the
                        // company's own settings are.
                        PayrollProcess.MultiCurrencyFeatureEnabled = false;
                        PayrollProcess.CalledByProcessName = CalledByProcessName;
                        PayrollProcess.StartProcessing();
                        #endregion
                    }

                    // Stock is the last stage for each pairing. Unlike the other four stages, it
                    // does not set IgnoreAdvanced.
                    if (NominalTransferCompanyModel.RunStockTransfer)
                    {

                        ProcessProgressMessage.MessageText2 = OriginalMessageText2 + " (Stock)";
                        DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                        #region Run Stock Transfer
                        var StockProcess = new Transfers.Stock.NominalStockTransferProcess()
                        {
                            RequestHeader = this.RequestHeader,
                            MessageDetails = this.MessageDetails,
                            CoreObjects = this.CoreObjects,
                            CorrelationId = this.RequestHeader.CorrelationId,
                        };

                        TargetCompanyContext.UnlockAllTables();

                        StockProcess.SourceCompanyId = SourceCompanyId;
                        StockProcess.TargetCompanyId = TargetCompanyId;
                        StockProcess.TargetCompanyContext = null;
                        StockProcess.ProcessProgressMessage = this.ProcessProgressMessage;
                        StockProcess.InputBy = this.InputBy;
                        StockProcess.OpaInUse = this.OpaInUse;
                        StockProcess.RealTimeUpdateInUse = true;
                        StockProcess.SystemDate = this.SystemDate;
                        StockProcess.TargetSystemId = SystemIdToUse;
                        StockProcess.CalledByProcessName = CalledByProcessName;
                        // Once stock finishes, the loop moves to the next pairing and starts again
                        // from the sales stage.
                        StockProcess.StartProcessing();
                        #endregion
                    }
                }
            }                        
        }        
    }
}
