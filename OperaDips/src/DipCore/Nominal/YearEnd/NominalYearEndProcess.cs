/*
 * Runs the nominal ledger year end as a server command. Execute checks its arguments, then
 * Initialise sets up progress reporting, run mode, system context, parameters and long transaction
 * options. StartProcessing then runs validations and a fixed chain of steps inside one outer
 * transaction scope, which is completed only if every step reports success. Each step advances the
 * progress bar, logs, and adds a line to the shared result builder; the first failing step makes
 * the later ones skip and the process throw. Each of Execute's three paths, success or either
 * caught exception, ends with a final progress update or notification and a call to Clean.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using System.Threading;

using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Commands;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Data.OperaORM.Company;
using Pegasus.Opera3SE.Data.OperaORM;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
using EntityFramework.Extensions;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.YearEnd.Models;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using Pegasus.Opera3SE.OperaDips.DipNotifications;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.YearEnd
{
    [Export(typeof(IServerCommand))] 
    [ServerCommand(Name = "NominalYearEndProcess", Description = "Data Intensive Process - Nominal Year End", Author = "Pegasus", AllowCallerRoles = "ClientDLL", AllowUserTypes = "Opera", AllowRunModes = "Async,Planned", AllowDetailTypes = "NamedStringsMessage", AllowOverride = true, AllowWhenNotActivated = false)]
    public partial class NominalYearEndProcess : NominalProcessBase, IServerCommand
    {
        protected const int BulkBatchSize = 1000;
        protected const int UpdateProgressMinCount = 20; // update progress bar only in multiple of this amount 

        /// <summary>
        /// Not read or written anywhere in this class.
        /// </summary>
        private int _journalId;
        private DateTime? _nextYearStartDate;
        /// <summary>
        /// Backing field for the lazily created BulkUpdateUtil property.
        /// </summary>
        private BulkUpdateUtil _bulkUpdateUtil;
        /// <summary>
        /// Built in Initialise and passed to the TransactionScope of each tidy step, so Initialise
        /// must run before any of those steps.
        /// </summary>
        private TransactionOptions _transactionOptions;

        #region Properties 

        /// <summary>
        /// Used in log text, passed to VatTrawl as the calling process name, and used by
        /// SendFinalProgress to look up which notification types to send.
        /// </summary>
        protected string ProcessName { get { return "Nominal Year End"; } }
        protected SimpleMessage ProcessResult { get; set; }
        protected ProgressMessage ProcessProgressMessage { get; set; }
        protected CommonRequestHeader RequestHeader { get; set; }
        protected NamedStringsMessage MessageDetails { get; set; }
        protected bool IsUserConnected { get; set; }
        protected decimal CurrentPeriodNumber { get; set; }
        protected decimal TotalNumberOfPeriodsInYear { get; set; }
        protected decimal PeriodEndTransactionId { get; set; }
        protected DateTime? EndOfTheYearDate { get; set; }
        protected bool ECVATInUse { get; set; }
        protected bool FixedAssetsInUse { get; set; }
        protected bool CashbookInUse { get; set; }
        protected bool ContinueOnUntransferredNominals { get; set; }
        private List<YearCalendarModel> _CurrentYearCalendarModelList { get; set; }

        /// <summary>
        /// Used as the recipient of the completion or failure notification when the process does
        /// not run in Now mode.
        /// </summary>
        protected string InputBy { get; set; }
        /// <summary>
        /// Passed to the VatTrawl processor.
        /// </summary>
        protected DateTime NextPeriodStartDate { get; set; }

        protected bool SalesLinkedToNominal { get; set; }
        protected bool PurchaseLinkedToNominal { get; set; }
        protected bool PayrollLinkedToNominal { get; set; }
        protected bool StockLinkedToNominal { get; set; }
        protected bool FixedAssetsLinkedToNominal { get; set; }
        protected bool CarryForwardBalanceSheetAccountValues { get; set; }
        protected bool ZeroiseBalanceSheetAccountValues { get; set; }
        protected bool CarryForwardNextYearBudget { get; set; }
        protected bool ZeroiseNextYearBudget { get; set; }
        protected bool MakeNextYearBudgetCurrent { get; set; }
        protected bool CloseAllPeriodsForTheYearEnded { get; set; }
        protected decimal CurrentYear { get; set; }
        protected bool FutureCalendarCreated { get; set; }
        protected decimal FutureYearCreated { get; set; }
        protected CompanyDatabase SourcePayrollCompanyContext { get; set; }

        /// <summary>
        /// Creates the utility on first access and reuses it afterwards; Initialise gives it the
        /// request header and core objects.
        /// </summary>
        private BulkUpdateUtil BulkUpdateUtil { get { return this._bulkUpdateUtil != null ? this._bulkUpdateUtil : this._bulkUpdateUtil = new BulkUpdateUtil(); } }
        #endregion
        #region Methods

        /// <summary>
        /// The null checks throw before the try block, so they reach the caller as exceptions
        /// instead of becoming a failed ProcessResult. Every later failure is caught, logged,
        /// reported to the client and returned with Success set to false.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // Check data passed.
            if (header == null)
                throw new Exception($"The header can not be null.");
            if (details == null)
                throw new Exception($"The message details can not be null.");
            if (coreObjects == null)
                throw new Exception($"The coreObjects can not be null.");

            ProcessResult = new SimpleMessage();
            // Data to return to server
            var resultMessage = string.Empty;

            try
            {
                // Store data for validation and other internal uses
                RequestHeader = header;
                // If details is not a NamedStringsMessage, this cast throws inside the try and
                // ends up in the general catch, so the caller gets a failed result.
                MessageDetails = (NamedStringsMessage)details;
                CoreObjects = coreObjects;

                Initialise();
                StartProcessing();

                // Clean unlocks the tables again, so on success UnlockAllTables runs twice.
                UnlockAllTables();
                SendFinalProgress(true, "Finished " + ProcessName);
                Clean();

                ProcessResult.Success = true;
                // On success the returned text is the result builder's per-step lines, which
                // replaces any text StartProcessing put in MessageText.
                ProcessResult.MessageText = _resultBuilder.ToString();
            }
            catch (DipValidationException ex)
            {
                // Both failure paths call this before logging the error.
                CoreObjects.Logging.PreventLogAutoDiscard();
                ProcessResult.Success = false;
                // A validation failure appends its message to any text already in the result. A
                // general exception replaces the text, and the client is sent ClientExceptionText
                // instead of the raw message.
                ProcessResult.MessageText = ProcessResult.MessageText + DipUtil.GetSpaces(1) + "\n" + ex.Message;

                LogError($"Failed " + ProcessName + ". " + ProcessResult.MessageText + ".", ex);
                SendFinalProgress(false, ex.Message);
                Clean();
            }
            catch (Exception ex)
            {
                CoreObjects.Logging.PreventLogAutoDiscard();
                ProcessResult.Success = false;
                ProcessResult.MessageText = ex.Message;

                LogError("Exception message from " + ProcessName, ex);
                SendFinalProgress(false, ClientExceptionText);
                Clean();
            } 

            // Sits after the try/catch, so the audit entry is written on success and on a handled
            // failure alike.
            LogAudit("Finished " + ProcessName + " for CompanyId " + TargetCompanyId + ".");

            return ProcessResult;
        }

        /// <summary>
        /// Reports the command as available unconditionally.
        /// </summary>
        public bool IsAvailable()
        {
            return true;
        }

        /// <summary>
        /// Order matters: the progress message is created and first sent before the run mode,
        /// system context and parameters are set. The bulk utility and transaction options are then
        /// prepared for the later steps.
        /// </summary>
        protected void Initialise()
        {
            LogDebug("Starting Initialise " + ProcessName + ".");

            // Record start date and time
            ProcessStartDateTime = DateTime.Now;
            CorrelationId = RequestHeader.CorrelationId;

            // Check we have the required data and throw where necessary
            if (RequestHeader == null)
                throw new Exception($"{ProcessName} Initialise failed. Request Header must be set.");
            if (MessageDetails == null)
                throw new Exception($"{ProcessName} Initialise failed. Message Details must be set.");
            if (CoreObjects == null)
                throw new Exception($"{ProcessName} Initialise failed. Core Objects must be set.");

            SetupProcessProgressMessage();
            SetDipRunMode();
            SetSystemContext();

            // Loads the process options from the named strings sent by the client.
            SetParameters(MessageDetails);

            BulkUpdateUtil.CommonRequestHeader = RequestHeader;
            BulkUpdateUtil.CoreObjects = CoreObjects;

            // Transaction options to allow for longer process by default it is 10 minutes
            _transactionOptions = new TransactionOptions();
            _transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            // Each tidy step's scope uses these options, so each step's timeout is 360 minutes.
            _transactionOptions.Timeout = TimeSpan.FromMinutes(360); // 6 hours

            LogAudit("Starting " + ProcessName + " for CompanyId " + TargetCompanyId + ".");
            LogDebug("Finished Initialise " + ProcessName + ".");
        }

        /// <summary>
        /// The outer scope is disposed before the result text is chosen and before transfers run,
        /// so RunTransfers works outside the year-end transaction.
        /// </summary>
        protected void StartProcessing()
        {
            if (ProcessProgressMessage == null)
                throw new Exception("ProcessProgressMessage must not be null. Make sure Initialise() is called before calling StartProcessing().");

            // Runs before the company and options checks below, which rely on the data it
            // prepares.
            InitialiseData();

            var hasPassed = true;

            if (string.IsNullOrEmpty(TargetCompanyId))
                throw new Exception("No company has been selected. Nominal Year End cannot take place.");

            if (NominalOptions == null)
                throw new Exception("Nominal Options must not be empty.");

            #region Save parameters to variables

            // These values come from NominalOptions and are used as the year's values for the rest
            // of the run.
            CurrentPeriodNumber = NominalOptions.PeriodNumber;
            CurrentYear = NominalOptions.Year;
            TotalNumberOfPeriodsInYear = NominalOptions.Periods;
            PeriodEndTransactionId = NominalOptions.PeriodEndTransactionId;
            EndOfTheYearDate = NominalOptions.EndOfYear;

            #endregion

            // Runs before the transaction is opened, so a validation failure changes no data.
            DoValidations();

            // The tidy steps open their own scopes with TransactionScopeOption.Required. If this
            // scope is the ambient transaction, those steps join it, and their Complete calls take
            // effect only when this scope is completed below.
            using (var transactionScope = CreateYearEndTransactionScope(TimeSpan.FromMinutes(0)))
            {
                // Each later step is guarded by hasPassed, so the first failure stops the chain.
                // For example, if TidyingSubTypes returns false, TidyingVatRecords and every step
                // after it are skipped, Complete is never called, and the exception below is
                // thrown.
                if (!RunVatTrawl())
                    hasPassed = false;

                if(hasPassed && !TidyingTypes())
                    hasPassed = false;

                if (hasPassed && !TidyingSubTypes())
                    hasPassed = false;

                if (hasPassed && !TidyingVatRecords())
                    hasPassed = false;

                if (hasPassed && !TidyingTransactions())
                    hasPassed = false;

                if (hasPassed && !TidyingTransactionDetails())
                    hasPassed = false;

                if (hasPassed && !TidyingJournalMemos())
                    hasPassed = false;

                if (hasPassed && !ProcessForNextYear())
                    hasPassed = false;

                if (hasPassed && !StartNominalFilesCleanup())
                    hasPassed = false;

                if (hasPassed)
                    transactionScope.Complete();
            }

            // Thrown after the outer scope has been disposed without Complete; Execute's general
            // catch turns it into a failed result.
            if (!hasPassed)
                throw new Exception("Process " + ProcessName + " failed.");

            // The text for the user depends on OpaInUse and, if it is set, on whether a future
            // calendar was created during the run.
            if (OpaInUse)
            {
                if(FutureCalendarCreated)
                {
                    LogTrace($"Period 1 of the new year is open for Nominal Ledger posting from all modules.\n A future calendar has also been created for {FutureYearCreated}. \nPlease check the Financial Calendar form to verify that all calendars are correct.");

                    ProcessResult.MessageText = $"Period 1 of the new year is open for Nominal Ledger posting from all modules.\n A future calendar has also been created for {FutureYearCreated}. \nPlease check the Financial Calendar form to verify that all calendars are correct.";
                }
                else
                {
                    LogTrace("Period 1 of the new year is open for Nominal Ledger posting from all modules.\nPlease check the Financial Calendar form to verify that the new year's calendar is correct.");
                    ProcessResult.MessageText = "Period 1 of the new year is open for Nominal Ledger posting from all modules.\nPlease check the Financial Calendar form to verify that the new year's calendar is correct.";
                }
            } 
            else
            {
                LogTrace("Please check and confirm/adjust your Nominal Calendar dates.\nDates calculated by Year End are guidelines only.");
                ProcessResult.MessageText = "Please check and confirm/adjust your Nominal Calendar dates.\nDates calculated by Year End are guidelines only.";
            }

            if (hasPassed)
            {
                RunTransfers();
            }
        }

        /// <summary>
        /// In Now mode the result goes to the client's progress display. In any other run mode it
        /// is sent as a notification to InputBy. Any exception here is logged and swallowed, so
        /// final reporting cannot change the outcome Execute has already set.
        /// </summary>
        protected void SendFinalProgress(bool success, string message)
        {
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
                    // Clears the secondary bar so the final display shows only the overall
                    // outcome.
                    ProcessProgressMessage.Bar2Current = 0;
                    ProcessProgressMessage.Bar2Max = 0;

                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                }
                else
                {
                    LogTrace("Sending Final Progress notification to client.");
                    var msg = string.Empty;
                    var sub = "Nominal Year End";
                    if (success)
                    {
                        sub += " completed";
                        // Reports NominalOptions.Year as the current year, along with the start
                        // and end times formatted as day/month/year and 24-hour time.
                        msg = $"Current year is now {NominalOptions.Year}{Environment.NewLine}Company: {TargetCompanyId} {Environment.NewLine}{Environment.NewLine}Process started: {ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") } {Environment.NewLine}Process finished: {ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm")}"; 
                    }
                    else 
                    {
                        sub += " failed";
                        // The failure text starts with the message Execute passed in, which for
                        // general exceptions is ClientExceptionText.
                        msg = message + " " + Environment.NewLine +
                            "Company: " + TargetCompanyId + Environment.NewLine +
                            "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") +" " + Environment.NewLine +
                            "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm");
                    }

                    var notificationModel = new NotificationModel()
                    {
                        Subject = sub,
                        Message = msg,
                        To = InputBy
                    };

                    var notificationManager = new NotificationManager()
                    {
                        CoreObjects = CoreObjects,
                        TargetCompanyId = TargetCompanyId, 
                        TargetSystemId = TargetSystemId,
                        SystemContext = SystemContext
                    };

                     // The notification types to use are looked up by ProcessName.
                     notificationManager.SendNotifications(notificationModel, notificationManager.GetDipNotificationTypes(ProcessName));
                }
                 
            }
            catch (Exception ex)
            {
                LogError("SendFinalProgress failed.", ex);
            }

            LogTrace("Finished SendFinalProgress().");
        }

        /// <summary>
        /// Checks that the session in the request header still exists, so progress updates are not
        /// sent to a client that has gone.
        /// </summary>
        protected bool IsUserStillConnected()
        {
            return CoreObjects.Sessions.UserSessionExists(RequestHeader.UserSessionId);
        }

        /// <summary>
        /// Bar1Current advances only while the session exists, so the counter does not move for
        /// steps run after the user has disconnected.
        /// </summary>
        protected void Progressbar(string taskName)
        {
            if (IsUserStillConnected())
            {
                ProcessProgressMessage.MessageText2 = taskName;
                ProcessProgressMessage.Bar1Current++;
                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
            }
        }

        /// <summary>
        /// Called at the end of every Execute path. It disposes TargetCompanyContext, so nothing
        /// may use the context afterwards. It also puts the progress message back into its starting
        /// state with Bar1Max set to the task total.
        /// </summary>
        protected void Clean()
        {
            LogTrace("Starting Clean().");
            UnlockAllTables();

            if(TargetCompanyContext!=null)
                TargetCompanyContext.Dispose();

            if (ProcessProgressMessage != null)
            {
                ProcessProgressMessage.Bar1Current = 0;
                ProcessProgressMessage.Bar1Max = _totalTasksCount;
                ProcessProgressMessage.Failed = false;
                ProcessProgressMessage.MessageText1 = ProcessName;
                ProcessProgressMessage.MessageText2 = string.Empty;
                ProcessProgressMessage.Ongoing = true;
                ProcessProgressMessage.Bar2Current = 0;
                ProcessProgressMessage.Bar2Max = 0;
                ProcessProgressMessage.Success = false;
            }

            LogTrace("Finished Clean().");
        }

        /// <summary>
        /// Replaces the ProcessResult that Execute created. Bar1Max is one more than the task
        /// count, so if GetTotalTaskCount returned 9, Bar1Max would be 10; each Progressbar call
        /// then adds one to Bar1Current.
        /// </summary>
        protected virtual void SetupProcessProgressMessage()
        {
            ProcessResult = new SimpleMessage();
            _totalTasksCount = NominalYearEndTaskNames.GetTotalTaskCount() + 1;

            ProcessProgressMessage = new ProgressMessage();
            ProcessProgressMessage.Bar1Current = 0;
            ProcessProgressMessage.Bar1Max = _totalTasksCount;
            ProcessProgressMessage.Failed = false;
            ProcessProgressMessage.MessageText1 = string.Empty;
            ProcessProgressMessage.MessageText2 = "Starting " + ProcessName;
            ProcessProgressMessage.Ongoing = true;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.Success = false;

            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
        }

        /// <summary>
        /// Gives a VatTrawl processor this process's context, progress message, request and dates,
        /// then runs it. If EC VAT is activated and the home country check fails, the method
        /// returns false before the trawl runs. Any exception from the trawl is logged and turned
        /// into false, so StartProcessing stops the chain instead of crashing.
        /// </summary>
        protected virtual bool RunVatTrawl()
        {
            var taskName = string.Empty;

            taskName = NominalYearEndTaskNames.VatTrawl;
            Progressbar(taskName);

            LogDebug("Starting " + taskName + ".");
            var processor = new VatTrawl();
            processor.CoreObjects = CoreObjects;
            processor.ProgressMessage = ProcessProgressMessage;
            processor.RequestHeader = RequestHeader;
            processor.MessageDetails = MessageDetails;
            processor.CompanyContext = TargetCompanyContext;
            processor.CalledByProcessName = this.ProcessName;
            processor.SystemDate = SystemDate;
            processor.NextPeriodStartDate = NextPeriodStartDate;

            #region Validation

            if (IsECVATActivated())
            {
                if (!processor.ValidateHomeCountry())
                {
                    // The text names the tax description from the current company system record,
                    // and the error is logged without an exception object.
                    LogError($" {DateTime.Now} Home Country not defined in EC {SystemCompanyRecordTarget.CurrentCompanySystemRecord.TaxDescription} Countries.", null);
                    return false;
                }
            }

            #endregion

            try
            {
                processor.RunVatTrawl();
                LogDebug("Finished " + taskName + ".");
            }
            catch (Exception ex)
            {
                LogError("Error occured while processing " + taskName + " : " + ex.Message, ex);
                return false;
            }

            return true;
        }

        protected virtual bool TidyingTypes()
        {
            var taskName = NominalYearEndTaskNames.TidyingTypes;
            Progressbar(taskName);
            LogDebug("Starting " + taskName + ".");

            var records = 0;

            // Computed outside the try, so a failure here leaves the method as an exception
            // instead of a false return.
            _totalTypeBalance = TargetCompanyContext.NominalTypes.Where(t => (t.Class == "I" || t.Class == "E") &&
                                                                             t.RecordStatus != 2).Select(t => t.Balance).Sum();

            using (var transactionScope = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
            {
                try
                {
                    // A batch update from EntityFramework.Extensions with no filter, so it applies
                    // to every row in one statement and returns the affected row count.
                    records = TargetCompanyContext.NominalTypes.Update(t => new NominalType { Balance = 0.00M });
                    transactionScope.Complete();
                    // Adds a line of the form "<task> (Updated 42)" to the text Execute returns on
                    // success.
                    _resultBuilder.AppendLine($"{taskName} (Updated {records})");
                }
                catch (Exception ex)
                {
                    // Returning from inside the using disposes the scope without Complete, so this
                    // step's update is not committed.
                    LogError("Error occured  while " + taskName + ": " + ex.Message, ex);
                    return false;
                }
            }

            LogDebug("Finished " + taskName + "."); 
            return true;
        }

        /// <summary>
        /// Zeroes the balance of every nominal subtype in one batch update. Unlike TidyingTypes, it
        /// takes no total first.
        /// </summary>
        protected virtual bool TidyingSubTypes()
        {
            var taskName = NominalYearEndTaskNames.TidyingSubTypes;
            Progressbar(taskName);
            LogDebug("Starting " + taskName + ".");

            var records = 0;

            using (var transactionScope = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
            {
                try
                {
                    records = TargetCompanyContext.NominalSubTypes.Update(t => new NominalSubType { Balance = 0.00M });
                    transactionScope.Complete();
                    _resultBuilder.AppendLine($"{taskName} (Updated {records})");
                }
                catch (Exception ex)
                {
                    LogError("Error occured  while " + taskName + ": " + ex.Message, ex);
                    return false;
                }
            }

            LogDebug("Finished " + taskName + ".");
            return true;
        }

        /// <summary>
        /// Deletes, in one batch statement, only the VAT transfer rows whose RecordStatus is 2, and
        /// records how many were deleted in the result text.
        /// </summary>
        protected virtual bool TidyingVatRecords()
        {
            var taskName = NominalYearEndTaskNames.TidyingVatRecords;
            Progressbar(taskName);
            LogDebug("Starting " + taskName + ".");

            var records = 0;

            using (var transactionScope = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
            {
                try
                {
                    // The filter is applied in the delete statement itself, so no rows are loaded
                    // into the context first.
                    records = TargetCompanyContext.NominalVatTransfers.Where(n => n.RecordStatus == 2).Delete();
                    transactionScope.Complete();
                    _resultBuilder.AppendLine($"{taskName} (Deleted {records})");
                }
                catch (Exception ex)
                {
                    LogError("Error occured  while " + taskName + ": " + ex.Message, ex);
                    return false;
                }
            }

            LogDebug("Finished " + taskName + ".");
            return true;
        }
        #endregion
    }
}
