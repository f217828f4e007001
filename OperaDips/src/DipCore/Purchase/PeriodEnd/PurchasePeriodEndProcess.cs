/*
 * Runs the purchase ledger period end as a server command. Execute checks its arguments, then
 * calls Initialise, StartProcessing, SendFinalProgress and Clean in that order. Initialise builds
 * the progress message, run mode, system context, parameters and transaction options.
 * StartProcessing loads the purchase options and per-supplier settings under exclusive table
 * locks, then runs the tidy and transfer steps one after another. Those steps share the protected
 * properties and the private lists and dictionaries filled by InitialiseData and emptied by Clean.
 * On any exception, Execute unlocks the tables, reports failure through the result and the final
 * progress message, and still calls Clean.
 */
#pragma warning disable 1591

using System;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Linq;
using System.Transactions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums;
using Pegasus.Opera3SE.OperaDips.DipCore.Purchase.PeriodEnd.Models;
using Pegasus.Opera3SE.OperaDips.DipNotifications;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using Pegasus.Opera3SE.Data.OperaORM.Company;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using SystemCompanyControl = Pegasus.Opera3SE.Data.OperaORM.System.Models.SystemCompanyControl;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Purchase.PeriodEnd
{
    [ServerCommandAttribute(
        Name = "PurchasePeriodEndProcess",
        Description = "Data Intensive Process - Purchase Ledger Period End",
        Author = "Pegasus",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "Opera",
        AllowRunModes = "Async,Planned",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = true,
        AllowWhenNotActivated = false
    )]
    [Export(typeof(IServerCommand))]
    public partial class PurchasePeriodEndProcess : DipCoreBase, IServerCommand
    {
        #region " Class Vars "

        /// <summary>
        /// Backing field for the BulkUpdateUtil property, which creates the instance on first use
        /// and then keeps reusing it.
        /// </summary>
        private BulkUpdateUtil _bulkUpdateUtil;

        private SystemCompanyControl _sysCompanyControlRecord;

        /// <summary>
        /// Set from PurchaseLedgerPeriodEndTaskNames.GetTotalTaskCount and used as Bar1Max, the
        /// total that Progressbar counts Bar1Current up towards.
        /// </summary>
        private int _totalTasksCount;
        private const int UpdateProgressMinCount = 100;

        private const int BulkBatchSize = 500;
        private const int MaxDeleteCount = 5000;
        private const int MaxUpdateCount = 5000;

        /// <summary>
        /// Built in Initialise with ReadCommitted isolation and TransactionManager.MaximumTimeout,
        /// so it is only valid once Initialise has run.
        /// </summary>
        private TransactionOptions _transactionOptions;

        #endregion //Class Vars

        #region " Properties "

        /// <summary>
        /// Used in log and audit text, and as the key passed to GetDipNotificationTypes, so
        /// renaming it changes which notification types are looked up.
        /// </summary>
        protected string ProcessName => "Purchase Ledger Period End";
        protected ProgressMessage ProcessProgressMessage { get; set; }
        protected SimpleMessage ProcessResult { get; set; }

        protected CommonRequestHeader RequestHeader { get; set; }
        protected NamedStringsMessage MessageDetails { get; set; }
        protected DateTime PeriodEndDate { get; set; }

        /// <summary>
        /// Both this and AccountingPeriod are derived in InitialiseData from the Period option:
        /// "Monthly" in any case gives true and period 0, while a value starting "13" gives false
        /// and AccountingPeriod 13.
        /// </summary>
        protected bool IsPeriodMonthly { get; set; }
        protected int AccountingPeriod { get; set; }
        protected decimal RetainTransaction { get; set; }
        protected decimal RetainImage { get; set; }

        protected string RemoveZeroBalanceAccount { get; set; }
        protected string PIRAuthorisation { get; set; }

        protected decimal KeepCreditorHistory { get; set; }
        protected decimal PeriodsOfCreditorsDay { get; set; }
        protected int MinPeriodsforDebtorsDays => 3;
        /// <summary>
        /// Snapshot taken once in Initialise; Progressbar instead asks the session store again
        /// through IsUserStillConnected each time.
        /// </summary>
        protected bool IsUserConnected { get; set; }

        protected int PeriodNoOfDays { get; set; }
        protected bool ZeroiseTurnOver { get; set; }
        protected bool BlockPurchasePostings { get; set; }
        protected bool UpdateCompanyBalances { get; set; }
        protected bool CreateAnalysisHistory { get; set; }
        protected bool PirInUse { get; set; }
        protected bool PopInUse { get; set; }
        protected string InputBy { get; set; }

        private BulkUpdateUtil BulkUpdateUtil => _bulkUpdateUtil ?? (_bulkUpdateUtil = new BulkUpdateUtil());

        #endregion Properties

        #region " Methods "

        /// <summary>
        /// Runs every period end step in a fixed sequence on the same company context and locks; an
        /// exception from any step stops the rest and propagates to Execute, which reports failure.
        /// </summary>
        protected void StartProcessing()
        {
            LogTrace("Starting StartProcessing.");

            // ProcessProgressMessage is only created by SetupProcessProgressMessage inside
            // Initialise, and InitialiseData writes to it straight away, so a missing Initialise
            // call is caught here.
            if (ProcessProgressMessage == null)
            {
                throw new Exception("ProcessProgressMessage must not be null. Make sure Initialise() is called before calling StartProcessing().");
            }

            // Must come first: it opens the target company context, takes the exclusive locks and
            // loads the options and supplier maps that the validations and later steps read.
            InitialiseData();
            DoValidations();

            TidyLookups();
            TidyViews();
            TidyReasons();
            TidyContacts();
            TidyZContacts();
            TidySupplyCodes();

            CreateHistoryofAnalysis();
            TransferToZVTRAN();

            TidyAnalysis();
            TidyNominalTransfer();
            TidyAllocations();
            TidyRectifyAllocations();

            TidySupplierAccounts();
            TidySupplierProfiles();
            TidySupplierTerms();
            TidyTransactions();

            TidyPurchaseTransactions_CalculateCreditorDays();
            TidyPIR();

            LogTrace("Finished StartProcessing.");
        }

        /// <summary>
        /// Queries the session store on every call, so the answer reflects a user who has logged
        /// off mid-run.
        /// </summary>
        protected bool IsUserStillConnected()
        {
            return CoreObjects.Sessions.UserSessionExists(RequestHeader.UserSessionId);
        }

        /// <summary>
        /// Advances the overall bar by one task and sends it. When the session no longer exists,
        /// neither the counter nor the message text changes, and nothing is sent.
        /// </summary>
        protected void Progressbar(string taskName)
        {
            if (IsUserStillConnected())
            {
                ProcessProgressMessage.MessageText2 = taskName;
                ProcessProgressMessage.Bar1Current++;
                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
            }
        }

        /// <summary>
        /// Stamps ProcessEndDateTime, then reports the outcome either as a last progress update or
        /// as a notification. Errors are logged and swallowed, so a failed report never changes the
        /// result Execute returns or hides the original error.
        /// </summary>
        protected void SendFinalProgress(bool success, string message)
        {
            ProcessEndDateTime = DateTime.Now;

            LogTrace("Starting SendFinalProgress().");

            try
            {
                // With run mode Now the client gets a closing progress message with Ongoing false
                // and the second bar reset. Other run modes are told through a notification.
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

                    var notificationBody = string.Empty;
                    var notificationSubject = "Purchase End of Period";

                    // On success the body lists the period end date, company and start and finish
                    // times. On failure it opens with the message, which is ClientExceptionText
                    // for unexpected errors.
                    if (success)
                    {
                        notificationSubject += " completed";

                        notificationBody =
                            "Period end date: " + PeriodEndDate.ToString("dd/MM/yyyy") + " " + Environment.NewLine +
                            "Company: " + TargetCompanyId + " " + Environment.NewLine + Environment.NewLine +
                            "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine +
                            "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm");
                    }
                    else
                    {
                        notificationSubject += " failed";

                        notificationBody =
                            message + " " + Environment.NewLine +
                            "Company: " + TargetCompanyId + Environment.NewLine +
                            "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine +
                            "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm");
                    }

                    var notificationModel = new NotificationModel();
                    notificationModel.Subject = notificationSubject;
                    notificationModel.Message = notificationBody;
                    // The notification is addressed to InputBy; if InputBy is empty, the recipient
                    // is empty too.
                    notificationModel.To = InputBy;

                    var notif = new NotificationManager();
                    notif.CoreObjects = CoreObjects;
                    notif.TargetCompanyId = TargetCompanyId;
                    notif.TargetSystemId = TargetSystemId;
                    notif.SystemContext = SystemContext;

                    // Delivery channels come from the types configured for ProcessName.
                    notif.SendNotifications(notificationModel, notif.GetDipNotificationTypes(ProcessName));
                }
            }
            catch (Exception ex)
            {
                LogError("SendFinalProgress failed.", ex);
            }

            LogTrace("Finished SendFinalProgress().");
        }

        /// <summary>
        /// Releases the locks, empties the shared collections and disposes the company context. It
        /// runs on both success and failure paths, so it must cope with state that was only partly
        /// set up.
        /// </summary>
        protected void Clean()
        {
            LogTrace("Starting Clean().");

            UnlockAllTables();

            _listPurchaseAccountsPl.Clear();
            _bulkPurchaseHistory.Clear();
            _bulkZVtran.Clear();
            _bulkPtran.Clear();
            _bulkPurchaseCreditorHistory.Clear();
            _tempPurchaseHistory.Clear();
            _bulkPurchaseCreditHistory.Clear();
            _zeroiseTransaction.Clear();

            // The context is null when failure happened before SetTargetCompanyContext ran, for
            // example during Initialise.
            if (TargetCompanyContext != null)
            {
                TargetCompanyContext.Dispose();
            }

            LogTrace("Finished Clean().");
        }

        /// <summary>
        /// ProcessStartDateTime is set first because the final notification reports it. The
        /// progress message is created before anything that sends updates or hands it to
        /// BulkUpdateUtil.
        /// </summary>
        protected void Initialise()
        {
            LogDebug("Starting Initialise " + ProcessName + ".");

            ProcessStartDateTime = DateTime.Now;
            CorrelationId = RequestHeader.CorrelationId;

            SetupProcessProgressMessage();

            _totalTasksCount = PurchaseLedgerPeriodEndTaskNames.GetTotalTaskCount();
            // Taken once here. Later connection checks go through IsUserStillConnected.
            IsUserConnected = CoreObjects.Sessions.UserSessionExists(RequestHeader.UserSessionId);

            SetDipRunMode();
            SetSystemContext();
            SetParameters(MessageDetails);

            // ReadCommitted with the maximum timeout, so long bulk work inside these transactions
            // is not cut short by the default transaction timeout.
            _transactionOptions = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = TransactionManager.MaximumTimeout
            };

            // BulkUpdateUtil gets the same progress message object, request header and core
            // objects, so its updates reach the same client progress display.
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            BulkUpdateUtil.CommonRequestHeader = RequestHeader;
            BulkUpdateUtil.CoreObjects = CoreObjects;

            LogAudit("Starting " + ProcessName + " for CompanyId " + TargetCompanyId + ".");
            LogDebug("Finished Initialise " + ProcessName + ".");
        }

        #endregion //Methods

        # region "IServerCommand implementation"

        /// <summary>
        /// Null arguments throw before the try block, so the caller sees an exception rather than a
        /// failed result. Everything after that returns a SimpleMessage whose Success says whether
        /// the period end finished.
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
                // A details object that is not a NamedStringsMessage throws InvalidCastException
                // here, inside the try, and ends up as a failed result.
                MessageDetails = (NamedStringsMessage)details;
                CoreObjects = coreObjects;

                CorrelationId = RequestHeader.CorrelationId;

                Initialise();
                StartProcessing();

                SendFinalProgress(true, "Finished " + ProcessName);
                Clean();

                ProcessResult.Success = true;
                // On success the result text is whatever _resultBuilder has gathered during the
                // steps.
                ProcessResult.MessageText = _resultBuilder.ToString();

                LogAudit("Finished " + ProcessName + " for CompanyId " + TargetCompanyId + ".");
            }
            catch (DipValidationException dvex)
            {
                CoreObjects.Logging.PreventLogAutoDiscard();
                // Tables are unlocked before the final progress or notification is sent, and again
                // inside Clean.
                UnlockAllTables();

                ProcessResult.Success = false;
                ProcessResult.MessageText = dvex.Message;
                LogError("Failed " + ProcessName + ". " + dvex.Message + ".", null);
                SendFinalProgress(false, dvex.Message);
                Clean();
            }
            catch (Exception ex)
            {
                CoreObjects.Logging.PreventLogAutoDiscard();
                UnlockAllTables();

                ProcessResult.Success = false;
                ProcessResult.MessageText = ex.Message;
                LogError("Exception message from " + ProcessName, ex);
                SendFinalProgress(false, ClientExceptionText);
                Clean();
            }

            return ProcessResult;
        }

        /// <summary>
        /// Always reports the command as available.
        /// </summary>
        public bool IsAvailable()
        {
            return true;
        }

        #endregion IServerCommand implementation

        #region " Protected Virtual "

        /// <summary>
        /// Order matters: the company context is set, the locked tables are listed, the sequence
        /// record and exclusive locks are taken, and only then are options and supplier data read
        /// under those locks.
        /// </summary>
        protected virtual void InitialiseData()
        {
            LogDebug("Starting InitialiseData()");

            SetupDipCoreBase();

            //Setup Company
            SetTargetCompanyContext();
            SetSystemMandatory();
            SetExclusiveCompanyTablesList();
            SetLockOnSeqCoTargetCompanyRecord();
            SetCompanyExclusiveLocks(TargetCompanyContext, ExclusiveLocksTargetCompanyTablesList);

            ProcessProgressMessage.MessageText2 = "Initialise Data";
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            //Get Options
            AccountingPeriod = 0;

            // Projects only the needed option columns. FirstOrDefault takes the first row, and no
            // row at all becomes a validation failure.
            var optionRec = TargetCompanyContext.PurchaseOptions
                .Select(p => new
                {
                    p.Retain,
                    p.Period,
                    p.RetainForZoom,
                    p.ZeroBalance,
                    p.KeepCreditorsHistory,
                    p.PurchaseInvoiceRegisterAuthorisation,
                    p.PurchNominalLink,
                    p.PeriodsForCreditorsDays
                }).FirstOrDefault();

            if (optionRec == null)
                throw new DipValidationException("Set Options cannot be empty.");

            string Period = optionRec.Period;

            // A period of only spaces is also rejected, because it trims to empty.
            if (string.IsNullOrEmpty(Period.Trim()))
            {
                throw new DipValidationException("The Period End cannot start because the period in Set Options is empty.");
            }

            IsPeriodMonthly = true;

            // Any value other than "monthly" must start with two digits. A value shorter than two
            // characters or with non-numeric leading characters throws from Substring or int.Parse
            // and is reported as an unexpected error.
            if (!(Period.ToLower().Equals("monthly")))
            {
                IsPeriodMonthly = false;
                AccountingPeriod = int.Parse(Period.Substring(0, 2));
            }

            RetainTransaction = optionRec.Retain;
            RetainImage = optionRec.RetainForZoom;
            RemoveZeroBalanceAccount = optionRec.ZeroBalance;
            PIRAuthorisation = optionRec.PurchaseInvoiceRegisterAuthorisation;
            KeepCreditorHistory = optionRec.KeepCreditorsHistory;
            PeriodsOfCreditorsDay = optionRec.PeriodsForCreditorsDays;

            // Terms profiles with RecordStatus 2 are left out.
            _listTerms = TargetCompanyContext.PurchaseTermsProfiles.Where(p => p.RecordStatus != 2).ToList();

            // An account is dropped only when RecordStatus is 2 and ModelIndicator is true. Status
            // 2 with ModelIndicator false, or any other status, is kept.
            _listPurchaseAccountsPl = TargetCompanyContext.PurchaseAccounts.Where(p => (p.RecordStatus != 2) || (p.ModelIndicator != true)).ToList();

            _supplierProfiles = TargetCompanyContext.PurchaseSupplierProfiles
                .Where(p => p.RecordStatus != 2)
                .Select(p => new SupplierProfileModel
                {
                    Supplier = p.PurchaseAccountCode,
                    SuppCode = p.Code,
                    RetainTransaction = p.Retain,
                    RetainImage = p.Retain,
                    OpenItem = p.OpenItemIndicator,
                    ForeignCurrencyCode = p.CurrencyCode
                }).ToList();

            // Builds the per-account lookups. An account with a profile code takes the first
            // profile whose SuppCode matches it; an account without one takes the first profile
            // whose Supplier is the account's own code.
            foreach (var row in _listPurchaseAccountsPl)
            {
                var supplierProfileRec = new SupplierProfileModel();

                if (!string.IsNullOrEmpty(row.PurchaseProfileCode.Trim()))
                {
                    supplierProfileRec = _supplierProfiles.Where(sp => sp.SuppCode == row.PurchaseProfileCode).FirstOrDefault();
                }
                else
                {
                    supplierProfileRec = _supplierProfiles.Where(sp => sp.Supplier == row.PurchaseAccountCode).FirstOrDefault();
                }

                // Accounts with no matching profile get no entry in any of the four lookups.
                if (supplierProfileRec != null)
                {
                    try
                    {
                        // All four lookups are keyed by account code. The catch turns any
                        // exception from these Add calls into an error naming the account code as
                        // duplicate, and Execute reports it as an unexpected error.
                        _retainTransactionProfiles.Add(row.PurchaseAccountCode, supplierProfileRec.RetainTransaction);
                        _retainImageProfiles.Add(row.PurchaseAccountCode, supplierProfileRec.RetainImage);
                        _openItemIndicator.Add(row.PurchaseAccountCode, supplierProfileRec.OpenItem);
                        _foreignCurrency.Add(row.PurchaseAccountCode, supplierProfileRec.ForeignCurrencyCode);
                    }
                    catch
                    {
                        throw new Exception($"pname.pn_account = {row.PurchaseAccountCode} is duplicate");
                    }
                }
            }

            LogDebug("Finished InitialiseData().");
        }


        /// <summary>
        /// Resets the result and sets the overall bar to 0 of the task count, with the second bar
        /// unused. It then sends this starting state so the client shows progress before any data
        /// work begins.
        /// </summary>
        protected virtual void SetupProcessProgressMessage()
        {
            ProcessResult = new SimpleMessage();
            _totalTasksCount = PurchaseLedgerPeriodEndTaskNames.GetTotalTaskCount();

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
        /// Lists the tables that InitialiseData passes to SetCompanyExclusiveLocks, including cash
        /// book, sales, nominal, audit and VAT control tables as well as purchase tables. Adding a
        /// table here widens what is locked for the whole run.
        /// </summary>
        protected virtual void SetExclusiveCompanyTablesList()
        {
            LogDebug("Starting SetExclusiveCompanyTableLists().");
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.CashBook);

            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PurchaseHistory);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PurchaseHistoryDetail);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PurchaseRevenueAccount);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PurchaseLedgerControl);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PurchaseRevenueProfile);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PurchaseAllocation);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PurchaseCreditHistory);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PurchaseCreditors);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PurchaseCreditorHistory);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PurchaseAuthorisedInvoice);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PurchaseInvoiceRegister);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PurchaseOption);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PurchaseSupplierProfile);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PurchaseTransaction);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PurchaseAnalysis);

            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SalesHistory);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SalesHistoryDetail);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SalesCreditHistory);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SalesLedgerControl);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SalesTransaction);

            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalHistory);

            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.LcCreditLimitReview);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.VatReturnsManagementControl);

            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SysAdminAudit);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SysUserAudit);
            LogDebug("Finished SetExclusiveCompanyTableLists().");
        }

        #endregion Protected Virtual Methods
    }
}
#pragma warning restore 1591
