/*
 * Runs the sales ledger period end for one target company as an exported server command. Execute
 * checks its inputs and stores the request state. It then calls Initialise to build the progress
 * message, run mode and parameters, and StartProcessing to run a fixed sequence of tidy and
 * transfer tasks against the target company context. Finally it reports the outcome and calls
 * Clean. Both failure paths unlock tables, mark the result failed, log the error, report it to the
 * client and also call Clean. Tasks share the class's lists, the customer profile lookups filled
 * by InitialiseData, the result summary builder and the progress message, whose Bar1Current rises
 * by one per task.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Transactions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums;
using Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd.Models;
using Pegasus.Opera3SE.OperaDips.DipNotifications;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Text;
using SystemCompanyControl = Pegasus.Opera3SE.Data.OperaORM.System.Models.SystemCompanyControl;
using Pegasus.Opera3SE.Data.OperaORM.Company;
using OperaDips.DipCore.Sales.PeriodEnd.Models;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd
{

    [Export(typeof(IServerCommand))]
    [ServerCommandAttribute(Name = "SalesPeriodEndProcess",
        Description = "Data Intensive Process - Sales Ledger Period End",
        Author = "Pegasus",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "Opera",
        AllowRunModes = "Async,Planned",
        AllowOverride = true,
        AllowWhenNotActivated = false,
        AllowDetailTypes = "NamedStringsMessage"
    )]
    public partial class SalesPeriodEndProcess : DipCoreBase, IServerCommand
    {
        #region Private Constants
        /// <summary>
        /// Projection of the first sales options row, loaded by InitialiseData and checked there
        /// for a usable period; Clean sets it back to null.
        /// </summary>
        private SalesOptionModel _salesOptions;
        /// <summary>
        /// Cleared by Clean so that no company control record outlives a run.
        /// </summary>
        private SystemCompanyControl _sysCompanyControlRecord;
        /// <summary>
        /// Above this many analysis records, TidySalesAnalysisTransactions computes a progress
        /// interval of 20% of the record count.
        /// </summary>
        private const int UpdateProgressMinCount = 100;
        private const int BulkBatchSize = 1000;
        private const int MaxDeleteCount = 5000;
        private const int MaxUpdateCount = 5000;

        /// <summary>
        /// Filled in Initialise from the task name list, before the progress message is set up.
        /// </summary>
        private int _totalTasksCount;
        /// <summary>
        /// Backing field for the lazily created BulkUpdateUtil; Clean nulls it so the next run
        /// builds a fresh one.
        /// </summary>
        private BulkUpdateUtil _bulkUpdateUtil;
        #endregion Private Constants
        #region PropertiesOverride

        /// <summary>
        /// Used in log and progress texts, and in SendFinalProgress to look up which notification
        /// types apply.
        /// </summary>
        protected string ProcessName
        {
            get { return "Sales Ledger Period End"; }
        }

        protected DateTime PeriodEndDate { get; set; }
        protected int PeriodNoOfDays { get; set; }
        protected bool ZeroiseTurnOver { get; set; }
        protected bool BlockSalesPostings { get; set; }
        protected bool RemoveCompleted { get; set; }
        protected bool RemoveLapsed { get; set; }
        protected bool UpdateCompanyBalances { get; set; }
        protected CommonRequestHeader RequestHeader { get; set; }
        protected NamedStringsMessage MessageDetails { get; set; }
        protected string InputBy { get; set; }
        protected ProgressMessage ProcessProgressMessage { get; set; }
        protected SimpleMessage ProcessResult { get; set; }
        /// <summary>
        /// IsPeriodMonthly and SalesOptionPeriod are set by InitialiseData from the options period
        /// text: monthly by default, otherwise a number taken from that text.
        /// </summary>
        protected bool IsPeriodMonthly { get; set; }
        protected int SalesOptionPeriod { get; set; }
        protected int MinPeriodsforDebtorsDays => 3;
        protected bool CreateAnalysisHistory { get; set; }

        /// <summary>
        /// Created on first use; Initialise gives it the request header and core objects, and each
        /// task hands it the current progress message before calling it.
        /// </summary>
        private BulkUpdateUtil BulkUpdateUtil
        {
            get { return _bulkUpdateUtil ?? (_bulkUpdateUtil = new BulkUpdateUtil()); }
        }

        #endregion PropertiesOverride

        /// <summary>
        /// Entry point. It returns a SimpleMessage whose Success and MessageText describe the run,
        /// and it does not let exceptions from the process itself escape.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // These three checks throw before the try block, so a null argument skips the
            // unlocking, final progress and Clean done by the catch blocks.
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

            // Created before the try so that either catch block can fill it in.
            ProcessResult = new SimpleMessage();

            try
            {
                RequestHeader = header;
                MessageDetails = (NamedStringsMessage)details;
                CoreObjects = coreObjects;
                CorrelationId = RequestHeader.CorrelationId;

                Initialise();

                StartProcessing();

                // Must run before Clean, because Clean nulls ProcessProgressMessage and
                // RequestHeader and disposes the contexts that SendFinalProgress reads.
                SendFinalProgress(true, "Finished " + ProcessName);

                Clean();
                ProcessResult.Success = true;

                // Runs after Clean; TargetCompanyId is not among the values Clean resets, so the
                // audit line still names the company.
                LogAudit("Finished " + ProcessName + " for CompanyId " + TargetCompanyId + ".");
            }
            catch (DipValidationException ex)
            {
                // Validation failures pass their own message to the client, and the log is kept
                // instead of being auto-discarded.
                CoreObjects.Logging.PreventLogAutoDiscard();
                // Locks are released before the client is told the run ended; Clean releases them
                // again.
                UnlockAllTables();
                ProcessResult.Success = false;
                ProcessResult.MessageText = ex.Message;
                LogError("Failed " + ProcessName + ". " + ex.Message + ".", null);
                SendFinalProgress(false, ex.Message);

                Clean();
            }
            catch (Exception ex)
            {
                CoreObjects.Logging.PreventLogAutoDiscard();
                UnlockAllTables();
                ProcessResult.Success = false;
                ProcessResult.MessageText = ex.Message;
                LogError("Failed " + ProcessName + ".", ex);
				// Unexpected errors show the client only ClientExceptionText, while the full
				// exception goes to the error log.
				SendFinalProgress(false, ClientExceptionText);

                Clean();
            }
            return ProcessResult;
        }

        /// <summary>
        /// The command reports itself available in every case.
        /// </summary>
        public bool IsAvailable()
        {
            return true;
        }

        /// <summary>
        /// Runs every period end task in a fixed order. InitialiseData comes first because it opens
        /// the target context, takes the exclusive locks and loads the options and profile lookups
        /// that later steps use. The three sales history steps run as build, tidy, then transfer,
        /// and debtor days are calculated after them. Any task that throws stops the sequence and
        /// lands in Execute's catch blocks.
        /// </summary>
        protected void StartProcessing()
        {

            LogTrace("Starting StartProcessing.");
            // ProcessProgressMessage is created only by Initialise, so this catches a call made
            // out of order before any data is touched.
            if (ProcessProgressMessage == null)
            {
                throw new Exception(
                    "ProcessProgressMessage must not be null. Make sure Initialise() is called before calling StartProcessing().");
            }
            InitialiseData();

            DoValidations();

            TidySalesLookups();
            TidySalesViews();
            TidySalesReasons();

            TidySalesContactsDeleteContactType();
            TidySalesContactsDeleteSystemContacts();

            TidySalesCodes();

            TidySalesAnalysisTransactions();

            TransferVATReturnInsertVat();
            TransferVATReturnDeleteSalesAnalysis();
            TransferVATReturnUpdateSalesAnalysis();

            TidyNominalTransferDeleteSnoml();
            TidyNominalTransferUpdateSnoml();
            TidyNominalTransferUpdateCashbook();
            TidyNominalTransferBlockNominalPosting();

            TidySalesAllocationsDeleteSalesAllocation();
            TidySalesAllocationsUpdateSalesAllocationAdvanced();
            TidySalesAllocationsUpdateSalesAllocationNonAdvanced();
            TidySalesAllocationsTidySalesDeAllocation();

            TidyCustomerAccount();


            TidyCustomerProfiles();
            TidyTermsProfiles();

            TidySalesTransactionsBuildTempSalesHistory();
            TidySalesTransactionsTidySalesHistory();
            TidySalesTransactionsTransferTempsalesHistory();

            TidySalesTransactionsCalculateDebtorDays();

            TidyCreditManagementDiaryActions();
            UpdateAdvancedSalesOptions();

            LogTrace("Finished StartProcessing.");
        }

        /// <summary>
        /// Resets run state on both the success and failure paths of Execute, so nothing from one
        /// Execute call carries into the next on the same instance.
        /// </summary>
        protected void Clean()
        {

            LogTrace("Starting Clean().");
            // Unlocking here covers the success path; on failure Execute has already unlocked
            // once.
            UnlockAllTables();
            _accountProfilesList.Clear();
            _salesNamesList.Clear();
            _cutomerProfileRetainTransaction.Clear();
            _cutomerProfileRetainImage.Clear();
            _cutomerProfileOpenItemIndicator.Clear();
            _cutomerProfileRetainCredit.Clear();
            _bulkSalesHistoryList.Clear();
            _bulkZVtranList.Clear();
            _bulkSalesDebtHistoryList.Clear();
            _bulkStranList.Clear();
            _tempSalesHistoryList.Clear();
            ProcessProgressMessage = null;
            PeriodNoOfDays = 0;
            RequestHeader = null;
            MessageDetails = null;
            _bulkUpdateUtil = null;
            _salesOptions = null;
            _sysCompanyControlRecord = null;

            // The lock lists may never have been built if the run failed early, hence the null
            // checks.
            if (ExclusiveLocksTargetCompanyTablesList != null)
            {
                ExclusiveLocksTargetCompanyTablesList.Clear();
            }

            if (ExclusiveLocksSystemTablesList != null)
            {
                ExclusiveLocksSystemTablesList.Clear();
            }

            // Disposing releases the contexts' database connections; the references themselves are
            // left in place.
            if (TargetCompanyContext != null)
            {
                TargetCompanyContext.Dispose();
            }

            if (SystemContext != null)
            {
                SystemContext.Dispose();
            }
            LogTrace("Finished Clean().");
        }

        /// <summary>
        /// Prepares per-run state in memory and reads the run mode and parameters; it does not
        /// touch the company database tables the tasks work on.
        /// </summary>
        protected void Initialise()
        {

            LogDebug("Starting Initialise " + ProcessName + ".");

            ProcessStartDateTime = DateTime.Now;
            CorrelationId = RequestHeader.CorrelationId;
            _totalTasksCount = SalesLedgerPeriodEndTaskNames.GetTotalTaskCount();
            // Fresh collections each run, so tasks start from empty lists even if Clean did not
            // clear a given one.
            _tempCompanyHistoryList = new SalesDebtorsHistory();
            _resultBuilderList = new StringBuilder();
            _accountProfilesList = new List<AccountProfile>();
            _bulkSalesHistoryList = new List<SalesHistory>();
            _bulkZVtranList = new List<SystemVatTransaction>();
            _bulkSalesDebtHistoryList = new List<SalesDebtorsHistory>();
            _bulkStranList = new List<SalesTransaction>();
            _tempSalesHistoryList = new List<SalesDebtorsHistory>();
            _debtAccountsDays = new List<AccountsSumAverageDays>();
            // Creates the ProcessProgressMessage that StartProcessing requires to be non-null.
            SetupProcessProgressMessage();

            // The run mode decides later whether SendFinalProgress sends a progress update or a
            // notification.
            SetDipRunMode();
            SetParameters();

            // BulkUpdateUtil needs the header and core objects before any task calls it.
            BulkUpdateUtil.CommonRequestHeader = RequestHeader;
            BulkUpdateUtil.CoreObjects = CoreObjects;
            LogAudit("Starting " + ProcessName + " for CompanyId " + TargetCompanyId + ".");

            LogDebug("Finished Initialise " + ProcessName + ".");
        }

        /// <summary>
        /// Reports the end of the run. In Now mode it sends a final progress update with Ongoing
        /// false and the second bar reset. In any other mode it builds a notification addressed to
        /// InputBy. Every exception is caught and logged, so a failed report never changes the
        /// result or escapes Execute's catch blocks.
        /// </summary>
        protected void SendFinalProgress(bool success, string message)
        {
            // Set before either branch so the notification can show the finish time.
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
                    // Bar 2 is zeroed so no partial task progress is left on screen.
                    ProcessProgressMessage.Bar2Current = 0;
                    ProcessProgressMessage.Bar2Max = 0;
                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
                }
                else
                {

                    LogTrace("Sending Final Progress notification to client.");
                    var notificationMessage = string.Empty;
                    // This local subject text is separate from ProcessName; the property is still
                    // the key used at the notification type lookup below.
                    string processName = "Sales End of Period";

                    if (success)
                    {
                        processName += " completed";
                        // Dates use dd/MM/yyyy and times HH:mm; the success text leads with the
                        // period end date, the failure text with the failure message.
                        notificationMessage = "Period end date: " + PeriodEndDate.ToString("dd/MM/yyyy") + " " + Environment.NewLine +
                                              "Company: " + TargetCompanyId + " " + Environment.NewLine + Environment.NewLine +
                                              "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine +
                                              "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm");
                    }
                    else
                    {
                        processName += " failed";
                        notificationMessage = message + " " + Environment.NewLine +
                                              "Company: " + TargetCompanyId + Environment.NewLine +
                                              "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " +
                                              Environment.NewLine +
                                              "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm");
                    }

                    var notificationmodel = new NotificationModel();
                    notificationmodel.Subject = processName;
                    notificationmodel.Message = notificationMessage;
                    // The notification goes to the user recorded as InputBy.
                    notificationmodel.To = InputBy;

                    var notificationManager = new NotificationManager();
                    notificationManager.CoreObjects = CoreObjects;
                    notificationManager.TargetCompanyId = TargetCompanyId;
                    notificationManager.TargetSystemId = TargetSystemId;
                    // The manager reads the system context, so this must run before Clean disposes
                    // it.
                    notificationManager.SystemContext = SystemContext;
                    
                    notificationManager.SendNotifications(notificationmodel, notificationManager.GetDipNotificationTypes(ProcessName));
                }


            }
            catch (Exception ex)
            {
                LogError("SendFinalProgress failed.", ex);
            }
            LogTrace("Finished SendFinalProgress().");
        }

        #region  Tasks

        /// <summary>
        /// Opens the target context, takes the locks, then loads the options, the sales accounts
        /// and the customer profiles into memory. Validation failures here raise
        /// DipValidationException, so the client sees their text.
        /// </summary>
        protected virtual void InitialiseData()
        {
            LogTrace("Starting InitialiseData()");
            SetupDipCoreBase();
            SetTargetCompanyContext();

            SetSystemMandatory();

            SetExclusiveCompanyTablesList();
            // The company sequence record is locked first, then every table in the exclusive list.
            SetLockOnSeqCoTargetCompanyRecord();
           
            SetCompanyExclusiveLocks(TargetCompanyContext, ExclusiveLocksTargetCompanyTablesList);

            ProcessProgressMessage.MessageText2 = "Initialise Data";
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            // Defaults assume a monthly period until the options say otherwise.
            IsPeriodMonthly = true;
            SalesOptionPeriod = 0;
            // Only the first SalesOptions row is read; an empty table gives null and stops the run
            // below.
            _salesOptions = TargetCompanyContext.SalesOptions.Select(s => new SalesOptionModel
            {
                RetainPeriods = s.RetainPeriods,
                Period = s.Period,
                RetainCredit = s.RetainCredit,
                RetainZoom = s.RetainZoom,
                KeepDebtorsHistory = s.KeepDebtorsHistory,
                PeriodsForDebtorsDays = s.PeriodsForDebtorsDays,
                ZeroBalances = s.ZeroBalances
            }
            ).FirstOrDefault();

            if (_salesOptions == null)
            {
                throw new DipValidationException("Set Options cannot be empty.");
            }
            else
            {
                var tempPeriod = _salesOptions.Period;
                // A blank or whitespace-only period stops the run with a validation message.
                if (string.IsNullOrEmpty(tempPeriod.Trim()))
                {
                    throw new DipValidationException("The Period End cannot start because the period in Set Options is empty.");
                }
                else
                {
                    // The comparison ignores case, so "Monthly" and "MONTHLY" both keep the
                    // monthly defaults; any other text is passed to GetNumberFromString and the
                    // result is kept as SalesOptionPeriod.
                    if (!tempPeriod.ToLower().Equals("monthly"))
                    {
                        IsPeriodMonthly = false;
                        SalesOptionPeriod = DipUtil.GetNumberFromString(tempPeriod);
                    }
                }
            }

            // Every sales account is loaded into memory to build the per-account profile lookups.
            _salesNamesList = TargetCompanyContext.SalesAccounts.ToList();

            _accountProfilesList = TargetCompanyContext.SalesCustomerProfiles.Select(c => new AccountProfile
            {
                Account = c.SalesAccountCode,
                RetainCredit = c.RetainCredit,
                RetainZoom = c.RetainZoom,
                RetainTransactions = c.RetainTransactions,
                OpenItemIndicator = c.OpenItemIndicator,
                ScCode = c.Code
            }).ToList();

            // For each account, a non-blank profile code is matched against the profile's Code; a
            // blank one falls back to a profile keyed by the account's own code. The first match
            // wins.
            foreach (var sname in _salesNamesList)
            {
                AccountProfile accProfile;
                if (!string.IsNullOrEmpty(sname.SalesProfileCode.Trim()))
                {
                    accProfile = _accountProfilesList.Where(ap => ap.ScCode == sname.SalesProfileCode).FirstOrDefault();
                }
                else
                {
                    accProfile = _accountProfilesList.Where(ap => ap.Account == sname.SalesAccountCode).FirstOrDefault();
                }
                // Accounts with no matching profile, or whose profile has no account code, get no
                // entries in the four lookups.
                if ((accProfile != null) && accProfile.Account != null)
                {
                    // The four lookups are filled together for one account; if any Add throws, for
                    // example on a repeated account code, the run stops with a message naming that
                    // account.
                    try
                    {
                        _cutomerProfileRetainTransaction.Add(sname.SalesAccountCode, accProfile.RetainTransactions);
                        _cutomerProfileRetainImage.Add(sname.SalesAccountCode, accProfile.RetainZoom);
                        _cutomerProfileOpenItemIndicator.Add(sname.SalesAccountCode, accProfile.OpenItemIndicator);
                        _cutomerProfileRetainCredit.Add(sname.SalesAccountCode, accProfile.RetainCredit);
                    }
                    catch
                    {
                        throw new Exception("sname.sn_account = " + sname.SalesAccountCode + " is duplicate");
                    }
                }
            }

            // Builds the company folder name from "C", the system id padded to two digits and the
            // company id; system 1 with company "A" gives "C01A".
            var targetCompanyDataPath = string.Format("C{0:D2}{1}", TargetSystemId, TargetCompanyId);
            // The PDF invoice folder is the "PDF" subfolder of that company's data path.
            CompanyPDFInvoiceFolder = Path.Combine(CoreObjects.Databases.GetOperaCompanyPath(targetCompanyDataPath), "PDF");
            LogTrace("Finished InitialiseData().");
        }

        /// <summary>
        /// Deletes every SalesLookup whose RecordStatus is 2 through the bulk util, matched by
        /// RecordId, and adds the deleted count to the result summary. The next five tasks follow
        /// the same steps for other tables, and any failure is rethrown with the task's method
        /// name.
        /// </summary>
        protected virtual void TidySalesLookups()
        {
            var taskDescription = SalesLedgerPeriodEndTaskNames.TidySalesLookups;
            LogDebug("Starting " + taskDescription + ".");
            // Each task moves the first progress bar on by one.
            ProcessProgressMessage.Bar1Current++;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;

            try
            {
                // Arguments are the context, the filter selecting rows to delete, the key used to
                // delete them, the progress text and a flag.
                int rowsDeleted = BulkUpdateUtil.DeleteRecords<SalesLookup>(TargetCompanyContext, d => d.RecordStatus == 2, d => d.RecordId, taskDescription, true);
                _resultBuilderList.AppendLine(
               string.Format("{0} (Deleted {1})", taskDescription, rowsDeleted));
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Deleting SalesLookup failed in a TidySalesLookup() : {0}", e));
            }
            LogDebug("Finished " + taskDescription + ".");
        }

        protected virtual void TidySalesViews()
        {
            var taskDescription = SalesLedgerPeriodEndTaskNames.TidySalesViews;
            LogDebug("Starting " + taskDescription + ".");
            ProcessProgressMessage.Bar1Current++;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;

            try
            {
                int rowsDeleted = BulkUpdateUtil.DeleteRecords<SalesView>(TargetCompanyContext, d => d.RecordStatus == 2, d => d.RecordId, taskDescription, true);
                _resultBuilderList.AppendLine(
               string.Format("{0} (Deleted {1})", taskDescription, rowsDeleted));
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Deleting SalesView failed in a TidySalesViews() : {0}", e));
            }
            LogDebug("Finished " + taskDescription + ".");
        }

        protected virtual void TidySalesReasons()
        {
            var taskDescription = SalesLedgerPeriodEndTaskNames.TidySalesReasons;
            LogDebug("Starting " + taskDescription + ".");
            ProcessProgressMessage.Bar1Current++;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;

            try
            {
                int rowsDeleted = BulkUpdateUtil.DeleteRecords<SalesReasonsForDispute>(TargetCompanyContext, d => d.RecordStatus == 2, d => d.RecordId, taskDescription, true);
                _resultBuilderList.AppendLine(
               string.Format("{0} (Deleted {1})", taskDescription, rowsDeleted));
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Deleting SalesReasonsForDispute failed in a TidySalesReasons() : {0}", e));
            }
            LogDebug("Finished " + taskDescription + ".");
        }

        protected virtual void TidySalesContactsDeleteContactType()
        {
            var taskDescription = SalesLedgerPeriodEndTaskNames.TidySalesContactsStep1;
            LogDebug("Starting " + taskDescription + ".");
            ProcessProgressMessage.Bar1Current++;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;

            try
            {
                int rowsDeleted = BulkUpdateUtil.DeleteRecords<SalesCustomerAttribute>(TargetCompanyContext, d => d.RecordStatus == 2, d => d.RecordId, taskDescription, true);
                _resultBuilderList.AppendLine(
               string.Format("{0} (Deleted {1})", taskDescription, rowsDeleted));
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Deleting SalesCustomerAttribute failed in a TidySalesContactsDeleteContactType() : {0}", e));
            }
            LogDebug("Finished " + taskDescription + ".");
        }

        protected virtual void TidySalesContactsDeleteSystemContacts()
        {
            var taskDescription = SalesLedgerPeriodEndTaskNames.TidySalesContactsStep2;
            LogDebug("Starting " + taskDescription + ".");
            ProcessProgressMessage.Bar1Current++;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            try
            {
                // Only contacts on ledger "S" are removed; the upper-casing lets a lower-case "s"
                // match too.
                int rowsDeleted = BulkUpdateUtil.DeleteRecords<SystemContact>(TargetCompanyContext, st => st.Ledger.ToUpper() == "S" && st.RecordStatus == 2, st => st.RecordId, taskDescription, true);
                _resultBuilderList.AppendLine(
               string.Format("{0} (Deleted {1})", taskDescription, rowsDeleted));
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Deleting SystemContact failed in a TidySalesContactsDeleteSystemContacts() : {0}", e));
            }
            LogDebug("Finished " + taskDescription + ".");
        }

        protected virtual void TidySalesCodes()
        {
            var taskDescription = SalesLedgerPeriodEndTaskNames.TidySalesCodes;
            LogDebug("Starting " + taskDescription + ".");
            ProcessProgressMessage.Bar1Current++;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            try
            {
                int rowsDeleted = BulkUpdateUtil.DeleteRecords<SalesCode>(TargetCompanyContext, d => d.RecordStatus == 2, d => d.RecordId, taskDescription, true);
                _resultBuilderList.AppendLine(
               string.Format("{0} (Deleted {1})", taskDescription, rowsDeleted));
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Deleting SalesCode failed in a TidySalesCodes() : {0}", e));
            }
            LogDebug("Finished " + taskDescription + ".");
        }

        /// <summary>
        /// Runs only when CreateAnalysisHistory is set, and only then does it move the first
        /// progress bar. It copies every analysis record whose Advanced flag is "N" into sales
        /// history rows, each with a newly reserved record id. All copies are bulk inserted in one
        /// transaction scope, and the inserted count is added to the result summary.
        /// </summary>
        protected virtual void TidySalesAnalysisTransactions()
        {

            var taskDescription = SalesLedgerPeriodEndTaskNames.TidySalesAnalysisTransactions;
            LogDebug("Starting " + taskDescription + ".");
            if (CreateAnalysisHistory)
            {
                var updateProgress = false;

                // The same table name is used to reserve record ids and as the bulk insert target.
                var tableName = SalesHistory.GetDatabaseTableName();

                // We can not update a record and the changes be seen in the same transaction.
                var sanalRecords = TargetCompanyContext.SalesAnalysisSet
                    .Where(x => x.Advanced == "N")
                    .ToList();

                // The scope's timeout is 1000 minutes, so a large copy is not cut short by the
                // scope.
                using (var transactionScope = CreateTransactionScope(TimeSpan.FromMinutes(1000)))
                {
                    ProcessProgressMessage.MessageText2 = taskDescription;
                    ProcessProgressMessage.Bar2Current = 0;
                    ProcessProgressMessage.Bar2Max = sanalRecords.Count;
                    ProcessProgressMessage.Bar1Current++;
                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

                    if (sanalRecords != null && sanalRecords.Count > 0)
                    {
                        // Reserves one id per record in a single call; the post-increment below
                        // hands out consecutive ids, so with a start of N and 3 records the copies
                        // get N, N+1 and N+2.
                        var newRecordIdIndex = TargetCompanyContext.GetNewRecordIdBatch(tableName, sanalRecords.Count);

                        var currentRow = 0;
                        var percentTime = decimal.Zero;

                        // For example, 250 records give an interval of 50, while 100 or fewer
                        // leave it at zero.
                        if (sanalRecords.Count > UpdateProgressMinCount)
                        {
                            percentTime = Math.Round(0.2m * sanalRecords.Count);
                        }

                        foreach (var sanalRecord in sanalRecords)
                        {
                            currentRow++;
                            ProcessProgressMessage.Bar2Current = currentRow;
                            CopySanalToSalesHistory(sanalRecord, newRecordIdIndex++);

                            // Intermediate updates need both updateProgress and a non-zero
                            // interval; they are then sent at each multiple of the interval and on
                            // the last row.
                            if (updateProgress && percentTime > 0)
                            {
                                //update this often.
                                if (currentRow % percentTime == 0 || currentRow == sanalRecords.Count)
                                {
                                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
                                }
                            }
                        }

                        BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
                        try
                        {
                            // Inserts the accumulated sales history rows using the target
                            // context's SQL connection, in one bulk operation.
                            BulkUpdateUtil.BulkInsert(_bulkSalesHistoryList,
                                TargetCompanyContext.Database.Connection as SqlConnection,
                            tableName,
                            true,
                            180,
                            10000);

                            // The count is read for the summary before the list is cleared.
                            _resultBuilderList.AppendLine(string.Format("{0} (Inserted {1})", taskDescription, _bulkSalesHistoryList.Count));

                            // Both lists are cleared once the insert succeeds, to free memory
                            // before the next task.
                            _bulkSalesHistoryList.Clear();
                            sanalRecords.Clear();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception(string.Format("BulkInsert _bulkSalesHistoryList failed in a TidySalesAnalysisTransactions() : {0}", ex));

                        }
                    }
                    else
                    {
                        LogTrace("No records found in hsanal.");
                    }
                    // Complete is reached even when there are no records; leaving the scope
                    // without it would roll back the insert.
                    transactionScope.Complete();
                }
            }
            LogDebug("Finished " + taskDescription + ".");
        }



        #endregion Tasks
    }
}
