/*
 * Runs a payroll update as a server command. Execute checks its arguments, stores the request,
 * calls Initialise, then StartProcessing, then sends the final progress and cleans up.
 * StartProcessing runs a fixed chain of payroll steps inside one transaction scope, and commits
 * only if every step reports success. A failed step becomes an exception that Execute's catch
 * blocks turn into a failed result, a table unlock, an error log, a failure report and cleanup.
 * Initialise must run first, because it sets the run mode, parameters, contexts, bulk helper and
 * first progress message that the later calls depend on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Caching;
using System.Transactions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data;
using Pegasus.Opera3SE.Data.OperaORM;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums;
using OperaDips.DipCore.Payroll.Update;
using OperaDips.DipCore.Payroll.Update.Models;
using Pegasus.Opera3SE.OperaDips.DipNotifications;
using Pegasus.Opera3SE.OperaDips.DipUtils;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Payroll.Update
{
    /// <summary>
    /// Payroll Updates:
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "PayrollUpdateProcess", Description = "Data Intensive Process - Payroll Update", Author = "Pegasus", AllowCallerRoles = "ClientDLL", AllowUserTypes = "Opera", AllowRunModes = "Async,Planned", AllowDetailTypes = "NamedStringsMessage", AllowOverride = true, AllowWhenNotActivated = false)]
    public partial class PayrollUpdateProcess : DipCoreBase, IServerCommand
    {
        #region Data Fields

        private const int UpdateProgressMinCount = 100;
        private const int BulkBatchSize = 1000; // number of items per batch operation (insert / update / delete)
        private const int MaxDeleteCount = 1000; // number of items per batch operation (delete)
        private const int MaxUpdateCount = 1000; // number of items per batch operation (update)
        /// <summary>
        /// Maximum of the first progress bar. It is taken from
        /// PayrollUpdateTaskNames.GetTotalTaskCount in Initialise and again in
        /// SetupProcessProgressMessage.
        /// </summary>
        private int _totalTasksCount;
        private int keepHistoryTransaction;
        private BulkUpdateUtil bulkUpdateUtil;
        /// <summary>
        /// Built in Initialise with read-committed isolation and a six-hour timeout.
        /// </summary>
        private TransactionOptions transactionOptions;
        private PayrollOptionsModel payrollOption;
        private PayrollControlModel payrollControls;
        private PayrollGroupOnlineFilingModel payrollGroupOnlineFiling;
        private PayrollCalendar payrollCalendar;
        private PayrollProfile payrollProfile;
        private List<PayrollSspTable> sspTablesList1;
        private List<EmployeeHistoryHolidayPayModel> empHistHolPayList;
        private List<EmployeeHistoryModel> _payrollHistories;
        private string payrollGroupName;
        private string companyPDFInvoiceFolder;
        private DateTime? currentSMPDateCriteria;
        private bool payrollGroupHasWeek53;
        private bool employeeLeaver;
        private bool isRTIInUse;
        private decimal tempLimit;
        private decimal limitS1;
        private decimal holidayHrs;
        private decimal holidayPayValue;
        private decimal thisPeriod1;
        private decimal thisPeriod;
        #endregion

        #region Public Properties

        /// <summary>
        /// The process that executed this Dip
        /// </summary>
        public string CalledByProcessName { get; set; }

        /// <summary>
        /// Flag to indicate whether to use Advanced or Simple tables
        /// Set only from nominal postings
        /// </summary>
        public bool IgnoreAdvanced { get; set; }

        /// <summary>
        /// Execution Process Name
        /// </summary>
        protected string ProcessName
        {
            // This fixed name appears in log text, progress and notification text, and the failure
            // exception. It also selects the notification types in SendFinalProgress.
            get { return "Payroll Update"; }
        }
        #endregion

        #region Data Properties

        protected DateTime PeriodEndDate { get; set; }
        protected CommonRequestHeader RequestHeader { get; set; }
        protected NamedStringsMessage MessageDetails { get; set; }
        protected string SchedularSettings { get; set; }
        protected string InputBy { get; set; }
        protected string OperaSystemId { get; set; }
        protected string OperaUserId { get; set; }
        protected string OperaCompanyId { get; set; }
        protected string PayPeriodToBeUpdated { get; set; }
        protected string CurrentTaxYear { get; set; }
        protected List<string> PensionSchemeCodesList { get; set; }
        protected bool CancelIfProcsNotRun { get; set; }
        protected bool CashBookInUse { get; set; }
        protected bool IsSUPMode { get; set; }

        protected string SelectedPayrollGroup { get; set; }

        protected ProgressMessage ProcessProgressMessage { get; set; }
        protected SimpleMessage ProcessResult { get; set; }

        BulkUpdateUtil BulkUpdateUtil
        {
            // Created on first access and reused after that; Initialise gives it the request
            // header and core objects.
            get { return this.bulkUpdateUtil ?? (this.bulkUpdateUtil = new BulkUpdateUtil()); }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Execute the command, triggered by client command Communications Process
        /// </summary>
        /// <param name="header"></param>
        /// <param name="details"></param>
        /// <param name="coreObjects"></param>
        /// <returns></returns>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // These checks sit outside the try, so a null argument throws straight to the caller,
            // with no final progress, unlock or cleanup.
            if (header == null) { throw new Exception("The header can not be null."); }
            if (details == null) { throw new Exception("The message details can not be null."); }
            if (coreObjects == null) { throw new Exception("The coreObjects can not be null."); }

            // Created before the try so the catch blocks always have a result object to mark as
            // failed, even when the failure happens before StartProcessing returns.
            this.ProcessResult = new SimpleMessage();
            this.ProcessResult.Success = true;

            try
            {
                this.RequestHeader = header;
                this.MessageDetails = (NamedStringsMessage)details;
                this.CoreObjects = coreObjects;

                this.Initialise();

                // StartProcessing returns only when every step succeeded; on failure it throws, so
                // control skips to a catch block.
                this.ProcessResult = (SimpleMessage)this.StartProcessing();
                this.SendFinalProgress(this.ProcessResult.Success, "Finished " + this.ProcessName);

                // Clean must follow SendFinalProgress because it clears RequestHeader and
                // ProcessProgressMessage and disposes SystemContext, all of which
                // SendFinalProgress uses.
                this.Clean();

                ProcessResult.Success = true;
                LogAudit("Finished " + this.ProcessName + " for CompanyId " + this.TargetCompanyId + ".");
            }
            catch (DipValidationException diex)
            {
                // Validation failures are caught before the general handler, so their message text
                // goes to the client unchanged and is logged without the exception object.
                this.CoreObjects.Logging.PreventLogAutoDiscard();

                UnlockAllTables();

                ProcessResult.Success = false;
                ProcessResult.MessageText = diex.Message;

                this.LogError("Failed " + this.ProcessName + ". " + diex.Message + ".", null);
                this.SendFinalProgress(false, diex.Message);
                this.Clean();
            }
            catch (Exception ex)
            {
                // Any other exception is logged in full, while the client receives
                // ClientExceptionText instead of the exception message; ProcessResult still
                // carries ex.Message.
                this.CoreObjects.Logging.PreventLogAutoDiscard();

                UnlockAllTables();

                ProcessResult.Success = false;
                ProcessResult.MessageText = ex.Message;

                this.LogError("Failed " + this.ProcessName + ".", ex);
                this.SendFinalProgress(false, ClientExceptionText);
                this.Clean();
            }
            return ProcessResult;
        }

        public MessageBase StartProcessing()
        {
            // resultSuccess tracks the whole chain; once it is false, no further step runs and the
            // scope is never completed.
            this.ProcessResult = new SimpleMessage();
            var resultSuccess = true;
            // Every step below runs inside this scope, and its work is committed only if Complete
            // is reached before the scope is disposed.
            using (var scope = this.CreatePayrollUpdateTransactionScope(TimeSpan.FromMinutes(0)))
            {
                // InitialiseData and DoValidations return nothing, so they can stop the run only
                // by throwing; the scope is then disposed without Complete.
                this.InitialiseData();

                this.DoValidations();

                // Each later step runs only while every earlier one has returned true. For
                // example, if StoreLastThisPeriods returns false, every step from
                // UpdatePWXRetentionData onward is skipped and resultSuccess stays false.
                if (!this.UpdatePayperiodCalendarRecord())
                    resultSuccess = false;

                if (resultSuccess && !this.DeleteHistoricalCalendarRecords())
                    resultSuccess = false;

                // DeriveCurrentNextTaxYears returns no result, so it cannot fail the chain; it
                // runs before StoreLastThisPeriods and every later step.
                if (resultSuccess)
                    this.DeriveCurrentNextTaxYears();

                if (resultSuccess && !this.StoreLastThisPeriods())
                    resultSuccess = false;

                if (resultSuccess && !this.UpdatePWXRetentionData())
                    resultSuccess = false;

                if (resultSuccess && !this.ProcessEmployeeHolidayPayments())
                    resultSuccess = false;

                if (resultSuccess && !this.ProcessPayrollTransactions())
                    resultSuccess = false;
                
                if (resultSuccess && !this.SetPeriodLeavers())
                    resultSuccess = false;

                if (resultSuccess && !this.ProcessNIRecords())
                    resultSuccess = false;

                if (resultSuccess && !this.UpdateSSPData())
                    resultSuccess = false;

                if (resultSuccess && !this.UpdateSMPData())
                    resultSuccess = false;

                if (resultSuccess && !this.UpdateOtherStatutoryTypes())
                    resultSuccess = false;

                if (resultSuccess && !this.ProcessTaxCreditData())
                    resultSuccess = false;

                if (resultSuccess && !this.PurgeTransactionHistory())
                    resultSuccess = false;

                if (resultSuccess && !this.ProcessEmployeePensionsData())
                    resultSuccess = false;

                if (resultSuccess && !this.ProcessEmployeePensionSchemeData())
                    resultSuccess = false;

                if (resultSuccess && !this.PurgeTransferredWNOMLRecords())
                    resultSuccess = false;

                if (resultSuccess && !this.ProcessAttachmentOrderData())
                    resultSuccess = false;

                if (resultSuccess && !this.PurgeHistoryRecordsAndPayslipImages())
                    resultSuccess = false;

                if (resultSuccess && !this.ClearPayrollGroupsWCTRLRecord())
                    resultSuccess = false;

                // Comparing with false works the same as the negation used by the other steps.
                if (resultSuccess && this.ClearResetPayrollGroupAndOrCompanyRTIRelatedData() == false)
                    resultSuccess = false;

                if (resultSuccess && !UpdateEmployeeCompanyCarRelatedData())
                    resultSuccess = false;

                if (resultSuccess && !CalculateAndApplyHolidayPayAverageingValues())
                    resultSuccess = false;

                if (resultSuccess && !PackOrTidyTables())
                    resultSuccess = false;

                if (resultSuccess && !DPSHistoryPurge())
                    resultSuccess = false;

                // Only a fully successful chain commits; otherwise disposing the scope leaves the
                // work enlisted in it uncommitted.
                if (resultSuccess)
                    scope.Complete();

                ProcessResult.Success = resultSuccess;
            }
            // These lists are cleared after the scope closes, whether it committed or not. If a
            // step throws, these lines are not reached.
            _paymentDeductions.Clear();
			_payrollHistories.Clear();
            _payrollProfiles.Clear();
            _payrollEmployees.Clear();
			
            // Turning a false result into an exception routes it into Execute's general catch,
            // which marks the result failed and reports the failure.
            if (!resultSuccess)
                throw new Exception("Process " + this.ProcessName + " failed.");

            return this.ProcessResult;
             
        }

        /// <summary>
        /// Determines if the command is available to the caller
        /// </summary>
        /// <returns></returns>
        public bool IsAvailable()
        {
            // The command is offered to every caller; the ServerCommand attribute holds the role
            // and mode settings.
            return true;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Initialise parameters and data before use
        /// </summary>
        protected void Initialise()
        {
            this.LogDebug("Starting Initialise " + this.ProcessName + ".");
            // The start time is shown in the scheduled-mode notification text.
            this.ProcessStartDateTime = DateTime.Now;
            this.CorrelationId = this.RequestHeader.CorrelationId;
            this._totalTasksCount = PayrollUpdateTaskNames.GetTotalTaskCount();

            // The run mode and parameters are set before the base setup and transaction options,
            // and the progress message is built last because it needs the request header and core
            // objects.
            this.SetDipRunMode();
            this.SetParameters();
            // The system context is read before the update's transaction: opened inside it, beside the
            // company's, it made that transaction distributed.
            this.SetupDipCoreBase();
            // The bulk helper gets the header and core objects that Execute stored before calling
            // Initialise.
            this.BulkUpdateUtil.CommonRequestHeader = this.RequestHeader;
            this.BulkUpdateUtil.CoreObjects = this.CoreObjects;
            // Kept as a field with read-committed isolation and a six-hour ceiling, suited to a
            // long, data-heavy run.
            this.transactionOptions = new System.Transactions.TransactionOptions();
            this.transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            this.transactionOptions.Timeout = new TimeSpan(6, 0, 0);
            // Sends the first progress update whatever the run mode, with the first bar set to
            // zero of the total task count.
            this.SetupProcessProgressMessage();
            this.LogAudit("Starting " + this.ProcessName + " for CompanyId " + this.TargetCompanyId + ".");
            this.LogDebug("Finished Initialise " + this.ProcessName + ".");
        }

        /// <summary>
        /// Clean un-used data
        /// </summary>
        protected void Clean()
        {
            this.LogTrace("Starting Clean().");
            // Tables are unlocked here even after a catch block has already unlocked them, so
            // cleanup releases locks on both the success and failure paths.
            this.UnlockAllTables();
            this.ProcessProgressMessage = null;
            this.RequestHeader = null;
            this.MessageDetails = null;
            this.InputBy = string.Empty;

            if (this.ExclusiveLocksSourceCompanyTablesList != null) { this.ExclusiveLocksSourceCompanyTablesList.Clear(); }
            if (this.ExclusiveLocksTargetCompanyTablesList != null) { this.ExclusiveLocksTargetCompanyTablesList.Clear(); }
            if (this.ExclusiveLocksSystemTablesList != null) { this.ExclusiveLocksSystemTablesList.Clear(); }

            // The contexts are disposed and set to null so that a second call to Clean skips them.
            if (this.TargetCompanyContext != null)
            {
                this.TargetCompanyContext.Dispose();
                this.TargetCompanyContext = null;
            }
            if (this.SystemContext != null)
            {
                this.SystemContext.Dispose();
                this.SystemContext = null;
            }
            this.LogTrace("Finished Clean().");
        }
        protected void SendFinalProgress(bool success, string message)
        {
            // The end time is stamped first, so the notification shows when the run stopped on
            // both success and failure.
            this.ProcessEndDateTime = DateTime.Now;
            this.LogTrace("Starting SendFinalProgress().");
            try
            {

                // Runs started with DipRunMode.Now get a live progress message; any other run mode
                // gets a notification sent to OperaUserId.
                if (this.DipCurrentRunMode == DipRunMode.Now)
                {
                    this.LogTrace("Sending Final Progress update to client.");
                    this.ProcessProgressMessage.MessageText1 = message;
                    this.ProcessProgressMessage.Success = success;
                    this.ProcessProgressMessage.Failed = !success;
                    this.ProcessProgressMessage.Ongoing = false;
                    // Zeroing both values clears the second progress bar in the final message.
                    this.ProcessProgressMessage.Bar2Current = 0;
                    this.ProcessProgressMessage.Bar2Max = 0;
                    DipUtil.SendProgressUpdate(this.CoreObjects, this.RequestHeader, this.ProcessProgressMessage, false);

                }
                else
                {
                    this.LogTrace("Sending Final Progress notification to client.");
                    string notificationMessage = string.Empty;
                    string notificationSubject = "Payroll Update";

                    if (success)
                    {
                        notificationSubject += " completed";
                        // The success text lists the company and the start and finish times,
                        // formatted as day/month/year with a 24-hour clock.
                        notificationMessage = Environment.NewLine
                            + "Company: " + this.TargetCompanyId + " "
                            + Environment.NewLine + Environment.NewLine
                            + "Process started: "
                            + this.ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " "
                            + Environment.NewLine
                            + "Process finished: "
                            + this.ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm");
                    }
                    else
                    {
                        notificationSubject += " failed";
                        // The failure text starts with the passed message: the validation text, or
                        // ClientExceptionText for other errors.
                        notificationMessage = message + " "
                            + Environment.NewLine
                            + "Company: " + this.TargetCompanyId
                            + Environment.NewLine
                            + "Process started: "
                            + this.ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " "
                            + Environment.NewLine
                            + "Process finished: "
                            + this.ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm");
                    }

                    NotificationModel notification = new NotificationModel();
                    notification.Subject = notificationSubject;
                    notification.Message = notificationMessage;
                    notification.To = this.OperaUserId;


                    NotificationManager notificationManager = new NotificationManager();
                    notificationManager.CoreObjects = this.CoreObjects;
                    notificationManager.TargetCompanyId = this.TargetCompanyId;
                    notificationManager.TargetSystemId = this.TargetSystemId;
                    notificationManager.SystemContext = this.SystemContext;
                    // The notification types are looked up by ProcessName, so they are chosen for
                    // "Payroll Update".
                    notificationManager.SendNotifications(notification, notificationManager.GetDipNotificationTypes(this.ProcessName));
                }
            }
            catch (Exception ex)
            {
                // A reporting failure is only logged, so Execute still goes on to Clean and
                // returns its result.
                this.LogError("SendFinalProgress failed.", ex);
            }
            this.LogTrace("Finished SendFinalProgress().");
        }

        /// <summary>
        /// Virtual so that subclasses can change the first progress message. It also replaces
        /// ProcessResult, which StartProcessing replaces again later.
        /// </summary>
        protected virtual void SetupProcessProgressMessage()
        {
            this.ProcessResult = new SimpleMessage();
            this._totalTasksCount = PayrollUpdateTaskNames.GetTotalTaskCount();

            this.ProcessProgressMessage = new ProgressMessage();
            this.ProcessProgressMessage.Bar1Current = 0;
            // The first bar counts finished tasks out of the total task count; the second bar
            // starts empty.
            this.ProcessProgressMessage.Bar1Max = this._totalTasksCount;
            this.ProcessProgressMessage.Failed = false;
            this.ProcessProgressMessage.MessageText1 = string.Empty;
            this.ProcessProgressMessage.MessageText2 = "Starting " + this.ProcessName;
            this.ProcessProgressMessage.Ongoing = true;
            this.ProcessProgressMessage.Bar2Current = 0;
            this.ProcessProgressMessage.Bar2Max = 0;
            this.ProcessProgressMessage.Success = false;
            DipUtil.SendProgressUpdate(this.CoreObjects, this.RequestHeader, this.ProcessProgressMessage, false);
        }
        #endregion
    }
}
