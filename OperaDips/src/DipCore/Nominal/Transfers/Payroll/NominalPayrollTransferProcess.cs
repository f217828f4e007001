/*
 * Posts pending payroll transfer lines (Transferred empty) into the nominal ledger of the linked
 * payroll-to-nominal company, and marks each posted line "Y" with its journal number. Execute
 * reads named-string parameters and opens the context. StartProcessing then validates, builds
 * redistribution percentages and chooses either the per-period OPA path or the single-journal
 * path. Each journal locks the affected records, writes a memo, posts lines through
 * ProcessPayrollTransfer and adds one debtor-control posting for the total, then unlocks. Execute
 * turns each exception type into a result and a client notification, and Clean disposes the
 * contexts and resets state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using EntityFramework.Extensions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Enum;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Models;
using Pegasus.Opera3SE.OperaDips.DipExtensions;
using Pegasus.Opera3SE.OperaDips.DipNotifications;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using Pegasus.Opera3SE.OperaDips.DipValidations;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.CurrencyHandlers;
using System.Transactions;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.Reflection;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Payroll
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "NominalPayrollTransferProcess",
        Description = "Data Intensive Process - Nominal Payroll Ledger Transfer",
        Author = "Pegasus",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "Opera",
        AllowRunModes = "Async,Planned",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false,
        AllowWhenNotActivated = false)]
    public partial class NominalPayrollTransferProcess : NominalProcessBase, IServerCommand
    {
        private const decimal UpdateProgressAfter = 500;
        /// <summary>
        /// Line threshold: a journal of 100 lines or fewer sends no per-line progress at all, only
        /// the update made before the loop. At 101 lines the 500-line interval is switched on,
        /// which then fires only on the last line.
        /// </summary>
        private const int UpdateProgressMinCount = 100;

        #region property
        /// <summary>
        /// Receives one journal number per journal allocated while posting, in allocation order;
        /// ReportOnly runs add nothing. Clean does not clear it.
        /// </summary>
        private List<int> _reportJournalsList = new List<int>();
        private CompanySystemRecord systemCompanyRecord;
        /// <summary>
        /// Set from the publishing manager's report setting. The OPA path turns it off when no
        /// pending line falls in any period model.
        /// </summary>
        private bool _doGenerateReport;
        /// <summary>
        /// Together with a non-empty CalledByProcessName, it adds " (RT)" to TransferText and makes
        /// the OPA path post everything up to the current period end as one period. On its own, it
        /// appends RealTimeText to each line's comment and keeps a summary posting's own reference
        /// and comment. Clean resets it to false.
        /// </summary>
        public bool RealTimeUpdateInUse { get; set; }
        /// <summary>
        /// Only logged by SetParameters and reset by Clean in this class; it is not read from the
        /// request message.
        /// </summary>
        public bool IgnoreAdvanced { get; set; }
        /// <summary>
        /// Parsed from the "SystemDate" named string. DoValidations requires it to fall in the
        /// current nominal period. It is the entry date for every posting except OPA postings to a
        /// period other than the current one.
        /// </summary>
        public DateTime SystemDate { get; set; }
        /// <summary>
        /// When true, no records are locked and no journal number is allocated (journals use
        /// DefaultJournalNumber). Nothing is posted or marked, and UnlockAllTables does nothing.
        /// </summary>
        public bool ReportOnly { get; set; }
        public CommonRequestHeader RequestHeader { get; set; }
        public NamedStringsMessage MessageDetails { get; set; }
        /// <summary>
        /// Taken from the "InputBy" named string. It is stamped on every posting and is the
        /// recipient of the final notification in run modes other than Now.
        /// </summary>
        public string InputBy { get; set; }
        /// <summary>
        /// Parsed from "MultiCurrencyFeatureEnabled"; Boolean.Parse accepts only "True" or "False"
        /// in any letter case. It only gates the IsForeignCurrency flag on line postings; foreign
        /// values and rates are filled regardless.
        /// </summary>
        public bool MultiCurrencyFeatureEnabled { get; set; }
        public CompanyDatabase SourceCompanyContext { get; set; }
        /// <summary>
        /// Empty for a direct run. When set, missing transfers produce a result message instead of
        /// NoTransfersException, and StartProcessing cleans up itself. The value "Nominal Year End"
        /// switches both posting paths to year-end date ranges.
        /// </summary>
        public string CalledByProcessName { get; set; }
        /// <summary>
        /// Created by Initialise and reused for every progress send, with the bar fields
        /// overwritten as posting proceeds. Clean sets it to null, so no progress can be sent after
        /// cleanup.
        /// </summary>
        public ProgressMessage ProcessProgressMessage { get; set; }
        /// <summary>
        /// Used in log and error text and as the key for GetDipNotificationTypes, so changing it
        /// changes which notification types are looked up.
        /// </summary>
        protected string ProcessName { get { return "Nominal Ledger Payroll Transfer"; } }
        /// <summary>
        /// Set by StartProcessing to "Payroll Transfer", plus " (RT)" for real-time runs started by
        /// another process. It becomes the journal memo text, the debtor-control posting reference,
        /// and the comment on summary postings outside real-time mode.
        /// </summary>
        protected string TransferText { get; set; }
        protected string RealTimeText { get { return " (RT)"; } }
        /// <summary>
        /// These file and report settings are copied into each PublishingManager by
        /// GetPublisherManager.
        /// </summary>
        protected string FileSaveLocation { get; set; }
        protected string FileType { get; set; }
        protected string FileName { get; set; }
        protected string ClientFilePath { get; set; }
        protected string PublisherDescription { get; set; }
        protected string ReportDesignName { get; set; }
        /// <summary>
        /// Result returned by Execute and StartProcessing. StartProcessing replaces it with a fresh
        /// message, so a no-transfer message written there is what a calling process sees.
        /// </summary>
        protected SimpleMessage ProcessResult { get; set; }
        #endregion

        #region Base Common Methods
        /// <summary>
        /// Entry point for a server command run. The three null checks throw outside the try, so
        /// they reach the caller as exceptions. Anything after them becomes a SimpleMessage with
        /// Success set and is not rethrown. The order Initialise, StartProcessing, final progress,
        /// Clean matters: Clean nulls the progress message and header and disposes the system
        /// context that the final progress and notification can use.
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

            // Created before the try so every catch block has a result to fill, even when
            // Initialise fails early.
            ProcessResult = new SimpleMessage();

            try
            {
                RequestHeader = header;
                // A details message that is not a NamedStringsMessage throws InvalidCastException
                // here, which the general catch reports as a failure.
                MessageDetails = (NamedStringsMessage) details;
                CoreObjects = coreObjects;

                Initialise();

                // Execute marks the returned result successful below. A "No Transfer details
                // found" text placed in it by a called-by run stays in MessageText.
                ProcessResult = (SimpleMessage) StartProcessing();

                // Sent before Clean because Clean nulls ProcessProgressMessage and RequestHeader
                // and disposes SystemContext, all of which SendFinalProgress can use.
                SendFinalProgress(true, "Finished " + ProcessName, false);

                Clean();

                // Success is set only after Clean has finished, so an exception while cleaning
                // falls to the general catch and is reported as a failure.
                ProcessResult.Success = true;

                // Clean does not reset TargetCompanyId, so the audit line still names the company.
                LogAudit("Finished " + ProcessName + " for CompanyId " + TargetCompanyId + ".");
            }
            catch (NoTransfersException nte)
            {
                // Reached only by direct runs with nothing pending. ProcessResult counts the run
                // as failed, yet the final progress or notification is sent as successful with the
                // no-transfer text, so the user sees a completed notice.
                CoreObjects.Logging.PreventLogAutoDiscard();
                // Table locks are released before the notification is sent. Clean repeats the
                // unlock, which the null-conditional calls in UnlockAllTables allow.
                UnlockAllTables();

                ProcessResult.Success = false;
                ProcessResult.MessageText = nte.Message;
                LogWarn(ProcessName + ". " + nte.Message + ".");

                SendFinalProgress(true, "Finished " + ProcessName + ". " + nte.Message + ".", true);

                Clean();
            }
            catch (DipValidationException dex)
            {
                CoreObjects.Logging.PreventLogAutoDiscard();
                UnlockAllTables();

                ProcessResult.Success = false;
                ProcessResult.MessageText = dex.Message;
                LogError("Failed " + ProcessName + ". " + dex.Message + ".");

                // Validation messages go to the client unchanged, unlike in the general catch
                // below.
                SendFinalProgress(false, dex.Message, false);

                Clean();
            }
            catch (Exception ex)
            {
                CoreObjects.Logging.PreventLogAutoDiscard();
                UnlockAllTables();

                ProcessResult.Success = false;
                ProcessResult.MessageText = ex.Message;
                LogError("Failed " + ProcessName + ".", ex);

                // The client gets ClientExceptionText rather than the exception message; the real
                // message stays in ProcessResult.MessageText and the log.
                SendFinalProgress(false, ClientExceptionText, false);

                Clean();
            }

            return ProcessResult;
        }

        /// <summary>
        /// Posting driver. Being public, it can run without Execute, but it needs the context,
        /// nominal options and parameters that Initialise prepares. It finds the pending lines,
        /// validates suspense accounts, builds redistribution shares and dispatches to the OPA or
        /// non-OPA path.
        /// </summary>
        public MessageBase StartProcessing()
        {
            ProcessResult = new SimpleMessage();

            InitialiseData();

            DoValidations();

            // The " (RT)" suffix needs both a calling process and real-time update, so a direct
            // run never gets it.
            if (!String.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
            {
                TransferText = "Payroll Transfer" + RealTimeText;
            }
            else
            {
                TransferText = "Payroll Transfer";
            }

            List<NominalDistribution> lstRecord = new List<NominalDistribution>();
            List<PayrollNominalTransfer> wnomlTransfers = new List<PayrollNominalTransfer>();

            // Pending means Transferred equals an empty string exactly, so lines holding null or
            // any other value are skipped. Lines are read from the context opened for
            // SourceCompanyId, while postings go to its PayrollToNominalCompany database.
            wnomlTransfers = TargetCompanyContext.PayrollNominalTransfers.Where(s => s.Transferred == string.Empty).ToList();

            if (wnomlTransfers == null || wnomlTransfers.Count < 1)
            {
                var msg = "No Transfer details found";

                // A direct run stops with NoTransfersException. A run started by another process
                // only records the message and returns normally.
                if (String.IsNullOrEmpty(CalledByProcessName))
                {
                    throw new NoTransfersException(msg);
                }

                ProcessResult.MessageText = msg;
            }
            else
            {
                //Validation

                //Validate suspense account
                SuspenseAccountValidation suspenseValidation = new SuspenseAccountValidation();
                ValidationResultModel validationResult = new ValidationResultModel();

                // Distribution rows, untracked and excluding RecordStatus 2, feed
                // BuildRedistributionModel.
                lstRecord = TargetCompanyContext.PayrollToNominalCompany.NominalDistributions
                                .AsNoTracking()
                                .Where(d => d.RecordStatus != 2)
                                .ToList();

                suspenseValidation.CompanyContext = TargetCompanyContext.PayrollToNominalCompany;
                // A failed suspense check becomes a DipValidationException, so Execute passes its
                // message to the client unchanged.
                validationResult = suspenseValidation.ValidateSuspenseAccounts(NominalOptions, NominalAccountModelList);

                if (!validationResult.ValidationResult)
                {
                    throw new DipValidationException(validationResult.ValidationMessage);
                }

                //Update progress
                ProcessProgressMessage.MessageText2 = "Retrieving Payroll Records";
                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

                // Shares used to split redistributed accounts; ProcessPayrollTransfer checks
                // accounts against this list through IsRedistributeAccount.
                List<NominalAccountModel> lstRedistributePercentage = BuildRedistributionModel(NominalAccountModelList, lstRecord);

                if (OpaInUse)
                {
                    ProcessOpaEnabled(wnomlTransfers, NominalAccountModelList, lstRedistributePercentage);
                }
                else
                {
                    ProcessOpaDisabled(wnomlTransfers, NominalAccountModelList, lstRedistributePercentage);
                }
            }

            // A run started by another process does not pass through Execute's cleanup, so locks
            // are released and contexts disposed here before returning.
            if (!String.IsNullOrWhiteSpace(CalledByProcessName))
            {
                Clean();
            }

            return ProcessResult;
        }

        public bool IsAvailable()
        {
            // Always reports the command as available.
            return true;
        }

        /// <summary>
        /// Fills the exclusive-lock table lists. The payroll transfer table goes to the source list
        /// when source and target companies differ, and to the target list when they are the same.
        /// Every nominal table goes to the target list. Clean empties all three lists.
        /// </summary>
        protected virtual void SetExclusiveCompanyTablesList()
        {
            LogTrace("Starting SetExclusiveCompanyTablesList().");

            if (TargetCompanyId != SourceCompanyId)
            {
                ExclusiveLocksSourceCompanyTablesList.Add(CompanyTables.PayrollNominalTransfers);
            }
            else
            {
                ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PayrollNominalTransfers);
            }

            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalAccounts);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalCalendarDetails);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalHistories);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalJournalMemo);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalSubTypes);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalTransactionDetails);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalTransactionHeaders);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalTypes);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalZpool);

            LogTrace("Finished SetExclusiveCompanyTablesList().");
        }
        #endregion

        /// <summary>
        /// Prepares a run, and its steps depend on each other. SetParameters supplies the
        /// SourceCompanyId and TargetSystemId that SetTargetCompanyContext needs, and
        /// PrepareNominalPosting receives the context opened just before it. ProcessStartDateTime
        /// set here is the start time shown in the final notification.
        /// </summary>
        protected void Initialise()
        {
            LogDebug("Starting Initialise " + ProcessName + ".");

            ProcessStartDateTime = DateTime.Now;
            CorrelationId = RequestHeader.CorrelationId;
            // Ongoing stays true until SendFinalProgress sets it false with the outcome.
            ProcessProgressMessage = new ProgressMessage { MessageText2 = "Starting " + ProcessName, Ongoing = true };
            SetDipRunMode();
            SetParameters();
            LogAudit("Starting " + ProcessName + " for CompanyId " + TargetCompanyId + ".");

            LogDebug("Finished Initialise " + ProcessName + ".");

            if (RequestHeader == null)
            {
                throw new Exception(string.Format("{0} Initialise failed. Request Header must be set.", ProcessName));
            }

            if (MessageDetails == null)
            {
                throw new Exception(string.Format("{0} Initialise failed. Message Details must be set.", ProcessName));
            }

            if (CoreObjects == null)
            {
                throw new Exception(string.Format("{0} Initialise failed. Core Objects must be set.", ProcessName));
            }

            // Opens the context only if none is held, so Clean must null it for a later run on the
            // same instance to reconnect.
            SetTargetCompanyContext();

            // Needs the opened context, so it cannot move above SetTargetCompanyContext.
            PrepareNominalPosting(TargetCompanyContext, true, true, true);
        }

        /// <summary>
        /// Releases table locks and returns the instance to a blank state so it can run again. It
        /// can run twice in a row, because every disposal is null-checked and UnlockAllTables uses
        /// null-conditional calls. It does not reset CalledByProcessName, ReportOnly, OpaInUse,
        /// ProcessResult or the company ids.
        /// </summary>
        protected void Clean()
        {
            LogTrace("Starting Clean().");

            // Unlocking comes first because it needs TargetCompanyContext, which is disposed
            // further down.
            UnlockAllTables();

            TransferText = string.Empty;
            ProcessProgressMessage = null;
            RealTimeUpdateInUse = false;
            IgnoreAdvanced = false;
            RequestHeader = null;
            MessageDetails = null;
            InputBy = string.Empty;
            MultiCurrencyFeatureEnabled = false;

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

            // Setting the field to null, not only disposing it, matters: SetTargetCompanyContext
            // reuses any non-null context and would otherwise give a disposed one to the next run.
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

            LogTrace("Finished Clean().");
        }

        /// <summary>
        /// Reports the outcome once a run ends. In DipRunMode.Now the client gets a last progress
        /// message with the bars zeroed and Ongoing false; other run modes send a notification to
        /// InputBy instead. isNoTransfer only changes the successful text. Any exception, including
        /// a null ProcessProgressMessage when Initialise never created one, is logged and
        /// swallowed, so the result already set stands.
        /// </summary>
        protected void SendFinalProgress(bool success, string message, bool isNoTransfer)
        {
            // Stamped first so the notification's finish time covers the whole run.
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
                    ProcessProgressMessage.Bar2Current = 0;
                    ProcessProgressMessage.Bar2Max = 0;
                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                }
                else
                {
                    LogTrace("Sending Final Progress notification to client.");
                    StringBuilder sbMessage = new StringBuilder();
                    string subject = "Payroll Transfer";

                    // A success with transfers lists company and times only; a success without
                    // transfers, and every failure, starts with the message text. The body names
                    // one company when source and target match, otherwise both, e.g. "Transferred
                    // from company: A to B". Times use dd/MM/yyyy HH:mm.
                    if (success)
                    {
                        subject += " completed";
                        if (!isNoTransfer)
                        {
                            if (TargetCompanyId == SourceCompanyId)
                            {
                                sbMessage.Append("Company: " + TargetCompanyId + Environment.NewLine +
                                                    "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine +
                                                    "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                            }
                            else
                            {
                                sbMessage.Append("Transferred from company: " + SourceCompanyId + " to " + TargetCompanyId + " " + Environment.NewLine +
                                                    "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine +
                                                    "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                            }
                        }
                        else
                        {
                            if (TargetCompanyId == SourceCompanyId)
                            {
                                sbMessage.Append(message + " " + Environment.NewLine +
                                                    "Company: " + TargetCompanyId + Environment.NewLine +
                                                    "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine +
                                                    "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                            }
                            else
                            {
                                sbMessage.Append(message + " " + Environment.NewLine +
                                                    "Transferred from company: " + SourceCompanyId + " to " + TargetCompanyId + " " + Environment.NewLine +
                                                    "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine +
                                                    "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                            }
                        }
                    }
                    else
                    {
                        subject += " failed";
                        if (TargetCompanyId == SourceCompanyId)
                        {
                            sbMessage.Append(message + " " + Environment.NewLine +
                                                "Company: " + TargetCompanyId + Environment.NewLine +
                                                "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine +
                                                "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                        }
                        else
                        {
                            sbMessage.Append(message + " " + Environment.NewLine +
                                                "Transferred from company: " + SourceCompanyId + " to " + TargetCompanyId + " " + Environment.NewLine +
                                                "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine +
                                                "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                        }
                    }

                    // The subject ends up as "Payroll Transfer completed" or "Payroll Transfer
                    // failed".
                    NotificationModel notification = new NotificationModel();
                    notification.Subject = subject;
                    notification.Message = sbMessage.ToString();
                    notification.To = InputBy;

                    // Uses SystemContext, which Clean disposes, so this must run before Clean.
                    NotificationManager notificationManager = new NotificationManager();
                    notificationManager.CoreObjects = CoreObjects;
                    notificationManager.TargetCompanyId = TargetCompanyId;
                    notificationManager.TargetSystemId = TargetSystemId;
                    notificationManager.SystemContext = SystemContext;
                    notificationManager.SendNotifications(notification, notificationManager.GetDipNotificationTypes(ProcessName));
                }
            }
            catch (Exception ex)
            {
                LogError("SendFinalProgress failed.", ex);
            }

            LogTrace("Finished SendFinalProgress().");
        }

        /// <summary>
        /// Creates a new ReadCommitted transaction scope with the given timeout.
        /// System.Transactions caps scope timeouts at a machine-wide maximum, so the maximum is
        /// first raised through private TransactionManager fields; that change applies to the whole
        /// process. The caller owns the scope and must call Complete before disposing it, or the
        /// work rolls back.
        /// </summary>
        public TransactionScope CreateNominalPayrollTransactionScope(TimeSpan timeout)
        {
            // Marking the cached maximum as already read stops the framework from reloading the
            // configured value over the one set next, so these two calls must stay in this order.
            SetTransactionManagerField("_cachedMaxTimeout", true);
            SetTransactionManagerField("_maximumTimeout", timeout);

            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.Timeout = timeout;
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;

            // RequiresNew runs apart from any ambient transaction, so an outer rollback does not
            // undo work committed in this scope.
            return new TransactionScope(TransactionScopeOption.RequiresNew, transactionOptions);
        }

        /// <summary>
        /// Reads the run's parameters from the named strings, taking the first item with each name.
        /// A missing boolean, date or system id yields null, and Boolean.Parse, DateTime.Parse or
        /// Int32.Parse then throws, ending the run through Execute's general catch. Missing company
        /// ids or InputBy simply stay null. The date is parsed with the current culture.
        /// </summary>
        private void SetParameters()
        {
            var opaInUse = MessageDetails.NamedStrings
                            .Where(x => x.ItemName == "OpaInUse")
                            .Select(x => x.ItemValue)
                            .FirstOrDefault();
            // OpaInUse later selects ProcessOpaEnabled or ProcessOpaDisabled, and decides whether
            // postings carry a posting period.
            OpaInUse = Boolean.Parse(opaInUse);

            var systemDate = MessageDetails.NamedStrings
                                .Where(x => x.ItemName == "SystemDate")
                                .Select(x => x.ItemValue)
                                .FirstOrDefault();
            SystemDate = DateTime.Parse(systemDate);

            var targetCompanyId = MessageDetails.NamedStrings
                                    .Where(x => x.ItemName == "TargetCompanyId")
                                    .Select(x => x.ItemValue)
                                    .FirstOrDefault();
            // The target id is checked by DoValidations and used in lock lists, logs,
            // notifications and the tracked connection name.
            TargetCompanyId = targetCompanyId;

            var sourceCompanyId = MessageDetails.NamedStrings
                                    .Where(x => x.ItemName == "SourceCompanyId")
                                    .Select(x => x.ItemValue)
                                    .FirstOrDefault();
            // The source id is the one the working company context is opened with.
            SourceCompanyId = sourceCompanyId;

            var targetSystemId = MessageDetails.NamedStrings
                                    .Where(x => x.ItemName == "TargetSystemId")
                                    .Select(x => x.ItemValue)
                                    .FirstOrDefault();
            // TargetSystemId selects the company database and forms part of the tracked connection
            // name.
            TargetSystemId = Int32.Parse(targetSystemId);

            var multiCurrencyFeatureEnabled = MessageDetails.NamedStrings
                                    .Where(x => x.ItemName == "MultiCurrencyFeatureEnabled")
                                    .Select(x => x.ItemValue)
                                    .FirstOrDefault();
            MultiCurrencyFeatureEnabled = Boolean.Parse(multiCurrencyFeatureEnabled);

            var inputBy = MessageDetails.NamedStrings
                                    .Where(x => x.ItemName == "InputBy")
                                    .Select(x => x.ItemValue)
                                    .FirstOrDefault();
            InputBy = inputBy;

            LogInfo(string.Format("Initialised {0} with parameters SystemDate = {1}, TargetCompanyId = {2}, TargetSystemId = {3}, InputBy = {4}, OpaInUse = {5}, IgnoreAdvanced = {6}, MultiCurrencyFeatureEnabled = {7}.",
                ProcessName, SystemDate.ToShortDateString(), TargetCompanyId, TargetSystemId, InputBy,
                OpaInUse.ToString(), IgnoreAdvanced.ToString(), MultiCurrencyFeatureEnabled.ToString()));
        }

        /// <summary>
        /// Opens the company context once per run. The main context is opened for SourceCompanyId,
        /// and then its linked payroll-to-nominal database, where every posting goes. A failure
        /// there throws with the context's LastException type, message and details.
        /// </summary>
        private void SetTargetCompanyContext()
        {
            LogTrace("Starting SetTargetCompanyContext().");

            if (TargetCompanyContext == null)
            {
                // An empty source id is a validation failure, so the user sees this text.
                if (String.IsNullOrEmpty(SourceCompanyId))
                {
                    throw new DipValidationException("SourceCompanyId must not be null or empty.");
                }

                TargetCompanyContext = DipUtil.GetCompanyContext(CoreObjects, TargetSystemId, SourceCompanyId,
                                        RequestHeader.UserSessionId, RequestHeader.CorrelationId, ProcessName);

                if (!TargetCompanyContext.OpenDatabaseForPayrollToNominalCompany(String.Empty))
                {
                    throw new Exception(string.Format("Could not open linked company database. SystemId : {0}, CompanyId : {1}, ExceptionType : {2}, Message:{3}, Details : {4}.",
                                                                                            TargetSystemId,
                                                                                            SourceCompanyId,
                                                                                            TargetCompanyContext.LastException.ExceptionType,
                                                                                            TargetCompanyContext.LastException.Message,
                                                                                            TargetCompanyContext.LastException.Details));
                }

                if (TargetCompanyContext == null)
                {
                    LogError("TargetCompanyContext was null.");
                }

                if (TargetCompanyContext.PayrollToNominalCompany == null)
                {
                    LogError("TargetCompanyContext.PayrollToNominalCompany was null.");
                }

                // Logs both database names, which shows which databases a run used.
                LogTrace("TargetCompanyContext Database = " + TargetCompanyContext.Database.Connection.Database + ".");
                LogTrace("TargetCompanyContext.PayrollToNominalCompany Database : " + TargetCompanyContext.PayrollToNominalCompany.Database.Connection.Database + ".");

                // When source and target differ, the target connection is tracked under "C", the
                // system id padded to two digits, and the company id; system 3 with company Z
                // gives "C03Z".
                if (TargetCompanyId != SourceCompanyId)
                {
                    CoreObjects.Databases.TrackCommandDataConnection(String.Format("C{0:D2}{1}", TargetSystemId, TargetCompanyId),
                        RequestHeader.UserSessionId, RequestHeader.CorrelationId, ProcessName);
                }
            }

            LogTrace("Finished SetTargetCompanyContext().");
        }

        /// <summary>
        /// Runs after InitialiseData and before any record is read. Each failure is a
        /// DipValidationException whose text reaches the client. The date check names the current
        /// period's start and end dates when SystemDate falls outside them.
        /// </summary>
        private void DoValidations()
        {
            LogTrace("Starting DoValidations().");

            if (String.IsNullOrEmpty(TargetCompanyId))
            {
                throw new DipValidationException("Payroll Update cannot start as Target Company ID is empty.");
            }

            if (NominalOptions == null)
            {
                throw new DipValidationException("Nominal Options must not be empty.");
            }

            if (!ValidateSystemDateInCurrentNominalPeriod(SystemDate))
            {
                throw new DipValidationException(string.Format("System date must be between {0} and {1}", NominalCurrentPeriodModel.PeriodStartDate, NominalCurrentPeriodModel.PeriodEndDate));
            }            

            LogTrace("Finished DoValidations().");
        }

        #region OPA
        /// <summary>
        /// Posts lines per nominal period. It first builds period models: one current period for
        /// real-time runs, one year-end range, or models derived from the distinct posting dates. A
        /// count pass over every model, blocked ones included, sizes the progress bar and switches
        /// publishing off when no line matches. A second pass posts each unblocked model as its own
        /// journal with its own debtor-control posting, and publishing follows.
        /// </summary>
        private void ProcessOpaEnabled(List<PayrollNominalTransfer> wnomlTransfers, List<NominalAccountModel> lstNominalAccountModel, List<NominalAccountModel> lstRedistributePercentage)
        {
            LogTrace("Starting ProcessOpaEnabled().");

            PublishingManager publishingMan = GetPublisherManager();
            publishingMan.SetupPublisher();

            _doGenerateReport = publishingMan.DoGenerateReport;
            bool doCreateZpool = publishingMan.DoCreateZpool;
            bool doSendToClient = publishingMan.DoSendToClient;
            var reportFileNameWithPath = publishingMan.ReportFileNameWithPath;
            var reportFileName = publishingMan.ReportFileName;
            var reportFileExists = false;

            if (_doGenerateReport)
            {
                // Checked only when a report will be generated; the result goes to
                // CreateZpoolRecord later.
                reportFileExists = publishingMan.ReportFileExists(reportFileNameWithPath);
            }

            // Created once for all periods, so redistributed posting ids are shared per account,
            // cost centre, period and year across every journal of this run.
            List<AccountCostCentrePostingModel> lstAccountingPosting = new List<AccountCostCentrePostingModel>();
            var lstOpaEnabledNclnddModel = new List<OpaEnabledNclnddModel>();

            if (!String.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
            {
                // Real-time runs post the current period only. That model has no start date, so
                // the filters below take every pending line up to the period end.
                lstOpaEnabledNclnddModel = BuildRealTimeUpdateOpaEnabledModel();
            }
            else if (CalledByProcessName == "Nominal Year End")
            {
                // Distinct posting dates; Value throws InvalidOperationException if any pending
                // line has no posting date.
                var lstGropedByPeriod = wnomlTransfers.Select(s => s.NominalLedgerPostingDate.Value).Distinct().ToList();

                NominalCalendarDetail calendarDetail = TargetCompanyContext.PayrollToNominalCompany.NominalCalendarDetails.Where(x => (x.PeriodNumber == NominalOptions.PeriodNumber && x.Year == NominalOptions.Year)).FirstOrDefault();
                
                // A non-zero payroll status on the current period blocks the year-end transfer
                // with a general exception, which Execute reports to the client as
                // ClientExceptionText.
                if (calendarDetail.PayrollPeriodStatus != 0)
                {
                    throw new Exception("Payroll is blocked for posting in calendar details.");
                }
                
                // The year-end range runs from the earliest pending posting date to the day before
                // the current period starts, posted into the current period and year. If the
                // period starts on the 1st of a month and the earliest line is dated the 15th two
                // months earlier, the range ends on the last day of the previous month. Because
                // period and year equal the options, the entry date stays SystemDate.
                var yearEndModel = new OpaEnabledNclnddModel();
                yearEndModel.CurrentPeriod = NominalOptions.PeriodNumber;
                yearEndModel.CurrentYear = NominalOptions.Year;
                yearEndModel.IsPeriodBlocked = false;
                yearEndModel.PeriodStartDate = lstGropedByPeriod.Min();
                yearEndModel.PeriodEndDate = calendarDetail.PeriodStartDate.Value.AddDays(-1);
                yearEndModel.PeriodDescription = calendarDetail.PeriodDescription;

                lstOpaEnabledNclnddModel = new List<OpaEnabledNclnddModel>
                {
                    yearEndModel
                };
            }
            else
            {
                var lstGroupedByPeriod = wnomlTransfers.Select(s => s.NominalLedgerPostingDate.Value).Distinct().ToList();

                // Passes the distinct posting dates and the report flag. Each returned model's
                // period, year, date range and blocked flag drive both passes below.
                lstOpaEnabledNclnddModel = BuildDistinctOpaEnabledNclnddModel(TargetCompanyContext.PayrollToNominalCompany, lstGroupedByPeriod, NominalTransferTypes.Payroll, _doGenerateReport);
            }

            if (lstOpaEnabledNclnddModel.Count > 0)
            {
                var totalRecord = 0;

                // Count-only pass, using the same filters as the posting pass, so the bar maximum
                // includes lines in blocked periods too.
                foreach (var model in lstOpaEnabledNclnddModel)
                {
                    List<PayrollNominalTransfer> wnomlRecordsList = new List<PayrollNominalTransfer>();

                    if (!String.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
                    {
                        wnomlRecordsList = wnomlTransfers
                                .Where(n => n.NominalLedgerPostingDate <= model.PeriodEndDate)
                                .OrderBy(o => o.NominalAccountCode)
                                .ThenBy(o => o.CostCentreCode)
                                .ToList(); ;
                    }
                    else
                    {
                        wnomlRecordsList = wnomlTransfers
                                .Where(n => (n.NominalLedgerPostingDate >= model.PeriodStartDate && n.NominalLedgerPostingDate <= model.PeriodEndDate))
                                .OrderBy(o => o.NominalAccountCode)
                                .ThenBy(o => o.CostCentreCode)
                                .ToList();
                    }

                    totalRecord = totalRecord + wnomlRecordsList.Count;
                }

                // With no matching line in any period, no report, zpool record or client send is
                // made.
                if (totalRecord < 1)
                {
                    _doGenerateReport = false;
                    doCreateZpool = false;
                    doSendToClient = false;
                }

                //Update main progress with total records to post
                ProcessProgressMessage.MessageText2 = "Processing Payroll Transfer";
                ProcessProgressMessage.Bar2Current = 0;
                ProcessProgressMessage.Bar2Max = totalRecord;
                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

                // Blocked periods are skipped here although their lines were counted, so the bar
                // can stop short of its maximum and those lines stay pending.
                foreach (var model in lstOpaEnabledNclnddModel.Where(x => !x.IsPeriodBlocked))
                {
                    //Update progress
                    ProcessProgressMessage.MessageText2 = string.Format("Processing Payroll Transfer ({0} / {1})", model.CurrentPeriod, model.CurrentYear);
                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

                    List<PayrollNominalTransfer> wnomlRecordsList = new List<PayrollNominalTransfer>();

                    if (!String.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
                    {
                        wnomlRecordsList = wnomlTransfers
                                .Where(n => n.NominalLedgerPostingDate <= model.PeriodEndDate)
                                .OrderBy(o => o.NominalAccountCode)
                                .ThenBy(o => o.CostCentreCode)
                                .ToList(); ;
                    }
                    else
                    {
                        wnomlRecordsList = wnomlTransfers
                                .Where(n => (n.NominalLedgerPostingDate >= model.PeriodStartDate && n.NominalLedgerPostingDate <= model.PeriodEndDate))
                                .OrderBy(o => o.NominalAccountCode)
                                .ThenBy(o => o.CostCentreCode)
                                .ToList();
                    }

                    if (wnomlRecordsList.Count > 0)
                    {
                        DateTime transferDate = SystemDate;

                        // Postings to the current period use SystemDate. Postings to any other
                        // period use that period's end date, so the entry date falls inside the
                        // period posted to.
                        if (model.CurrentYear != NominalOptions.Year || model.CurrentPeriod != NominalOptions.PeriodNumber)
                        {
                            transferDate = model.PeriodEndDate.Value;
                        }

                        int journalId = DefaultJournalNumber;
                        if (!ReportOnly)
                        {
                            List<NominalAccount> lstRecordLockNominalAccount;
                            List<NominalType> lstRecordLockNominalType;
                            List<NominalSubType> lstRecordLockNominalSubType;
                            List<NominalHistory> lstRecordLockNominalHistory;

                            // Locks the lines and the nominal records they touch before the
                            // journal number is taken, so a lock failure throws before anything is
                            // posted.
                            NominalRecordLock(wnomlRecordsList, lstNominalAccountModel, out lstRecordLockNominalAccount, out lstRecordLockNominalType, out lstRecordLockNominalSubType, out lstRecordLockNominalHistory);

                            // A fresh journal number per period model; each one is recorded for
                            // the report and gets its own memo.
                            journalId = (int)GetNextJournalId(TargetCompanyContext.PayrollToNominalCompany, true);

                            _reportJournalsList.Add(journalId);

                            UpdateNominalJournalMemo(journalId);

                            // Summary groups are built from this period's lines only, so a summary
                            // account gets one total per period.
                            var summaryModel = BuildSummaryAccountModel(lstNominalAccountModel, wnomlRecordsList);

                            // postingToCurrentYear and postingToCurrentPeriod compare the model
                            // with the options. postingToPreviousPeriod compares period numbers
                            // only, so with current period 2 and a model in period 11 of the prior
                            // year, it is false and postingToCurrentYear is false too.
                            int postingPeriodFlag = TransferUtil.GetOpaPostingPeriodFlag(model.CurrentYear, model.CurrentPeriod, NominalOptions.Year, NominalOptions.PeriodNumber);
                            bool postingToCurrentYear = NominalOptions.Year == model.CurrentYear;
                            bool postingToCurrentPeriod = NominalOptions.PeriodNumber == model.CurrentPeriod;
                            bool postingToPreviousPeriod = NominalOptions.PeriodNumber > model.CurrentPeriod;

                            // Running total of line values for the balancing posting. type and
                            // sourceCompany keep the last line's values, which then label that
                            // posting.
                            decimal totalValue = 0;
                            string type = string.Empty;
                            string sourceCompany = string.Empty;
                            
                            //Update progress
                            int recordsProcessed = 0;
                            // Zero disables in-loop progress sends; see UpdateProgressMinCount.
                            decimal processProgerssCountMin = 0;
                            if (wnomlRecordsList.Count > UpdateProgressMinCount)
                            {
                                processProgerssCountMin = UpdateProgressAfter;
                            }
                            foreach (PayrollNominalTransfer wnoml in wnomlRecordsList)
                            {
                                recordsProcessed++;
                                ProcessProgressMessage.Bar2Current = recordsProcessed;
 
                                // Summed from the original line values, not from the summary
                                // totals or redistributed shares posted for them.
                                totalValue = totalValue + wnoml.Value;
                                type = wnoml.Type;
                                sourceCompany = wnoml.SourceCompany;

                                ProcessPayrollTransfer(wnoml, journalId, lstNominalAccountModel, transferDate, summaryModel, lstRedistributePercentage, lstAccountingPosting, postingToCurrentYear, postingToCurrentPeriod, postingToPreviousPeriod, model.CurrentPeriod, model.CurrentYear, postingPeriodFlag);
                                //Update progress
                                if (processProgerssCountMin > 0)
                                {
                                    if (recordsProcessed % processProgerssCountMin == 0 ||
                                        recordsProcessed == wnomlRecordsList.Count)
                                    {
                                        DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                                    }
                                }
                            }
                            recordsProcessed = 0;

                            // A zero total adds no control posting. Otherwise the whole journal
                            // total goes to the debtor control account in one posting, marked
                            // credit when negative. Lines of 100 and -30 give a debit of 70; lines
                            // of -100 and 30 give a credit posting of -70.
                            if (totalValue != 0)
                            {
                                // Type and subtype come from the first list entry with the control
                                // account code, whatever its cost centre.
                                var debtorControlSubTypeCode = lstNominalAccountModel.Where(a => a.AccountCode == NominalOptions.DebtorControlAccountCode).Select(s => s.SubTypeCode).FirstOrDefault();
                                var debtorControlTypeCode = lstNominalAccountModel.Where(a => a.AccountCode == NominalOptions.DebtorControlAccountCode).Select(s => s.TypeCode).FirstOrDefault();

                                // Posting ids are an underscore plus a nine-character unique
                                // string, ten characters in all.
                                string postingId = "_" + DipUtil.GetUniqueString(9);
                                bool isCredit = Math.Sign(totalValue) == -1 ? true : false;

                                var posting = new NominalPostingModel
                                {
                                    AccountCode = NominalOptions.DebtorControlAccountCode,
                                    AccountSubTypeCode = debtorControlSubTypeCode,
                                    AccountTypeCode = debtorControlTypeCode,
                                    DistributeAccountTypeCode = debtorControlTypeCode,
                                    DistributeAccountSubTypeCode = debtorControlSubTypeCode,
                                    EntryDate = transferDate,
                                    InputBy = InputBy,
                                    IsCreditAccount = isCredit,
                                    IsPostingToCurrentPeriod = postingToCurrentPeriod,
                                    IsPostingToCurrentYear = postingToCurrentYear,
                                    IsPostingToPreviousPeriod = postingToPreviousPeriod,
                                    JournalId = journalId,
                                    LedgerTransactionType = type,
                                    OpaInUse = OpaInUse,
                                    PeriodPostFlag = postingPeriodFlag,
                                    PostingId = postingId,
                                    PostToPeriod = TransferUtil.GetPostingPeriod(postingPeriodFlag),
                                    SourceCompany = sourceCompany,
                                    TransactionPeriod = model.CurrentPeriod,
                                    TransactionReference = TransferText,
                                    TransactionYear = model.CurrentYear,
                                    TransferType = "W",
                                    TransferValue = totalValue,
                                    CurrencyCode = string.Empty
                                };

                                CreateNominalTransaction(TargetCompanyContext.PayrollToNominalCompany, posting);
                            }

                            // Reached only when every line of the period posted; an exception
                            // above skips this call and goes straight to Execute's catch.
                            NominalRecordUnlock(wnomlRecordsList, lstRecordLockNominalAccount, lstRecordLockNominalType, lstRecordLockNominalSubType, lstRecordLockNominalHistory);
                        }
                    }

                    // A year-end run stops after its single model.
                    if (CalledByProcessName == "Nominal Year End")
                    {
                        break;
                    }
                }

                // Publishing happens once, after all periods, using the flags the count pass may
                // have cleared.
                if (doCreateZpool)
                {
                    publishingMan.CreateZpoolRecord(TargetCompanyContext.PayrollToNominalCompany, reportFileExists);
                }

                if (doSendToClient)
                {
                    publishingMan.SendReportToClient();
                }
            }
            else
            {
                // Having no period model at all is treated like having no pending lines: a direct
                // run throws NoTransfersException, and a called-by run sets the message.
                var msg = "No Transfer details found";

                if (String.IsNullOrEmpty(CalledByProcessName))
                {
                    throw new NoTransfersException(msg);
                }
                else
                {
                    ProcessResult.MessageText = msg;
                }
            }

            LogTrace("Finished ProcessOpaEnabled().");
        }

        /// <summary>
        /// Posts all eligible lines as one journal in the options period and year. Eligibility uses
        /// each line's Date rather than its posting date: up to the current period end, or for a
        /// year-end run up to the day before the current period starts, so later-dated lines stay
        /// pending. Postings are marked as current year and period with no posting-period flag. It
        /// is virtual, so a derived class can replace the whole path.
        /// </summary>
        protected virtual void ProcessOpaDisabled(List<PayrollNominalTransfer> wnomlTransfers, List<NominalAccountModel> lstNominalAccountModel, List<NominalAccountModel> lstRedistributePercentage)
        {
            LogTrace("Starting ProcessOpaDisabled().");

            PublishingManager publishingMan = GetPublisherManager();
            publishingMan.SetupPublisher();

            _doGenerateReport = publishingMan.DoGenerateReport;
            _ = publishingMan.DoCreateZpool;
            _ = publishingMan.DoSendToClient;
            var reportFileNameWithPath = publishingMan.ReportFileNameWithPath;
            var reportFileName = publishingMan.ReportFileName;
            var reportFileExists = false;

            if (_doGenerateReport)
            {
                reportFileExists = publishingMan.ReportFileExists(reportFileNameWithPath);
            }

            List<PayrollNominalTransfer> wnomlRecordsList = new List<PayrollNominalTransfer>();

            if (CalledByProcessName == "Nominal Year End")
            {
                wnomlRecordsList = wnomlTransfers.Where(wx => wx.Date <= NominalCurrentPeriodModel.PeriodStartDate.Value.AddDays(-1))
                         .OrderBy(a => a.NominalAccountCode)
                         .ThenBy(c => c.CostCentreCode)
                         .ToList();
            }
            else
            {
                wnomlRecordsList = wnomlTransfers.Where(wx => wx.Date <= NominalCurrentPeriodModel.PeriodEndDate)
                         .OrderBy(a => a.NominalAccountCode)
                         .ThenBy(c => c.CostCentreCode)
                         .ToList();
            }


            if (wnomlRecordsList.Count > 0)
            {
                // The entry date is always SystemDate on this path.
                DateTime transferDate = SystemDate;
                int journalId = DefaultJournalNumber;
                if (!ReportOnly)
                {
                    List<NominalAccount> lstRecordLockNominalAccount;
                    List<NominalType> lstRecordLockNominalType;
                    List<NominalSubType> lstRecordLockNominalSubType;
                    List<NominalHistory> lstRecordLockNominalHistory;

                    NominalRecordLock(wnomlRecordsList, lstNominalAccountModel, out lstRecordLockNominalAccount, out lstRecordLockNominalType, out lstRecordLockNominalSubType, out lstRecordLockNominalHistory);

                    journalId = (int)GetNextJournalId(TargetCompanyContext.PayrollToNominalCompany, true);

                    _reportJournalsList.Add(journalId);

                    UpdateNominalJournalMemo(journalId);

                    var summaryModel = BuildSummaryAccountModel(lstNominalAccountModel, wnomlRecordsList);
                    List<AccountCostCentrePostingModel> lstAccountingPosting = new List<AccountCostCentrePostingModel>();

                    decimal totalValue = 0;
                    string type = string.Empty;
                    string sourceCompany = string.Empty;

                    bool postingToCurrentYear = true;
                    bool postingToCurrentPeriod = true;
                    bool postingToPreviousPeriod = false;

                    //Update main progress with total records to post
                    ProcessProgressMessage.MessageText2 = "Processing Payroll Transfer";
                    ProcessProgressMessage.Bar2Current = 0;
                    ProcessProgressMessage.Bar2Max = wnomlRecordsList.Count;
                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

                    //Update progress
                    int recordsProcessed = 0;
                    decimal processProgerssCountMin = 0;
                    if (wnomlRecordsList.Count > UpdateProgressMinCount)
                    {
                        processProgerssCountMin = UpdateProgressAfter;
                    }
                    foreach (PayrollNominalTransfer wnoml in wnomlRecordsList)
                    {
                        recordsProcessed++;
                        ProcessProgressMessage.Bar2Current = recordsProcessed;

                        totalValue = totalValue + wnoml.Value;
                        type = wnoml.Type;
                        sourceCompany = wnoml.SourceCompany;

                        // No period flag is passed, so it defaults to 0; the posting period stays
                        // 0 because OpaInUse is false on this path.
                        ProcessPayrollTransfer(wnoml, journalId, lstNominalAccountModel, transferDate, summaryModel, lstRedistributePercentage, lstAccountingPosting, postingToCurrentYear, postingToCurrentPeriod, postingToPreviousPeriod, NominalOptions.PeriodNumber, NominalOptions.Year);

                        //Update progress
                        if (processProgerssCountMin > 0)
                        {
                            if (recordsProcessed % processProgerssCountMin == 0 ||
                                recordsProcessed == wnomlRecordsList.Count) 
                            {
                                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                            }
                        }
                    }
                    recordsProcessed = 0;

                    // Same balancing rule as the OPA path, but without PeriodPostFlag or
                    // PostToPeriod.
                    if (totalValue != 0)
                    {
                        var debtorControlSubTypeCode = lstNominalAccountModel.Where(a => a.AccountCode == NominalOptions.DebtorControlAccountCode).Select(s => s.SubTypeCode).FirstOrDefault();
                        var debtorControlTypeCode = lstNominalAccountModel.Where(a => a.AccountCode == NominalOptions.DebtorControlAccountCode).Select(s => s.TypeCode).FirstOrDefault();

                        string postingId = "_" + DipUtil.GetUniqueString(9);
                        bool isCredit = Math.Sign(totalValue) == -1 ? true : false;

                        var posting = new NominalPostingModel
                        {
                            AccountCode = NominalOptions.DebtorControlAccountCode,
                            AccountSubTypeCode = debtorControlSubTypeCode,
                            AccountTypeCode = debtorControlTypeCode,
                            DistributeAccountTypeCode = debtorControlTypeCode,
                            DistributeAccountSubTypeCode = debtorControlSubTypeCode,
                            EntryDate = transferDate,
                            InputBy = InputBy,
                            IsCreditAccount = isCredit,
                            IsPostingToCurrentPeriod = postingToCurrentPeriod,
                            IsPostingToCurrentYear = postingToCurrentYear,
                            IsPostingToPreviousPeriod = postingToPreviousPeriod,
                            JournalId = journalId,
                            LedgerTransactionType = type,
                            OpaInUse = OpaInUse,
                            PostingId = postingId,
                            SourceCompany = sourceCompany,
                            TransactionPeriod = NominalOptions.PeriodNumber,
                            TransactionReference = TransferText,
                            TransactionYear = NominalOptions.Year,
                            TransferType = "W",
                            TransferValue = totalValue,
                            CurrencyCode = string.Empty
                        };

                        CreateNominalTransaction(TargetCompanyContext.PayrollToNominalCompany, posting);
                    }

                    NominalRecordUnlock(wnomlRecordsList, lstRecordLockNominalAccount, lstRecordLockNominalType, lstRecordLockNominalSubType, lstRecordLockNominalHistory);
                }
            }
            else
            {
                // Same no-transfer rule as StartProcessing: a direct run throws, and a called-by
                // run only records the text.
                var msg = "No Transfer details found";

                if (String.IsNullOrEmpty(CalledByProcessName))
                {
                    throw new NoTransfersException(msg);
                }
                else
                {
                    ProcessResult.MessageText = msg;
                }
            }

            LogTrace("Finished ProcessOpaDisabled().");
        }

        /// <summary>
        /// The single model has period, year and end date only. Its start date is unset and
        /// IsPeriodBlocked is false, which is why callers filter real-time lines by end date alone.
        /// </summary>
        private List<OpaEnabledNclnddModel> BuildRealTimeUpdateOpaEnabledModel()
        {
            List<OpaEnabledNclnddModel> lstOpaEnabledNclnddModel = new List<OpaEnabledNclnddModel>();

            OpaEnabledNclnddModel nclModel = new OpaEnabledNclnddModel();
            nclModel.CurrentPeriod = NominalCurrentPeriodModel.CurrentPeriod;
            nclModel.CurrentYear = NominalCurrentPeriodModel.CurrentYear;
            nclModel.PeriodEndDate = NominalCurrentPeriodModel.PeriodEndDate;

            lstOpaEnabledNclnddModel.Add(nclModel);

            return lstOpaEnabledNclnddModel;
        }

        /// <summary>
        /// Writes one memo row for the journal, saves it, detaches it and unlocks the
        /// NominalJournalMemo table. Errors are logged and swallowed, so the transfer goes on
        /// without a memo, and the table unlock is then not reached.
        /// </summary>
        private void UpdateNominalJournalMemo(int journalId)
        {
            string taskName = PayrollTransferTaskNames.UpdateNominalJournalMemo;
            LogDebug("Starting " + taskName + ".");
            try
            {
                var journalMemo = TargetCompanyContext.PayrollToNominalCompany.GetNewNominalJournalMemo(true, true);
                journalMemo.JournalNumber = journalId;
                journalMemo.BinaryImage = false;
                // TextImage carries TransferText, so real-time runs started by another process
                // show the " (RT)" suffix.
                journalMemo.TextImage = TransferText;
                journalMemo.JournalReportImage = string.Empty;
                journalMemo.JournalMemo = JournalMemo;
                journalMemo.RecordCreationDate = DateTime.Now;
                journalMemo.RecordLastModifiedDate = DateTime.Now;
                TargetCompanyContext.PayrollToNominalCompany.NominalJournalMemos.Add(journalMemo);
                DipUtil.SaveChanges(TargetCompanyContext.PayrollToNominalCompany);

                // Detaching drops the saved memo from the change tracker, so the context does not
                // keep it for the rest of the run.
                TargetCompanyContext.PayrollToNominalCompany.Entry(journalMemo).State = System.Data.Entity.EntityState.Detached;
                journalMemo = null;

                TargetCompanyContext.UnlockTables(CompanyTables.NominalJournalMemo);
            }
            catch (Exception ex)
            {
                LogError("Error occured while processing " + taskName + " : " + ex.Message);
            }
            LogDebug("Finished " + taskName + ".");
        }

        /// <summary>
        /// Groups the lines of summary accounts into one model per account and cost centre, with a
        /// running total and one detail per line. Grouping compares each line with the previous
        /// summary line only, so callers must pass lines ordered by account and then cost centre,
        /// as both posting paths do. Example: (4000, A, 10), (4000, A, 5), (4010, A, 3) on summary
        /// accounts give totals 15 and 3, the first with two details.
        /// </summary>
        private List<NominalSummaryAccountModel> BuildSummaryAccountModel(List<NominalAccountModel> lstNominalAccountModel, List<PayrollNominalTransfer> wnomlRecordsList)
        {
            var lstSummaryAccount = new List<NominalSummaryAccountModel>();

            var strAccountAndCostCentreCode = String.Empty;
            foreach (var wnoml in wnomlRecordsList)
            {
                if (IsSummaryAccount(wnoml.NominalAccountCode, wnoml.CostCentreCode, lstNominalAccountModel))
                {
                    // A change of account plus cost centre starts a new group; the same key adds
                    // to the group just built.
                    if (strAccountAndCostCentreCode != wnoml.NominalAccountCode + wnoml.CostCentreCode)
                    {
                        strAccountAndCostCentreCode = wnoml.NominalAccountCode + wnoml.CostCentreCode;
                        NominalSummaryAccountModel model = new NominalSummaryAccountModel();
                        model.NominalDetailModels = new List<NominalDetailModel>();

                        NominalDetailModel detailModel = new NominalDetailModel();
                        detailModel.AccountCode = wnoml.NominalAccountCode;
                        detailModel.CostCentreCode = wnoml.CostCentreCode;
                        detailModel.TransferValue = wnoml.Value;
                        detailModel.TransferForeignValue = wnoml.ForeignValue;

                        // Foreign fields are copied only for lines with a non-blank currency. The
                        // first line sets TotalForeignValue only in that case, while later lines
                        // add their ForeignValue whatever their currency.
                        if (wnoml.CurrencyCode.Trim() != String.Empty)
                        {
                            detailModel.ExchangeRate = wnoml.ExchangeRate;
                            detailModel.FcDecimalPlaces = wnoml.ForeignCurrencyDecimalPlaces;
                            detailModel.FcMultiply = wnoml.ForeignCurrencyMultiply;
                            detailModel.ForeignValue = wnoml.ForeignValue;
                            detailModel.CurrencyCode = wnoml.CurrencyCode;

                            model.TotalForeignValue = wnoml.ForeignValue;
                        }
                        else
                        {
                            // Base-only lines carry zero foreign amounts, an empty currency and no
                            // multiply flag.
                            detailModel.ExchangeRate = 0;
                            detailModel.FcDecimalPlaces = 0;
                            detailModel.FcMultiply = false;
                            detailModel.TransferForeignValue = 0;
                            detailModel.CurrencyCode = string.Empty;
                        }
                        detailModel.Comment = wnoml.Reference;
                        detailModel.TransactionReference = wnoml.Comment;
                        detailModel.PostType = wnoml.Type;
                        model.NominalDetailModels.Add(detailModel);

                        model.AccountCode = wnoml.NominalAccountCode;
                        model.CostCentreCode = wnoml.CostCentreCode;
                        model.IsPostedToNominal = false;
                        model.TotalValue = wnoml.Value;
                        lstSummaryAccount.Add(model);
                    }
                    else
                    {
                        // Found because this branch is reached only after the group's first line
                        // created its model.
                        NominalSummaryAccountModel model = lstSummaryAccount.Where(n => n.AccountCode == wnoml.NominalAccountCode && n.CostCentreCode == wnoml.CostCentreCode).FirstOrDefault();
                        model.TotalValue += wnoml.Value;
                        model.TotalForeignValue += wnoml.ForeignValue;

                        NominalDetailModel detailModel = new NominalDetailModel();
                        detailModel.AccountCode = wnoml.NominalAccountCode;
                        detailModel.CostCentreCode = wnoml.CostCentreCode;
                        detailModel.TransferValue = wnoml.Value;
                        detailModel.TransferForeignValue = wnoml.ForeignValue;
                        detailModel.Comment = wnoml.Reference;
                        detailModel.TransactionReference = wnoml.Comment;
                        detailModel.PostType = wnoml.Type;

                        if (wnoml.CurrencyCode.Trim() != String.Empty)
                        {
                            detailModel.ExchangeRate = wnoml.ExchangeRate;
                            detailModel.FcDecimalPlaces = wnoml.ForeignCurrencyDecimalPlaces;
                            detailModel.FcMultiply = wnoml.ForeignCurrencyMultiply;
                            detailModel.ForeignValue = wnoml.ForeignValue;
                            detailModel.CurrencyCode = wnoml.CurrencyCode;
                        }
                        else
                        {
                            detailModel.ExchangeRate = 0;
                            detailModel.FcDecimalPlaces = 0;
                            detailModel.FcMultiply = false;
                            detailModel.TransferForeignValue = 0;
                            detailModel.CurrencyCode = string.Empty;
                        }

                        model.NominalDetailModels.Add(detailModel);
                    }
                }
            }

            return lstSummaryAccount;
        }

        /// <summary>
        /// Posts one payroll line. The account falls back to a suspense account when unknown, and
        /// type, subtype and account currency are looked up for the result. A summary account posts
        /// its whole group on the first line and only marks later lines done. A redistributed
        /// account is split into one posting per share, and any other line is posted as it is. Each
        /// branch marks the line transferred through UpdateNominalDone. Virtual, so a derived class
        /// can change how a line posts.
        /// </summary>
        protected virtual void ProcessPayrollTransfer(PayrollNominalTransfer wnoml, int journalId, List<NominalAccountModel> lstNominalAccountModel, DateTime transferDate, List<NominalSummaryAccountModel> summaryModel,
            List<NominalAccountModel> lstRedistributePercentage, List<AccountCostCentrePostingModel> lstAccountingPosting, bool postingToCurrentYear, bool postingToCurrentPeriod, bool postingToPreviousPeriod, decimal periodToUse, decimal yearToUse, int periodPostingFlag = 0)
        {
            string taskName = PayrollTransferTaskNames.ProcessPayrollTransfer;
            LogDebug("Starting " + taskName + ".");
            string account = string.Empty, accountCostCentre = string.Empty;

            // Replaces an account and cost centre missing from the account list with a suspense
            // account and an empty cost centre; all later lookups use the replacement.
            CheckAccountExists(wnoml.NominalAccountCode, wnoml.CostCentreCode, wnoml.Value, lstNominalAccountModel, NominalOptions, out account, out accountCostCentre);

            int postingPeriod = 0;
            if (OpaInUse)
            {
                // Only OPA runs set a posting period, taken from the flag computed by the caller.
                postingPeriod = TransferUtil.GetPostingPeriod(periodPostingFlag);
            }

            decimal recordValue = wnoml.Value;
            decimal recordForeignValue = wnoml.ForeignValue;
            bool isSummaryAccountPosted = false;

            // First match on the resolved account and cost centre; null when no entry matches.
            string subTypeCode = lstNominalAccountModel.Where(a => a.AccountCode == account && a.CostCentreCode == accountCostCentre).Select(s => s.SubTypeCode).FirstOrDefault();
            string typeCode = lstNominalAccountModel.Where(a => a.AccountCode == account && a.CostCentreCode == accountCostCentre).Select(s => s.TypeCode).FirstOrDefault();
            string currencyCode = lstNominalAccountModel.Where(a => a.AccountCode == account && a.CostCentreCode == accountCostCentre).Select(s => s.ForeignCurrencyCode).FirstOrDefault();

            string reference = wnoml.Reference;
            string comment = wnoml.Comment;
            if (RealTimeUpdateInUse)
            {
                // Real-time comments get the " (RT)" suffix.
                comment = comment + RealTimeText;
            }
            string ledgerTransactionType = wnoml.Type;

            // Holds the line's currency code; blank means a base-currency line, and the value
            // keeps this name throughout the method.
            string currencyDecimalPlaces = wnoml.CurrencyCode;

            var summaryAccount = summaryModel.Where(n => n.AccountCode == account && n.CostCentreCode == accountCostCentre).FirstOrDefault();

            bool isRedistributeAccount = IsRedistributeAccount(account, lstRedistributePercentage);

            LogInfo(string.Format(" {0} Record Id = {1}, Payroll Account = {2}, Payroll Account Cost Centre = {3}, Account Used = {4}, Account Cost Centre Used = {5}, Value = {6}, Foreign Value = {7}.",
                DateTime.Now, wnoml.RecordId, wnoml.NominalAccountCode, wnoml.CostCentreCode, account, accountCostCentre, recordValue, recordForeignValue));

            // Summary accounts post once per group. The first line seen takes the group's totals
            // and, outside real-time mode, an empty reference with TransferText as comment, then
            // flags the group posted. Each later line in the group is only marked transferred with
            // the journal number.
            if (summaryAccount != null)
            {
                if (!summaryAccount.IsPostedToNominal)
                {
                    recordValue = summaryAccount.TotalValue;
                    recordForeignValue = summaryAccount.TotalForeignValue;

                    if (!RealTimeUpdateInUse)
                    {
                        reference = string.Empty;
                        comment = TransferText;
                    }
                    summaryAccount.IsPostedToNominal = true;
                }
                else
                {
                    UpdateNominalDone(wnoml.RecordId, journalId, taskName);

                    isSummaryAccountPosted = true;
                }

            }

            if (!isSummaryAccountPosted)
            {
                if (isRedistributeAccount)
                {
                    // All shares for the account. With shares of 60 and 40, a line of 10.00 posts
                    // 6.00 and then 4.00.
                    var lstOfAccounts = lstRedistributePercentage.Where(r => r.AccountCode == account).ToList();

                    if (summaryAccount != null)
                    {
                        // For a summary account, the detail lines behind its single posting are
                        // written first, split per share.
                        HandleSummaryAccounts(summaryAccount, true, lstOfAccounts, lstAccountingPosting, account, wnoml.NominalDepartmentCode,
                                wnoml.NominalProjectCode, transferDate, subTypeCode, typeCode, wnoml.SourceCompany, periodToUse, yearToUse, journalId, postingPeriod, string.Empty);
                    }

                    int counter = 0;
                    decimal totalValue = 0;
                    decimal totalForeignValue = 0;

                    foreach (NominalAccountModel nominalDistAccount in lstOfAccounts)
                    {
                        if (nominalDistAccount.AccountCode == account)
                        {
                            counter = counter + 1;
                            string postingId = string.Empty;
                            // Shares to the same account, cost centre, period and year reuse one
                            // posting id across lines; the first share seen creates and records
                            // it.
                            var postAccountCostCentre = lstAccountingPosting.Where(x => x.AccountCode == nominalDistAccount.AccountCode && x.CostCentre == nominalDistAccount.CostCentreCode && x.Period == periodToUse && x.Year == yearToUse).FirstOrDefault();

                            if (postAccountCostCentre != null)
                            {
                                postingId = postAccountCostCentre.PostingId;
                            }
                            else
                            {
                                postingId = "_" + DipUtil.GetUniqueString(9);

                                postAccountCostCentre = new AccountCostCentrePostingModel();
                                postAccountCostCentre.AccountCode = nominalDistAccount.AccountCode;
                                postAccountCostCentre.CostCentre = nominalDistAccount.CostCentreCode;
                                postAccountCostCentre.Period = periodToUse;
                                postAccountCostCentre.Year = yearToUse;
                                postAccountCostCentre.PostingId = postingId;
                                lstAccountingPosting.Add(postAccountCostCentre);
                            }

                            decimal transferForeignValue = 0;
                            decimal transferForeignForTransactionDetail = 0;
                            int decimalPlaces = 0;
                            bool multiply = false;
                            // Ten spaces, used as the fixed reference on line postings.
                            string reference1 = new string(' ', 10);
                            // Each share is rounded to two places away from zero, and the last
                            // share takes the remainder. With shares of 50 and 50, a value of 0.05
                            // gives 0.03 and then 0.05 - 0.03 = 0.02, so the shares add up to the
                            // value.
                            var transferValue = Math.Round(recordValue * nominalDistAccount.Percentage / 100, 2, MidpointRounding.AwayFromZero);
                            // Distribution reference: TakeLeft(33) of the comment, a space and
                            // "*Dist*", padded to 50 characters.
                            string transactionReference = string.Format("{0} {1}", comment.TakeLeft(33), "*Dist*").PadRight(50);

                            // For foreign lines, the foreign share is rounded like the base share.
                            // The base share times 100 and the foreign share scaled by 10 to the
                            // power of (2 minus the currency's decimal places) go to
                            // CurrencyHandler.sqg_emufunc_n with EX, and the result is posted as
                            // ExchangeRate. With 0 decimal places the foreign share is multiplied
                            // by 100; with 3, by 0.1.
                            if (currencyDecimalPlaces.Trim() != String.Empty)
                            {
                                decimal tempForeignValue = Math.Round(recordForeignValue * nominalDistAccount.Percentage / 100, 2, MidpointRounding.AwayFromZero);
                                var tempTransferValue = transferValue * 100;
                                var forExchangeTransferValue = tempForeignValue * (decimal)Math.Pow(10.0, (2 - (int)wnoml.ForeignCurrencyDecimalPlaces));
                                transferForeignValue = CurrencyHandler.sqg_emufunc_n(null, CurrencyHandlerAction.EX, tempTransferValue, forExchangeTransferValue);
                                decimalPlaces = (int)wnoml.ForeignCurrencyDecimalPlaces;
                                multiply = wnoml.ForeignCurrencyMultiply;
                                transferForeignForTransactionDetail = tempForeignValue;
                            }

                            bool isCredit = Math.Sign(transferValue) == -1 ? true : false;
                            bool isForeignCurrency = false;

                            // IsForeignCurrency needs three things: the multi-currency feature, a
                            // line currency equal to the account's foreign currency, and a
                            // non-zero foreign value.
                            if (MultiCurrencyFeatureEnabled && currencyDecimalPlaces.Trim() != String.Empty)
                            {
                                isForeignCurrency = ((currencyDecimalPlaces == currencyCode) && (wnoml.ForeignValue != 0)) ? true : false;
                            }
                            bool isForeignCreditAccount = false;
                            // Taken from the whole line's foreign value, so every share carries
                            // the line's sign.
                            isForeignCreditAccount = Math.Sign(wnoml.ForeignValue) == -1 ? true : false;

                            // Shares before the last add to the running totals. The last share is
                            // the value minus those totals, for base and foreign amounts alike.
                            if (counter != lstOfAccounts.Count)
                            {
                                totalValue = totalValue + transferValue;

                                if (currencyDecimalPlaces.Trim() != String.Empty)
                                {
                                    totalForeignValue = totalForeignValue + transferForeignForTransactionDetail;
                                }
                            }
                            else
                            {
                                transferValue = recordValue - totalValue;

                                if (currencyDecimalPlaces.Trim() != String.Empty)
                                {
                                    transferForeignForTransactionDetail = recordForeignValue - totalForeignValue;
                                }
                            }

                            // The share posts to the original account code with the share's cost
                            // centre and type codes; the original account's type and subtype go in
                            // the Distribute fields.
                            var detailPosting = new NominalPostingModel
                            {
                                AccountCode = account,
                                AccountSubTypeCode = nominalDistAccount.SubTypeCode,
                                AccountTypeCode = nominalDistAccount.TypeCode,
                                Comment = reference,
                                CostCentreCode = nominalDistAccount.CostCentreCode,
                                CurrencyCode = currencyDecimalPlaces,
                                DistributeAccountTypeCode = typeCode,
                                DistributeAccountSubTypeCode = subTypeCode,
                                EntryDate = transferDate,
                                ExchangeRate = transferForeignValue,
                                ForeignCurrencyDecimals = decimalPlaces,
                                ForeignCurrencyMultiply = multiply,
                                ForeignValue = transferForeignForTransactionDetail,
                                InputBy = InputBy,
                                IsCreditAccount = isCredit,
                                IsForeignCreditAccount = isForeignCreditAccount,
                                IsForeignCurrency = isForeignCurrency,
                                IsPostingToCurrentPeriod = postingToCurrentPeriod,
                                IsPostingToCurrentYear = postingToCurrentYear,
                                IsPostingToPreviousPeriod = postingToPreviousPeriod,
                                IsRedistribute = isRedistributeAccount,
                                JournalId = journalId,
                                LedgerTransactionType = ledgerTransactionType,
                                NominalDepartmentCode = wnoml.NominalDepartmentCode,
                                NominalProjectCode = wnoml.NominalProjectCode,
                                OpaInUse = OpaInUse,
                                PeriodPostFlag = periodPostingFlag,
                                PostingId = postingId,
                                PostToPeriod = postingPeriod,
                                Reference = reference1,
                                SourceCompany = wnoml.SourceCompany,
                                TransactionPeriod = periodToUse,
                                TransactionReference = transactionReference,
                                TransactionYear = yearToUse,
                                TransferType = "W",
                                TransferValue = transferValue
                            };

                            CreateNominalTransaction(TargetCompanyContext.PayrollToNominalCompany, detailPosting);
                            // Runs once per share, setting the same transferred flag and journal
                            // number each time.
                            UpdateNominalDone(wnoml.RecordId, journalId, taskName);
                        }
                    }
                }
                else
                {
                    // A single posting for the line, or for the whole group of a summary account.
                    string postingId = "_" + DipUtil.GetUniqueString(9);
                    string reference1 = new string(' ', 10);

                    decimal transferForeignValue = 0;
                    decimal transferForeignForTransactionDetail = 0;
                    int decimalPlaces = 0;
                    bool multiply = false;
                    if (summaryAccount != null)
                    {
                        // The group's detail lines share the posting id made above, which ties
                        // them to the summary posting that follows.
                        HandleSummaryAccounts(summaryAccount, false, null, lstAccountingPosting, account, wnoml.NominalDepartmentCode,
                                wnoml.NominalProjectCode, transferDate, subTypeCode, typeCode, wnoml.SourceCompany, periodToUse, yearToUse, journalId, postingPeriod, postingId);

                        // Mixed currencies in a group turn the summary posting into a base-only
                        // one, clearing foreign value, rate, decimals and currency code. When all
                        // details share one non-blank currency, the rate comes from
                        // CurrencyHandler.sqg_emufunc_n using the group totals, scaled as in the
                        // redistribution branch.
                        bool bDifferentCurrency = summaryAccount.NominalDetailModels.Any(o => o.CurrencyCode != summaryAccount.NominalDetailModels[0].CurrencyCode);
                        if (bDifferentCurrency)
                        {
                            transferForeignValue = 0;
                            decimalPlaces = 0;
                            multiply = false;
                            recordForeignValue = 0;
                            currencyDecimalPlaces = string.Empty;
                        }
                        else if (summaryAccount.NominalDetailModels[0].CurrencyCode.Trim() != String.Empty)
                        {
                            decimalPlaces = (int)wnoml.ForeignCurrencyDecimalPlaces;
                            var forTransferValue = recordValue * 100;
                            var forExchangeTransferValue = recordForeignValue * (decimal)Math.Pow(10.0, (2 - decimalPlaces));
                            transferForeignValue = CurrencyHandler.sqg_emufunc_n(null, CurrencyHandlerAction.EX, forTransferValue, forExchangeTransferValue);
                            multiply = wnoml.ForeignCurrencyMultiply;
                            transferForeignForTransactionDetail = recordForeignValue;
                        }
                    }
                    else if (currencyDecimalPlaces.Trim() != String.Empty)
                    {
                        transferForeignValue = wnoml.ExchangeRate;
                        decimalPlaces = (int)wnoml.ForeignCurrencyDecimalPlaces;
                        multiply = wnoml.ForeignCurrencyMultiply;
                        transferForeignForTransactionDetail = recordForeignValue;
                    }
                    else
                    {
                        transferForeignValue = 0;
                        decimalPlaces = 0;
                        multiply = false;
                        transferForeignForTransactionDetail = 0;
                    }

                    // Credit when the value is negative; for a summary account, this is the sign
                    // of the group total.
                    bool isCredit = Math.Sign(recordValue) == -1 ? true : false;
                    bool isForeignCurrency = false;

                    if (MultiCurrencyFeatureEnabled && !String.IsNullOrWhiteSpace(currencyDecimalPlaces))
                    {
                        isForeignCurrency = ((currencyDecimalPlaces == currencyCode) && (wnoml.ForeignValue != 0)) ? true : false;
                    }

                    bool isForeignCreditAccount = false;
                    isForeignCreditAccount = Math.Sign(wnoml.ForeignValue) == -1 ? true : false;

                    // CostCentreCode is the resolved one, empty after a suspense fallback.
                    // TransactionReference carries the comment, which TransferText may have
                    // replaced for a summary account.
                    var detailPosting = new NominalPostingModel
                    {
                        AccountCode = account,
                        AccountSubTypeCode = subTypeCode,
                        AccountTypeCode = typeCode,
                        Comment = reference,
                        CostCentreCode = accountCostCentre,
                        CurrencyCode = currencyDecimalPlaces,
                        EntryDate = transferDate,
                        ExchangeRate = transferForeignValue,
                        ForeignCurrencyDecimals = decimalPlaces,
                        ForeignCurrencyMultiply = multiply,
                        ForeignValue = transferForeignForTransactionDetail,
                        InputBy = InputBy,
                        IsCreditAccount = isCredit,
                        IsForeignCreditAccount = isForeignCreditAccount,
                        IsForeignCurrency = isForeignCurrency,
                        IsPostingToCurrentPeriod = postingToCurrentPeriod,
                        IsPostingToCurrentYear = postingToCurrentYear,
                        IsPostingToPreviousPeriod = postingToPreviousPeriod,
                        IsRedistribute = isRedistributeAccount,
                        JournalId = journalId,
                        LedgerTransactionType = ledgerTransactionType,
                        NominalDepartmentCode = wnoml.NominalDepartmentCode,
                        NominalProjectCode = wnoml.NominalProjectCode,
                        OpaInUse = OpaInUse,
                        PeriodPostFlag = periodPostingFlag,
                        PostingId = postingId,
                        PostToPeriod = postingPeriod,
                        Reference = reference1,
                        SourceCompany = wnoml.SourceCompany,
                        TransactionPeriod = periodToUse,
                        TransactionReference = comment,
                        TransactionYear = yearToUse,
                        TransferType = "W",
                        TransferValue = recordValue
                    };

                    CreateNominalTransaction(TargetCompanyContext.PayrollToNominalCompany, detailPosting);
                    UpdateNominalDone(wnoml.RecordId, journalId, taskName);
                }
            }

            LogDebug("Finished " + taskName + ".");
        }

        /// <summary>
        /// Resolves the posting account. A known account and cost centre pass through unchanged. An
        /// unknown pair goes to the debtor suspense account when the value is negative, and to the
        /// creditor suspense account otherwise, zero included, always with an empty cost centre.
        /// For example, -12.50 on an unknown pair posts to debtor suspense.
        /// </summary>
        private void CheckAccountExists(string accountToCheck, string accountCostCentre, decimal value, List<NominalAccountModel> lstNominalAccountModel, NominalOptionsModel nominalParm,
            out string outAccount, out string outAccountCostCentre)
        {
            outAccount = accountToCheck;
            outAccountCostCentre = accountCostCentre;
            bool result = lstNominalAccountModel.Any(n => n.AccountCode == accountToCheck && n.CostCentreCode == accountCostCentre);
            if (!result)
            {
                if (value < 0)
                {
                    outAccount = nominalParm.DebtorSuspenceAccountCode;
                }
                else
                {
                    outAccount = nominalParm.CreditorSuspenceAccountCode;
                }
                outAccountCostCentre = string.Empty;
            }
        }

        /// <summary>
        /// Marks one payroll line as transferred ("Y") with its journal number. The update goes
        /// straight to the database as a bulk update, outside the context's change tracking. Errors
        /// are logged and rethrown, so the run stops and fails.
        /// </summary>
        private void UpdateNominalDone(int recordId, int journalId, string taskName)
        {
            try
            {
                TargetCompanyContext.PayrollNominalTransfers.Where(a => a.RecordId == recordId)
                .Update(a => new PayrollNominalTransfer { Transferred = "Y", JournalNumber = journalId, RecordLastModifiedDate = DateTime.Now });
            }
            catch (Exception ex)
            {
                LogError("Error occured while processing " + taskName + " : " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Writes the transaction detail lines behind a summary posting, one per payroll line. For
        /// redistributed accounts, each line is further split by percentage with the same last-line
        /// remainder rule. Errors are logged and rethrown.
        /// </summary>
        private void HandleSummaryAccounts(NominalSummaryAccountModel summaryAccount, bool isRedistributeAccount, List<NominalAccountModel> redisAccount, List<AccountCostCentrePostingModel> lstAccountingPosting,
            string account, string nominalDept, string nominalProject, DateTime transferDate, string accountSubType, string accountType, string sourceCompany, decimal period, decimal year, int journalId, int periodPost, string postingId)
        {
            string taskName = PayrollTransferTaskNames.HandleSummaryAccounts;
            LogDebug("Starting " + taskName + ".");
            try
            {
                if (isRedistributeAccount)
                {
                    // Numbers the group's details from 1 for CreateNominalTransactionDetail; all
                    // shares of one detail get the same number.
                    int counter = 1;

                    foreach (var nominalDetail in summaryAccount.NominalDetailModels)
                    {
                        int counter2 = 0;
                        decimal totalValue = 0;
                        decimal totalForeignValue = 0;

                        foreach (NominalAccountModel nominalDistAccount in redisAccount)
                        {
                            if (nominalDetail.AccountCode == nominalDistAccount.AccountCode)
                            {
                                // Only shares for the detail's own account are used, and counter2
                                // counts them to find the last share.
                                counter2 = counter2 + 1;
                                var postAccountCostCentre = lstAccountingPosting.Where(x => x.AccountCode == nominalDistAccount.AccountCode && x.CostCentre == nominalDistAccount.CostCentreCode && x.Period == period && x.Year == year).FirstOrDefault();

                                if (postAccountCostCentre != null)
                                {
                                    // The same account, cost centre, period and year reuse the
                                    // posting id already recorded in this run.
                                    postingId = postAccountCostCentre.PostingId;
                                }
                                else
                                {
                                    postingId = "_" + DipUtil.GetUniqueString(9);

                                    postAccountCostCentre = new AccountCostCentrePostingModel();
                                    postAccountCostCentre.AccountCode = nominalDistAccount.AccountCode;
                                    postAccountCostCentre.CostCentre = nominalDistAccount.CostCentreCode;
                                    postAccountCostCentre.Period = period;
                                    postAccountCostCentre.Year = year;
                                    postAccountCostCentre.PostingId = postingId;
                                    lstAccountingPosting.Add(postAccountCostCentre);
                                }

                                decimal transferForeignValue = 0;
                                decimal transferForeignForTransactionDetail = 0;
                                int decimalPlaces = 0;
                                bool multiply = false;
                                // Reference is TakeLeft(33) of the detail's transaction reference
                                // plus "*Dist*", without the padding used for line postings.
                                string transactionReference = string.Format("{0} {1}", nominalDetail.TransactionReference.TakeLeft(33), "*Dist*");
                                // Base and foreign shares are both rounded to two places away from
                                // zero.
                                var transferValue = Math.Round(nominalDetail.TransferValue * nominalDistAccount.Percentage / 100, 2, MidpointRounding.AwayFromZero);
                                var transferForeignFinalvalue = Math.Round(nominalDetail.TransferForeignValue * nominalDistAccount.Percentage / 100, 2, MidpointRounding.AwayFromZero);

                                // Shares before the last add to the totals; the foreign total
                                // grows only for foreign details.
                                if (counter2 != redisAccount.Count)
                                {

                                    if (nominalDetail.CurrencyCode.Trim() != String.Empty)
                                    {
                                        decimalPlaces = (int)nominalDetail.FcDecimalPlaces;
                                        multiply = nominalDetail.FcMultiply;
                                        var forTransferValue = transferValue * 100;
                                        var forExchangeTransferValue = transferForeignFinalvalue * (decimal)Math.Pow(10.0, (2 - (int)nominalDetail.FcDecimalPlaces));
                                        transferForeignValue = CurrencyHandler.sqg_emufunc_n(null, CurrencyHandlerAction.EX, forTransferValue, forExchangeTransferValue);

                                        transferForeignForTransactionDetail = transferForeignFinalvalue;

                                        totalForeignValue = totalForeignValue + transferForeignFinalvalue;
                                    }
                                    totalValue = totalValue + transferValue;
                                }
                                else
                                {
                                    // The last share is the detail value minus the earlier shares,
                                    // and its foreign amount is the foreign value minus the
                                    // earlier foreign shares.
                                    transferValue = nominalDetail.TransferValue - totalValue;

                                    if (nominalDetail.CurrencyCode.Trim() != String.Empty)
                                    {
                                        decimalPlaces = (int)nominalDetail.FcDecimalPlaces;
                                        multiply = nominalDetail.FcMultiply;

                                        var forTransferValue = transferValue * 100;
                                        var forExchangeTransferValue = transferForeignFinalvalue * (decimal)Math.Pow(10.0, (2 - (int)nominalDetail.FcDecimalPlaces));
                                        transferForeignValue = CurrencyHandler.sqg_emufunc_n(null, CurrencyHandlerAction.EX, forTransferValue, forExchangeTransferValue);


                                        transferForeignForTransactionDetail = nominalDetail.TransferForeignValue - totalForeignValue;
                                    }
                                }

                                // Writes one detail row under the shared posting id; the trailing
                                // arguments are the same literals for every payroll detail.
                                CreateNominalTransactionDetail(TargetCompanyContext.PayrollToNominalCompany, period, year, periodPost, journalId, counter, account, nominalDistAccount.CostCentreCode, nominalDetail.PostType, transferValue, transactionReference, nominalDetail.Comment,
                                    nominalDetail.CurrencyCode, transferForeignForTransactionDetail, transferForeignValue, multiply, (int)decimalPlaces, sourceCompany, nominalProject, nominalDept, postingId, transferDate,
                                    accountSubType, accountType, string.Empty, "W", InputBy, false, false, false, 0, 0, false, string.Empty, false, false);
                            }
                        }

                        counter++;
                    }
                }
                else
                {
                    // Summary without redistribution: one detail per line with its stored values,
                    // numbered from 1, all under the posting id passed in.
                    int counter = 1;

                    foreach (var nominalDetail in summaryAccount.NominalDetailModels)
                    {
                        CreateNominalTransactionDetail(TargetCompanyContext.PayrollToNominalCompany, period, year, periodPost, journalId, counter, account, nominalDetail.CostCentreCode, nominalDetail.PostType, nominalDetail.TransferValue,
                            nominalDetail.TransactionReference, nominalDetail.Comment, nominalDetail.CurrencyCode, nominalDetail.ForeignValue, nominalDetail.ExchangeRate, nominalDetail.FcMultiply, (int)nominalDetail.FcDecimalPlaces,
                            sourceCompany, nominalProject, nominalDept, postingId, transferDate, accountSubType, accountType, string.Empty, "W", InputBy, false, false, false, 0, 0, false, string.Empty, false, false);
                        counter++;
                    }
                }
            }
            catch (Exception ex)
            {
                LogError("Error occured while processing " + taskName + " : " + ex.Message);
                throw;
            }
            LogDebug("Finished " + taskName + ".");
        }
        #endregion

        private void SetSystemMandatory()
        {
            // Replaces both flags with the results of IsMultiCurrencyBankAccountActivated and
            // IsRealTimeUpdateSwitchedOn.
            MultiCurrencyFeatureEnabled = IsMultiCurrencyBankAccountActivated();
            RealTimeUpdateInUse = IsRealTimeUpdateSwitchedOn();
        }

        /// <summary>
        /// Releases table locks on both databases. The null-conditional calls let it run before the
        /// context is opened and after Clean has disposed it.
        /// </summary>
        private void UnlockAllTables()
        {
            if (!ReportOnly)
            {
                TargetCompanyContext?.UnlockAllTables();
                TargetCompanyContext?.PayrollToNominalCompany.UnlockAllTables();
            }
        }

        /// <summary>
        /// Builds a publishing manager from the current state, so it must be called after
        /// Initialise has set the header, progress message and ids.
        /// </summary>
        private PublishingManager GetPublisherManager()
        {
            return new PublishingManager()
            {
                CalledByProcessName = this.CalledByProcessName,
                CoreObjects = this.CoreObjects,
                DipCurrentRunMode = this.DipCurrentRunMode,
                ProcessProgressMessage = this.ProcessProgressMessage,
                RequestHeader = this.RequestHeader,
                TargetCompanyId = this.TargetCompanyId,
                TargetSystemId = this.TargetSystemId,
                FileSaveLocation = this.FileSaveLocation,
                ClientFileName = this.FileName,
                ClientFilePath = this.ClientFilePath,
                FileType = this.FileType,
                InputBy = this.InputBy,
                PublisherDescription = this.PublisherDescription,
                ReportDesignName = this.ReportDesignName
            };
        }

        /// <summary>
        /// Writes a non-public static field of TransactionManager by reflection; the value then
        /// holds for the whole process, not just this run.
        /// </summary>
        private void SetTransactionManagerField(string fieldName, object value)
        {
            // Where the runtime has no static field of that name (Mono), the cap is left as it is.
            typeof(TransactionManager).GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, value);
        }

        /// <summary>
        /// Releases the record locks taken by NominalRecordLock, in the same table order: payroll
        /// lines, accounts, types, subtypes, histories. Each record is unlocked through the entity
        /// instance that was locked.
        /// </summary>
        private void NominalRecordUnlock(List<PayrollNominalTransfer> wnomlTransfers, List<NominalAccount> lstRecordLockNominalAccount, List<NominalType> lstRecordLockNominalType,
            List<NominalSubType> lstRecordLockNominalSubType, List<NominalHistory> lstRecordLockNominalHistory)
        {
            if (wnomlTransfers.Count > 0)
            {
                foreach (PayrollNominalTransfer wnoml in wnomlTransfers)
                {
                    LogTrace(string.Format("Unlocking {0} record {1}", CompanyTables.PayrollNominalTransfers, wnoml.RecordId));
                    wnoml.UnlockRecord();
                }
            }

            if (lstRecordLockNominalAccount.Count > 0)
			{
				foreach (NominalAccount account in lstRecordLockNominalAccount)
				{
                    LogTrace(string.Format("Unlocking {0} record {1}", CompanyTables.NominalAccounts, account.RecordId));
                    account.UnlockRecord();
				}
			}

			if (lstRecordLockNominalType.Count > 0)
			{
				foreach (NominalType nominalType in lstRecordLockNominalType)
				{
                    LogTrace(string.Format("Unlocking {0} record {1}", CompanyTables.NominalTypes, nominalType.RecordId));
                    nominalType.UnlockRecord();
				}
			}

			if (lstRecordLockNominalSubType.Count > 0)
			{
				foreach (NominalSubType subType in lstRecordLockNominalSubType)
				{
                    LogTrace(string.Format("Unlocking {0} record {1}", CompanyTables.NominalSubTypes, subType.RecordId));
                    subType.UnlockRecord();

				}
			}

			if (lstRecordLockNominalHistory.Count > 0)
			{
				foreach (NominalHistory history in lstRecordLockNominalHistory)
				{
                    LogTrace(string.Format("Unlocking {0} record {1}", CompanyTables.NominalHistories, history.RecordId));
                    history.UnlockRecord();
				}
			}
		}

        /// <summary>
        /// Locks, for one journal, every payroll line and the nominal records its posting will
        /// change. These are the account, all type rows of its type code, the matching subtype
        /// rows, and the history row for the options year and period with the line's department and
        /// project. Each account, type code and type/subtype pair is locked once per call. The
        /// first failed lock throws, stopping the journal before anything is posted.
        /// </summary>
        private void NominalRecordLock(List<PayrollNominalTransfer> wnomlTransfers, List<NominalAccountModel> lstNominalAccountModel, out List<NominalAccount> lstRecordLockNominalAccount, 
            out List<NominalType> lstRecordLockNominalType, out List<NominalSubType> lstRecordLockNominalSubType, out List<NominalHistory> lstRecordLockNominalHistory)
        {
            var debtorControlSubTypeCode = lstNominalAccountModel.Where(a => a.AccountCode == NominalOptions.DebtorControlAccountCode).Select(s => s.SubTypeCode).FirstOrDefault();
            var debtorControlTypeCode = lstNominalAccountModel.Where(a => a.AccountCode == NominalOptions.DebtorControlAccountCode).Select(s => s.TypeCode).FirstOrDefault();

            // The out lists start empty so the caller always receives lists to pass to
            // NominalRecordUnlock.
            lstRecordLockNominalAccount = new List<NominalAccount>();
            lstRecordLockNominalType = new List<NominalType>();
            lstRecordLockNominalSubType = new List<NominalSubType>();
            lstRecordLockNominalHistory = new List<NominalHistory>();

            foreach (PayrollNominalTransfer wnoml in wnomlTransfers)
            {
                if (!wnoml.LockRecord())
                {
                    throw new Exception(string.Format("Unable to lock record id={0} on table={1}", wnoml.RecordId, CompanyTables.PayrollNominalTransfers));
                }
                else
                {
                    LogTrace(string.Format("Locked {0} record id={1}", CompanyTables.PayrollNominalTransfers, wnoml.RecordId));
                    // A line whose account and cost centre are missing from the list locks only
                    // its own record.
                    var accountModel = lstNominalAccountModel.Where(x => x.AccountCode == wnoml.NominalAccountCode && x.CostCentreCode == wnoml.CostCentreCode).FirstOrDefault();

                    if (accountModel != null)
                    {
                        if (!lstRecordLockNominalAccount.Any(x => x.NominalAccountCode == accountModel.AccountCode && x.CostCentreCode == accountModel.CostCentreCode))
                        {
                            // Loaded untracked, so the locked rows are not added to the context's
                            // change tracker.
                            var accountToLock = TargetCompanyContext.PayrollToNominalCompany.NominalAccounts.AsNoTracking().Where(n => n.NominalAccountCode == accountModel.AccountCode && n.CostCentreCode == accountModel.CostCentreCode).FirstOrDefault();

                            if (!accountToLock.LockRecord())
                            {
                                throw new Exception(string.Format("Unable to lock record id={0} on table={1}", accountToLock.RecordId, CompanyTables.NominalAccounts));
                            }
                            else
                            {
                                LogTrace(string.Format("Locked {0} record id={1}", CompanyTables.NominalAccounts, accountToLock.RecordId));
                                lstRecordLockNominalAccount.Add(accountToLock);
                                // Type and subtype come from the first list entry with the account
                                // code, regardless of cost centre.
                                var lockedAccountTypeToLock = lstNominalAccountModel.Where(a => a.AccountCode == accountToLock.NominalAccountCode).Select(s => s.TypeCode).FirstOrDefault();
                                var lockedAccountSubTypeToLock = lstNominalAccountModel.Where(a => a.AccountCode == accountToLock.NominalAccountCode).Select(s => s.SubTypeCode).FirstOrDefault();

                                if (!lstRecordLockNominalType.Any(x => x.TypeCode == lockedAccountTypeToLock))
                                {
                                    var nominalTypes = TargetCompanyContext.PayrollToNominalCompany.NominalTypes.AsNoTracking().Where(t => t.TypeCode == lockedAccountTypeToLock).ToList();

                                    if (nominalTypes.Count > 0)
                                    {
                                        foreach (var nominalType in nominalTypes)
                                        {
                                            if (!nominalType.LockRecord())
                                            {
                                                throw new Exception(string.Format("Unable to lock record id={0} on table={1}", nominalType.RecordId, CompanyTables.NominalTypes));
                                            }
                                            else
                                            {
                                                LogTrace(string.Format("Locked {0} record id={1}", CompanyTables.NominalTypes, nominalType.RecordId));
                                                lstRecordLockNominalType.Add(nominalType);
                                            }
                                        }
                                    }
                                }

                                if (!lstRecordLockNominalSubType.Any(x => x.TypeCode == lockedAccountTypeToLock && x.SubtypeCode == lockedAccountSubTypeToLock))
                                {
                                    var nominalSubTypes = TargetCompanyContext.PayrollToNominalCompany.NominalSubTypes.AsNoTracking().Where(t => t.TypeCode == lockedAccountTypeToLock && t.SubtypeCode == lockedAccountSubTypeToLock).ToList();

                                    if (nominalSubTypes.Count > 0)
                                    {
                                        foreach (var subType in nominalSubTypes)
                                        {
                                            if (!subType.LockRecord())
                                            {
                                                throw new Exception(string.Format("Unable to lock record id={0} on table={1}", subType.RecordId, CompanyTables.NominalSubTypes));
                                            }
                                            else
                                            {
                                                LogTrace(string.Format("Locked {0} record id={1}", CompanyTables.NominalSubTypes, subType.RecordId));
                                                lstRecordLockNominalSubType.Add(subType);
                                            }
                                        }
                                    }
                                }

                                // The history row is matched on the options year and period, not
                                // on the period a line is posted to.
                                var nominalHistory = TargetCompanyContext.PayrollToNominalCompany.NominalHistories.AsNoTracking().Where(nh => nh.NominalAccountCode == accountModel.AccountCode &&
                                nh.CostCentreCode == accountModel.CostCentreCode &&
                                nh.Year == NominalOptions.Year &&
                                nh.Period == NominalOptions.PeriodNumber &&
                                nh.TypeCode == lockedAccountTypeToLock &&
                                nh.SubTypeCode == lockedAccountSubTypeToLock &&
                                nh.NominalDepartmentCode == wnoml.NominalDepartmentCode &&
                                nh.NominalProjectCode == wnoml.NominalProjectCode).FirstOrDefault();

                                if ((nominalHistory != null) && ((!lstRecordLockNominalHistory.Contains(nominalHistory))))
                                {
                                    if (!nominalHistory.LockRecord())
                                    {
                                        throw new Exception(string.Format("Unable to lock record id={0} on table={1}", nominalHistory.RecordId, CompanyTables.NominalHistories));
                                    }
                                    else
                                    {
                                        LogTrace(string.Format("Locked {0} record id={1}", CompanyTables.NominalHistories, nominalHistory.RecordId));
                                        lstRecordLockNominalHistory.Add(nominalHistory);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }           
}
