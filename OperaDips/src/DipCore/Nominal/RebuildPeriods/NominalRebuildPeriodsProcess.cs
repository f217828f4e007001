/*
 * Rebuilds nominal ledger periods and account balances for a company as a server command. Execute
 * reads the named-string parameters, opens and locks the company tables, and builds period date
 * ranges per year. Under OPA those ranges come from the calendar tables, otherwise from the
 * nominal options' period dates. For the current nominal year it zeroes account balances,
 * re-stamps detail lines with the period and year found from their entry dates, and re-adds its
 * transactions into their accounts. It then runs the account-only history rebuild. Instance fields
 * carry state between steps, so Initialise must precede StartProcessing, and Clean ends every
 * return path.
 */
#pragma warning disable CS1591
using EntityFramework.Extensions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.RebuildHistory;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.RebuildPeriods.Models;
using Pegasus.Opera3SE.OperaDips.DipNotifications;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using System.Transactions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.RebuildPeriods
{
    /// <summary>
    /// Exported through MEF as an IServerCommand. The attribute restricts callers to asynchronous
    /// or planned runs and to NamedStringsMessage details, which is the type Execute casts the
    /// details to.
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand(
        Name = "NominalRebuildPeriodsProcess",
        Description = "Data Intensive Process - Nominal Rebuild Periods",
        Author = "Pegasus",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "Opera",
        AllowRunModes = "Async,Planned",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = true,
        AllowWhenNotActivated = false)]
    public class NominalRebuildPeriodsProcess : NominalProcessBase, IServerCommand
    {
        #region Public Fields

        /// <summary>
        /// With this many or fewer transactions in a year, RebuildNominalTransactions sends no
        /// per-record progress updates at all.
        /// </summary>
        protected const int UpdateProgressMinCount = 20;
        /// <summary>
        /// Fraction of a year's transaction count between progress updates; 0.05 of 1000 records
        /// gives an update every 50 records.
        /// </summary>
        protected const decimal UpdateProgressPercent = 0.05M;
        protected const int BulkBatchSize = 1000;
        #endregion Public Fields

        /// <summary>
        /// Maximum of the first progress bar. SetupProcessProgressMessage replaces it from
        /// RebuildPeriodTaskNames, and Clean reuses it when the bar is reset.
        /// </summary>
        private int _totalTasksCount = 1;

        #region Private Fields

        /// <summary>
        /// Per-year working state that RebuildProcess sets before each RebuildPeriod call: the
        /// calendar year being rebuilt and its first and last dates. The dates are used as the
        /// inclusive entry-date range for the transaction queries.
        /// </summary>
        private decimal _yearToProcess;
        private DateTime? _yearStartDate;
        private DateTime? _yearEndDate;
        /// <summary>
        /// True only while the year being processed equals NominalOptions.Year. It decides whether
        /// balances are zeroed, detail lines re-stamped and accounts updated.
        /// </summary>
        private bool _processCurrentYear;
        /// <summary>
        /// Count of transactions with a year at or after the current nominal year, taken in
        /// DoValidations. It becomes the second bar's maximum and the point at which an in-loop
        /// progress update is forced.
        /// </summary>
        private int _totalRecordsToProcess;
        /// <summary>
        /// Running count of transactions walked. It is not reset between years, so the second bar
        /// climbs across every year processed.
        /// </summary>
        private int _processedRecords;
        /// <summary>
        /// Account whose balances are being accumulated. It is kept between loop iterations so it
        /// can be detached when the account/cost-centre key changes.
        /// </summary>
        private NominalAccount _nominalAccount;
        /// <summary>
        /// Collects the readable run summary, which is returned as the result text on success.
        /// </summary>
        private StringBuilder _resultBuilder = new StringBuilder();

        private List<int> _listYears = new List<int>();
        /// <summary>
        /// Year headers and period rows built by DoValidations. Detail rows from all years share
        /// one list, and GetPeriod searches it by date.
        /// </summary>
        private List<NominalRebuildCalenderHeaderModel> _nominalRebuildCalenders = new List<NominalRebuildCalenderHeaderModel>();
        private List<NominalRebuildCalenderDetailModel> _nominalRebuildCalenderDetails = new List<NominalRebuildCalenderDetailModel>();
        /// <summary>
        /// Scratch list reloaded for each calendar year in DoValidations before its rows are copied
        /// into the detail list.
        /// </summary>
        private List<TmpListCalenderModel> _listCalender = new List<TmpListCalenderModel>();
        /// <summary>
        /// Bank accounts not marked with record status 2. RebuildNominalTransactions reloads them
        /// for each year to tell bank postings apart.
        /// </summary>
        private List<NominalBank> _listBanks = new List<NominalBank>();

        #endregion Private Fields

        #region Private Properties

        /// <summary>
        /// Not assigned in this class, so ZeroiseNominalAccountsBalances opens its TransactionScope
        /// with a default-constructed TransactionOptions.
        /// </summary>
        private TransactionOptions _transactionOptions;
        #endregion Private Properties

        #region Protected Properties

        protected string ProcessName
        {
            get
            {
                return "Nominal Rebuild Periods";
            }
        }
        /// <summary>
        /// Result returned from Execute; it is recreated in Execute and again in
        /// SetupProcessProgressMessage.
        /// </summary>
        protected SimpleMessage ProcessResult { get; set; }
        /// <summary>
        /// User the completion notification is addressed to, read from the InputBy parameter.
        /// </summary>
        protected string InputBy { get; set; }
        /// <summary>
        /// Shared progress message. SetupProcessProgressMessage builds it, the rebuild steps update
        /// it, and it is handed to the history rebuild so both report on the same bars.
        /// </summary>
        protected ProgressMessage ProcessProgressMessage { get; set; }
        protected CommonRequestHeader RequestHeader { get; set; }
        protected NamedStringsMessage MessageDetails { get; set; }
        protected bool IsUserConnected { get; set; }
        /// <summary>
        /// Set from NominalOptions.Year in DoValidations; transactions and calendar years from this
        /// year onwards are considered.
        /// </summary>
        protected decimal CurrentYear { get; set; }
        /// <summary>
        /// Scratch values overwritten for each calendar year or period while DoValidations builds
        /// the period ranges.
        /// </summary>
        protected decimal NumberOfPeriods { get; set; }
        protected DateTime? PeriodStartDate { get; set; }
        protected DateTime? PeriodEndDate { get; set; }

        #endregion Protected Properties

        #region Public Methods

        /// <summary>
        /// Runs the whole rebuild and returns a SimpleMessage instead of throwing, except for the
        /// three null-argument checks, which throw before any state is set. The order is
        /// Initialise, then StartProcessing, then the final progress or notification, then Clean. A
        /// DipValidationException sends its own message to the client. Any other exception sends
        /// the base class's ClientExceptionText, while the real message still goes into the result
        /// text and the log.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            #region Perform Validation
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
            #endregion Perform Validation

            // Created before the try so that both catch blocks have a result to fill.
            ProcessResult = new SimpleMessage();

            try
            {
                RequestHeader = header;
                // The cast relies on the command attribute allowing only NamedStringsMessage
                // details.
                MessageDetails = (NamedStringsMessage)details;
                CoreObjects = coreObjects;

                // Initialise must come first: it creates ProcessProgressMessage, which
                // StartProcessing checks for, and it reads the parameters the data steps need.
                Initialise();
                // Any exception from a processing step skips the success lines below and lands in
                // the matching catch.
                StartProcessing();

                // Finish Progressbar
                SendFinalProgress(true, "Finished " + ProcessName);
                // Clean unlocks tables and disposes the company context. It runs after the final
                // progress so the notification can still read the company fields.
                Clean();
                ProcessResult.Success = true;
                ProcessResult.MessageText = _resultBuilder.ToString();
                LogAudit("Finished " + ProcessName + " for CompanyId " + TargetCompanyId + ".");
                return ProcessResult;
            }
            catch (DipValidationException ex)
            {
                // Keeps this failed run's log entries from being auto-discarded, and unlocks
                // tables straight away before the failure is reported.
                CoreObjects.Logging.PreventLogAutoDiscard();
                UnlockAllTables();
                ProcessResult.Success = false;
                ProcessResult.MessageText = ex.Message;
                LogError("Failed " + ProcessName + ". " + ex.Message + ".", null);
                SendFinalProgress(false, ex.Message);
                Clean();
                return ProcessResult;
            }
            catch (Exception ex)
            {
                CoreObjects.Logging.PreventLogAutoDiscard();
                UnlockAllTables();
                ProcessResult.Success = false;
                ProcessResult.MessageText = ex.Message;
                LogError("Exception message from " + ProcessName, ex);
                // The client receives ClientExceptionText rather than the raw exception message,
                // which only goes to the result and the log.
                SendFinalProgress(false, ClientExceptionText);
                Clean();
                return ProcessResult;
            }
        }

        /// <summary>
        /// Always reports the command as available.
        /// </summary>
        public bool IsAvailable()
        {
            return true;
        }
        /// <summary>
        /// Runs the steps in a fixed order: open and lock data, build the period calendar and
        /// validate, rebuild balances, then rebuild history. Each step reads fields set by the one
        /// before, so reordering them breaks the run.
        /// </summary>
        protected void StartProcessing()
        {
            LogTrace("Starting StartProcessing.");
            // ProcessProgressMessage is set only by SetupProcessProgressMessage, so null here
            // means Initialise was skipped.
            if (ProcessProgressMessage == null)
            {
                throw new Exception("ProcessProgressMessage must not be null. Make sure Initialise() is called before calling StartProcessing().");
            }
            InitialiseData();
            DoValidations();
            RebuildProcess();
            RebuildHistory();
            LogTrace("Finished StartProcessing.");
        }
        
        /// <summary>
        /// Creates the progress message with the first bar sized to the rebuild's task count and
        /// sends that starting state to the client. DoValidations fills in the second bar's maximum
        /// later from the transaction count.
        /// </summary>
        protected void SetupProcessProgressMessage()
        {
            ProcessResult = new SimpleMessage();

            _totalTasksCount = RebuildPeriodTaskNames.GetTotalTaskCount();

            // Setup the Progress Message.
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
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
        }

        /// <summary>
        /// True while the caller's user session still exists; the progress senders below check it
        /// before sending.
        /// </summary>
        protected bool IsUserStillConnected()
        {
            return CoreObjects.Sessions.UserSessionExists(RequestHeader.UserSessionId);
        }
        /// <summary>
        /// Moves the first bar on by one task and shows the task name, and does neither when the
        /// user has disconnected.
        /// </summary>
        protected void Progressbar(string taskName)
        {
            if (IsUserStillConnected())
            {
                ProcessProgressMessage.MessageText2 = taskName;
                ProcessProgressMessage.Bar1Current = ProcessProgressMessage.Bar1Current + 1;
                SendProgressUpdate(RequestHeader, ProcessProgressMessage, false);
            }
        }
        /// <summary>
        /// Releases what a run holds: it clears the calendar lists, unlocks tables, disposes the
        /// company context and returns the progress message to its starting values. Execute calls
        /// it on success and failure alike, so each step checks for a context or progress message
        /// that was never created.
        /// </summary>
        protected void Clean()
        {
            LogTrace("Starting Clean().");

            _listYears.Clear();
            _listCalender.Clear();
            _nominalRebuildCalenders.Clear();
            _nominalRebuildCalenderDetails.Clear();

            UnlockAllTables();

            if (TargetCompanyContext != null)
            {
                TargetCompanyContext.Dispose();
            }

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
        /// Reports the outcome. A run in Now mode gets a last progress message with Ongoing set to
        /// false. Other run modes get a notification to InputBy with the company and the start and
        /// finish times. Any error while reporting is logged and swallowed, so it cannot change the
        /// result Execute returns.
        /// </summary>
        protected void SendFinalProgress(bool success, string message)
        {
            // The end time is stamped before either branch so the notification text can show it.
            ProcessEndDateTime = System.DateTime.Now;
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
                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
                }
                else
                {
                    LogTrace("Sending Final Progress notification to client.");
                    string notificationMessage = String.Empty;
                    string notificationTitle = "Nominal Rebuild Periods";
                    if (success)
                    {
                        notificationTitle = notificationTitle + " completed";
                        notificationMessage = "Company: " + TargetCompanyId + Environment.NewLine + "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine + "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm");
                    }
                    else
                    {
                        notificationTitle = notificationTitle + " failed";
                        notificationMessage = message + " " + Environment.NewLine + "Company: " + TargetCompanyId + Environment.NewLine + "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine + "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm");
                    }
                    NotificationModel notification = new NotificationModel();
                    notification.Subject = notificationTitle;
                    notification.Message = notificationMessage;
                    notification.To = InputBy;
                    NotificationManager notificationManager = new NotificationManager();
                    notificationManager.CoreObjects = CoreObjects;
                    notificationManager.TargetCompanyId = TargetCompanyId;
                    notificationManager.TargetSystemId = TargetSystemId;
                    notificationManager.SystemContext = SystemContext;
                    // The delivery channels are looked up by process name through
                    // GetDipNotificationTypes.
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
        /// Sets the Request header
        /// Determine the Run Mode
        /// Sets the Parameters
        /// </summary>
        protected void Initialise()
        {
            // The start time recorded here later appears in the notification. SetParameters runs
            // last and throws if a required parameter is missing, which Execute reports as a
            // general failure.
            LogDebug("Starting Initialise  " + ProcessName + ".");
            ProcessStartDateTime = System.DateTime.Now;
            CorrelationId = RequestHeader.CorrelationId;
            SetupProcessProgressMessage();
            SetDipRunMode();
            SetParameters();
            LogAudit("Starting " + ProcessName + " for CompanyId " + TargetCompanyId + ".");
            LogDebug("Finished Initialise " + ProcessName + ".");
        }
        /// <summary>
        /// Opens the target company context, takes exclusive locks on the tables named by
        /// SetExclusiveCompanyTablesList, and prepares nominal posting on that context. The table
        /// list must be filled before the locks are taken, and TargetCompanyId must already be set
        /// by SetParameters.
        /// </summary>
        protected virtual void InitialiseData()
        {
            LogDebug("Starting InitialiseData()");

            // Source company context
            SetupDipCoreBase();
            SetTargetCompanyContext();
            SetExclusiveCompanyTablesList();
            SetCompanyExclusiveLocks(TargetCompanyContext, ExclusiveLocksTargetCompanyTablesList);
            PrepareNominalPosting(TargetCompanyContext, false, false, false);
            ProcessProgressMessage.MessageText2 = "Initialise Data";
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
        }
        /// <summary>
        /// Builds the list of tables locked for the whole run. When OPA is in use, the reconcile
        /// and transfer tables are added as well.
        /// </summary>
        protected virtual void SetExclusiveCompanyTablesList()
        {
            LogTrace("Starting SetExclusiveCompanyTablesList().");
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalHistory);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalCalendarDetail);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalTranDetail);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalTransaction);
            // The account balances the rebuild recalculates.
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalAccount);
            if (OpaInUse)
            {
                ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.ReconcileNominal);
                ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.TransferFile);
            }
            LogTrace("Finished SetExclusiveCompanyTablesList().");
        }

        /// <summary>
        /// Rebuild Process
        /// </summary>
        protected virtual void RebuildProcess()
        {
            // Walks the year headers built by DoValidations. A year is rebuilt only if at least
            // one transaction has an entry date inside its range; otherwise a line saying so goes
            // into the result text. The per-year fields are set before RebuildPeriod because it
            // and the methods it calls read them rather than taking parameters.
            LogDebug("Starting RebuildProcess().");

            foreach (NominalRebuildCalenderHeaderModel calender in _nominalRebuildCalenders)
            {
                // Every calendar year adds this line to the result text, whether or not it is
                // rebuilt.
                _resultBuilder.AppendLine(string.Format("Processing rebuild period for year {0}", calender.ProcessYear));
                if (TargetCompanyContext.NominalTransactions.Where(n => n.EntryDate >= calender.StartDate && n.EntryDate <= calender.EndDate).Count() > 0)
                {
                    // Only the year matching the current nominal year gets its balances zeroed and
                    // rebuilt; other years only advance the progress count.
                    _processCurrentYear = NominalOptions.Year == calender.ProcessYear;
                    _yearToProcess = calender.ProcessYear;
                    _yearStartDate = calender.StartDate;
                    _yearEndDate = calender.EndDate;

                    RebuildPeriod(TargetCompanyContext);
                }
                else
                {
                    _resultBuilder.AppendLine(string.Format("The Rebuild Periods command cannot recalculate account balances.\nThere are no transction for the {0}.", calender.ProcessYear));
                }
            }

            LogDebug("Finished RebuildProcess().");
        }


        /// <summary>
        /// Runs the account-only history rebuild after the balances have been saved, sharing this
        /// run's company context, progress message and company records.
        /// </summary>
        protected virtual void RebuildHistory()
        {
            LogTrace("Starting RebuildHistory().");

            // Additional NominalRebuildHistoryProcess command
            NominalRebuildHistoryProcess process = new NominalRebuildHistoryProcess();
            process.CalledByProcessName = ProcessName;
            process.RequestHeader = RequestHeader;
            process.CoreObjects = CoreObjects;
            process.CorrelationId = RequestHeader.CorrelationId;
            process.TargetCompanyContext = TargetCompanyContext;
            process.ProcessProgressMessage = ProcessProgressMessage;
            process.SystemCompanyRecordSource = SystemCompanyRecordSource;
            process.SystemCompanyRecordTarget = SystemCompanyRecordTarget;
            process.RebuildHistoryType = RebuildHistoryRunType.AccountOnly.ToString();
            process.ExecuteProcess();

            LogTrace("Finished RebuildHistory().");
        }

        /// <summary>
        /// Sends progress through internal messaging; every caller in this class passes guaranteed
        /// as false.
        /// </summary>
        private void SendProgressUpdate(CommonRequestHeader requestHeader, ProgressMessage rebuildPeriodsProgress, bool guaranteed)
        {
            CoreObjects.InternalMessaging.SendProgress(requestHeader, rebuildPeriodsProgress, guaranteed);
        }
        /// <summary>
        /// Reads the four required parameters from the named strings, matching names
        /// case-insensitively and taking the first match. A missing or empty value throws. OPAInUse
        /// must parse as a bool ("true" and "False" work, "1" does not) and TargetSystemId as an
        /// int, or Parse throws FormatException. TargetCompanyId and TargetSystemId must be set
        /// here before InitialiseData opens the company context.
        /// </summary>
        private void SetParameters()
        {
            // Parameters
            string targetOpaInUse = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "OPAInUse".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (String.IsNullOrEmpty(targetOpaInUse))
            {
                throw new Exception("OPAInUse was not provided.");
            }
            OpaInUse = bool.Parse(targetOpaInUse);

            string targetCompanyId = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "TargetCompanyId".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (String.IsNullOrEmpty(targetCompanyId))
            {
                throw new Exception("TargetCompanyId was not provided.");
            }
            TargetCompanyId = targetCompanyId;

            string targetSystemId = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "TargetSystemId".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (String.IsNullOrEmpty(targetSystemId))
            {
                throw new Exception("TargetSystemId was not provided.");
            }
            TargetSystemId = int.Parse(targetSystemId);

            string inputBy = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "InputBy".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (String.IsNullOrEmpty(inputBy))
            {
                throw new Exception("InputBy was not provided.");
            }
            InputBy = inputBy;
            LogInfo(String.Format("Initialised {0} Parameters were TargetCompanyId = {1}, TargetSystemId = {2}, OpaInUse = {3}, InputBy = {4}.", ProcessName, TargetCompanyId, TargetSystemId, OpaInUse, InputBy));
        }
        /// <summary>
        /// Returns the period whose inclusive date range contains the date, searching the detail
        /// rows of every loaded year and taking the first match. With no match, or a null date
        /// (lifted comparisons with null are false), FirstOrDefault yields 0. A time of day later
        /// than a period's EndDate value falls outside that period.
        /// </summary>
        private decimal GetPeriod(DateTime? transactionDate)
        {
            return _nominalRebuildCalenderDetails.Where(s => transactionDate >= s.StartDate && transactionDate <= s.EndDate).Select(s => s.Period).FirstOrDefault();
        }
        /// <summary>
        /// Zeroing must come before RebuildNominalTransactions, which adds each transaction onto
        /// the stored balances; without it, current-year balances would be added on top of their
        /// old values.
        /// </summary>
        private void RebuildPeriod(CompanyDatabase targetCompanyContext)
        {
            if (_processCurrentYear)
            {
                ZeroiseNominalAccountsBalances(targetCompanyContext);
                RebuildNominalTransactionsNL(targetCompanyContext);
            }

            RebuildNominalTransactions(targetCompanyContext);
        }
        /// <summary>
        /// Sets every period, foreign, period-to-date and year-to-date balance column on every
        /// nominal account to zero in one EntityFramework.Extensions batch update, which runs
        /// against the database rather than through tracked entities. The last-year and
        /// previous-year columns are not in the list and keep their values. The scope is completed
        /// only on success; on error it is disposed uncompleted so the update rolls back, and the
        /// exception is logged and rethrown.
        /// </summary>
        private void ZeroiseNominalAccountsBalances(CompanyDatabase targetCompanyContext)
        {
            using (TransactionScope transactionScope
                = new TransactionScope(
                TransactionScopeOption.Required,
                _transactionOptions))
            {
                try
                {
                    // Zeroise Balance Columns on the NominalAccount
                    targetCompanyContext.NominalAccounts.Update(n => new NominalAccount()
                    {
                        BalancePeriod1 = 0,
                        BalancePeriod2 = 0,
                        BalancePeriod3 = 0,
                        BalancePeriod4 = 0,
                        BalancePeriod5 = 0,
                        BalancePeriod6 = 0,
                        BalancePeriod7 = 0,
                        BalancePeriod8 = 0,
                        BalancePeriod9 = 0,
                        BalancePeriod10 = 0,
                        BalancePeriod11 = 0,
                        BalancePeriod12 = 0,
                        BalancePeriod13 = 0,
                        BalancePeriod14 = 0,
                        BalancePeriod15 = 0,
                        BalancePeriod16 = 0,
                        BalancePeriod17 = 0,
                        BalancePeriod18 = 0,
                        BalancePeriod19 = 0,
                        BalancePeriod20 = 0,
                        BalancePeriod21 = 0,
                        BalancePeriod22 = 0,
                        BalancePeriod23 = 0,
                        BalancePeriod24 = 0,
                        ForeignBalancePeriod1 = 0,
                        ForeignBalancePeriod2 = 0,
                        ForeignBalancePeriod3 = 0,
                        ForeignBalancePeriod4 = 0,
                        ForeignBalancePeriod5 = 0,
                        ForeignBalancePeriod6 = 0,
                        ForeignBalancePeriod7 = 0,
                        ForeignBalancePeriod8 = 0,
                        ForeignBalancePeriod9 = 0,
                        ForeignBalancePeriod10 = 0,
                        ForeignBalancePeriod11 = 0,
                        ForeignBalancePeriod12 = 0,
                        ForeignBalancePeriod13 = 0,
                        ForeignBalancePeriod14 = 0,
                        ForeignBalancePeriod15 = 0,
                        ForeignBalancePeriod16 = 0,
                        ForeignBalancePeriod17 = 0,
                        ForeignBalancePeriod18 = 0,
                        ForeignBalancePeriod19 = 0,
                        ForeignBalancePeriod20 = 0,
                        ForeignBalancePeriod21 = 0,
                        ForeignBalancePeriod22 = 0,
                        ForeignBalancePeriod23 = 0,
                        ForeignBalancePeriod24 = 0,
                        CreditPeriodToDate = 0,
                        DebitPeriodToDate = 0,
                        ForeignCreditPeriodToDate = 0,
                        ForeignDebitPeriodToDate = 0,
                        CreditYearToDate = 0,
                        DebitYearToDate = 0,
                        ForeignCreditYearToDate = 0,
                        ForeignDebitYearToDate = 0,
                        RecordLastModifiedDate = DateTime.Now
                    });

                    transactionScope.Complete();
                    return;
                }
                catch (Exception ex)
                {
                    transactionScope.Dispose();

                    LogError("Error occured : " + ex.Message, null);
                    throw;
                }
            }
        }

        /// <summary>
        /// Re-stamps each detail line dated inside the year with the period from GetPeriod and the
        /// year being processed, and clears its previous-year flag. Lines needing a change are
        /// written one at a time by single-row batch updates. Example: a line dated in period 3's
        /// range but stored with Period 2 and the right year gets Period 3. A date outside every
        /// period range gives period 0, and that is written too.
        /// </summary>
        private void RebuildNominalTransactionsNL(CompanyDatabase targetCompanyContext)
        {
            decimal period = 0;
            decimal periodToUpdate = 0;
            decimal year = 0;
            bool prevYearTransaction = false;

            int numberOfUpdatedNDetail = 0;
            _resultBuilder.AppendLine("Processing NDETAIL");
            List<NominalTranDetail> listNominalNDetail = new List<NominalTranDetail>();

            listNominalNDetail = targetCompanyContext.NominalTranDetails.Where(n => n.EntryDate >= _yearStartDate && n.EntryDate <= _yearEndDate).ToList();

            bool needsUpdating;
            foreach (NominalTranDetail lstNominalTransaction in listNominalNDetail)
            {
                period = GetPeriod(lstNominalTransaction.EntryDate);

                // A mismatch in any one of the three fields is enough to rewrite all three.
                needsUpdating = (period != lstNominalTransaction.Period) || 
                                (lstNominalTransaction.Year != _yearToProcess) || 
                                lstNominalTransaction.PrevYearTransaction;

                // The values start as the stored ones and are replaced only where they differ. The
                // result is always the computed period, the processed year and a false flag.
                periodToUpdate = lstNominalTransaction.Period;
                if (period != lstNominalTransaction.Period)
                {
                   periodToUpdate = period;
                }
                year = lstNominalTransaction.Year;
                if (lstNominalTransaction.Year != _yearToProcess)
                {
                    year = _yearToProcess;
                }
                prevYearTransaction = lstNominalTransaction.PrevYearTransaction;
                if (lstNominalTransaction.PrevYearTransaction == true)
                {
                    prevYearTransaction = false;
                }
                if (needsUpdating == true)
                {
                    // Update the line with the year and period calculated from its entry date
                    targetCompanyContext.NominalTranDetails.Where(n => n.RecordId == lstNominalTransaction.RecordId)
                        .Update(n => new NominalTranDetail()
                        {
                            Period = periodToUpdate,
                            Year = year,
                            PrevYearTransaction = prevYearTransaction,
                            RecordLastModifiedDate = DateTime.Now,
                        });
                    numberOfUpdatedNDetail++;
                }
            }

            // Counts every line read, not only the changed ones; the changed count is reported on
            // the next line.
            _resultBuilder.AppendLine(String.Format("Processed {0} NDETAIL records for year {1}", listNominalNDetail.Count(), _yearToProcess));
            _resultBuilder.AppendLine(String.Format("Number of NDETAIL records changed {0}", numberOfUpdatedNDetail));
            listNominalNDetail.Clear();
        }

        /// <summary>
        /// Re-adds the year's transactions into account balances. Transactions are read untracked
        /// and sorted by account code, then cost centre, so each account's postings are contiguous.
        /// The matching tracked account is updated in memory and saved when the account/cost-centre
        /// key changes, and once more after the loop. For years other than the current one, the
        /// loop only advances the progress counters.
        /// </summary>
        private void RebuildNominalTransactions(CompanyDatabase targetCompanyContext)
        {
            bool isUserStillConnected = false;
            bool isCreditPosting;
            bool isForeignCurrency = false;
            bool isForeignCreditAccount;
            bool previousPeriod;
            bool currentPeriod;
            string recordToProcess = String.Empty;
            _resultBuilder.AppendLine("Processing NTRAN");
            // Rows with record status 2 are left out of both the bank list and the account list,
            // so postings to such accounts find no account and are only traced.
            _listBanks = targetCompanyContext.NominalBanks.Where(b => b.RecordStatus != 2).ToList();
            List<NominalTransaction> listNominalTransaction = new List<NominalTransaction>();
            listNominalTransaction = (from n in targetCompanyContext.NominalTransactions.AsNoTracking()
                                      where n.EntryDate >= _yearStartDate && n.EntryDate <= _yearEndDate
                                      orderby n.NominalAccountCode, n.CostCentreCode
                                      select n
                                     ).ToList();

            // These accounts are queried with tracking after ZeroiseNominalAccountsBalances has
            // run for the current year, and SaveChanges writes the changes made to them.
            List<NominalAccount> listNominalAccount = targetCompanyContext.NominalAccounts.Where(x => x.RecordStatus != 2).ToList();
            // Find out if the process is still connected.
            isUserStillConnected = IsUserStillConnected();
            if (isUserStillConnected)
            {
                ProcessProgressMessage.MessageText2 = "Rebuild Periods";
            }

            // Update interval in records. It is zero for 20 or fewer transactions, which turns
            // in-loop updates off. Otherwise it is 5% rounded with Math.Round's default to-even
            // rounding: 30 records give 1.5, rounded to 2; 50 records give 2.5, also 2; 1000
            // records give 50.
            decimal updateProgressOneOnRecords = 0;
            if (listNominalTransaction.Count > UpdateProgressMinCount)
            {
                updateProgressOneOnRecords = Math.Round(UpdateProgressPercent * listNominalTransaction.Count);
            }


            bool accountIsBank = false;
            foreach (NominalTransaction ntran in listNominalTransaction)
            {
                if(_processCurrentYear)
                {
                    LogTrace(string.Format("Processing ntran.RecordId {0}, Period = {1}, Year = {2}, EntryDate = {3}", ntran.RecordId, ntran.Period, ntran.Year, ntran.EntryDate));
                    // current nominal account in foreach
                    if (recordToProcess != ntran.NominalAccountCode + ntran.CostCentreCode && recordToProcess != string.Empty)
                    {
                        DipUtil.SaveChanges(targetCompanyContext);
                        // Detach entity from context to avoid duplicate instance
                        if (_nominalAccount != null)
                        {
                            targetCompanyContext.Entry(_nominalAccount).State = System.Data.Entity.EntityState.Detached;
                        }
                    }

                    if (recordToProcess == string.Empty || recordToProcess != ntran.NominalAccountCode + ntran.CostCentreCode)
                    {
                        // Whether the account is a bank account is worked out once per new key,
                        // not once per transaction.
                        accountIsBank = _listBanks.Where(b => b.BankAccountCode == ntran.NominalAccountCode && b.CostCentreCode == ntran.CostCentreCode).Count() > 0 ? true : false;
                    }
                    // A negative value is a credit; zero and positive values count as debits.
                    // Foreign amounts are kept only for bank accounts whose currency code is not
                    // blank.
                    isCreditPosting = Math.Sign(ntran.Value) == -1;
                    isForeignCurrency = (accountIsBank && ntran.CurrencyCode.Trim() != string.Empty);
                    isForeignCreditAccount = Math.Sign(ntran.ForeignValue) == -1;
                    // Both flags compare against the current period in NominalOptions. Earlier
                    // periods count towards year to date, the current period towards period and
                    // year to date, and later periods only towards their own period balance.
                    previousPeriod = (ntran.Period < NominalOptions.PeriodNumber);
                    currentPeriod = ntran.Period == NominalOptions.PeriodNumber;
                    // Looked up in the preloaded list rather than the database, so every posting
                    // for an account goes to the same tracked instance.
                    _nominalAccount = listNominalAccount.Where(x => x.NominalAccountCode == ntran.NominalAccountCode && x.CostCentreCode == ntran.CostCentreCode)
                        .FirstOrDefault();
                    if (_nominalAccount != null)
                    {
                        UpdateNominalAccount(targetCompanyContext, _nominalAccount, ntran.Value, ntran.ForeignValue, isCreditPosting, isForeignCurrency, isForeignCreditAccount, _processCurrentYear, currentPeriod, previousPeriod, ntran.Period);
                        // The key advances only when an account is found. After a missing account,
                        // the next change of key still saves the last account that was updated.
                        recordToProcess = ntran.NominalAccountCode + ntran.CostCentreCode;
                    }
                    else
                    {
                        LogTrace("Nominal account not found " + ntran.NominalAccountCode + " " + ntran.CostCentreCode);
                    }
                }

                // Counted for every transaction, even in years that are not rebuilt, so the second
                // bar still moves.
                _processedRecords++;
                ProcessProgressMessage.Bar2Current = _processedRecords;

                if(isUserStillConnected)
                {
                    if (updateProgressOneOnRecords > 0)
                    {
                        // Sends an update each time the running count is a multiple of the
                        // interval, and when it equals the total counted in DoValidations. The
                        // count runs across years, so the check uses the overall position, not the
                        // position within this year.
                        if (_processedRecords % updateProgressOneOnRecords == 0 || _processedRecords == _totalRecordsToProcess)
                        {
                            SendProgressUpdate(RequestHeader, ProcessProgressMessage, false);
                        }
                    }
                }
            }
            // Saves the last account in the sort order, which the key-change check inside the loop
            // never reaches.
            DipUtil.SaveChanges(targetCompanyContext);
            _resultBuilder.AppendLine(String.Format("Processed {0} NTRAN records for year {1}", listNominalTransaction.Count(), _yearToProcess));
            listNominalTransaction.Clear();
        }

        /// <summary>
        /// Adds one transaction into the account's balance columns. The value goes into its period
        /// column (this year or last year), and foreign-currency bank postings also go into the
        /// foreign column. Absolute values go to credit or debit totals by sign. Example: -150 in
        /// period 3, with current period 3, adds -150 to BalancePeriod3 and 150 to
        /// CreditPeriodToDate and CreditYearToDate. In period 2 only BalancePeriod2 and
        /// CreditYearToDate change; in period 5, only BalancePeriod5.
        /// </summary>
        private void UpdateNominalAccount(CompanyDatabase targetCompanyContext, NominalAccount nominalAccount, decimal value, decimal foreignValue, bool isCreditPosting, bool isForeignCurrency, bool isForeignCreditAccount, bool postingToCurrentYear, bool postingToCurrentPeriod, bool postingToPreviousPeriod, decimal currentPeriod)
        {
            try
            {
                if (postingToCurrentYear)
                {
                    // This Year Balance
                    UpdateNominalAccountCurrentValue(targetCompanyContext, nominalAccount, value, currentPeriod, "BalancePeriod");
                }
                else
                {
                    // Last Year Balance
                    UpdateNominalAccountCurrentValue(targetCompanyContext, nominalAccount, value, currentPeriod, "BalanceLastYearPeriod");
                }

                if (isForeignCurrency)
                {
                    if (postingToCurrentYear)
                    {
                        // This Year Balance
                        UpdateNominalAccountCurrentValue(targetCompanyContext, nominalAccount, foreignValue, currentPeriod, "ForeignBalancePeriod");
                    }
                    else
                    {
                        // Last Year Balance
                        UpdateNominalAccountCurrentValue(targetCompanyContext, nominalAccount, foreignValue, currentPeriod, "ForeignBalanceLastYearPeriod");
                    }
                }

                // Current period to date credit/debit balances
                if ((postingToCurrentPeriod) & (postingToCurrentYear))
                {
                    if (isCreditPosting)
                    {
                        UpdateNominalAccountCurrentValue(targetCompanyContext, nominalAccount, Math.Abs(value), 0, "CreditPeriodToDate");
                    }
                    else
                    {
                        UpdateNominalAccountCurrentValue(targetCompanyContext, nominalAccount, Math.Abs(value), 0, "DebitPeriodToDate");
                    }

                    if (isForeignCurrency)
                    {
                        // Foreign credit or debit is decided by the sign of the foreign value,
                        // separately from the base value.
                        if (isForeignCreditAccount)
                        {
                            UpdateNominalAccountCurrentValue(targetCompanyContext, nominalAccount, Math.Abs(foreignValue), 0, "ForeignCreditPeriodToDate");
                        }
                        else
                        {
                            UpdateNominalAccountCurrentValue(targetCompanyContext, nominalAccount, Math.Abs(foreignValue), 0, "ForeignDebitPeriodToDate");
                        }
                    }
                }

                // Year to date credit/debit balances
                if (postingToCurrentYear)
                {
                    // Later periods of the current year are left out of the year-to-date totals.
                    if ((postingToCurrentPeriod) || (postingToPreviousPeriod))
                    {
                        if (isCreditPosting)
                        {
                            UpdateNominalAccountCurrentValue(targetCompanyContext, nominalAccount, Math.Abs(value), 0, "CreditYearToDate");
                        }
                        else
                        {
                            UpdateNominalAccountCurrentValue(targetCompanyContext, nominalAccount, Math.Abs(value), 0, "DebitYearToDate");
                        }

                        if (isForeignCurrency)
                        {
                            if (isForeignCreditAccount)
                            {
                                UpdateNominalAccountCurrentValue(targetCompanyContext, nominalAccount, Math.Abs(foreignValue), 0, "ForeignCreditYearToDate");
                            }
                            else
                            {
                                UpdateNominalAccountCurrentValue(targetCompanyContext, nominalAccount, Math.Abs(foreignValue), 0, "ForeignDebitYearToDate");
                            }
                        }
                    }
                }
                else
                {
                    if (isCreditPosting)
                    {
                        UpdateNominalAccountCurrentValue(targetCompanyContext, nominalAccount, Math.Abs(value), 0, "CreditPreviousYear");
                    }
                    else
                    {
                        UpdateNominalAccountCurrentValue(targetCompanyContext, nominalAccount, Math.Abs(value), 0, "DebitPreviousYear");
                    }

                    if (isForeignCurrency)
                    {
                        if (isForeignCreditAccount)
                        {
                            UpdateNominalAccountCurrentValue(targetCompanyContext, nominalAccount, Math.Abs(foreignValue), 0, "ForeignCreditPreviousYear");
                        }
                        else
                        {
                            UpdateNominalAccountCurrentValue(targetCompanyContext, nominalAccount, Math.Abs(foreignValue), 0, "ForeignDebitPreviousYear");
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Logs the account code of the failed posting before passing the exception on.
                LogError("  Exception in Nominal Posting Hub UpdateNominalAccount " + nominalAccount.NominalAccountCode, null);
                throw ex;
            }
        }

        /// <summary>
        /// Adds a value to one balance column looked up by name through the context's change
        /// tracker. A non-zero period is appended to the base name, so BalancePeriod with period 3
        /// becomes BalancePeriod3; a zero period uses the name as given, as for CreditYearToDate.
        /// The column is marked modified so SaveChanges writes it. Any error, such as a name
        /// missing from NominalAccount, is logged and swallowed, so that posting is skipped and the
        /// rebuild continues.
        /// </summary>
        private void UpdateNominalAccountCurrentValue(CompanyDatabase targetCompanyContext, NominalAccount nominalAccount, decimal value, decimal currentPeriod, string nominalAccountProperty)
        {
            try {
                string propertyToUpdate = string.Empty;
                if(currentPeriod != 0)
                {
                    // The period as a whole number, since a decimal keeps its scale when formatted.
                    propertyToUpdate = String.Format("{0}{1}", nominalAccountProperty, (int)currentPeriod);
                }
                else
                {
                    propertyToUpdate = nominalAccountProperty;
                }
                // The current value is turned into a decimal by formatting it as text and parsing
                // it back.
                decimal newValue = decimal.Parse(targetCompanyContext.Entry(nominalAccount).Property(propertyToUpdate).CurrentValue.ToString()) + value;
                targetCompanyContext.Entry(nominalAccount).Property(propertyToUpdate).CurrentValue = newValue;
                targetCompanyContext.Entry(nominalAccount).Property(propertyToUpdate).IsModified = true;
            } catch (Exception ex) {
                LogTrace(ex.Message);
                LogError(ex.Message, ex);
            }
        }


        /// <summary>
        /// Releases the exclusive table locks, and does nothing before the company context has been
        /// opened.
        /// </summary>
        private void UnlockAllTables()
        {
            if (TargetCompanyContext != null)
            {
                TargetCompanyContext.UnlockAllTables();
            }
        }
        /// <summary>
        /// Checks that there is a company and nominal options, counts the transactions from the
        /// current year onwards, and builds the calendar the rebuild uses: year headers with first
        /// and last dates, plus one row per period. With no such transactions, or with OPA in use
        /// and no calendar years, it throws DipValidationException so the client sees the message
        /// text.
        /// </summary>
        private void DoValidations()
        {
            LogTrace("Starting DoValidations().");
            if (string.IsNullOrEmpty(TargetCompanyId))
            {
                throw new Exception("No company has been selected. Rebuild Periods cannot take place.");
            }
            if (NominalOptions == null)
            {
                throw new Exception("Nominal Options must not be empty.");
            }

            CurrentYear = NominalOptions.Year;


            _totalRecordsToProcess = TargetCompanyContext.NominalTransactions.Where(n => n.Year >= CurrentYear).Count();

            if (_totalRecordsToProcess>0)
            {
                ProcessProgressMessage.Bar2Max = _totalRecordsToProcess;
                _resultBuilder.AppendLine(String.Format("Rebuild will process {0} transaction records", _totalRecordsToProcess));
                if (OpaInUse)
                {
                    // Under OPA the calendar tables are the source, and each calendar year from
                    // the current year onwards gets a header and its period rows.
                    List<decimal> nominalCalendarYears = TargetCompanyContext.NominalCalendarHeaders.Where(y => y.Year >= CurrentYear)
                                                                         .Select(y => y.Year).ToList();
                    if (nominalCalendarYears.Count > 0)
                    {
                        foreach (decimal year in nominalCalendarYears)
                        {
                            // The highest period number is the year's last period. Max over a year
                            // with no detail rows throws InvalidOperationException, which Execute
                            // reports as a general failure. Years whose highest period is 0 or
                            // less are skipped.
                            NumberOfPeriods = TargetCompanyContext.NominalCalendarDetails.Where(s => s.Year == year)
                            .Select(s => s.PeriodNumber).Max();
                            if (NumberOfPeriods > 0)
                            {
                                // The year runs from the start of period 1 to the end of its last
                                // period.
                                PeriodStartDate = TargetCompanyContext.NominalCalendarDetails.Where(s => s.Year == year && s.PeriodNumber == 1)
                                 .Select(d => d.PeriodStartDate).FirstOrDefault();
                                PeriodEndDate = TargetCompanyContext.NominalCalendarDetails.Where(s => s.Year == year && s.PeriodNumber == NumberOfPeriods)
                                 .Select(d => d.PeriodEndDate).FirstOrDefault();

                                _nominalRebuildCalenders.Add(new NominalRebuildCalenderHeaderModel { ProcessYear = year, StartDate = PeriodStartDate, EndDate = PeriodEndDate, PeriodsInYear = NumberOfPeriods });
                                _listCalender = TargetCompanyContext.NominalCalendarDetails.Where(p => p.Year == year).Select(p => new TmpListCalenderModel { Year = p.Year, StartDate = p.PeriodStartDate, EndDate = p.PeriodEndDate, Period = p.PeriodNumber }).ToList();
                                foreach (TmpListCalenderModel lstCalender in _listCalender)
                                {
                                    _nominalRebuildCalenderDetails.Add(new NominalRebuildCalenderDetailModel { ProcessYear = lstCalender.Year, Period = lstCalender.Period, StartDate = lstCalender.StartDate, EndDate = lstCalender.EndDate });
                                }
                            }
                        }
                    }
                    else
                    {
                        _resultBuilder.AppendLine("Processing rebuild period failed. Calender not defined");
                        throw new DipValidationException("The Nominal Ledger Rebuild Periods cannot start because the Nominal Ledger calendar is not defined.");
                    }
                }
                else
                {
                    // Without OPA, only the current nominal year is rebuilt, with its periods
                    // taken from the period start dates in NominalOptions.
                    _nominalRebuildCalenders.Add(new NominalRebuildCalenderHeaderModel { ProcessYear = NominalOptions.Year, StartDate = NominalOptions.Period01, EndDate = NominalOptions.EndOfYear, PeriodsInYear = NominalOptions.Periods });
                    // Each period ends the day before the next period starts, and the last period
                    // ends at EndOfYear. Example: with 12 periods, if period 2 starts on the first
                    // of a month, period 1 ends on the last day of the month before, and period 12
                    // ends at EndOfYear. The next period's start date must be set, since .Value on
                    // an empty one throws InvalidOperationException.
                    for (int loopPeriod = 1; loopPeriod <= NominalOptions.Periods; loopPeriod++)
                    {
                        switch (loopPeriod)
                        {
                            case 1:
                                PeriodStartDate = NominalOptions.Period01;
                                if (loopPeriod == NominalOptions.Periods)
                                {
                                    PeriodEndDate = NominalOptions.EndOfYear;
                                }
                                else
                                {
                                    PeriodEndDate = NominalOptions.Period02.Value.AddDays(-1);
                                }
                                break;
                            case 2:
                                PeriodStartDate = NominalOptions.Period02;
                                if (loopPeriod == NominalOptions.Periods)
                                {
                                    PeriodEndDate = NominalOptions.EndOfYear;
                                }
                                else
                                {
                                    PeriodEndDate = NominalOptions.Period03.Value.AddDays(-1);
                                }
                                break;
                            case 3:
                                PeriodStartDate = NominalOptions.Period03;
                                if (loopPeriod == NominalOptions.Periods)
                                {
                                    PeriodEndDate = NominalOptions.EndOfYear;
                                }
                                else
                                {
                                    PeriodEndDate = NominalOptions.Period04.Value.AddDays(-1);
                                }
                                break;
                            case 4:
                                PeriodStartDate = NominalOptions.Period04;
                                if (loopPeriod == NominalOptions.Periods)
                                {
                                    PeriodEndDate = NominalOptions.EndOfYear;
                                }
                                else
                                {
                                    PeriodEndDate = NominalOptions.Period05.Value.AddDays(-1);
                                }
                                break;
                            case 5:
                                PeriodStartDate = NominalOptions.Period05;
                                if (loopPeriod == NominalOptions.Periods)
                                {
                                    PeriodEndDate = NominalOptions.EndOfYear;
                                }
                                else
                                {
                                    PeriodEndDate = NominalOptions.Period06.Value.AddDays(-1);
                                }
                                break;
                            case 6:
                                PeriodStartDate = NominalOptions.Period06;
                                if (loopPeriod == NominalOptions.Periods)
                                {
                                    PeriodEndDate = NominalOptions.EndOfYear;
                                }
                                else
                                {
                                    PeriodEndDate = NominalOptions.Period07.Value.AddDays(-1);
                                }
                                break;
                            case 7:
                                PeriodStartDate = NominalOptions.Period07;
                                if (loopPeriod == NominalOptions.Periods)
                                {
                                    PeriodEndDate = NominalOptions.EndOfYear;
                                }
                                else
                                {
                                    PeriodEndDate = NominalOptions.Period08.Value.AddDays(-1);
                                }
                                break;
                            case 8:
                                PeriodStartDate = NominalOptions.Period08;
                                if (loopPeriod == NominalOptions.Periods)
                                {
                                    PeriodEndDate = NominalOptions.EndOfYear;
                                }
                                else
                                {
                                    PeriodEndDate = NominalOptions.Period09.Value.AddDays(-1);
                                }
                                break;
                            case 9:
                                PeriodStartDate = NominalOptions.Period09;
                                if (loopPeriod == NominalOptions.Periods)
                                {
                                    PeriodEndDate = NominalOptions.EndOfYear;
                                }
                                else
                                {
                                    PeriodEndDate = NominalOptions.Period10.Value.AddDays(-1);
                                }
                                break;
                            case 10:
                                PeriodStartDate = NominalOptions.Period10;
                                if (loopPeriod == NominalOptions.Periods)
                                {
                                    PeriodEndDate = NominalOptions.EndOfYear;
                                }
                                else
                                {
                                    PeriodEndDate = NominalOptions.Period11.Value.AddDays(-1);
                                }
                                break;
                            case 11:
                                PeriodStartDate = NominalOptions.Period11;
                                if (loopPeriod == NominalOptions.Periods)
                                {
                                    PeriodEndDate = NominalOptions.EndOfYear;
                                }
                                else
                                {
                                    PeriodEndDate = NominalOptions.Period12.Value.AddDays(-1);
                                }
                                break;
                            case 12:
                                PeriodStartDate = NominalOptions.Period12;
                                if (loopPeriod == NominalOptions.Periods)
                                {
                                    PeriodEndDate = NominalOptions.EndOfYear;
                                }
                                else
                                {
                                    PeriodEndDate = NominalOptions.Period13.Value.AddDays(-1);
                                }
                                break;
                            case 13:
                                PeriodStartDate = NominalOptions.Period13;
                                if (loopPeriod == NominalOptions.Periods)
                                {
                                    PeriodEndDate = NominalOptions.EndOfYear;
                                }
                                else
                                {
                                    PeriodEndDate = NominalOptions.Period14.Value.AddDays(-1);
                                }
                                break;
                            case 14:
                                PeriodStartDate = NominalOptions.Period14;
                                if (loopPeriod == NominalOptions.Periods)
                                {
                                    PeriodEndDate = NominalOptions.EndOfYear;
                                }
                                else
                                {
                                    PeriodEndDate = NominalOptions.Period15.Value.AddDays(-1);
                                }
                                break;
                            case 15:
                                PeriodStartDate = NominalOptions.Period15;
                                if (loopPeriod == NominalOptions.Periods)
                                {
                                    PeriodEndDate = NominalOptions.EndOfYear;
                                }
                                else
                                {
                                    PeriodEndDate = NominalOptions.Period16.Value.AddDays(-1);
                                }
                                break;
                            case 16:
                                PeriodStartDate = NominalOptions.Period16;
                                if (loopPeriod == NominalOptions.Periods)
                                {
                                    PeriodEndDate = NominalOptions.EndOfYear;
                                }
                                else
                                {
                                    PeriodEndDate = NominalOptions.Period17.Value.AddDays(-1);
                                }
                                break;
                            case 17:
                                PeriodStartDate = NominalOptions.Period17;
                                if (loopPeriod == NominalOptions.Periods)
                                {
                                    PeriodEndDate = NominalOptions.EndOfYear;
                                }
                                else
                                {
                                    PeriodEndDate = NominalOptions.Period18.Value.AddDays(-1);
                                }
                                break;
                            case 18:
                                PeriodStartDate = NominalOptions.Period18;
                                if (loopPeriod == NominalOptions.Periods)
                                {
                                    PeriodEndDate = NominalOptions.EndOfYear;
                                }
                                else
                                {
                                    PeriodEndDate = NominalOptions.Period19.Value.AddDays(-1);
                                }
                                break;
                            case 19:
                                PeriodStartDate = NominalOptions.Period19;
                                if (loopPeriod == NominalOptions.Periods)
                                {
                                    PeriodEndDate = NominalOptions.EndOfYear;
                                }
                                else
                                {
                                    PeriodEndDate = NominalOptions.Period20.Value.AddDays(-1);
                                }
                                break;
                            case 20:
                                PeriodStartDate = NominalOptions.Period20;
                                if (loopPeriod == NominalOptions.Periods)
                                {
                                    PeriodEndDate = NominalOptions.EndOfYear;
                                }
                                else
                                {
                                    PeriodEndDate = NominalOptions.Period21.Value.AddDays(-1);
                                }
                                break;
                            case 21:
                                PeriodStartDate = NominalOptions.Period21;
                                if (loopPeriod == NominalOptions.Periods)
                                {
                                    PeriodEndDate = NominalOptions.EndOfYear;
                                }
                                else
                                {
                                    PeriodEndDate = NominalOptions.Period22.Value.AddDays(-1);
                                }
                                break;
                            case 22:
                                PeriodStartDate = NominalOptions.Period22;
                                if (loopPeriod == NominalOptions.Periods)
                                {
                                    PeriodEndDate = NominalOptions.EndOfYear;
                                }
                                else
                                {
                                    PeriodEndDate = NominalOptions.Period23.Value.AddDays(-1);
                                }
                                break;
                            case 23:
                                PeriodStartDate = NominalOptions.Period23;
                                if (loopPeriod == NominalOptions.Periods)
                                {
                                    PeriodEndDate = NominalOptions.EndOfYear;
                                }
                                else
                                {
                                    PeriodEndDate = NominalOptions.Period24.Value.AddDays(-1);
                                }
                                break;
                            case 24:
                                PeriodStartDate = NominalOptions.Period24;
                                // Period 24 has no following period, so it always ends at
                                // EndOfYear.
                                PeriodEndDate = NominalOptions.EndOfYear;
                                break;

                        }
                        // These period rows carry the current nominal year as their year.
                        _nominalRebuildCalenderDetails.Add(new NominalRebuildCalenderDetailModel { ProcessYear = NominalOptions.Year, Period = loopPeriod, StartDate = PeriodStartDate, EndDate = PeriodEndDate });
                    }
                }
            }
            else
            {
                _resultBuilder.AppendLine("Cannot run rebuild period. No transactions found");
                throw new DipValidationException("The Nominal Ledger Rebuild Periods cannot start because no transactions were found.");
            }

            // Reached only when validation passes and the calendar lists have been built.
            ProcessProgressMessage.MessageText2 = "Validation Complete";
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
            LogTrace("Finished DoValidations().");
        }
        /// <summary>
        /// Opens the target company context only if none is set yet, using the system and company
        /// ids from SetParameters and the caller's session and correlation ids.
        /// </summary>
        private void SetTargetCompanyContext()
        {
            LogTrace("Starting SetTargetCompanyContext().");

            if (TargetCompanyContext == null)
            {
                if (String.IsNullOrEmpty(TargetCompanyId))
                {
                    throw new DipValidationException("TargetCompanyId must not be null or empty.");
                }
                TargetCompanyContext = DipUtil.GetCompanyContext(CoreObjects, TargetSystemId, TargetCompanyId, RequestHeader.UserSessionId, RequestHeader.CorrelationId, ProcessName);
            }

            LogTrace("Finished SetTargetCompanyContext().");
        }

        #endregion Private Methods
    }
#pragma warning restore CS1591
}
