/*
 * Runs the purchase-to-nominal ledger transfer as an exported server command. Execute checks its
 * arguments, stores the request, then calls Initialise and StartProcessing. Whether the run
 * succeeds, finds nothing, fails validation or throws, it sends a final progress update or
 * notification and then calls Clean. StartProcessing loads nominal distributions, checks the
 * suspense accounts and reads the purchase transfer rows still to post, then passes them with a
 * redistribution model to either the OPA-enabled or the OPA-disabled path. Per-run state is held
 * in fields and properties on the instance, and Clean resets them.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
using Pegasus.Opera3SE.OperaDips.DipNotifications;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using Pegasus.Opera3SE.OperaDips.DipValidations;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Linq;
using System.Text;
using System.Transactions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Purchase
{
    [Export(typeof(IServerCommand))]
    [ServerCommandAttribute(Name = "NominalPurchaseTransferProcess", Description = "Data Intensive Process - Nominal Ledger Purchase Transfer", Author = "Pegasus", AllowCallerRoles = "ClientDLL", AllowUserTypes = "Opera", AllowRunModes = "Async,Planned", AllowDetailTypes = "NamedStringsMessage",AllowOverride = true,AllowWhenNotActivated = false)]
    public partial class NominalPurchaseTransferProcess : NominalProcessBase, IServerCommand
    {
        #region Variable Declaration

        /// <summary>
        /// Built by Initialise with ReadCommitted isolation and a 1000-minute timeout.
        /// </summary>
        public TransactionOptions TransactionOption;

        List<NominalAccount> lstRecordLockNominalAccount;
        List<NominalType> lstRecordLockNominalType;
        List<NominalSubType> lstRecordLockNominalSubType;
        List<NominalHistory> lstRecordLockNominalHistory;

        /// <summary>
        /// Read only by SendFinalProgress, where true adds a line naming the server report to the
        /// notification body.
        /// </summary>
        private bool _doGenerateReport = false;
        private const int UpdateProgressMinCount = 100;

        #endregion

        #region Default Properties

        protected string ProcessName { get { return "Nominal Ledger Purchase Transfer"; } }

        /// <summary>
        /// Set by StartProcessing from whether the run is real-time and called by another process;
        /// cleared by Clean.
        /// </summary>
        protected string TransferText { get; set; }

        /// <summary>
        /// Appended to TransferText only when CalledByProcessName is non-empty and
        /// RealTimeUpdateInUse is true, giving "Purchase Ledger Transfer (RT)".
        /// </summary>
        protected string RealTimeText { get { return " (RT)"; } }
        protected SimpleMessage ProcessResult { get; set; }

        protected string FileSaveLocation { get; set; }

        protected string FileType { get; set; }

        protected string FileName { get; set; }

        protected string ClientFilePath { get; set; }

        protected string PublisherDescription { get; set; }

        protected string ReportDesignName { get; set; }

        /// <summary>
        /// When this is not blank, StartProcessing calls Clean itself before returning.
        /// </summary>
        public string CalledByProcessName { get; set; }

        public ProgressMessage ProcessProgressMessage { get; set; } = null;

        public bool RealTimeUpdateInUse { get; set; } = false;

        /// <summary>
        /// Chooses which purchase rows are read: true takes only rows whose Transferred value is an
        /// empty string; false takes every row whose value is not "Y", empty rows included.
        /// </summary>
        public bool IgnoreAdvanced { get; set; } = false;

        public bool ReportOnly { get; set; } = false;

        public CommonRequestHeader RequestHeader { get; set; }

        public NamedStringsMessage MessageDetails { get; set; }
        
        public string InputBy { get; set; }

        public bool MultiCurrencyFeatureEnabled { get; set; } = false;
        
        public bool ExclusiveOnly { get; set; } = false;

        #endregion

        #region Abstract Methods
        
        /// <summary>
        /// Tables are unlocked first, before the lock lists are cleared and the contexts disposed.
        /// Every step is null-guarded or a plain assignment, so a second call finds nothing left to
        /// release. It also nulls ProcessProgressMessage and disposes SystemContext, which
        /// SendFinalProgress reads, so Execute sends the final progress before cleaning.
        /// </summary>
        protected void Clean()
        {
            UnlockAllTables();
            TransferText = string.Empty;
            ProcessProgressMessage = null;
            RealTimeUpdateInUse = false;
            IgnoreAdvanced = false;
            RequestHeader = null;
            MessageDetails = null;
            InputBy = string.Empty;
            MultiCurrencyFeatureEnabled = false;

            // Each lock list is cleared rather than replaced, and only if it exists.
            if (ExclusiveLocksSourceCompanyTablesList != null)
            {
                ExclusiveLocksSourceCompanyTablesList.Clear();
            }
            if (ExclusiveLocksTargetCompanyTablesList != null)
            {
                ExclusiveLocksTargetCompanyTablesList.Clear();
            }
            if (ExclusiveLocksSystemTablesList != null)
            {
                ExclusiveLocksSystemTablesList.Clear();
            }

            // Each context is disposed and then nulled, so a later call skips it.
            if (TargetCompanyContext != null)
            {
                TargetCompanyContext.Dispose();
                TargetCompanyContext = null;
            }
            if (SystemContext != null)
            {
                SystemContext.Dispose();
                SystemContext = null;
            }
        }

        /// <summary>
        /// In Now run mode it sends a closing update on the live progress message. In other modes
        /// it builds an e-mail-style notification for InputBy. Any exception is caught and logged
        /// here, so a failed report cannot change the outcome Execute has already decided.
        /// </summary>
        protected void SendFinalProgress(bool success, string message, bool isNoTransfer)
        {
            // Stamped first so the notification body shows the finish time of this call.
            ProcessEndDateTime = DateTime.Now;
            LogTrace("Starting SendFinalProgress().");
            try
            {
                if (DipCurrentRunMode == DipRunMode.Now)
                {
                    LogTrace("Sending Final Progress update to client.");
                    ProcessProgressMessage.MessageText1 = message;
                    ProcessProgressMessage.Success = success;
                    ProcessProgressMessage.Failed = !success;
                    ProcessProgressMessage.Ongoing = false;
                    // Both values are set to zero so the second bar is cleared on the client.
                    ProcessProgressMessage.Bar2Current = 0;
                    ProcessProgressMessage.Bar2Max = 0;
                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
                }
                else
                {
                    LogTrace("Sending Final Progress notification to client.");
                    var body = new StringBuilder();
                    // Becomes "P/L Transfer completed" or "P/L Transfer failed".
                    var subject = "P/L Transfer";
                    if (success)
                    {
                        subject = subject + " completed";
                        // A no-transfer run counts as a success but lists no journals or report,
                        // only the message and the company and time lines.
                        if (!isNoTransfer)
                        {
                            // The journal numbers are joined with commas; journals 101 and 102
                            // give "Nominal journal(s) posted: 101,102".
                            if (_reportJournalsList.Count > 0)
                            {
                                body.Append("Nominal journal(s) posted: " + string.Join(",", _reportJournalsList) + " " + Environment.NewLine);
                            }

                            if (_doGenerateReport)
                            {
                                body.Append("Server report created: " + _reportNameForNotification + " " + Environment.NewLine);
                            }

                            // When source and target are the same company, the body names one
                            // company. Otherwise it shows "Transferred from company: A to B".
                            if (TargetCompanyId == SourceCompanyId)
                            {
                                body.Append("Company: " + TargetCompanyId + Environment.NewLine + "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine + "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                            }
                            else
                            {
                                body.Append("Transferred from company: " + SourceCompanyId + " to " + TargetCompanyId + " " + Environment.NewLine + "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine + "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                            }
                        }
                        else
                        {
                            if (TargetCompanyId == SourceCompanyId)
                            {
                                body.Append(message + " " + Environment.NewLine + "Company: " + TargetCompanyId + Environment.NewLine + "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine + "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                            }
                            else
                            {
                                body.Append(message + " " + Environment.NewLine + "Transferred from company: " + SourceCompanyId + " to " + TargetCompanyId + " " + Environment.NewLine + "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine + "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                            }
                        }
                    }
                    else
                    {
                        subject = subject + " failed";
                        if (TargetCompanyId == SourceCompanyId)
                        {
                            body.Append(message + " " + Environment.NewLine + "Company: " + TargetCompanyId + Environment.NewLine + "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine + "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                        }
                        else
                        {
                            body.Append(message + " " + Environment.NewLine + "Transferred from company: " + SourceCompanyId + " to " + TargetCompanyId + " " + Environment.NewLine + "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine + "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                        }
                    }

                    var messageModel = new NotificationModel();
                    messageModel.Subject = subject;
                    messageModel.Message = body.ToString();
                    // The notification goes to the user held in InputBy.
                    messageModel.To = InputBy;            
                    var notificationManager = new NotificationManager();

                    notificationManager.CoreObjects = CoreObjects;
                    notificationManager.TargetCompanyId = TargetCompanyId;
                    notificationManager.TargetSystemId = TargetSystemId;
                    notificationManager.SystemContext = SystemContext;
                    // The notification types to use are looked up by the process display name.
                    notificationManager.SendNotifications(messageModel, notificationManager.GetDipNotificationTypes(ProcessName));
                }
            }
            catch (Exception xex)
            {
                LogError("SendFinalProgress failed.", xex);
            }
            LogTrace("Finished SendFinalProgress().");
        }

        /// <summary>
        /// Stamps the start time and takes the correlation id from the request header, so
        /// RequestHeader must already be set. It then sets up the progress message, run mode and
        /// parameters in that order, before building the transaction options.
        /// </summary>
        protected void Initialise()
        {
            LogDebug("Starting Initialise " + ProcessName + ".");
            ProcessStartDateTime = DateTime.Now;
            CorrelationId = RequestHeader.CorrelationId;

            SetupProcessProgressMessage();
            SetDipRunMode();
            SetParameters();

            TransactionOption = new TransactionOptions();
            TransactionOption.IsolationLevel = IsolationLevel.ReadCommitted;
            TransactionOption.Timeout = TimeSpan.FromMinutes(1000);
            LogAudit("Starting " + ProcessName + " for CompanyId " + TargetCompanyId + ".");
            LogDebug("Finished Initialise " + ProcessName + ".");
        }

        /// <summary>
        /// The three null checks throw before the try, so those errors reach the caller directly.
        /// The cast of details to NamedStringsMessage is inside the try, so a message of another
        /// type is reported through the general catch.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            if (header == null)
            {
                throw new Exception("The header can not be null.");
            }
            if (details == null)
            {
                throw new Exception("The message details can not be null.");
            }
            if (coreObjects == null)
            {
                throw new Exception("The coreObjects can not be null.");
            }

            ProcessResult = new SimpleMessage();

            try
            {
                RequestHeader = header;
                MessageDetails = (NamedStringsMessage)details;
                CoreObjects = coreObjects;
                CorrelationId = RequestHeader.CorrelationId;

                Initialise();
                ProcessResult = (SimpleMessage)StartProcessing();

                // This relies on the exact text set by StartProcessing when no rows are found; if
                // either string changes, the no-transfer notification path is lost. Its final
                // message reads "Finished Nominal Ledger Purchase Transfer.No Transfer details
                // found."
                if(ProcessResult.MessageText == "No Transfer details found")
                {
                    SendFinalProgress(true, "Finished " + ProcessName + "." + ProcessResult.MessageText + ".", true);
                }
                else
                {
                    SendFinalProgress(true, "Finished " + ProcessName, false);
                }           
                Clean();
                // Success is set only after Clean returns, so an exception in Clean is reported as
                // a failure.
                ProcessResult.Success = true;
                LogAudit("Finished " + ProcessName + " for CompanyId " + TargetCompanyId + ".");
            }
            catch (NoTransfersException xe)
            {
                // Each failure path calls this before logging, so the failure log entries are
                // kept.
                CoreObjects.Logging.PreventLogAutoDiscard();
                ProcessResult.Success = false;
                ProcessResult.MessageText = xe.Message;
                LogWarn(ProcessName + ". " + xe.Message + ".");
                SendFinalProgress(true, "Finished " + ProcessName + ". " + xe.Message + ".", true);
                Clean();
            }
            catch (DipValidationException xdve)
            {
                CoreObjects.Logging.PreventLogAutoDiscard();
                ProcessResult.Success = false;
                ProcessResult.MessageText = xdve.Message;
                LogError("Failed " + ProcessName + ". " + xdve.Message + ".", null);
                SendFinalProgress(false, xdve.Message, false);
                Clean();
            }
            catch (Exception ex)
            {
                CoreObjects.Logging.PreventLogAutoDiscard();
                ProcessResult.Success = false;
                ProcessResult.MessageText = ex.Message;
                LogError("Failed " + ProcessName + ".", ex);
                // The client is sent ClientExceptionText, while the raw exception message goes
                // into ProcessResult and the error log.
                SendFinalProgress(false, ClientExceptionText, false);
                Clean();
            }

            return ProcessResult;
        }


        /// <summary>
        /// InitialiseData and DoValidations run first, because the contexts, options and account
        /// models used below come from that setup. An empty row set is not an error: it sets the
        /// "No Transfer details found" text and returns normally.
        /// </summary>
        public MessageBase StartProcessing()
        {
            ProcessResult = new SimpleMessage();

            InitialiseData();
            DoValidations();

            if (!String.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
            {
                TransferText = "Purchase Ledger Transfer" + RealTimeText;
            }
            else
            {
                TransferText = "Purchase Ledger Transfer";
            }

            List<NominalDistribution> NominalDistributionList = new List<NominalDistribution>();
            List<PurchaseNominalTransfer> PurchaseNominalTransferList = new List<PurchaseNominalTransfer>();

            // Distributions whose RecordStatus is 2 are excluded. AsNoTracking loads them
            // read-only, without change tracking.
            NominalDistributionList = TargetCompanyContext.PurchaseToNominalCompany.NominalDistributions.AsNoTracking().Where(d => d.RecordStatus != 2).ToList();
      
            SuspenseAccountValidation suspenseValidator = new SuspenseAccountValidation();
            suspenseValidator.CompanyContext = TargetCompanyContext.PurchaseToNominalCompany;
            ValidationResultModel suspenseAccountValidationResult = new ValidationResultModel();
            // A failed suspense-account check ends the run with its message, which Execute reports
            // as a validation failure.
            suspenseAccountValidationResult = suspenseValidator.ValidateSuspenseAccounts(NominalOptions, NominalAccountModelList);
            if (!suspenseAccountValidationResult.ValidationResult)
            {
                throw new DipValidationException(suspenseAccountValidationResult.ValidationMessage);
            }
            
            // The progress message is updated before the purchase rows are queried.
            ProcessProgressMessage.MessageText2 = "Retrieving Purchase Records";
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            if (IgnoreAdvanced)
            {
                PurchaseNominalTransferList = TargetCompanyContext.PurchaseNominalTransfers.AsNoTracking().Where(s => s.Transferred == string.Empty).ToList();
            }
            else
            {
                PurchaseNominalTransferList = TargetCompanyContext.PurchaseNominalTransfers.AsNoTracking().Where(s => s.Transferred != "Y").ToList();
            }

            // An empty result skips the redistribution build and both processing paths.
            if (PurchaseNominalTransferList == null || PurchaseNominalTransferList.Count < 1)
            {
                string sNoTransfers = "No Transfer details found";
                ProcessResult.MessageText = sNoTransfers;
            }
            else
            {
                // The redistribution model is built only when there are rows to post, and it is
                // shared by both paths.
                List<NominalAccountModel> RedistributionModelList = BuildRedistributionModel(NominalAccountModelList, NominalDistributionList);

                if (this.OpaInUse)
                {
                    this.ProcessOpaEnabled(PurchaseNominalTransferList, NominalAccountModelList, RedistributionModelList);
                }
                else
                {
                    this.ProcessOpaDisabled(PurchaseNominalTransferList, NominalAccountModelList, RedistributionModelList);
                }

            }
            
            // Cleaning here applies only when another process invoked this one; a direct Execute
            // call cleans up itself.
            if (!String.IsNullOrWhiteSpace(CalledByProcessName))
            {
                Clean();
            }

            return ProcessResult;
        }

        public bool IsAvailable()
        {
            return true;
        }

        /// <summary>
        /// System.Transactions limits a scope's timeout to TransactionManager.MaximumTimeout. The
        /// two calls pass the names of that class's cached-maximum fields, with true and the
        /// requested timeout, and they run before the scope is created. RequiresNew always starts a
        /// transaction separate from any ambient one.
        /// </summary>
        public TransactionScope CreatePLTransactionScope(TimeSpan timeout)
        {
            SetTransactionManagerField("_cachedMaxTimeout", true);
            SetTransactionManagerField("_maximumTimeout", timeout);

            // Set transaction isolation level and timeout
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.Timeout = timeout;
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;

            // Return transaction scope based on above props set
            return new TransactionScope(TransactionScopeOption.RequiresNew, transactionOptions);

        }

        /// <summary>
        /// PDTran goes on the source-company list when the transfer crosses companies, and on the
        /// target list when both ids match. Every other table always goes on the target list. The
        /// method is virtual, so a derived process can supply its own set.
        /// </summary>
        protected virtual void SetExclusiveCompanyTablesList()
        {
            LogTrace("Starting SetExclusiveCompanyTablesList().");
            if (TargetCompanyId != SourceCompanyId)
            {
                ExclusiveLocksSourceCompanyTablesList.Add(CompanyTables.PDTran);
            }
            else
            {
                ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PDTran);
            }
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.ACListUpdates);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.CCValue);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.CostCentre);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.Department);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.Nacjoin);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NAcledger);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.DEValue);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NHistory);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.DEAnalSetups);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.CAAnalSetups);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NacNom);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.Cbtype);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.Aentry);
            LogTrace("Finished SetExclusiveCompanyTablesList().");
        }
        #endregion


    }
}
