/*
 * Posts outstanding cashbook transfer rows to the nominal ledger as journals and can also publish
 * a transfer report. Execute checks its inputs and runs Initialise to read the named-string
 * parameters. StartProcessing then validates, loads the untransferred rows and hands them to
 * ProcessOpaEnabled, which posts one journal per open period, or to ProcessOpaDisabled, which
 * posts a single journal for the current period. Each row goes through ProcessCashbookTransfer in
 * its own transaction scope, which handles suspense substitution, summary and redistribution
 * accounts and flags the row as transferred. Clean releases locks and contexts, and
 * SendFinalProgress reports the outcome as a progress update or a notification.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Cashbook
{
    using Pegasus.Opera3SE.Commands;

    using IMS = Pegasus.Opera3SE.IMS.Messages;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using Pegasus.Opera3SE.CurrencyHandlers;
    using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
    using Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums;
    using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
    using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Enum;
    using System.Transactions;
    using Pegasus.Opera3SE.OperaDips.DipExtensions;
    using System.Data.Entity;
    using Pegasus.Opera3SE.OperaDips.DipUtils;
    using Pegasus.Opera3SE.OperaDips.DipValidations;
    using Pegasus.Opera3SE.OperaDips.DipNotifications;
    using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Cashbook;
    using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Models;
    using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers;

    [System.ComponentModel.Composition.Export(typeof(IServerCommand))]
    [ServerCommand(Name = "NominalCashbookTransferProcess",
                   Description = "Data Intensive Process - Nominal Ledger Cashbook Transfer",
                   Author = "Pegasus",
                   AllowCallerRoles = "ClientDLL",
                   AllowUserTypes = "Opera",
                   AllowRunModes = "Async,Planned",
                   AllowDetailTypes = "NamedStringsMessage",
                   AllowOverride = true,
                   AllowWhenNotActivated = false)]
    public partial class NominalCashbookTransferProcess : NominalProcessBase, IServerCommand
    {
        /// <summary>
        /// Defaults to today's date with no time part. SetParameters replaces it only when a
        /// SystemDate parameter passes DipUtil.ValidateDate. Without OPA it must fall inside the
        /// current nominal period, and it is the entry date for postings made in the options
        /// period.
        /// </summary>
        public DateTime SystemDate { get; set; } = DateTime.Now.Date;

        /// <summary>
        /// Used in log lines and progress text, and also passed as the key to
        /// GetDipNotificationTypes. Changing it therefore changes which notification types are
        /// looked up.
        /// </summary>
        protected string ProcessName => "Nominal Ledger Cashbook Transfer";
        /// <summary>
        /// StartProcessing sets this to the real-time or the plain transfer caption. Outside
        /// real-time runs it becomes the comment on summary postings, and in real-time runs it is
        /// the text image of the journal memo. Clean resets it to empty.
        /// </summary>
        protected string TransferText { get; set; }
        /// <summary>
        /// Appended to each row's comment when another process calls this one with real-time update
        /// in use.
        /// </summary>
        protected string RealTimeText => " (RT)";

        /// <summary>
        /// Filled from the publisher's ReportFileName after a period's report section is generated.
        /// The completion notification quotes it when a report was made.
        /// </summary>
        private string _reportNameForNotification = string.Empty;

        /// <summary>
        /// Holds every journal number allocated during the run, one per posted period, so that the
        /// completion notification can list them separated by commas.
        /// </summary>
        private List<int> _reportJournalsList = new List<int>();

        /// <summary>
        /// The result returned by Execute. StartProcessing replaces it, and when nothing is found
        /// it sets MessageText to the no-transfer text, which Execute detects by string comparison.
        /// </summary>
        protected IMS.SimpleMessage ProcessResult { get; set; }

        /// <summary>
        /// These report settings come from the named-string parameters in SetParameters and are
        /// copied onto each PublishingManager by GetPublisherManager.
        /// </summary>
        protected string FileSaveLocation { get; set; }
        protected string FileType { get; set; }
        protected string FileName { get; set; }
        protected string ClientFilePath { get; set; }
        protected string PublisherDescription { get; set; }
        protected string ReportDesignName { get; set; }

        /// <summary>
        /// Records locked by NominalRecordLock for the batch being posted. They come back through
        /// its out parameters and are handed to NominalRecordUnlock. The OPA path overwrites them
        /// for each period.
        /// </summary>
        private List<NominalAccount> lstRecordLockNominalAccount;
        private List<NominalType> lstRecordLockNominalType;
        private List<NominalSubType> lstRecordLockNominalSubType;
        private List<NominalHistory> lstRecordLockNominalHistory;

        /// <summary>
        /// Whether a report is produced. It is taken from the publisher and cleared when no row
        /// falls into any period. SendFinalProgress reads it to decide whether to name the report
        /// in the notification.
        /// </summary>
        private bool _doGenerateReport;
        /// <summary>
        /// Progress threshold. Runs of more than 100 rows update the first bar every 5 × 100 = 500
        /// rows, and the first bar's maximum is the row count divided by 100.
        /// </summary>
        private const int UpdateProgressMinCount = 100;
        private static readonly decimal UpdateProgressAfter = 500; // Only update the progress bar after every 500 transactions.

        public NominalCashbookTransferProcess() { }

        #region IServerCommand Interface

        /// <summary>
        /// Set by a calling process. When it is not blank, StartProcessing calls Clean itself and
        /// DoValidations skips the file checks. Together with RealTimeUpdateInUse it switches on
        /// the real-time behaviour.
        /// </summary>
        public string CalledByProcessName { get; set; }
        public IMS.ProgressMessage ProcessProgressMessage { get; set; }
        /// <summary>
        /// SetParameters does not read this flag; SetSystemMandatory sets it from
        /// IsRealTimeUpdateSwitchedOn. Throughout the class it only has effect together with a
        /// non-empty CalledByProcessName, except in ProcessCashbookTransfer, where it alone keeps
        /// the reference and comment on summary postings.
        /// </summary>
        public bool RealTimeUpdateInUse { get; set; }
        /// <summary>
        /// When true, only rows whose Transferred value is empty are fetched. Otherwise every row
        /// not marked Y is fetched.
        /// </summary>
        public bool IgnoreAdvanced { get; set; }
        /// <summary>
        /// When true, rows are not locked, no journal or memo is written and no row is flagged. The
        /// report is still produced, using DefaultJournalNumber. DoValidations then requires
        /// FileSaveLocation to be client on direct runs.
        /// </summary>
        public bool ReportOnly { get; set; }
        public IMS.CommonRequestHeader RequestHeader { get; set; }
        public IMS.NamedStringsMessage MessageDetails { get; set; }
        /// <summary>
        /// The user who started the run. It is a required parameter, is stamped on postings, memos
        /// and reports, and is the recipient of the final notification.
        /// </summary>
        public string InputBy { get; set; }
        /// <summary>
        /// A posting can be marked as foreign currency only when this is set. SetSystemMandatory
        /// sets it from IsMultiCurrencyBankAccountActivated.
        /// </summary>
        public bool MultiCurrencyFeatureEnabled { get; set; }
        /// <summary>
        /// When true, the per-record locks taken by NominalRecordLock, and their release, are
        /// skipped for the whole run.
        /// </summary>
        public bool ExclusiveOnly { get; set; }

        /// <summary>
        /// Entry point for the server command. It checks the three arguments, stores them, runs
        /// Initialise and StartProcessing, sends the final progress, then calls Clean and marks
        /// success. Each catch releases table locks before reporting, sets Success to false with
        /// the exception message and still calls Clean. The details must be a NamedStringsMessage;
        /// the cast inside the try throws otherwise, and that exception ends up in the general
        /// catch.
        /// </summary>
        public IMS.MessageBase Execute(IMS.CommonRequestHeader header, IMS.MessageBase details, ICoreObjects coreObjects)
        {
            if (header is null)
            {
                throw new Exception($"The header can not be null.");
            }

            if (details is null)
            {
                throw new Exception($"The message details can not be null.");
            }

            if (coreObjects is null)
            {
                throw new Exception($"The coreObjects can not be null.");
            }

            // Created before the try, so every catch block has a result object to fill even when
            // Initialise fails.
            ProcessResult = new IMS.SimpleMessage();

            try
            {
                this.RequestHeader = header;
                MessageDetails = (IMS.NamedStringsMessage)details;
                CoreObjects = coreObjects;
                CorrelationId = RequestHeader.CorrelationId;

                Initialise();

                ProcessResult = (IMS.SimpleMessage)StartProcessing();

                // StartProcessing signals an empty run only through this exact message text. When
                // it matches, the final progress is built in the no-transfer layout, which in
                // notification mode carries the message instead of journal and report details.
                if (ProcessResult.MessageText == "No Transfer details found")
                {
                    SendFinalProgress(true, $"Finished {ProcessName}.{ProcessResult.MessageText}.", true);
                }
                else
                {
                    SendFinalProgress(true, $"Finished {ProcessName}", false);
                }

                // Clean runs after the final progress because it nulls RequestHeader and
                // ProcessProgressMessage and disposes SystemContext, and SendFinalProgress needs
                // all three.
                Clean();

                // Success is set only after Clean has returned; an exception thrown by Clean sends
                // the run to the general catch instead.
                ProcessResult.Success = true;

                // TargetCompanyId is still available here because Clean leaves it unchanged.
                LogAudit($"Finished {ProcessName} for CompanyId {TargetCompanyId}.");
            }
            catch (NoTransfersException n)
            {
                // If we do not unlock first then we will have a write lock on data staging table
                // and when we try to update the progress with error we get a blocking exception and don't see this.
                UnlockAllTables();

                // Prevent the Logging module from automatically writing the above Exception to file.  
                CoreObjects.Logging.PreventLogAutoDiscard();

                // A NoTransfersException counts as a failed result. It is still sent to the client
                // as a successful finish in the no-transfer layout and is logged only as a
                // warning.
                ProcessResult.Success = false;
                ProcessResult.MessageText = n.Message;
                LogWarn($"{ProcessName}. {n.Message}.");
                SendFinalProgress(true, $"Finished {ProcessName}. {n.Message}.", true);
                Clean();
            }
            catch (DipValidationException v)
            {
                // If we do not unlock first then we will have a write lock on data staging table
                // and when we try to update the progress with error we get a blocking exception and don't see this.
                UnlockAllTables();

                // Prevent the Logging module from automatically writing the above Exception to file.  
                CoreObjects.Logging.PreventLogAutoDiscard();

                // Validation failures pass their own message text to the client, unlike the
                // general catch.
                ProcessResult.Success = false;
                ProcessResult.MessageText = v.Message;
                LogError($"Failed {ProcessName}. {v.Message}.");

                SendFinalProgress(false, $"{v.Message}", false);
                Clean();
            }
            catch (Exception e)
            {
                // If we do not unlock first then we will have a write lock on data staging table
                // and when we try to update the progress with error we get a blocking exception and don't see this.
                UnlockAllTables();

                // Prevent the Logging module from automatically writing the above Exception to file.  
                CoreObjects.Logging.PreventLogAutoDiscard();

                // Unexpected errors log the full exception but show the client only
                // ClientExceptionText. The raw message still goes into the returned result.
                ProcessResult.Success = false;
                ProcessResult.MessageText = e.Message;
                LogError($"Failed {ProcessName}.", e);

                SendFinalProgress(false, $"{ClientExceptionText}", false);
                Clean();
            }

            return ProcessResult;
        }

        /// <summary>
        /// Loads data, validates, picks the transfer caption and checks the suspense accounts. It
        /// then fetches the untransferred rows and dispatches them to the OPA or non-OPA path. When
        /// no rows qualify it only sets the no-transfer message. Exceptions go to the caller; a
        /// DipValidationException from the suspense check reaches Execute's validation catch.
        /// </summary>
        public IMS.MessageBase StartProcessing()
        {
            // Starts from a fresh result, so message text from an earlier call on the same
            // instance is not carried over.
            ProcessResult = new IMS.SimpleMessage();

            InitialiseData();
            // Runs after InitialiseData. DoValidations reads NominalOptions and
            // NominalCurrentPeriodModel, and it throws a validation error when NominalOptions is
            // null.
            DoValidations();

            // Example: when another process calls with real-time update in use, the caption is
            // 'Cashbook Ledger Transfer (RT)'; a direct run uses 'Cashbook Transfer'.
            if (!string.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
            {
                TransferText = $"Cashbook Ledger Transfer{RealTimeText}";
            }
            else
            {
                TransferText = $"Cashbook Transfer";
            }

            List<NominalDistribution> lstDistributeAccount = new List<NominalDistribution>();
            List<CashbookNominalTransfer> anomlTransfers = new List<CashbookNominalTransfer>();
            SuspenseAccountValidation suspenseAccountValidation = new SuspenseAccountValidation();
            ValidationResultModel suspenseAccountResultModel = new ValidationResultModel();

            // Distribution rows with RecordStatus 2 are left out. The rest feed
            // BuildRedistributionModel, which produces the percentage splits used for
            // redistribution accounts.
            lstDistributeAccount = TargetCompanyContext.NominalDistributions.AsNoTracking()
                                       .Where(d => d.RecordStatus != 2)
                                       .ToList();

            suspenseAccountValidation.CompanyContext = TargetCompanyContext;
            // Suspense accounts are checked before any row is read, because CheckAccountExists
            // later sends rows with unknown accounts to the debtor or creditor suspense account.
            suspenseAccountResultModel = suspenseAccountValidation.ValidateSuspenseAccounts(NominalOptions, NominalAccountModelList);

            if (suspenseAccountResultModel.ValidationResult != true)
            {
                throw new DipValidationException($"{suspenseAccountResultModel.ValidationMessage}");
            }

            //Retrieve the nominal Cashbook Transfer data
            ProcessProgressMessage.MessageText2 = $"Retrieving Cashbook Records";
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, suppressProgressUpdates: false);
            
            // Both queries are untracked reads, so the fetched rows are detached.
            // UpdateNominalDone reloads each row by RecordId to flag it.
            if (IgnoreAdvanced)
            {
                anomlTransfers = TargetCompanyContext.CashbookNominalTransfers.AsNoTracking()
                                          .Where(s => s.Transferred == string.Empty)
                                          .ToList();
            }
            else
            {
                anomlTransfers = TargetCompanyContext.CashbookNominalTransfers.AsNoTracking()
                                          .Where(s => s.Transferred != "Y")
                                          .ToList();
            }

            // An empty result is not an exception here. The no-transfer text is set and Execute
            // finishes normally.
            if (anomlTransfers == null || anomlTransfers.Count < 1)
            {
                string msg = $"No Transfer details found";
                ProcessResult.MessageText = msg;
            }
            else
            {
                // Build the redistribution account model
                List<NominalAccountModel> lstRedistributePercentage = BuildRedistributionModel(NominalAccountModelList, lstDistributeAccount);

                // OpaInUse comes from the required OPAInUse parameter. With it, rows are grouped
                // into nominal periods by posting date; without it, everything goes into the
                // current period.
                if (OpaInUse)
                {
                    ProcessOpaEnabled(anomlTransfers, NominalAccountModelList, lstRedistributePercentage);
                }
                else
                {
                    ProcessOpaDisabled(anomlTransfers, NominalAccountModelList, lstRedistributePercentage);
                }
            }

            if (!string.IsNullOrWhiteSpace(CalledByProcessName))
            {
                //This process is being called from another, so release context back to pool.
                Clean();
            }

            return ProcessResult;
        }

        // A required method of IServerCommand that must be implemented
        // so we cannot remove it.
        public bool IsAvailable()
        {
            return true;
        }
        #endregion

        #region Init Methods
        /// <summary>
        /// Order matters here. The progress message is created first so later steps can send
        /// updates, and the run mode is set before SetParameters. SetParameters fills
        /// TargetCompanyId before the audit line quotes it. RequestHeader, MessageDetails and
        /// CoreObjects must already be set, as Execute does.
        /// </summary>
        protected void Initialise()
        {
            LogDebug($"Starting Initialise {ProcessName}.");

            ProcessStartDateTime = DateTime.Now;
            CorrelationId = RequestHeader.CorrelationId;

            SetupProcessProgressMessage();
            SetDipRunMode();
            SetParameters();

            LogAudit($"Starting {ProcessName} for CompanyId {TargetCompanyId}.");

            LogDebug($"Finished Initialise {ProcessName}.");
        }


        // Called at finish carry on functionality here.
        protected void Clean()
        {
            // Releases table locks first, then resets per-run state and disposes both contexts.
            // TargetCompanyId, the report fields and the journal list are left untouched. A second
            // call, such as one from a catch block after a failed first attempt, is harmless
            // because the null checks skip what is already gone.
            LogTrace("Starting Clean().");

            UnlockAllTables();

            TransferText = string.Empty;
            ProcessProgressMessage = null;
            RealTimeUpdateInUse = false;
            IgnoreAdvanced = false;
            RequestHeader = null;
            MessageDetails = null;
            InputBy = string.Empty;
            MultiCurrencyFeatureEnabled = false;

            if (ExclusiveLocksTargetCompanyTablesList != null)
            {
                ExclusiveLocksTargetCompanyTablesList.Clear();
            }

            if (ExclusiveLocksSystemTablesList != null)
            {
                ExclusiveLocksSystemTablesList.Clear();
            }

            // Nulling each context after disposing it lets later calls here and in UnlockAllTables
            // see that nothing is left to release.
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

        #endregion

        #region Utility Methods

        /// <summary>
        /// Reports the end of the run. In Now run mode it sends a closing progress update. In other
        /// modes it builds a notification for InputBy whose subject ends in completed or failed.
        /// isNoTransfer only matters on success, where the message text replaces the journal and
        /// report lines. Any exception is logged and swallowed, so a failure here does not change
        /// ProcessResult.
        /// </summary>
        protected void SendFinalProgress(bool success, string message, bool isNoTransfer)
        {
            ProcessEndDateTime = DateTime.Now;

            LogTrace($"Starting SendFinalProgress().");

            try
            {
                if (DipCurrentRunMode == DipRunMode.Now)
                {
                    LogTrace($"Sending Final Progress update to client.");

                    ProcessProgressMessage.MessageText1 = message;
                    ProcessProgressMessage.Success = success;
                    ProcessProgressMessage.Failed = !success;
                    ProcessProgressMessage.Ongoing = false;
                    // Zeroing the second bar clears the per-row counter once the run is over.
                    ProcessProgressMessage.Bar2Current = 0;
                    ProcessProgressMessage.Bar2Max = 0;

                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, suppressProgressUpdates: false);
                }
                else
                {
                    LogTrace($"Sending Final Progress notification to client.");

                    var sb = new System.Text.StringBuilder();
                    var subject = $"Cashbook Transfer";

                    if (success)
                    {
                        subject = subject + $" completed";

                        if (!isNoTransfer)
                        {
                            if (_reportJournalsList.Count > 0)
                            {
                                // Example: journals 101 and 102, posted in two periods, give
                                // 'Nominal journal(s) posted: 101,102'.
                                sb.Append($"Nominal journal(s) posted: { string.Join(",", _reportJournalsList)} {System.Environment.NewLine}");
                            }

                            if (_doGenerateReport)
                            {
                                sb.Append($"Server report created: {_reportNameForNotification} {System.Environment.NewLine}");
                            }

                            // Start and finish times use the dd/MM/yyyy HH:mm pattern. The start
                            // is recorded by Initialise and the finish at the top of this method.
                            sb.Append($"Company: {TargetCompanyId}{System.Environment.NewLine}Process started: {ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm")} {System.Environment.NewLine}Process finished: {ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm")}");
                        }
                        else
                        {
                            sb.Append($"{message} {System.Environment.NewLine}Company: {TargetCompanyId}{System.Environment.NewLine}Process started: {ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm")} {System.Environment.NewLine}Process finished: {ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm")}");
                        }
                    }
                    else
                    {
                        subject = subject + $" failed";
                        sb.Append($"{message} {System.Environment.NewLine}Company: {TargetCompanyId}{System.Environment.NewLine}Process started: {ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm")} {System.Environment.NewLine}Process finished: {ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm")}");
                    }

                    var model = new NotificationModel();
                    model.Subject = subject;
                    model.Message = sb.ToString();
                    model.To = InputBy;

                    var notificationManager = new NotificationManager();
                    notificationManager.CoreObjects = CoreObjects;
                    notificationManager.TargetCompanyId = TargetCompanyId;
                    notificationManager.TargetSystemId = TargetSystemId;
                    notificationManager.SystemContext = SystemContext;
                    // Notification types are looked up by ProcessName, and SystemContext must
                    // still be open here. That is why Execute calls this before Clean.
                    notificationManager.SendNotifications(model, notificationManager.GetDipNotificationTypes(ProcessName));
                }
            }
            catch (Exception e)
            {
                LogError("SendFinalProgress failed.", e);
            }

            LogTrace("Finished SendFinalProgress().");
        }

        /// <summary>
        /// Adds the company tables this transfer touches to the exclusive-lock list held by the
        /// base class. Clean empties that list again.
        /// </summary>
        protected virtual void SetExclusiveCompanyTablesList()
        {
            LogTrace($"Starting SetExclusiveCompanyTablesList().");

            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.CashbookNominalTransfer);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalAccount);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalCalendarDetail);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalDistribution);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalHistory);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalInformation);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalJournalHeader);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalMismatch);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalJournalMemo);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalTransactionDetail);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalTransactionHeader);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalType);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalSubType);
            LogTrace($"Finished SetExclusiveCompanyTablesList().");
        }

        /// <summary>
        /// Posts rows when OPA is in use. It asks the publisher what to produce, builds the period
        /// list and counts the rows that fall in those periods. It writes report-only sections for
        /// blocked periods, then posts one journal per open period that has rows and adds that
        /// period's report section. Zpool creation and sending to the client happen once at the
        /// end, and any failed section cancels them. With no periods at all, only the no-transfer
        /// message is set.
        /// </summary>
        protected virtual void ProcessOpaEnabled(List<CashbookNominalTransfer> anomlTransfers, List<NominalAccountModel> lstNominalAccountModel, List<NominalAccountModel> lstRedistributePercentage)
        {
            LogTrace($"Starting ProcessOpaEnabled().");

            // The publisher decides whether a report is generated, stored as a zpool record and
            // sent to the client, and supplies the report file name.
            PublishingManager publishingManager = GetPublisherManager();
            publishingManager.SetupPublisher();

            this._doGenerateReport = publishingManager.DoGenerateReport;
            bool doCreateZpool = publishingManager.DoCreateZpool;
            bool doSendToClient = publishingManager.DoSendToClient;
            string reportFileName = publishingManager.ReportFileNameWithPath;
            var friendlyFileDescription = publishingManager.ReportFileName;

            bool reportFileExists = false;
            bool reportFileOverwritten = false;

            // Whether the report file already exists decides below whether the first section
            // written gets the Overwrite flag.
            if (_doGenerateReport)
            {
                // Determine if we are creating a new file or appending to an existing one.
                reportFileExists = publishingManager.ReportFileExists(reportFileName);
            }

            List<AccountCostCentrePostingModel> lstAccountingPosting = new List<AccountCostCentrePostingModel>();
            List<OpaEnabledNclnddModel> anomalOpaPeriods = new List<OpaEnabledNclnddModel>();

            // Period choice: a real-time call uses only the current period from
            // BuildRealTimeUpdateOpaEnabledModel. A Nominal Year End call builds one period
            // running from the earliest posting date to the day before the options period starts.
            // Any other call lets BuildDistinctOpaEnabledNclnddModel derive the periods from the
            // distinct posting dates.
            if (!string.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
            {
                //build RT Model
                anomalOpaPeriods = BuildRealTimeUpdateOpaEnabledModel();
            }
            else if (CalledByProcessName == "Nominal Year End")
            {
                // NominalLedgerPostingDate is read with .Value, so every row on this path must
                // have a posting date.
                var distinctDates = anomlTransfers.Select(s => s.NominalLedgerPostingDate.Value).Distinct().ToList();
                var startDatePeriods = TargetCompanyContext.NominalCalendarDetails
                                                           .FirstOrDefault(x => x.PeriodNumber == NominalOptions.PeriodNumber
                                                              && x.Year == NominalOptions.Year);

                // The calendar row for the options period and year must have
                // NominalLedgerPeriodStatus 0; any other value stops the run with an exception.
                if (startDatePeriods.NominalLedgerPeriodStatus != 0)
                {
                    throw new Exception("Nominal is blocked for posting in calendar details.");
                }

                OpaEnabledNclnddModel currentPeriod = new OpaEnabledNclnddModel();

                currentPeriod.CurrentPeriod = NominalOptions.PeriodNumber;
                currentPeriod.CurrentYear = NominalOptions.Year;
                currentPeriod.IsPeriodBlocked = false;
                currentPeriod.PeriodStartDate = distinctDates.Min();
                // Example: if the options period starts on the first of a month, the period ends
                // on the last day of the previous month and reaches back to the earliest posting
                // date among the rows.
                currentPeriod.PeriodEndDate = startDatePeriods.PeriodStartDate.Value.AddDays(-1);
                currentPeriod.PeriodDescription = startDatePeriods.PeriodDescription;

                anomalOpaPeriods = new List<OpaEnabledNclnddModel>();
                anomalOpaPeriods.Add(currentPeriod);
            }
            else
            {
                var distinctDates = anomlTransfers.Select(s => s.NominalLedgerPostingDate.Value).Distinct().ToList();

                anomalOpaPeriods = BuildDistinctOpaEnabledNclnddModel(TargetCompanyContext, distinctDates, NominalTransferTypes.Cashbook, this._doGenerateReport);
            }

            if (anomalOpaPeriods.Count > 0)
            {
                // This first pass only counts rows across all periods, blocked ones included. That
                // sets the progress maximum and lets publishing be switched off when nothing
                // matches.
                var totalTransTransactions = 0;

                foreach (var model in anomalOpaPeriods)
                {
                    List<CashbookNominalTransfer> filteredTrans = new List<CashbookNominalTransfer>();

                    // Real-time periods carry only an end date, so rows are taken up to it with no
                    // lower bound. Other periods take rows between their start and end dates
                    // inclusive. The same filter is repeated in the two loops below.
                    if (!string.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
                    {
                        filteredTrans = anomlTransfers
                        .Where(n => n.NominalLedgerPostingDate <= model.PeriodEndDate) // No period restrictions
                        .OrderBy(o => o.NominalAccountCode)
                        .ThenBy(o => o.CostCentreCode)
                        .ToList();
                    }
                    else
                    {
                        filteredTrans = anomlTransfers
                        .Where(n => n.NominalLedgerPostingDate >= model.PeriodStartDate && n.NominalLedgerPostingDate <= model.PeriodEndDate) // Restricted by period
                        .OrderBy(o => o.NominalAccountCode)
                        .ThenBy(o => o.CostCentreCode)
                        .ToList();
                    }

                    totalTransTransactions += filteredTrans.Count();
                }

                // With zero matching rows nothing is generated, stored or sent, though the loops
                // below still walk the period list.
                if (totalTransTransactions < 1)
                {
                    this._doGenerateReport = false;
                    doCreateZpool = false;
                    doSendToClient = false;
                }

                if (_doGenerateReport)
                {
                    foreach (var model in anomalOpaPeriods)
                    {
                        // A blocked period gets a report section only. Its rows are listed with
                        // DefaultJournalNumber and IsPeriodBlocked set, and they are neither
                        // posted nor flagged.
                        if (model.IsPeriodBlocked)
                        {
                            List<CashbookNominalTransfer> filteredTrans = new List<CashbookNominalTransfer>();

                            if (!string.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
                            {
                                filteredTrans = anomlTransfers
                                .Where(n => n.NominalLedgerPostingDate <= model.PeriodEndDate) // No period restrictions
                                .OrderBy(o => o.NominalAccountCode)
                                .ThenBy(o => o.CostCentreCode)
                                .ToList();
                            }
                            else
                            {
                                filteredTrans = anomlTransfers
                                .Where(n => n.NominalLedgerPostingDate >= model.PeriodStartDate && n.NominalLedgerPostingDate <= model.PeriodEndDate) // Restricted by period
                                .OrderBy(o => o.NominalAccountCode)
                                .ThenBy(o => o.CostCentreCode)
                                .ToList();
                            }

                            GenerateCashbookReportModel reportModel = new GenerateCashbookReportModel();

                            reportModel.CashbookReportRecords = filteredTrans;
                            reportModel.FileName = reportFileName;
                            reportModel.EndDate = model.PeriodEndDate.Value;
                            reportModel.InputBy = InputBy;
                            reportModel.IsPeriodBlocked = true;
                            reportModel.JournalNumber = DefaultJournalNumber;
                            reportModel.OpaInUse = OpaInUse;
                            reportModel.PeriodDescription = model.PeriodDescription;
                            reportModel.PeriodNumber = model.CurrentPeriod;
                            reportModel.PeriodYear = model.CurrentYear;
                            reportModel.ReportDesignName = ReportDesignName;
                            reportModel.ReportOnly = ReportOnly;
                            reportModel.StartDate = model.PeriodStartDate.Value;
                            reportModel.SystemContext = SystemContext;
                            reportModel.SystemDate = SystemDate;
                            reportModel.TargetCompanyContext = TargetCompanyContext;
                            reportModel.TransferImageSummary = NominalOptions.TransferImageSummary;

                            // Only the first section written in this run gets Overwrite when the
                            // file already existed. Later sections leave Overwrite at its default.
                            if (reportFileExists && !reportFileOverwritten)
                            {
                                reportModel.Overwrite = true;
                                reportFileOverwritten = true;
                            }

                            publishingManager.GenerateCashbookReport(reportModel);

                            reportModel = null;
                        }
                    }
                }

                ProcessProgressMessage.MessageText2 = $"Processing Cashbook Transfer";
                ProcessProgressMessage.Bar2Current = 0;
                ProcessProgressMessage.Bar2Max = totalTransTransactions;
                // Both operands are integers, so the fraction is dropped before the conversion to
                // decimal. Example: 1250 rows give 12.
                decimal Bar1Max = totalTransTransactions / UpdateProgressMinCount;

                // The first bar's maximum is set only on a direct run; when another process is the
                // caller it is left unchanged.
                if (string.IsNullOrWhiteSpace(CalledByProcessName))
                {
                    ProcessProgressMessage.Bar1Max = (int)Math.Round(Bar1Max);
                }

                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, suppressProgressUpdates: false);

                // Only unblocked periods are posted. Each period with rows gets its own summary
                // model, journal number and memo.
                foreach (OpaEnabledNclnddModel model in anomalOpaPeriods.Where(x => !x.IsPeriodBlocked))
                {
                    ProcessProgressMessage.MessageText2 = $"Processing Cashbook Transfer ({model.CurrentPeriod} / {model.CurrentYear})";
                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, suppressProgressUpdates: false);

                    List<CashbookNominalTransfer> filteredTrans = new List<CashbookNominalTransfer>();

                    if (!string.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
                    {
                        filteredTrans = anomlTransfers
                        .Where(n => n.NominalLedgerPostingDate <= model.PeriodEndDate) // No period restrictions
                        .OrderBy(o => o.NominalAccountCode)
                        .ThenBy(o => o.CostCentreCode)
                        .ToList();
                    }
                    else
                    {
                        filteredTrans = anomlTransfers
                        .Where(n => n.NominalLedgerPostingDate >= model.PeriodStartDate && n.NominalLedgerPostingDate <= model.PeriodEndDate) // Restricted by period
                        .OrderBy(o => o.NominalAccountCode)
                        .ThenBy(o => o.CostCentreCode)
                        .ToList();
                    }

                    if (filteredTrans.Count > 0)
                    {
                        // get a summary of accounts to post to nominal.
                        List<NominalSummaryAccountModel> lstSummaryAccountModel = BuildSummaryAccountModel(lstNominalAccountModel, filteredTrans);
                        // The summary model is built per period from that period's sorted rows, so
                        // a summary account is posted once per journal.
                        DateTime transferDate = SystemDate;

                        // Check if we are in a different year/period to current nominal calendar detail.
                        if (model.CurrentYear != NominalOptions.Year || model.CurrentPeriod != NominalOptions.PeriodNumber)
                        {
                            // Example: with options period 5, rows in period 3 are dated at period
                            // 3's end instead of SystemDate.
                            transferDate = (DateTime)model.PeriodEndDate;
                        }

                        // Stays at DefaultJournalNumber in report-only runs, and that is the
                        // number shown on the report.
                        int journalId = DefaultJournalNumber;

                        if (!ReportOnly)
                        {
                            // Security Lock
                            if (!ExclusiveOnly)
                            {
                                // Locks this period's rows and their nominal records. The out
                                // parameters overwrite the lock-list fields, and the matching
                                // unlock after the loop uses them.
                                NominalRecordLock(filteredTrans, lstNominalAccountModel, out lstRecordLockNominalAccount, out lstRecordLockNominalType, out lstRecordLockNominalSubType, out lstRecordLockNominalHistory);
                            }

                            // A new journal number is drawn, and recorded for the notification,
                            // only when rows are really posted.
                            journalId = (int)GetNextJournalId(TargetCompanyContext, true);

                            _reportJournalsList.Add(journalId);
                            // Create JournalMemo
                            UpdateNominalJournalMemo(journalId);

                            int totalTransProccess = 0;
                            int currentProgress = 0;
                            // This local hides the static field of the same name. It is 0 for 100
                            // rows or fewer, which turns off intermediate first-bar updates, and
                            // 500 above that.
                            decimal UpdateProgressAfter = 0;

                            if (filteredTrans.Count > UpdateProgressMinCount)
                            {
                                UpdateProgressAfter = UpdateProgressMinCount * 5;
                            }

                            foreach (var item in filteredTrans)
                            {
                                totalTransProccess++;
                                ProcessProgressMessage.Bar2Current = totalTransProccess;

                                // The inputs to this flag are the same for every row in the loop:
                                // this period and year against the options period and year.
                                int opaTransactionPeriod = TransferUtil.GetOpaPostingPeriodFlag(model.CurrentYear, model.CurrentPeriod, NominalOptions.Year, NominalOptions.PeriodNumber);

                                // These three values reach ProcessCashbookTransfer by position as
                                // its postingToCurrentYear, postingToCurrentPeriod and
                                // postingToPreviousPeriod parameters. They are: year equality,
                                // period equality, and whether the options period number is
                                // greater than this period's.
                                bool postingToPreviousYear = NominalOptions.Year == model.CurrentYear;
                                bool postingToCurrentPeriod = NominalOptions.PeriodNumber == model.CurrentPeriod;
                                bool postingToCurrentYear = NominalOptions.PeriodNumber > model.CurrentPeriod;

                                ProcessCashbookTransfer(item, journalId, lstNominalAccountModel, transferDate, lstSummaryAccountModel, lstRedistributePercentage, lstAccountingPosting, postingToPreviousYear, postingToCurrentPeriod, postingToCurrentYear, model.CurrentPeriod, model.CurrentYear, opaTransactionPeriod);

                                if (UpdateProgressAfter > 0)
                                {
                                    // Example: 1250 rows send first-bar updates at rows 500, 1000
                                    // and 1250, leaving Bar1Current at 3.
                                    if ((totalTransProccess % UpdateProgressAfter) == 0 || totalTransProccess == filteredTrans.Count) // first check is for another 500 count, second is so the bar hits 100%
                                    {
                                        currentProgress++;
                                        ProcessProgressMessage.Bar1Current = currentProgress;
                                        DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, suppressProgressUpdates: false);
                                    }
                                }
                            }

                            totalTransProccess = 0;

                            // Unlocking uses the same filtered rows that were locked, so each
                            // period releases its locks before the next period takes its own.
                            if (!ExclusiveOnly)
                            {
                                // Release Locks
                                NominalRecordUnlock(filteredTrans, lstRecordLockNominalAccount, lstRecordLockNominalType, lstRecordLockNominalSubType, lstRecordLockNominalHistory);
                            }
                        }

                        // Each posted period adds its report section with the real journal number.
                        // StartDate falls back to the current period's start for real-time
                        // periods, which have no start date.
                        if (_doGenerateReport)
                        {
                            GenerateCashbookReportModel reportModel = new GenerateCashbookReportModel();

                            reportModel.CashbookReportRecords = filteredTrans;
                            reportModel.FileName = reportFileName;
                            reportModel.EndDate = model.PeriodEndDate.Value;
                            reportModel.InputBy = InputBy;
                            reportModel.IsPeriodBlocked = false;
                            reportModel.JournalNumber = journalId;
                            reportModel.OpaInUse = OpaInUse;
                            reportModel.PeriodDescription = model.PeriodDescription;
                            reportModel.PeriodNumber = model.CurrentPeriod;
                            reportModel.PeriodYear = model.CurrentYear;
                            reportModel.ReportDesignName = ReportDesignName;
                            reportModel.ReportOnly = ReportOnly;
                            reportModel.StartDate = model.PeriodStartDate ?? NominalCurrentPeriodModel.PeriodStartDate.Value;
                            reportModel.SystemContext = SystemContext;
                            reportModel.SystemDate = SystemDate;
                            reportModel.TargetCompanyContext = TargetCompanyContext;
                            reportModel.TransferImageSummary = NominalOptions.TransferImageSummary;

                            if (reportFileExists && !reportFileOverwritten)
                            {
                                reportModel.Overwrite = true;
                                reportFileOverwritten = true;
                            }

                            // One failed section cancels zpool creation and sending for the whole
                            // run. Later periods still post and generate their sections.
                            if (!publishingManager.GenerateCashbookReport(reportModel))
                            {
                                doCreateZpool = false;
                                doSendToClient = false;
                            }

                            _reportNameForNotification = publishingManager.ReportFileName;

                            reportModel = null;
                        }
                    }
                }

                // Runs once, after every period has been posted and reported. reportFileExists
                // tells CreateZpoolRecord whether the file was already there.
                if (doCreateZpool)
                {
                    publishingManager.CreateZpoolRecord(this.TargetCompanyContext, reportFileExists);
                }

                if (doSendToClient)
                {
                    publishingManager.SendReportToClient();
                }
            }
            else
            {
                string msg = $"No Transfer details found";
                ProcessResult.MessageText = msg;
            }

            publishingManager = null;

            LogTrace($"Finished ProcessOpaEnabled().");
        }

        /// <summary>
        /// Posts rows when OPA is off. Every qualifying row goes into one journal for the options
        /// period and year, dated SystemDate, followed by one report section. Rows are filtered on
        /// their Date, not their posting date, and sorted by account and cost centre as
        /// BuildSummaryAccountModel needs. Zpool creation and sending depend on that single report
        /// being generated.
        /// </summary>
        protected virtual void ProcessOpaDisabled(List<CashbookNominalTransfer> anomlTransfers, List<NominalAccountModel> lstNominalAccountModel, List<NominalAccountModel> lstRedistributePercentage)
        {
            LogTrace($"Starting ProcessOpaDisabled().");

            PublishingManager publishingManager = GetPublisherManager();
            publishingManager.SetupPublisher();

            this._doGenerateReport = publishingManager.DoGenerateReport;
            bool doCreateZpool = publishingManager.DoCreateZpool;
            bool doSendToClient = publishingManager.DoSendToClient;
            string reportFileName = publishingManager.ReportFileNameWithPath;
            var friendlyFileDescription = publishingManager.ReportFileName;

            bool reportFileExists = false;
            bool reportFileOverwritten = false;

            if (_doGenerateReport)
            {
                // Determine if we are creating a new file or appending to an existing one.
                reportFileExists = publishingManager.ReportFileExists(reportFileName);
            }

            // A Nominal Year End caller takes rows dated up to the day before the current period
            // starts. Any other caller takes rows up to the current period's end. Rows dated later
            // are left for a later run.
            if (CalledByProcessName == "Nominal Year End")
            {
                anomlTransfers = anomlTransfers
                                 .Where(ax => ax.Date <= NominalCurrentPeriodModel.PeriodStartDate.Value.AddDays(-1)) // No period restrictions
                                 .OrderBy(o => o.NominalAccountCode)
                                 .ThenBy(o => o.CostCentreCode)
                                 .ToList();
            }
            else
            {
                anomlTransfers = anomlTransfers
                                .Where(ax => ax.Date <= NominalCurrentPeriodModel.PeriodEndDate) // No period restrictions
                                .OrderBy(o => o.NominalAccountCode)
                                .ThenBy(o => o.CostCentreCode)
                                .ToList();
            }

            if (anomlTransfers.Count > 0)
            {
                DateTime transferDate = SystemDate;
                int journalId = DefaultJournalNumber;

                if (!ReportOnly)
                {
                    // Security Lock
                    if (!ExclusiveOnly)
                    {
                        NominalRecordLock(anomlTransfers, lstNominalAccountModel, out lstRecordLockNominalAccount, out lstRecordLockNominalType, out lstRecordLockNominalSubType, out lstRecordLockNominalHistory);
                    }

                    // The lock, journal number, memo and summary model are all prepared before the
                    // first row is posted.
                    journalId = (int)GetNextJournalId(TargetCompanyContext, true);

                    _reportJournalsList.Add(journalId);
                    // Create JournalMemo
                    UpdateNominalJournalMemo(journalId);
                    // get a summary of accounts to post to nominal.
                    List<NominalSummaryAccountModel> lstSummaryAccountModel = BuildSummaryAccountModel(lstNominalAccountModel, anomlTransfers);

                    // Shared by every row of the journal, so each combination of account, cost
                    // centre, period and year reuses one posting id across redistributions.
                    List<AccountCostCentrePostingModel> lstAccountingPosting = new List<AccountCostCentrePostingModel>();

                    // Update the progress bar
                    ProcessProgressMessage.MessageText2 = $"Processing Cashbook Transfer";
                    ProcessProgressMessage.Bar2Current = 0;
                    ProcessProgressMessage.Bar2Max = anomlTransfers.Count;
                    // Integer division again. Example: 250 rows give 2.
                    decimal progressBar1Max = anomlTransfers.Count / UpdateProgressMinCount;

                    if (string.IsNullOrWhiteSpace(CalledByProcessName))
                    {
                        ProcessProgressMessage.Bar1Max = (int)Math.Round(progressBar1Max);
                    }

                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, suppressProgressUpdates: false);

                    int currentTransProccess = 0;
                    int currentProgress = 0;
                    decimal UpdateProgressAfter = 0;

                    if (anomlTransfers.Count > UpdateProgressMinCount)
                    {
                        UpdateProgressAfter = UpdateProgressMinCount * 5;
                    }

                    foreach (CashbookNominalTransfer item in anomlTransfers)
                    {
                        currentTransProccess++;
                        ProcessProgressMessage.Bar2Current = currentTransProccess;

                        // Without OPA every row is treated as current period and year. By position
                        // these become the callee's postingToCurrentYear true,
                        // postingToCurrentPeriod true and postingToPreviousPeriod false, and
                        // periodPostingFlag keeps its default of 0.
                        bool postingToPreviousYear = true;
                        bool postingToCurrentPeriod = true;
                        bool postingToCurrentYear = false;

                        ProcessCashbookTransfer(item, journalId, lstNominalAccountModel, transferDate, lstSummaryAccountModel, lstRedistributePercentage, lstAccountingPosting, postingToPreviousYear, postingToCurrentPeriod, postingToCurrentYear, NominalOptions.PeriodNumber, NominalOptions.Year);

                        if (UpdateProgressAfter > 0)
                        {
                            if ((currentTransProccess % UpdateProgressAfter) == 0 || currentTransProccess == anomlTransfers.Count) // first check is for another 500 count, second is so the bar hits 100%
                            {
                                currentProgress++;
                                ProcessProgressMessage.Bar1Current = currentProgress;
                                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, suppressProgressUpdates: false);
                            }
                        }
                    }

                    currentTransProccess = 0;

                    if (!ExclusiveOnly)
                    {
                        // Release Locks
                        NominalRecordUnlock(anomlTransfers, lstRecordLockNominalAccount, lstRecordLockNominalType, lstRecordLockNominalSubType, lstRecordLockNominalHistory);
                    }
                }

                // The report is produced even in report-only runs. In that case it shows
                // DefaultJournalNumber, because no journal was allocated.
                if (_doGenerateReport)
                {
                    GenerateCashbookReportModel reportModel = new GenerateCashbookReportModel();

                    reportModel.CashbookReportRecords = anomlTransfers;
                    reportModel.FileName = reportFileName;
                    reportModel.EndDate = NominalCurrentPeriodModel.PeriodEndDate.Value;
                    reportModel.InputBy = InputBy;
                    reportModel.IsPeriodBlocked = false;
                    reportModel.JournalNumber = journalId;
                    reportModel.OpaInUse = OpaInUse;
                    reportModel.PeriodDescription = string.Empty;
                    reportModel.PeriodNumber = NominalOptions.PeriodNumber;
                    reportModel.PeriodYear = NominalOptions.Year;
                    reportModel.ReportDesignName = ReportDesignName;
                    reportModel.ReportOnly = ReportOnly;
                    reportModel.StartDate = NominalCurrentPeriodModel.PeriodStartDate.Value;
                    reportModel.SystemContext = SystemContext;
                    reportModel.SystemDate = SystemDate;
                    reportModel.TargetCompanyContext = TargetCompanyContext;
                    reportModel.TransferImageSummary = NominalOptions.TransferImageSummary;

                    if (reportFileExists && !reportFileOverwritten)
                    {
                        reportModel.Overwrite = true;
                        reportFileOverwritten = true;
                    }

                    bool reportGenerated = publishingManager.GenerateCashbookReport(reportModel);

                    _reportNameForNotification = publishingManager.ReportFileName;

                    reportModel = null;

                    // Zpool creation and sending both require the report to have been generated,
                    // on top of the publisher's own settings.
                    if (reportGenerated && doCreateZpool)
                    {
                        publishingManager.CreateZpoolRecord(this.TargetCompanyContext, reportFileExists);
                    }

                    if (reportGenerated && doSendToClient)
                    {
                        publishingManager.SendReportToClient();
                    }
                }
            }
            else
            {
                string msg = $"No Transfer details found";
                ProcessResult.MessageText = msg;
            }

            publishingManager = null;

            LogTrace($"Finished ProcessOpaDisabled().");
        }
        #endregion

        #region Specialist Methods
        /// <summary>
        /// Groups the rows of summary accounts, as decided by IsSummaryAccount, into one model per
        /// account code, with a detail per row and running totals. A new group starts only when the
        /// account code differs from the last summary row seen, so the rows must be sorted by
        /// account code, as every caller does. Example: sorted rows of 10, 20 and -5 for one
        /// summary account give one model with TotalValue 25 and three details. Rows of other
        /// accounts are skipped.
        /// </summary>
        protected virtual List<NominalSummaryAccountModel> BuildSummaryAccountModel(List<NominalAccountModel> lstNominalAccountModel, List<CashbookNominalTransfer> anomlFilteredList)
        {
            List<NominalSummaryAccountModel> anomlSummaryAccounts = new List<NominalSummaryAccountModel>();
            string lastSumAccount = string.Empty;

            foreach (CashbookNominalTransfer cashbook in anomlFilteredList)
            {
                if (IsSummaryAccount(cashbook.NominalAccountCode, cashbook.CostCentreCode, lstNominalAccountModel))
                {
                    if (lastSumAccount != cashbook.NominalAccountCode)
                    {
                        lastSumAccount = cashbook.NominalAccountCode;

                        var sumModel = new NominalSummaryAccountModel();

                        sumModel.NominalDetailModels = new List<NominalDetailModel>();

                        NominalDetailModel detail = new NominalDetailModel();
                        detail.AccountCode = cashbook.NominalAccountCode;
                        detail.CostCentreCode = cashbook.CostCentreCode;
                        detail.TransferValue = cashbook.Value;
                        detail.TransferForeignValue = cashbook.ForeignValue;

                        // TotalForeignValue is seeded only when the first row has a currency code.
                        // With a blank code the detail's foreign fields are zeroed, and the total
                        // keeps the value the new model starts with.
                        if (cashbook.CurrencyCode.Trim() != string.Empty)
                        {
                            detail.ExchangeRate = cashbook.ExchangeRate;
                            detail.FcDecimalPlaces = cashbook.ForeignCurrencyDecimalPlaces;
                            detail.FcMultiply = cashbook.ForeignCurrencyMultiply;
                            detail.ForeignValue = cashbook.ForeignValue;
                            detail.CurrencyCode = cashbook.CurrencyCode;

                            sumModel.TotalForeignValue = cashbook.ForeignValue;
                        }
                        else
                        {
                            detail.ExchangeRate = 0;
                            detail.FcDecimalPlaces = 0;
                            detail.FcMultiply = false;
                            detail.TransferForeignValue = 0;
                            detail.CurrencyCode = string.Empty;
                        }

                        // The row's Reference goes into the detail's Comment and the row's Comment
                        // into TransactionReference. HandleSummaryAccounts passes them on in those
                        // same positions.
                        detail.Comment = cashbook.Reference;
                        detail.TransactionReference = cashbook.Comment;
                        detail.PostType = cashbook.Source;

                        sumModel.NominalDetailModels.Add(detail);

                        sumModel.AccountCode = cashbook.NominalAccountCode;

                        sumModel.CostCentreCode = cashbook.CostCentreCode;

                        sumModel.IsPostedToNominal = false;
                        sumModel.TotalValue = cashbook.Value;

                        anomlSummaryAccounts.Add(sumModel);
                    }
                    else
                    {
                        // Looked up by account code only. The group's CostCentreCode therefore
                        // stays that of its first row, while later rows may carry other cost
                        // centres in their details.
                        NominalSummaryAccountModel sumModel = anomlSummaryAccounts.Where(n => n.AccountCode == cashbook.NominalAccountCode).FirstOrDefault();

                        // Foreign values are added to the total whatever the row's currency. For a
                        // blank currency only the detail's own foreign fields are zeroed.
                        sumModel.TotalValue += cashbook.Value;
                        sumModel.TotalForeignValue += cashbook.ForeignValue;

                        NominalDetailModel detail = new NominalDetailModel();

                        detail.AccountCode = cashbook.NominalAccountCode;
                        detail.CostCentreCode = cashbook.CostCentreCode;
                        detail.TransferValue = cashbook.Value;
                        detail.TransferForeignValue = cashbook.ForeignValue;
                        detail.Comment = cashbook.Reference;
                        detail.TransactionReference = cashbook.Comment;
                        detail.PostType = cashbook.Source;

                        if (cashbook.CurrencyCode.Trim() != string.Empty)
                        {
                            detail.ExchangeRate = cashbook.ExchangeRate;
                            detail.FcDecimalPlaces = cashbook.ForeignCurrencyDecimalPlaces;
                            detail.FcMultiply = cashbook.ForeignCurrencyMultiply;
                            detail.ForeignValue = cashbook.ForeignValue;
                            detail.CurrencyCode = cashbook.CurrencyCode;
                        }
                        else
                        {
                            detail.ExchangeRate = 0;
                            detail.FcDecimalPlaces = 0;
                            detail.FcMultiply = false;
                            detail.TransferForeignValue = 0;
                            detail.CurrencyCode = string.Empty;
                        }

                        sumModel.NominalDetailModels.Add(detail);
                    }
                }
            }

            return anomlSummaryAccounts;
        }

        /// <summary>
        /// Returns a single period copied from NominalCurrentPeriodModel, with only period, year
        /// and end date filled. The missing start date is why real-time filters have no lower bound
        /// and the report start date falls back to the current period's start. IsPeriodBlocked
        /// keeps its default of false, so the period is posted.
        /// </summary>
        protected virtual List<OpaEnabledNclnddModel> BuildRealTimeUpdateOpaEnabledModel()
        {
            LogTrace($"Starting BuildRealTimeUpdateOpaEnabledModel().");

            List<OpaEnabledNclnddModel> anomalOpaPeriods = new List<OpaEnabledNclnddModel>();

            OpaEnabledNclnddModel currentPeriod = new OpaEnabledNclnddModel();

            currentPeriod.CurrentPeriod = NominalCurrentPeriodModel.CurrentPeriod;
            currentPeriod.CurrentYear = NominalCurrentPeriodModel.CurrentYear;
            currentPeriod.PeriodEndDate = NominalCurrentPeriodModel.PeriodEndDate;

            anomalOpaPeriods.Add(currentPeriod);

            LogTrace($"Finished BuildRealTimeUpdateOpaEnabledModel().");

            return anomalOpaPeriods;
        }

        /// <summary>
        /// Writes the transaction detail lines behind a summary posting, one per detail, numbered
        /// from 1, with transfer type A. For a redistribution account, each detail is split by the
        /// percentage of every distribution row with the same account code. Otherwise each detail
        /// is written at its own value under the postingId passed in. Foreign values are passed
        /// negated.
        /// </summary>
        protected virtual void HandleSummaryAccounts(NominalSummaryAccountModel summaryAccount, bool isRedistributeAccount, List<NominalAccountModel> redisAccount, List<AccountCostCentrePostingModel> lstAccountingPosting, string account, string nominalDept, string nominalProject, DateTime transferDate,
                                                     string accountSubType, string accountType, string sourceCompany, decimal period, decimal year, int journalId, int periodPost, string postingId)
        {
            LogTrace($"Starting HandleSummaryAccounts().");

            if (isRedistributeAccount)
            {
                // The counter moves per detail, not per split, so all splits of one detail share a
                // line number.
                var cntr = 1;

                foreach (var sumAccountDetail in summaryAccount.NominalDetailModels)
                {
                    foreach (var nominalDistributeAccount in redisAccount)
                    {
                        if (sumAccountDetail.AccountCode == nominalDistributeAccount.AccountCode)
                        {
                            // Looks up or creates a posting id for the account, cost centre,
                            // period and year in the shared list, so all lines to one combination
                            // in this journal share an id. New ids are an underscore followed by
                            // DipUtil.GetUniqueString(9).
                            var accountCostCentre = lstAccountingPosting
                                                    .Where(x => x.AccountCode == nominalDistributeAccount.AccountCode
                                                        && x.CostCentre == nominalDistributeAccount.CostCentreCode
                                                        && x.Period == period
                                                        && x.Year == year).FirstOrDefault();

                            if (accountCostCentre != null)
                            {
                                postingId = accountCostCentre.PostingId;
                            }
                            else
                            {
                                postingId = $"_{DipUtil.GetUniqueString(9)}";

                                accountCostCentre = new AccountCostCentrePostingModel();
                                accountCostCentre.AccountCode = nominalDistributeAccount.AccountCode;
                                accountCostCentre.CostCentre = nominalDistributeAccount.CostCentreCode;
                                accountCostCentre.Period = period;
                                accountCostCentre.Year = year;
                                accountCostCentre.PostingId = postingId;

                                lstAccountingPosting.Add(accountCostCentre);
                            }

                            // Example: a detail of -50.10 at 25 percent gives -12.525, which is
                            // rounded away from zero to -12.53.
                            decimal sumAccountValue = Math.Round(sumAccountDetail.TransferValue * nominalDistributeAccount.Percentage / 100, 2, MidpointRounding.AwayFromZero);
                            decimal sumAccountForeignValue = Math.Round(sumAccountDetail.TransferForeignValue * nominalDistributeAccount.Percentage / 100, 2, MidpointRounding.AwayFromZero);

                            // The reference is the detail's TransactionReference cut by
                            // TakeLeft(33), followed by ' *Dist*'.
                            string sumTransRef = $"{sumAccountDetail.TransactionReference.TakeLeft(33)} *Dist*";

                            decimal foreignCurrencyExchangeRate = 0;
                            decimal foreignCurrencyValue = 0;
                            decimal foreignCurrencyDecimals = 0;
                            bool foreignCurrencyMultiply = false;

                            if (sumAccountDetail.CurrencyCode.Trim() != string.Empty)
                            {
                                foreignCurrencyDecimals = sumAccountDetail.FcDecimalPlaces;
                                foreignCurrencyMultiply = sumAccountDetail.FcMultiply;

                                // Both amounts are brought to a common scale before the EX call:
                                // the funds are multiplied by 100, and the foreign value by 10 to
                                // the power of 2 minus the currency's decimal places. Example: 0
                                // decimal places multiplies the foreign value by 100, 2 by 1, and
                                // 3 by 0.1.
                                decimal cbEFundsToUse = sumAccountValue * 100;
                                decimal cbEReceiptDecPower = (sumAccountForeignValue * (decimal)Math.Pow(10, 2 - (int)foreignCurrencyDecimals));

                                foreignCurrencyExchangeRate = CurrencyHandler.sqg_emufunc_n(null, CurrencyHandlerAction.EX, cbEFundsToUse, cbEReceiptDecPower, string.Empty);
                                foreignCurrencyValue = sumAccountForeignValue;
                            }

                            CreateNominalTransactionDetail(TargetCompanyContext, period, year, periodPost, journalId, cntr, account, nominalDistributeAccount.CostCentreCode, sumAccountDetail.PostType, sumAccountValue, sumTransRef, sumAccountDetail.Comment, sumAccountDetail.CurrencyCode, -foreignCurrencyValue, foreignCurrencyExchangeRate, foreignCurrencyMultiply, foreignCurrencyDecimals, sourceCompany, nominalProject, nominalDept, postingId, transferDate, accountSubType, accountType, string.Empty, "A", InputBy, false, false, false, 0, 0, false, string.Empty, false, false);
                        }
                    }

                    cntr++;
                }
            }
            else
            {
                var cntr = 1;

                foreach (var sumAccountDetail in summaryAccount.NominalDetailModels)
                {
                    CreateNominalTransactionDetail(TargetCompanyContext, period, year, periodPost, journalId, cntr, account, sumAccountDetail.CostCentreCode, sumAccountDetail.PostType, sumAccountDetail.TransferValue, sumAccountDetail.TransactionReference, sumAccountDetail.Comment, sumAccountDetail.CurrencyCode, -sumAccountDetail.ForeignValue, sumAccountDetail.ExchangeRate, sumAccountDetail.FcMultiply, sumAccountDetail.FcDecimalPlaces, sourceCompany, nominalProject, nominalDept, postingId, transferDate, accountSubType, accountType, string.Empty, "A", InputBy, false, false, false, 0, 0, false, string.Empty, false, false);

                    cntr++;
                }
            }

            LogTrace($"Finished HandleSummaryAccounts().");
        }

        /// <summary>
        /// Posts one cashbook row inside its own transaction scope. If an exception skips Complete,
        /// disposing the scope rolls back the enlisted work. The account is resolved first, and
        /// then one of three cases applies. A later row of an already posted summary account is
        /// only flagged. A redistribution account is split by percentage. Any other account gets
        /// one posting. The three boolean flags arrive from callers by position.
        /// </summary>
        protected virtual void ProcessCashbookTransfer(CashbookNominalTransfer cashbook, int journalId, List<NominalAccountModel> lstNominalAccountModel, DateTime transferDate, List<NominalSummaryAccountModel> summaryModel, List<NominalAccountModel> lstRedistributePercentage, List<AccountCostCentrePostingModel> lstAccountingPosting, bool postingToCurrentYear, bool postingToCurrentPeriod, bool postingToPreviousPeriod, decimal periodToUse, decimal yearToUse, int periodPostingFlag = 0)
        {
            // The scope allows 1000 minutes for one row's work.
            using (TransactionScope transactionScope = CreateTransactionScope(TimeSpan.FromMinutes(1000)))
            {
                string account = string.Empty;
                string accountCostCentre = string.Empty;

                // Unknown account and cost centre pairs come back as a suspense account with an
                // empty cost centre, and everything below works on the resolved values.
                CheckAccountExists(cashbook.NominalAccountCode, cashbook.CostCentreCode, cashbook.Value, lstNominalAccountModel, NominalOptions, out account, out accountCostCentre);

                int postPeriod = 0;
                if (OpaInUse)
                {
                    // Only OPA runs turn the period flag into a posting period; otherwise
                    // postPeriod stays 0.
                    postPeriod = TransferUtil.GetPostingPeriod(periodPostingFlag);
                }

                decimal Ev78_Funds = cashbook.Value;
                decimal Ev78_FundsForeign = cashbook.ForeignValue;
                bool summaryFound = false;

                // Type, subtype and the account's foreign currency code are read for the resolved
                // account and cost centre. After a suspense substitution the cost centre is empty,
                // so these lookups use the suspense account with a blank cost centre.
                String Ev_DistSubType = lstNominalAccountModel.Where(a => a.AccountCode == account && a.CostCentreCode == accountCostCentre).Select(s => s.SubTypeCode).FirstOrDefault();
                String Ev_DistType = lstNominalAccountModel.Where(a => a.AccountCode == account && a.CostCentreCode == accountCostCentre).Select(s => s.TypeCode).FirstOrDefault();

                String Ev_Type = lstNominalAccountModel.Where(a => a.AccountCode == account && a.CostCentreCode == accountCostCentre).Select(s => s.ForeignCurrencyCode).FirstOrDefault();

                string reference = cashbook.Reference;
                string comment = cashbook.Comment;

                if (!string.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
                {
                    comment += RealTimeText;
                }

                String transCurrencyCode = cashbook.CurrencyCode;

                // The summary group is found by the resolved account code. A row moved to a
                // suspense account therefore matches only a group whose account code is that
                // suspense code.
                NominalSummaryAccountModel summaryAccount = summaryModel.Where(n => n.AccountCode == account).FirstOrDefault();
                var redistributeAcc = IsRedistributeAccount(account, lstRedistributePercentage);

                if (summaryAccount != null)
                {
                    // The first row of a summary account posts the whole total and marks the
                    // group. Later rows of that account in this journal are only flagged with the
                    // journal number. Example: rows of 10, 20 and -5 post 25 once, on the first
                    // row, followed by two flag-only updates.
                    if (summaryAccount.IsPostedToNominal == false)
                    {
                        Ev78_Funds = summaryAccount.TotalValue;
                        Ev78_FundsForeign = summaryAccount.TotalForeignValue;

                        // Outside real-time the summary posting gets no reference and TransferText
                        // as its comment. Real-time runs keep the row's reference and the comment
                        // with ' (RT)' appended.
                        if (!RealTimeUpdateInUse)
                        {
                            reference = string.Empty;
                            comment = TransferText;
                        }

                        summaryAccount.IsPostedToNominal = true;
                    }
                    else
                    {
                        UpdateNominalDone(cashbook.RecordId, journalId);
                        summaryFound = true;
                    }
                }

                if (!summaryFound)
                {
                    if (redistributeAcc)
                    {
                        // Holds every distribution row for the account, so the AccountCode check
                        // inside the loop is always true. Each share becomes a posting of its own.
                        var account1 = lstRedistributePercentage.Where(r => r.AccountCode == account).ToList();

                        if (summaryAccount != null)
                        {
                            HandleSummaryAccounts(summaryAccount, true, account1, lstAccountingPosting, account, cashbook.NominalDepartmentCode, cashbook.NominalProjectCode, transferDate, Ev_DistSubType, Ev_DistType, cashbook.SourceCompany, periodToUse, yearToUse, journalId, postPeriod, string.Empty);
                        }

                        foreach (var item in account1)
                        {
                            if (item.AccountCode == account)
                            {
                                string postingId = string.Empty;

                                var accountCostCentrePosting = lstAccountingPosting
                                                           .Where(x => x.AccountCode == item.AccountCode
                                                               && x.CostCentre == item.CostCentreCode
                                                               && x.Period == periodToUse
                                                               && x.Year == yearToUse).FirstOrDefault();

                                if (accountCostCentrePosting != null)
                                {
                                    postingId = accountCostCentrePosting.PostingId;
                                }
                                else
                                {
                                    postingId = $"_{DipUtil.GetUniqueString(9)}";

                                    accountCostCentrePosting = new AccountCostCentrePostingModel();
                                    accountCostCentrePosting.AccountCode = item.AccountCode;
                                    accountCostCentrePosting.CostCentre = item.CostCentreCode;
                                    accountCostCentrePosting.Period = periodToUse;
                                    accountCostCentrePosting.Year = yearToUse;
                                    accountCostCentrePosting.PostingId = postingId;

                                    lstAccountingPosting.Add(accountCostCentrePosting);
                                }

                                string Ev78_ExchangeCode = new string(' ', 10);

                                // Each share uses its distribution row's percentage. Example:
                                // 200.00 split 60 and 40 posts 120.00 and 80.00, while 100.00
                                // split into three rows of 33.33 percent posts 33.33 three times.
                                decimal Ev78_cbFunds = Math.Round((Ev78_Funds * item.Percentage) / 100, 2, MidpointRounding.AwayFromZero);

                                // The distributed transaction reference is built from the comment,
                                // while the posting's Comment field gets the row's reference and
                                // its Reference field gets ten spaces.
                                string Ev78_Trans_Ref_2 = $"{comment.TakeLeft(33)} *Dist*";

                                decimal cbeExchangeRate;
                                decimal foreignItemDecimals;
                                bool foreignItemMultiply;
                                decimal foreignItemValue;

                                if (transCurrencyCode.Trim() != String.Empty)
                                {
                                    foreignItemValue = Math.Round((Ev78_FundsForeign * item.Percentage) / 100, 2, MidpointRounding.AwayFromZero);
                                    decimal cbEFundsToUse = Ev78_cbFunds * 100;
                                    decimal cbEReceiptDecPower = (foreignItemValue * (decimal)Math.Pow(10, 2 - (int)cashbook.ForeignCurrencyDecimalPlaces));

                                    cbeExchangeRate = CurrencyHandler.sqg_emufunc_n(null, CurrencyHandlerAction.EX, cbEFundsToUse, cbEReceiptDecPower, string.Empty);
                                    foreignItemDecimals = cashbook.ForeignCurrencyDecimalPlaces;
                                    foreignItemMultiply = cashbook.ForeignCurrencyMultiply;
                                }
                                else
                                {
                                    cbeExchangeRate = 0;
                                    foreignItemDecimals = 0;
                                    foreignItemMultiply = false;
                                    foreignItemValue = 0;
                                }

                                // Credit follows the sign of the share: a negative amount counts
                                // as credit, zero and positive amounts as debit.
                                bool isCreditAccount = (System.Math.Sign(Ev78_cbFunds) == -1);
                                bool isForeignCurrency = false;

                                // A posting is flagged as foreign only when multi-currency is
                                // enabled, the row's currency code matches the account's foreign
                                // currency code, and the row's foreign value is not zero.
                                if (MultiCurrencyFeatureEnabled && transCurrencyCode.Trim() != string.Empty)
                                {
                                    isForeignCurrency = transCurrencyCode == Ev_Type && cashbook.ForeignValue != 0;
                                }

                                bool isForeignCreditAccount = false;

                                // With OPA the foreign credit sign comes from the funds in use,
                                // which on a first summary row is the group's foreign total.
                                // Without OPA it comes from the row's own foreign value.
                                if (OpaInUse)
                                {
                                    isForeignCreditAccount = (System.Math.Sign(Ev78_FundsForeign) == -1);
                                }
                                else
                                {
                                    isForeignCreditAccount = (System.Math.Sign(cashbook.ForeignValue) == -1);
                                }

                                NominalPostingModel postingModel = new NominalPostingModel();

                                postingModel.AccountCode = account;
                                postingModel.AccountSubTypeCode = item.SubTypeCode;
                                postingModel.AccountTypeCode = item.TypeCode;
                                postingModel.Comment = reference;
                                postingModel.CostCentreCode = item.CostCentreCode;
                                postingModel.CurrencyCode = transCurrencyCode;
                                postingModel.DistributeAccountTypeCode = Ev_DistType;
                                postingModel.DistributeAccountSubTypeCode = Ev_DistSubType;
                                postingModel.EntryDate = transferDate;
                                postingModel.ExchangeRate = cbeExchangeRate;
                                postingModel.ForeignCurrencyDecimals = foreignItemDecimals;
                                postingModel.ForeignCurrencyMultiply = foreignItemMultiply;
                                postingModel.ForeignValue = foreignItemValue;
                                postingModel.InputBy = InputBy;
                                postingModel.IsCreditAccount = isCreditAccount;
                                postingModel.IsForeignCreditAccount = isForeignCreditAccount;
                                postingModel.IsForeignCurrency = isForeignCurrency;
                                postingModel.IsPostingToCurrentPeriod = postingToCurrentPeriod;
                                postingModel.IsPostingToCurrentYear = postingToCurrentYear;
                                postingModel.IsPostingToPreviousPeriod = postingToPreviousPeriod;
                                postingModel.IsRedistribute = redistributeAcc;
                                postingModel.JournalId = journalId;
                                postingModel.LedgerTransactionType = cashbook.Source;
                                postingModel.NominalDepartmentCode = cashbook.NominalDepartmentCode;
                                postingModel.NominalProjectCode = cashbook.NominalProjectCode;
                                postingModel.OpaInUse = OpaInUse;
                                postingModel.PeriodPostFlag = periodPostingFlag;
                                postingModel.PostingId = postingId;
                                postingModel.PostToPeriod = postPeriod;
                                postingModel.Reference = Ev78_ExchangeCode;
                                postingModel.SourceCompany = cashbook.SourceCompany;
                                postingModel.TransactionPeriod = periodToUse;
                                postingModel.TransactionReference = Ev78_Trans_Ref_2;
                                postingModel.TransactionYear = yearToUse;
                                postingModel.TransferType = "A";
                                postingModel.TransferValue = Ev78_cbFunds;

                                CreateNominalTransaction(TargetCompanyContext, postingModel);

                                // Called for every share, so the same row is flagged once per
                                // distribution line, each time with the same journal number.
                                UpdateNominalDone(cashbook.RecordId, journalId);
                            }
                        }
                    }
                    else
                    {
                        // Base Account Nominal Detail
                        string postingId = $"_{DipUtil.GetUniqueString(9)}";

                        // The base posting gets a fresh posting id. For a summary account,
                        // HandleSummaryAccounts uses the same id for the summary's detail lines.
                        string Ev78_ExchangeCode = new string(' ', 10);

                        decimal foreignExchangeRate = 0;
                        decimal foreignValue = 0;
                        decimal foreignDecimals = 0;
                        bool foreignCurrencyMultiply = false;

                        if (summaryAccount != null)
                        {
                            HandleSummaryAccounts(summaryAccount, false, null, lstAccountingPosting, account, cashbook.NominalDepartmentCode, cashbook.NominalProjectCode, transferDate, Ev_DistSubType, Ev_DistType, cashbook.SourceCompany, periodToUse, yearToUse, journalId, postPeriod, postingId);

                            // Check if the summary details hold more than one currency.
                            if (summaryAccount.NominalDetailModels.Any(o => o.CurrencyCode != summaryAccount.NominalDetailModels[0].CurrencyCode)) 
                            {
                                // Mixed currencies: the summary posting carries no foreign data
                                // and a blank currency code.
                                foreignExchangeRate = 0;
                                foreignValue = 0;
                                foreignCurrencyMultiply = false;
                                foreignDecimals = 0;

                                transCurrencyCode = string.Empty;
                            }
                            else if (summaryAccount.NominalDetailModels[0].CurrencyCode.Trim() != String.Empty)
                            {
                                // Single non-blank currency: the rate is worked out from the
                                // totals with the same scaling as in the distributed case, using
                                // the current row's decimal places.
                                decimal cbEFundsToUse = Ev78_Funds * 100;
                                foreignDecimals = cashbook.ForeignCurrencyDecimalPlaces;
                                decimal cbEReceiptDecPower = (Ev78_FundsForeign * (decimal)Math.Pow(10, 2 - (int)foreignDecimals));

                                foreignExchangeRate = CurrencyHandler.sqg_emufunc_n(null, CurrencyHandlerAction.EX, cbEFundsToUse, cbEReceiptDecPower, string.Empty);
                                foreignCurrencyMultiply = cashbook.ForeignCurrencyMultiply;
                                foreignValue = Ev78_FundsForeign;
                            }
                        }
                        else if (transCurrencyCode.Trim() != String.Empty)
                        {
                            // A plain row keeps the exchange rate stored on it rather than
                            // computing a new one.
                            foreignExchangeRate = cashbook.ExchangeRate;
                            foreignDecimals = cashbook.ForeignCurrencyDecimalPlaces;
                            foreignCurrencyMultiply = cashbook.ForeignCurrencyMultiply;
                            foreignValue = Ev78_FundsForeign;
                        }
                        else
                        {
                            foreignExchangeRate = 0;
                            foreignDecimals = 0;
                            foreignCurrencyMultiply = false;
                            foreignValue = 0;
                        }

                        // Credit follows the sign of the amount posted, which on a first summary
                        // row is the group total. The foreign credit flag on this path always uses
                        // the row's own foreign value.
                        bool isCreditAccount = (System.Math.Sign(Ev78_Funds) == -1);
                        bool isForeignCurrency = false;

                        if (MultiCurrencyFeatureEnabled && transCurrencyCode.Trim() != string.Empty)
                        {
                            isForeignCurrency = transCurrencyCode == Ev_Type && cashbook.ForeignValue != 0;
                        }

                        bool isForeignCreditAccount = (System.Math.Sign(cashbook.ForeignValue) == -1);

                        NominalPostingModel postingModel = new NominalPostingModel();

                        postingModel.AccountCode = account;
                        postingModel.AccountSubTypeCode = Ev_DistSubType;
                        postingModel.AccountTypeCode = Ev_DistType;
                        postingModel.Comment = reference;
                        postingModel.CostCentreCode = accountCostCentre;
                        postingModel.CurrencyCode = transCurrencyCode;
                        postingModel.EntryDate = transferDate;
                        postingModel.ExchangeRate = foreignExchangeRate;
                        postingModel.ForeignCurrencyDecimals = foreignDecimals;
                        postingModel.ForeignCurrencyMultiply = foreignCurrencyMultiply;
                        postingModel.ForeignValue = foreignValue;
                        postingModel.InputBy = InputBy;
                        postingModel.IsCreditAccount = isCreditAccount;
                        postingModel.IsForeignCreditAccount = isForeignCreditAccount;
                        postingModel.IsForeignCurrency = isForeignCurrency;
                        postingModel.IsPostingToCurrentPeriod = postingToCurrentPeriod;
                        postingModel.IsPostingToCurrentYear = postingToCurrentYear;
                        postingModel.IsPostingToPreviousPeriod = postingToPreviousPeriod;
                        postingModel.IsRedistribute = redistributeAcc;
                        postingModel.JournalId = journalId;
                        postingModel.LedgerTransactionType = cashbook.Source;
                        postingModel.NominalDepartmentCode = cashbook.NominalDepartmentCode;
                        postingModel.NominalProjectCode = cashbook.NominalProjectCode;
                        postingModel.OpaInUse = OpaInUse;
                        postingModel.PeriodPostFlag = periodPostingFlag;
                        postingModel.PostingId = postingId;
                        postingModel.PostToPeriod = postPeriod;
                        postingModel.Reference = Ev78_ExchangeCode;
                        postingModel.SourceCompany = cashbook.SourceCompany;
                        postingModel.TransactionPeriod = periodToUse;
                        postingModel.TransactionReference = comment;
                        postingModel.TransactionYear = yearToUse;
                        postingModel.TransferType = "A";
                        postingModel.TransferValue = Ev78_Funds;

                        CreateNominalTransaction(TargetCompanyContext, postingModel);

                        UpdateNominalDone(cashbook.RecordId, journalId);
                    }
                }

                // Reached only when every step above has succeeded. Without it, disposing the
                // scope rolls the row's work back.
                transactionScope.Complete();
            }
        }

        #endregion

        #region Setup Methods
        /// <summary>
        /// Resets both bars and the texts, then sends the starting state at once, so the client
        /// sees the process begin before any parameter is read.
        /// </summary>
        protected virtual void SetupProcessProgressMessage()
        {
            ProcessProgressMessage = new IMS.ProgressMessage();
            ProcessProgressMessage.Bar1Current = 0;
            ProcessProgressMessage.Bar1Max = 0;
            ProcessProgressMessage.Failed = false;
            ProcessProgressMessage.MessageText1 = string.Empty;
            ProcessProgressMessage.MessageText2 = $"Starting {ProcessName}";
            ProcessProgressMessage.Ongoing = true;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.Success = false;

            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, suppressProgressUpdates: false);
        }

        /// <summary>
        /// Reads the named strings by case-insensitive name, taking the first match when a name
        /// repeats. OPAInUse, TargetCompanyId, TargetSystemId, IgnoreAdvanced, InputBy,
        /// FileSaveLocation, PublisherDescription and ReportDesignName are required and throw when
        /// missing or empty. SystemDate, ReportOnly, FileType, FileName, ClientFilePath and
        /// ExclusiveOnly are optional. bool.Parse accepts only true or false, in any letter case,
        /// and throws on anything else.
        /// </summary>
        private void SetParameters()
        {
            var opaInUse = MessageDetails.NamedStrings
                                .Where(x => x.ItemName.ToLower() == "OPAInUse".ToLower())
                                .Select(x => x.ItemValue)
                                .FirstOrDefault();
            if (string.IsNullOrEmpty(opaInUse))
            {
                throw new Exception($"OPAInUse was not provided.");
            }

            this.OpaInUse = bool.Parse(opaInUse);

            var systemDate = MessageDetails.NamedStrings
                                    .Where(x => x.ItemName.ToLower() == "SystemDate".ToLower())
                                    .Select(x => x.ItemValue)
                                    .FirstOrDefault();

            // A missing or invalid SystemDate quietly keeps the default of today's date.
            if (!string.IsNullOrEmpty(systemDate) && DipUtil.ValidateDate(systemDate))
            {
                SystemDate = DateTime.Parse(systemDate);
            }

            var targetCompanyId = MessageDetails.NamedStrings
                                    .Where(x => x.ItemName.ToLower() == nameof(TargetCompanyId).ToLower())
                                    .Select(x => x.ItemValue)
                                    .FirstOrDefault();
            if (string.IsNullOrEmpty(targetCompanyId))
            {
                throw new Exception($"{nameof(TargetCompanyId)} was not provided.");
            }

            TargetCompanyId = targetCompanyId;

            var targetSystemId = MessageDetails.NamedStrings
                                  .Where(x => x.ItemName.ToLower() == nameof(TargetSystemId).ToLower())
                                  .Select(x => x.ItemValue)
                                  .FirstOrDefault();
            if (string.IsNullOrEmpty(targetSystemId))
            {
                throw new Exception($"{nameof(TargetSystemId)} was not provided.");
            }

            // int.Parse throws on a non-numeric system id, which ends the run through the general
            // catch.
            TargetSystemId = int.Parse(targetSystemId);

            var ignoreAdvanced = MessageDetails.NamedStrings
                                    .Where(x => x.ItemName.ToLower() == nameof(IgnoreAdvanced).ToLower())
                                    .Select(x => x.ItemValue)
                                    .FirstOrDefault();
            if (string.IsNullOrEmpty(ignoreAdvanced))
            {
                throw new Exception($"{nameof(IgnoreAdvanced)} was not provided.");
            }

            IgnoreAdvanced = bool.Parse(ignoreAdvanced);

            var inputBy = MessageDetails.NamedStrings
                            .Where(x => x.ItemName.ToLower() == nameof(InputBy).ToLower())
                            .Select(x => x.ItemValue)
                            .FirstOrDefault();
            if (string.IsNullOrEmpty(inputBy))
            {
                throw new Exception($"{nameof(InputBy)} was not provided.");
            }

            InputBy = inputBy;

            var reportOnly = MessageDetails.NamedStrings
                            .Where(x => x.ItemName.ToLower() == nameof(ReportOnly).ToLower())
                            .Select(x => x.ItemValue)
                            .FirstOrDefault();
            if (!string.IsNullOrEmpty(reportOnly))
            {
                ReportOnly = bool.Parse(reportOnly);
            }

            var fileSaveLocation = MessageDetails.NamedStrings
                                    .Where(x => x.ItemName.ToLower() == nameof(FileSaveLocation).ToLower())
                                    .Select(x => x.ItemValue)
                                    .FirstOrDefault();

            if (string.IsNullOrEmpty(fileSaveLocation))
            {
                throw new Exception($"{nameof(FileSaveLocation)} was not provided.");
            }

            FileSaveLocation = fileSaveLocation;

            var fileType = MessageDetails.NamedStrings
                            .Where(x => x.ItemName.ToLower() == nameof(FileType).ToLower())
                            .Select(x => x.ItemValue)
                            .FirstOrDefault();

            if (string.IsNullOrEmpty(fileType))
            {
                // A missing FileType defaults to PDF; a missing FileName or ClientFilePath becomes
                // empty.
                FileType = "PDF";
            }
            else
            {
                FileType = fileType;
            }

            var fileName = MessageDetails.NamedStrings
                            .Where(x => x.ItemName.ToLower() == nameof(FileName).ToLower())
                            .Select(x => x.ItemValue)
                            .FirstOrDefault();

            if (string.IsNullOrEmpty(fileName))
            {
                FileName = string.Empty;
            }
            else
            {
                FileName = fileName;
            }

            var clientFilePath = MessageDetails.NamedStrings
                                    .Where(x => x.ItemName.ToLower() == nameof(ClientFilePath).ToLower())
                                    .Select(x => x.ItemValue)
                                    .FirstOrDefault();

            if (string.IsNullOrEmpty(clientFilePath))
            {
                ClientFilePath = string.Empty;
            }
            else
            {
                ClientFilePath = clientFilePath;
            }

            var publisherDescription = MessageDetails.NamedStrings
                                    .Where(x => x.ItemName.ToLower() == nameof(PublisherDescription).ToLower())
                                    .Select(x => x.ItemValue)
                                    .FirstOrDefault();

            if (string.IsNullOrEmpty(publisherDescription))
            {
                throw new Exception($"{nameof(PublisherDescription)} was not provided.");
            }

            PublisherDescription = publisherDescription;

            var reportDesignName = MessageDetails.NamedStrings
                                    .Where(x => x.ItemName.ToLower() == nameof(ReportDesignName).ToLower())
                                    .Select(x => x.ItemValue)
                                    .FirstOrDefault();

            if (string.IsNullOrEmpty(reportDesignName))
            {
                throw new Exception($"{nameof(ReportDesignName)} was not provided.");
            }

            ReportDesignName = reportDesignName;

            var exclusiveOnly = MessageDetails.NamedStrings
                                 .Where(x => x.ItemName.ToLower() == nameof(ExclusiveOnly).ToLower())
                                 .Select(x => x.ItemValue)
                                 .FirstOrDefault();
            if (!string.IsNullOrEmpty(exclusiveOnly))
            {
                ExclusiveOnly = bool.Parse(exclusiveOnly);
            }
            LogInfo($"Initialised {ProcessName} with parameters SystemDate = {SystemDate.ToShortDateString()}, TargetCompanyId = {TargetCompanyId}, TargetSystemId = {TargetSystemId}, SourceCompanyId = {SourceCompanyId}, OpaInUse = {OpaInUse}, IgnoreAdvanced = {IgnoreAdvanced}, ReportOnly = {ReportOnly}, InputBy = {InputBy}, FileSaveLocation = {FileSaveLocation}, FileType = {FileType}, FileName = {FileName}, ClientFilePath = {ClientFilePath}, PublisherDescription = {PublisherDescription}, ReportDesignName = {ReportDesignName}, ExclusiveOnly = {ExclusiveOnly}.");
        }

        /// <summary>
        /// Throws on the first failed check. The company and options checks raise
        /// DipValidationException, whose message reaches the client. The file checks raise plain
        /// exceptions, so the client sees only ClientExceptionText. The file checks apply only to
        /// direct runs.
        /// </summary>
        private void DoValidations()
        {
            LogTrace($"Starting DoValidations().");

            if (string.IsNullOrEmpty(TargetCompanyId))
            {
                throw new DipValidationException($"The Transfer cannot start because an analysis company has been not selected.");
            }

            if (NominalOptions is null)
            {
                throw new DipValidationException($"Set Options cannot be empty.");
            }

            if (!OpaInUse)
            {
                // Without OPA every posting is dated SystemDate, so that date must lie inside the
                // current nominal period.
                if (!ValidateSystemDateInCurrentNominalPeriod(SystemDate))
                {
                    throw new DipValidationException($"System date must be between " +
                        $"{NominalCurrentPeriodModel.PeriodStartDate.Value.ToString("dd/MM/yyyy")} and " +
                        $"{NominalCurrentPeriodModel.PeriodEndDate.Value.ToString("dd/MM/yyyy")}.");
                }
            }

            if (string.IsNullOrEmpty(CalledByProcessName))
            {
                // A name of exactly 40 characters passes; 41 characters fail.
                if (!string.IsNullOrEmpty(FileName) && FileName.Length > 40)
                {
                    throw new Exception($"Filename must be less than 40 chars.");
                }

                // The comparison is done in lower case, so values such as Server or BOTH are
                // accepted.
                if (!(new List<string> { "server", "client", "both", "none" }).Contains(FileSaveLocation.ToLower()))
                {
                    throw new Exception($"FileSaveLocation must be server, client, both, or none.");
                }

                if (ReportOnly)
                {
                    if (FileSaveLocation.ToLower() != "client")
                    {
                        throw new Exception($"FileSaveLocation must be client if ReportOnly is True.");
                    }
                }

                if (FileSaveLocation.ToLower() == "client")
                {
                    if (string.IsNullOrEmpty(ClientFilePath))
                    {
                        throw new Exception($"FileSaveLocation is client therefore ClientFilePath must be provided.");
                    }
                }
            }

            ProcessProgressMessage.MessageText2 = $"Validation Complete";
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, suppressProgressUpdates: false);

            LogTrace($"Finished DoValidations().");
        }


        /// <summary>
        /// These two flags control foreign-currency marking and real-time behaviour in the posting
        /// code of this class.
        /// </summary>
        private void SetSystemMandatory()
        {
            MultiCurrencyFeatureEnabled = IsMultiCurrencyBankAccountActivated();
            RealTimeUpdateInUse = IsRealTimeUpdateSwitchedOn();

        }

        /// <summary>
        /// Adds one memo record for a new journal while holding a lock on the memo table. It saves
        /// the record at once, detaches it and unlocks the table. A real-time run stores
        /// TransferText as a text image; other runs set BinaryImage and leave the text empty. A
        /// failed lock stops the run before any memo is written.
        /// </summary>
        private void UpdateNominalJournalMemo(int journalId)
        {
            LogTrace($"Starting UpdateNominalJournalMemo().");

            bool lockGainedSuccessfully = TargetCompanyContext.LockTables(TableLockingMode.Lock, new CompanyTables[] { CompanyTables.NominalJournalMemo });

            if (!lockGainedSuccessfully)
            {
                throw new Exception(string.Format("Unable to lock table {0}", CompanyTables.NominalJournalMemo));
            }

            NominalJournalMemo nominalMemo = TargetCompanyContext.GetNewNominalJournalMemo(initialiseRecordId: true, initialiseValues: true);

            nominalMemo.JournalNumber = (decimal)journalId;

            if (!string.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
            {
                nominalMemo.BinaryImage = false;
                nominalMemo.TextImage = TransferText;
            }
            else
            {
                nominalMemo.BinaryImage = true;
                nominalMemo.TextImage = string.Empty;
            }

            nominalMemo.JournalReportImage = string.Empty;
            nominalMemo.JournalMemo = JournalMemo;

            TargetCompanyContext.NominalJournalMemos.Add(nominalMemo);

            DipUtil.SaveChanges(TargetCompanyContext);
            // Detaching stops the long-lived context from keeping the memo in its change tracker.
            TargetCompanyContext.Entry(nominalMemo).State = System.Data.Entity.EntityState.Detached;

            nominalMemo = null;

            TargetCompanyContext.UnlockTables(new CompanyTables[] { CompanyTables.NominalJournalMemo });

            LogTrace($"Finished UpdateNominalJournalMemo().");
        }

        /// <summary>
        /// Returns the given account and cost centre unchanged when that pair is in the account
        /// list. Otherwise a negative value goes to the debtor suspense account and zero or
        /// positive to the creditor one, with the cost centre cleared. Example: an unknown account
        /// with -12.50 posts to DebtorSuspenceAccountCode, while 0 or 12.50 posts to
        /// CreditorSuspenceAccountCode.
        /// </summary>
        private void CheckAccountExists(string accountToCheck, string accountCostCentre, decimal value, List<NominalAccountModel> lstNominalAccountModel, NominalOptionsModel nominalParm, out string outAccount, out string outAccountCostCentre)
        {
            LogTrace($"Starting CheckAccountExists().");

            outAccount = accountToCheck;
            outAccountCostCentre = accountCostCentre;

            if (!lstNominalAccountModel.Any(n => n.AccountCode == accountToCheck && n.CostCentreCode == accountCostCentre))
            {
                //Account not found.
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

            LogTrace($"Finished CheckAccountExists().");
        }
        /// <summary>
        /// Reloads the row by RecordId through the tracked set and marks it Y with the journal
        /// number and a fresh modified time. Both fetch queries in StartProcessing skip rows marked
        /// Y on later runs.
        /// </summary>
        private void UpdateNominalDone(int recordId, int journalId)
        {
            LogTrace($"Starting UpdateNominalDone().");

            CashbookNominalTransfer anoml = TargetCompanyContext.CashbookNominalTransfers.Where(a => a.RecordId == recordId).FirstOrDefault();
            if (anoml != null)
            {
                anoml.Transferred = "Y";
                anoml.JournalNumber = (decimal)journalId;
                anoml.RecordLastModifiedDate = DateTime.Now;
            }
            // The save runs inside the transaction scope opened by ProcessCashbookTransfer, so the
            // flag commits or rolls back together with the row's postings.
            DipUtil.SaveChanges(TargetCompanyContext);
            TargetCompanyContext.Entry(anoml).State = System.Data.Entity.EntityState.Detached;
            anoml = null;

            LogTrace($"Finished UpdateNominalDone().");
        }
        /// <summary>
        /// Does nothing in report-only runs, or once Clean has disposed the context.
        /// </summary>
        private void UnlockAllTables()
        {
            if (!ReportOnly)
            {
                if (TargetCompanyContext != null)
                {
                    TargetCompanyContext.UnlockAllTables();
                }
            }
        }
        /// <summary>
        /// Builds a publisher from the current run settings, so it must be called after
        /// SetParameters. FileName becomes the publisher's ClientFileName, and the progress message
        /// object is shared with it rather than copied.
        /// </summary>
        private PublishingManager GetPublisherManager()
        {
            return new PublishingManager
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
                ReportDesignName = this.ReportDesignName,
            };
        }
        /// <summary>
        /// Creates the company context only when none exists. It uses TargetSystemId,
        /// TargetCompanyId and the request header's session and correlation ids, so RequestHeader
        /// must be set. A blank TargetCompanyId raises a validation error.
        /// </summary>
        private void SetTargetCompanyContext()
        {
            LogTrace($"Starting SetTargetCompanyContext().");

            if (TargetCompanyContext == null)
            {
                if (string.IsNullOrEmpty(TargetCompanyId))
                {
                    throw new DipValidationException($"TargetCompanyId must not be null or empty.");
                }

                TargetCompanyContext = DipUtil.GetCompanyContext(CoreObjects: CoreObjects, targetSystemId: TargetSystemId, targetCompanyCode: TargetCompanyId,
                                                                 userSessionId: RequestHeader.UserSessionId, correlationId: RequestHeader.CorrelationId,
                                                                 sourceProcessName: ProcessName);
            }

            LogTrace($"Finished SetTargetCompanyContext().");
        }
        #endregion

        #region Nominal Record Lock Methods
        /// <summary>
        /// Releases the record locks taken by NominalRecordLock: every row in the list first, then
        /// the collected account, type, subtype and history records. All four lists must be
        /// non-null, which NominalRecordLock ensures by creating them.
        /// </summary>
        private void NominalRecordUnlock(List<CashbookNominalTransfer> anomlTransfers, List<NominalAccount> lstRecordLockNominalAccount, List<NominalType> lstRecordLockNominalType, List<NominalSubType> lstRecordLockNominalSubType, List<NominalHistory> lstRecordLockNominalHistory)
        {
            if (anomlTransfers.Count > 0)
            {
                foreach (var anoml in anomlTransfers)
                {
                    LogTrace($"Unlocking {CompanyTables.CashbookNominalTransfer} record {anoml.RecordId}");
                    anoml.UnlockRecord();
                }
            }

            if (lstRecordLockNominalAccount.Count > 0)
            {
                foreach (var account in lstRecordLockNominalAccount)
                {
                    LogTrace($"Unlocking {CompanyTables.NominalAccount} record {account.RecordId}");
                    account.UnlockRecord();
                }
            }

            if (lstRecordLockNominalType.Count > 0)
            {
                foreach (var type in lstRecordLockNominalType)
                {
                    LogTrace($"Unlocking {CompanyTables.NominalType} record {type.RecordId}");
                    type.UnlockRecord();
                }
            }

            if (lstRecordLockNominalSubType.Count > 0)
            {
                foreach (var subtype in lstRecordLockNominalSubType)
                {
                    LogTrace($"Unlocking {CompanyTables.NominalSubType} record {subtype.RecordId}");
                    subtype.UnlockRecord();
                }
            }

            if (lstRecordLockNominalHistory.Count > 0)
            {
                foreach (var anomh in lstRecordLockNominalHistory)
                {
                    LogTrace($"Unlocking {CompanyTables.NominalHistory} record {anomh.RecordId}");
                    anomh.UnlockRecord();
                }
            }
        }

        /// <summary>
        /// Locks each row. For a row whose account and cost centre pair is in the account list and
        /// not yet locked, it also locks the NominalAccount record, every NominalType record with
        /// the account's type code, and every NominalSubType record with its type and subtype. It
        /// then locks the NominalHistory record for the options year and period that matches the
        /// row's department and project. A row whose pair is not in the list locks only itself. The
        /// first failed lock throws.
        /// </summary>
        private void NominalRecordLock(List<CashbookNominalTransfer> anomlTransfers, List<NominalAccountModel> lstNominalAccountModel, out List<NominalAccount> lstRecordLockNominalAccount, out List<NominalType> lstRecordLockNominalType, out List<NominalSubType> lstRecordLockNominalSubType, out List<NominalHistory> lstRecordLockNominalHistory)
        {
            LogTrace($"Starting NominalRecordLock().");

            string debtorSubTypeCode = lstNominalAccountModel.Where(a => a.AccountCode == NominalOptions.DebtorControlAccountCode).Select(s => s.SubTypeCode).FirstOrDefault();
            string debtorTypeCode = lstNominalAccountModel.Where(a => a.AccountCode == NominalOptions.DebtorControlAccountCode).Select(s => s.TypeCode).FirstOrDefault();

            lstRecordLockNominalAccount = new List<NominalAccount>();
            lstRecordLockNominalType = new List<NominalType>();
            lstRecordLockNominalSubType = new List<NominalSubType>();
            lstRecordLockNominalHistory = new List<NominalHistory>();

            foreach (CashbookNominalTransfer anoml in anomlTransfers)
            {
                if (!anoml.LockRecord())
                {
                    throw new Exception(string.Format("Unable to lock record id={0} on table={1}", anoml.RecordId, CompanyTables.CashbookNominalTransfer));
                }
                LogTrace(string.Format("Locked {0} record id={1}", CompanyTables.CashbookNominalTransfer, anoml.RecordId));

                var accountModel = lstNominalAccountModel.Where(x => x.AccountCode == anoml.NominalAccountCode && x.CostCentreCode == anoml.CostCentreCode).FirstOrDefault();

                if (accountModel != null)
                {
                    if (!lstRecordLockNominalAccount.Any(x => x.NominalAccountCode == accountModel.AccountCode && x.CostCentreCode == accountModel.CostCentreCode))
                    {
                        var accountToLock = TargetCompanyContext.NominalAccounts.AsNoTracking()
                                                .Where(n => n.NominalAccountCode == accountModel.AccountCode && n.CostCentreCode == accountModel.CostCentreCode).FirstOrDefault();

                        if (!accountToLock.LockRecord())
                        {
                            throw new Exception(string.Format("Unable to lock record id={0} on table={1}", accountToLock.RecordId, CompanyTables.NominalAccount));
                        }
                        LogTrace(string.Format("Locked {0} record id={1}", CompanyTables.NominalAccount, accountToLock.RecordId));

                        lstRecordLockNominalAccount.Add(accountToLock);

                        // Type and subtype are looked up by account code alone, taking the first
                        // match in the account list.
                        string lockedAccountTypeToLock = lstNominalAccountModel.Where(a => a.AccountCode == accountToLock.NominalAccountCode).Select(s => s.TypeCode).FirstOrDefault();
                        string lockedAccountSubTypeToLock = lstNominalAccountModel.Where(a => a.AccountCode == accountToLock.NominalAccountCode).Select(s => s.SubTypeCode).FirstOrDefault();

                        // A type code already locked earlier in this batch is not fetched again.
                        if (!lstRecordLockNominalType.Any(x => x.TypeCode == lockedAccountTypeToLock))
                        {
                            var typeToLock = TargetCompanyContext.NominalTypes.AsNoTracking()
                                                    .Where(t => t.TypeCode == lockedAccountTypeToLock).ToList();

                            if (typeToLock.Count > 0)
                            {
                                foreach (var type in typeToLock)
                                {
                                    if (!type.LockRecord())
                                    {
                                        throw new Exception(string.Format("Unable to lock record id={0} on table={1}", type.RecordId, CompanyTables.NominalType));
                                    }
                                    LogTrace(string.Format("Locked {0} record id={1}", CompanyTables.NominalType, type.RecordId));

                                    lstRecordLockNominalType.Add(type);
                                }
                            }
                        }

                        // The subtype and history locks are checked for every newly locked
                        // account, whether or not its type code was seen before in this batch.
                        if (!lstRecordLockNominalSubType.Any(x => x.TypeCode == lockedAccountTypeToLock
                         && x.SubtypeCode == lockedAccountSubTypeToLock))
                        {
                            var typeSubTypeToLock = TargetCompanyContext.NominalSubTypes.AsNoTracking()
                                .Where(t => t.TypeCode == lockedAccountTypeToLock && t.SubtypeCode == lockedAccountSubTypeToLock).ToList();

                            if (typeSubTypeToLock.Count > 0)
                            {
                                foreach (var subType in typeSubTypeToLock)
                                {
                                    if (!subType.LockRecord())
                                    {
                                        throw new Exception(string.Format("Unable to lock record id={0} on table={1}", subType.RecordId, CompanyTables.NominalSubType));
                                    }
                                    LogTrace(string.Format("Locked {0} record id={1}", CompanyTables.NominalSubType, subType.RecordId));

                                    lstRecordLockNominalSubType.Add(subType);
                                }
                            }
                        }

                        // History is matched on the options year and period, not the row's own
                        // period. The lookup happens only when an account is first locked in this
                        // batch, so later rows of the same account with other department or
                        // project codes add no history lock.
                        var anomh = TargetCompanyContext.NominalHistories.AsNoTracking().Where(nh => nh.NominalAccountCode == accountModel.AccountCode
                                                                                       && nh.CostCentreCode == accountModel.CostCentreCode
                                                                                       && nh.Year == NominalOptions.Year
                                                                                       && nh.Period == NominalOptions.PeriodNumber
                                                                                       && nh.TypeCode == lockedAccountTypeToLock
                                                                                       && nh.SubTypeCode == lockedAccountSubTypeToLock
                                                                                       && nh.NominalDepartmentCode == anoml.NominalDepartmentCode
                                                                                       && nh.NominalProjectCode == anoml.NominalProjectCode).FirstOrDefault();

                        if (anomh != null && !lstRecordLockNominalHistory.Contains(anomh))
                        {
                            if (!anomh.LockRecord())
                            {
                                throw new Exception(string.Format("Unable to lock record id={0} on table={1}", anomh.RecordId, CompanyTables.NominalHistory));
                            }
                            LogTrace(string.Format("Locked {0} record id={1}", CompanyTables.NominalHistory, anomh.RecordId));

                            lstRecordLockNominalHistory.Add(anomh);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
