/*
 * Runs the sales-ledger-to-nominal transfer as a server command. It reads named-string parameters,
 * checks the company link and nominal options, then posts pending SalesNominalTransfer rows as
 * nominal journals in the SalesToNominalCompany context and marks each posted row as transferred.
 * Execute calls Initialise, StartProcessing, SendFinalProgress and Clean in that order.
 * StartProcessing picks ProcessOpaEnabled, which posts one journal per open period, or
 * ProcessOpaDisabled, which posts a single journal. Rows are posted one at a time by
 * ProcessSalesTransfer inside the journal's outer transaction, and the debtor control account
 * takes the balancing total; locks, report flags and progress are shared through instance fields.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.CurrencyHandlers;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Enum;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Models;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums;
using Pegasus.Opera3SE.OperaDips.DipExtensions;
using Pegasus.Opera3SE.OperaDips.DipNotifications;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using Pegasus.Opera3SE.OperaDips.DipValidations;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using System.Transactions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Sales
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(
        Name = "NominalSalesTransferProcess", Description = "Data Intensive Process - Nominal Ledger Sales Transfer", Author = "Pegasus",
        AllowCallerRoles = "ClientDLL", AllowUserTypes = "Opera", AllowRunModes = "Async,Planned", AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = true, AllowWhenNotActivated = false)]
    public partial class NominalSalesTransferProcess : NominalProcessBase, IServerCommand
    {

        #region Private Fields and Properties

        /// <summary>Transaction options.</summary>
        public TransactionOptions TransactionOption;

        /// <summary>
        /// These four lists hold the nominal account, type, sub-type and history rows locked for
        /// the journal being posted. NominalRecordLock assigns new lists to them through its out
        /// parameters, and NominalRecordUnlock releases what they hold once the journal's
        /// transaction scope has been disposed. Each journal that takes record locks builds them
        /// again, so they describe the locks of the current journal.
        /// </summary>
        private List<NominalAccount> lstRecordLockNominalAccount;
        private List<NominalType> lstRecordLockNominalType;
        private List<NominalSubType> lstRecordLockNominalSubType;
        private List<NominalHistory> lstRecordLockNominalHistory;

        /// <summary>
        /// Takes the publisher's ReportFileName after each generated report section, and
        /// SendFinalProgress quotes it as the server report created.
        /// </summary>
        private string _reportNameForNotification = string.Empty;
        /// <summary>
        /// Copied from the publisher's DoGenerateReport and cleared when no row falls in any
        /// period; SendFinalProgress reads it to decide whether the notification mentions a report.
        /// </summary>
        private bool _doGenerateReport;
        /// <summary>
        /// Each journal number taken during the run is appended here, so a run over three open
        /// periods produces a notification line such as "Nominal journal(s) posted: 101,102,103".
        /// </summary>
        private List<int> _reportJournalsList = new List<int>();

        /// <summary>
        /// Progress threshold and divisor. A journal with more than 100 rows sends a bar update
        /// every 500 rows, and Bar1Max is the total row count divided by this value using integer
        /// division.
        /// </summary>
        private const int UpdateProgressMinCount = 100;

        /// <summary>The process name.</summary>
        protected string ProcessName => "Nominal Ledger Sales Transfer";

        /// <summary>The transfer text.</summary>
        protected string TransferText { get; set; }

        /// <summary>The real time text.</summary>
        protected string RealTimeText => " (RT)";

        /// <summary>The file save location.</summary>
        protected string FileSaveLocation { get; set; }

        /// <summary>The file type.</summary>
        protected string FileType { get; set; }

        /// <summary>The file name.</summary>
        protected string FileName { get; set; }

        /// <summary>The client file path.</summary>
        protected string ClientFilePath { get; set; }

        /// <summary>The publisher description.</summary>
        protected string PublisherDescription { get; set; }

        /// <summary>The report design name.</summary>
        protected string ReportDesignName { get; set; }

        /// <summary>The process result.</summary>
        protected SimpleMessage ProcessResult { get; set; }

        #endregion

        #region Public Fields and Properties

        /// <summary>Gets or sets the system date.</summary>
        public DateTime SystemDate { get; set; } = DateTime.Now.Date; //Sets the system date.

        /// <summary>Gets or sets the called by process name.</summary>
        public string CalledByProcessName { get; set; }

        /// <summary>Gets or sets the process progress message.</summary>
        public ProgressMessage ProcessProgressMessage { get; set; }

        /// <summary>Gets or sets a value indicating whether real time update in use.</summary>
        public bool RealTimeUpdateInUse { get; set; }

        /// <summary>Gets or sets a value indicating whether ignore advanced.</summary>
        public bool IgnoreAdvanced { get; set; }

        /// <summary>Gets or sets a value indicating whether report only.</summary>
        public bool ReportOnly { get; set; }

        /// <summary>Gets or sets the request header.</summary>
        public CommonRequestHeader RequestHeader { get; set; }

        /// <summary>Gets or sets the message details.</summary>
        public NamedStringsMessage MessageDetails { get; set; }

        /// <summary>Gets or sets the input by.</summary>
        public string InputBy { get; set; }

        /// <summary>Gets or sets a value indicating whether multi currency feature enabled.</summary>
        public bool MultiCurrencyFeatureEnabled { get; set; }

        /// <summary>Gets or sets a value indicating whether exclusive only.</summary>
        public bool ExclusiveOnly { get; set; }

        #endregion

        #region Private Methods

        /// <summary>Setups the process progress message.</summary>
        protected virtual void SetupProcessProgressMessage()
        {
            // All bars start at zero, with Ongoing true and Success false, so the client shows the
            // run as in progress until SendFinalProgress changes these flags.
            ProcessProgressMessage = new ProgressMessage
            {
                Bar1Current = 0,
                Bar1Max = 0,
                Failed = false,
                MessageText1 = string.Empty,
                MessageText2 = "Starting " + ProcessName,
                Ongoing = true,
                Bar2Current = 0,
                Bar2Max = 0,
                Success = false
            };

            // The first update goes out straight away, so CoreObjects and RequestHeader must
            // already be set; Execute assigns both before Initialise calls this method.
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
        }

        /// <summary>Sets the parameters.</summary>
        /// <exception cref="Exception">
        /// OPAInUse was not provided.
        /// or
        /// SourceCompanyId was not provided.
        /// or
        /// TargetCompanyId was not provided.
        /// or
        /// TargetSystemId was not provided.
        /// or
        /// IgnoreAdvanced was not provided.
        /// or
        /// InputBy was not provided.
        /// or
        /// FileSaveLocation was not provided.
        /// or
        /// PublisherDescription was not provided.
        /// or
        /// ReportDesignName was not provided.
        /// </exception>
        private void SetParameters()
        {
            // Each parameter is found by lower-casing both names, so "opainuse" and "OPAINUSE"
            // both match, and only the first match is used if a name repeats. A missing or empty
            // value throws. bool.Parse accepts only true or false, in any letter case, so a value
            // such as "1" throws a FormatException, which Execute handles as a general failure.
            string value = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "OPAInUse".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(value))
            {
                throw new Exception("OPAInUse was not provided.");
            }

            // OpaInUse decides whether StartProcessing posts per period or as one journal, and it
            // also turns off the system-date window check in DoValidations.
            OpaInUse = bool.Parse(value);

            // SystemDate is optional. When it is absent or DipUtil.ValidateDate rejects it, the
            // property keeps the value set at construction, which is today's date at midnight.
            string systemDate = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "SystemDate".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (!string.IsNullOrEmpty(systemDate) && DipUtil.ValidateDate(systemDate))
            {
                SystemDate = DateTime.Parse(systemDate);
            }

            // SourceCompanyId is the company whose SalesNominalTransfer rows are read. Comparing
            // it with TargetCompanyId later decides which context is locked and unlocked, and how
            // the notification describes the run.
            string sourceCompanyId = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "SourceCompanyId".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(sourceCompanyId))
            {
                throw new Exception("SourceCompanyId was not provided.");
            }

            SourceCompanyId = sourceCompanyId;

            string targetCompanyId = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "TargetCompanyId".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(targetCompanyId))
            {
                throw new Exception("TargetCompanyId was not provided.");
            }

            TargetCompanyId = targetCompanyId;

            string targetSystemId = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "TargetSystemId".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(targetSystemId))
            {
                throw new Exception("TargetSystemId was not provided.");
            }

            // int.Parse throws a FormatException for a non-numeric system id. Execute reports that
            // through its general path, so the client sees ClientExceptionText.
            TargetSystemId = int.Parse(targetSystemId);

            string ignoreAdvanced = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "IgnoreAdvanced".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(ignoreAdvanced))
            {
                throw new Exception("IgnoreAdvanced was not provided.");
            }

            // IgnoreAdvanced changes row selection in StartProcessing. When it is true, only rows
            // whose Transferred flag is empty are taken. When it is false, any row not flagged "Y"
            // is taken.
            IgnoreAdvanced = bool.Parse(ignoreAdvanced);

            string inputBy = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "InputBy".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(inputBy))
            {
                throw new Exception("InputBy was not provided.");
            }

            InputBy = inputBy;

            // ReportOnly is optional and stays false when absent. When it is true, no journal is
            // posted and DoValidations requires the file save location to be client.
            string reportOnly = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "ReportOnly".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (!string.IsNullOrEmpty(reportOnly))
            {
                ReportOnly = bool.Parse(reportOnly);
            }

            string fileSaveLocation = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "FileSaveLocation".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(fileSaveLocation))
            {
                throw new Exception("FileSaveLocation was not provided.");
            }

            FileSaveLocation = fileSaveLocation;

            // FileType defaults to "PDF". FileName and ClientFilePath default to empty strings.
            // All three are passed unchanged to the PublishingManager.
            string fileType = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "FileType".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(fileType))
            {
                FileType = "PDF";
            }
            else
            {
                FileType = fileType;
            }

            string fileName = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "FileName".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(fileName))
            {
                FileName = string.Empty;
            }
            else
            {
                FileName = fileName;
            }

            string clientFilePath = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "ClientFilePath".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(clientFilePath))
            {
                ClientFilePath = string.Empty;
            }
            else
            {
                ClientFilePath = clientFilePath;
            }

            // PublisherDescription and ReportDesignName are both required, even for runs that end
            // up generating no report, because the publisher is built from them in either posting
            // path.
            string publisherDescription = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "PublisherDescription".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(publisherDescription))
            {
                throw new Exception("PublisherDescription was not provided.");
            }

            PublisherDescription = publisherDescription;

            string reportDesignName = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "ReportDesignName".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(reportDesignName))
            {
                throw new Exception("ReportDesignName was not provided.");
            }

            ReportDesignName = reportDesignName;

            // ExclusiveOnly is optional and defaults to false. When it is true, the record-level
            // locks in NominalRecordLock and the SystemCompany table lock around the journal memo
            // are both skipped.
            string exclusiveOnly = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "ExclusiveOnly".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (!string.IsNullOrEmpty(exclusiveOnly))
            {
                ExclusiveOnly = bool.Parse(exclusiveOnly);
            }

            LogInfo(string.Format("Initialised {0} with parameters SystemDate = {1}, TargetCompanyId = {2}, TargetSystemId = {3}, SourceCompanyId = {4}, OpaInUse = {5}, IgnoreAdvanced = {6}, ReportOnly = {7}, InputBy = {8}, FileSaveLocation = {9}, FileType = {10}, FileName = {11}, ClientFilePath = {12}, PublisherDescription = {13}, ReportDesignName = {14}, ExclusiveOnly = {15}.", ProcessName, SystemDate.ToShortDateString(), TargetCompanyId, TargetSystemId, SourceCompanyId, OpaInUse, IgnoreAdvanced, ReportOnly, InputBy, FileSaveLocation, FileType, FileName, ClientFilePath, PublisherDescription, ReportDesignName, ExclusiveOnly));
        }

        /// <summary>
        /// The checks run in a fixed order and the first failure throws: company selected,
        /// sales-to-nominal link switched on, link company matches, options present, and then, only
        /// when no calling process is named, the date window and the file settings. A
        /// DipValidationException message reaches the client as written. The plain Exception checks
        /// reach the client only as ClientExceptionText.
        /// </summary>
        private void DoValidations()
        {
            LogTrace("Starting DoValidations().");

            if (string.IsNullOrEmpty(TargetCompanyId))
            {
                throw new DipValidationException("The Transfer cannot start because an analysis company has been not selected.");
            }

            if (!IsSalesToNominalSwitchedOn())
            {
                throw new DipValidationException("The Sales Transfer cannot start as the Sales Ledger is not linked to the Nominal ledger.");
            }

            // The link company stored for the sales ledger must equal TargetCompanyId. For
            // example, a stored link of "B" with TargetCompanyId "A" stops the run with a message
            // naming company B.
            string linkCompanyName = SystemCompanyRecordSource.GetSalesNominalLinkCompany();
            if (linkCompanyName != TargetCompanyId)
            {
                throw new DipValidationException("This company uses the Nominal Ledger in Company " + linkCompanyName + ".");
            }

            if (NominalOptions == null)
            {
                throw new DipValidationException("Set Options cannot be empty.");
            }

            // Everything in this block is skipped when CalledByProcessName is set. A calling
            // process such as "Nominal Year End" therefore bypasses the date window and all
            // file-setting checks.
            if (string.IsNullOrEmpty(CalledByProcessName))
            {
                // The window check applies only without OPA; the OPA path derives a separate
                // posting date for each period it posts to. The message shows the current period's
                // start and end dates in dd/MM/yyyy.
                if (!OpaInUse && !ValidateSystemDateInCurrentNominalPeriod(SystemDate))
                {
                    throw new DipValidationException("System date must be between " + NominalCurrentPeriodModel.PeriodStartDate.Value.ToString("dd/MM/yyyy") + " and " + NominalCurrentPeriodModel.PeriodEndDate.Value.ToString("dd/MM/yyyy") + ".");
                }

                if (!string.IsNullOrEmpty(FileName))
                {
                    // A file name of 41 or more characters is rejected; a name of exactly 40
                    // characters passes.
                    if (FileName.Length > 40)
                    {
                        throw new Exception("Filename must be less than 40 chars.");
                    }
                }

                // The comparison lowers FileSaveLocation, so "Server" or "BOTH" pass.
                // FileSaveLocation cannot be null here because SetParameters throws when it is
                // missing.
                List<string> allowedFileSaveLocations = new List<string> { "server", "client", "both", "none" };
                if (!allowedFileSaveLocations.Contains(FileSaveLocation.ToLower()))
                {
                    throw new Exception("FileSaveLocation must be server, client, both, or none.");
                }

                // Report-only runs must save to the client, so ReportOnly true with "server",
                // "both" or "none" throws here.
                if (ReportOnly && FileSaveLocation.ToLower() != "client")
                {
                    throw new Exception("FileSaveLocation must be client if ReportOnly is True.");
                }

                // A client save location also needs ClientFilePath, because the publisher gets
                // that path as the place to send the report.
                if (FileSaveLocation.ToLower() == "client")
                {
                    if (string.IsNullOrEmpty(ClientFilePath))
                    {
                        throw new Exception("FileSaveLocation is client therefore ClientFilePath must be provided.");
                    }
                }
            }

            // This progress update is sent only when every check above has passed, so a client
            // that shows "Validation Complete" knows the run got past all validation.
            ProcessProgressMessage.MessageText2 = "Validation Complete";
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
            LogTrace("Finished DoValidations().");
        }

        /// <summary>
        /// Reads the multi-currency bank account and real-time update switches.
        /// MultiCurrencyFeatureEnabled controls IsForeignCurrency in ProcessSalesTransfer.
        /// RealTimeUpdateInUse, together with a calling process name, selects the "(RT)" text and
        /// the single real-time period model.
        /// </summary>
        private void SetSystemMandatory()
        {
            MultiCurrencyFeatureEnabled = IsMultiCurrencyBankAccountActivated();
            RealTimeUpdateInUse = IsRealTimeUpdateSwitchedOn();
        }

        /// <summary>Updates the nominal journal memo.</summary>
        /// <param name="journalId">The journal id.</param>
        private void UpdateNominalJournalMemo(int journalId)
        {
            // Writes one memo row per journal into SalesToNominalCompany, holding TransferText and
            // the JournalMemo value. Unless ExclusiveOnly is set, the SystemCompany table is
            // locked pessimistically around the insert. The lock goes on TargetCompanyContext when
            // the company ids match and on SalesToNominalCompany when they differ. A failed lock
            // throws out of the journal's transaction scope before Complete, so the journal rolls
            // back.
            LogTrace("Starting UpdateNominalJournalMemo().");

            if (!ExclusiveOnly)
            {
                if (TargetCompanyId == SourceCompanyId)
                {
                    if (!TargetCompanyContext.LockTables(TableLockingMode.Pessimistic, CompanyTables.SystemCompany))
                    {
                        throw new Exception(string.Format("Unable to lock table {0}", CompanyTables.SystemCompany));
                    }
                }
                else
                {
                    if (!TargetCompanyContext.SalesToNominalCompany.LockTables(TableLockingMode.Pessimistic, CompanyTables.SystemCompany))
                    {
                        throw new Exception(string.Format("Unable to lock table {0}", CompanyTables.SystemCompany));
                    }
                }
            }

            // The row is saved at once and then detached, so the context stops tracking it.
            // Because this runs inside the journal's transaction scope, the saved memo still rolls
            // back if a later posting in the same journal fails.
            NominalJournalMemo newMemoRecord = TargetCompanyContext.SalesToNominalCompany.GetNewNominalJournalMemo(true, true);
            newMemoRecord.JournalNumber = journalId;
            newMemoRecord.BinaryImage = false;
            newMemoRecord.TextImage = TransferText;
            newMemoRecord.JournalReportImage = string.Empty;
            newMemoRecord.JournalMemo = JournalMemo;
            TargetCompanyContext.SalesToNominalCompany.NominalJournalMemos.Add(newMemoRecord);
            DipUtil.SaveChanges(TargetCompanyContext.SalesToNominalCompany);
            TargetCompanyContext.SalesToNominalCompany.Entry(newMemoRecord).State = System.Data.Entity.EntityState.Detached;
            newMemoRecord = null;

            // The unlock uses the same context choice as the lock. If SaveChanges throws, this
            // step is skipped and the table stays locked until Execute's error handling calls
            // UnlockAllTables.
            if (!ExclusiveOnly)
            {
                if (TargetCompanyId == SourceCompanyId)
                {
                    TargetCompanyContext.UnlockTables(CompanyTables.SystemCompany);
                }
                else
                {
                    TargetCompanyContext.SalesToNominalCompany.UnlockTables(CompanyTables.SystemCompany);
                }
            }

            LogTrace("Finished UpdateNominalJournalMemo().");
        }

        /// <summary>Checks the account exists.</summary>
        /// <param name="accountToCheck">The account to check.</param>
        /// <param name="accountCostCentre">The account cost centre.</param>
        /// <param name="lstNominalAccountModel">The LST nominal account model.</param>
        /// <param name="nominalParm">The nominal parm.</param>
        /// <param name="outAccount">The out account.</param>
        /// <param name="outAccountCostCentre">The out account cost centre.</param>
        private void CheckAccountExists(string accountToCheck, string accountCostCentre, List<NominalAccountModel> lstNominalAccountModel, NominalOptionsModel nominalParm, out string outAccount, out string outAccountCostCentre)
        {
            // The account code and cost centre must appear together in the account model list. If
            // they do not, both outputs are replaced by the debtor suspense account with an empty
            // cost centre. For example, an account code paired with a cost centre missing from the
            // list is posted to suspense rather than failing the run.
            LogTrace("Starting CheckAccountExists().");
            outAccount = accountToCheck;
            outAccountCostCentre = accountCostCentre;
            if (!lstNominalAccountModel.Any(n => n.AccountCode == accountToCheck && n.CostCentreCode == accountCostCentre))
            {
                outAccount = nominalParm.DebtorSuspenceAccountCode;
                outAccountCostCentre = string.Empty;
            }

            LogTrace("Finished CheckAccountExists().");
        }

        /// <summary>Updates the nominal done.</summary>
        /// <param name="recordId">The record id.</param>
        /// <param name="journalId">The journal id.</param>
        private void UpdateNominalDone(int recordId, int journalId)
        {
            // Marks the source row as transferred with its journal number. The "Y" flag keeps the
            // row out of both selection filters in StartProcessing on later runs. A record id with
            // no matching row is skipped without error. The save happens inside
            // ProcessSalesTransfer's scope, so it rolls back with the postings if the journal
            // fails.
            LogTrace("Starting UpdateNominalDone().");

            SalesNominalTransfer snomlParam = TargetCompanyContext.SalesNominalTransfers.Where(a => a.RecordId == recordId).FirstOrDefault();
            if (snomlParam != null)
            {
                snomlParam.Transferred = "Y";
                snomlParam.JournalNumber = journalId;
                snomlParam.RecordLastModifiedDate = System.DateTime.Now;
                DipUtil.SaveChanges(TargetCompanyContext);
                // Detaching after the save keeps the source context from tracking one entity per
                // transferred row during a large journal.
                TargetCompanyContext.Entry(snomlParam).State = System.Data.Entity.EntityState.Detached;
                snomlParam = null;
            }

            LogTrace("Finished UpdateNominalDone().");
        }

        private void UnlockAllTables()
        {
            // Report-only runs take no table locks in the shown posting code, so nothing is
            // released. Otherwise the main context is always released, and SalesToNominalCompany
            // is released too when the companies differ. The null-conditional calls let Execute's
            // error handlers call this before any context exists.
            if (!ReportOnly)
            {
                if (TargetCompanyId == SourceCompanyId)
                {
                    TargetCompanyContext?.UnlockAllTables();
                }
                else
                {
                    TargetCompanyContext?.UnlockAllTables();
                    TargetCompanyContext?.SalesToNominalCompany.UnlockAllTables();
                }
            }
        }

        /// <summary>Setups the publisher.</summary>
        /// <returns>The <see cref="PublishingManager"/>.</returns>
        private PublishingManager GetPublisherManager()
        {
            // Copies the run's settings into a new PublishingManager; the request's FileName
            // becomes ClientFileName. Both callers call SetupPublisher before reading
            // DoGenerateReport, DoCreateZpool, DoSendToClient and the report file names.
            PublishingManager publisher = new PublishingManager
            {
                CalledByProcessName = CalledByProcessName,
                CoreObjects = CoreObjects,
                DipCurrentRunMode = DipCurrentRunMode,
                ProcessProgressMessage = ProcessProgressMessage,
                RequestHeader = RequestHeader,
                TargetCompanyId = TargetCompanyId,
                TargetSystemId = TargetSystemId,
                FileSaveLocation = FileSaveLocation,
                ClientFileName = FileName,
                ClientFilePath = ClientFilePath,
                FileType = FileType,
                InputBy = InputBy,
                PublisherDescription = PublisherDescription,
                ReportDesignName = ReportDesignName,
            };

            return publisher;
        }

        /// <summary>
        /// Sets the target company context.
        /// 
        /// </summary>
        /// <exception cref="DipValidationException"/><exception cref="Exception"/>
        private void SetTargetCompanyContext()
        {
            //Set the target company context
            LogTrace("Starting SetTargetCompanyContext().");
            // A context is built only when none exists, so one left from earlier is reused until
            // Clean disposes it and sets it to null. The context is opened for SourceCompanyId,
            // whose SalesNominalTransfers are read. OpenDatabaseForSalesToNominalCompany then
            // attaches SalesToNominalCompany, where all nominal rows are written. If that open
            // fails, the exception carries the context's last exception type, message and details.
            if (TargetCompanyContext == null)
            {
                if (string.IsNullOrEmpty(SourceCompanyId))
                {
                    throw new DipValidationException("SourceCompanyId must not be null or empty.");
                }

                TargetCompanyContext = DipUtil.GetCompanyContext(CoreObjects, TargetSystemId, SourceCompanyId, RequestHeader.UserSessionId, RequestHeader.CorrelationId, ProcessName);

                if (!TargetCompanyContext.OpenDatabaseForSalesToNominalCompany(string.Empty))
                {
                    throw new Exception(string.Format("Could not open linked company database. SystemId={0}, CompanyId={1}, ExceptionType:{2}, Message:{3}, Details:{4}.", TargetSystemId, SourceCompanyId, TargetCompanyContext.LastException.ExceptionType, TargetCompanyContext.LastException.Message, TargetCompanyContext.LastException.Details));
                }

                if (TargetCompanyContext == null)
                {
                    LogError("TargetCompanyContext was null.", null);
                }

                if (TargetCompanyContext.SalesToNominalCompany == null)
                {
                    LogError("TargetCompanyContext.SalesToNominalCompany was null.", null);
                }

                LogTrace("TargetCompanyContext Database = " + TargetCompanyContext.Database.Connection.Database + ".");

                LogTrace("TargetCompanyContext.SalesToNominalCompany Database : " + TargetCompanyContext.SalesToNominalCompany.Database.Connection.Database + ".");

                // When the companies differ, the linked connection is tracked under "C", then the
                // system id as two digits, then the company id. For example, system 3 and company
                // "Z" give the key "C03Z".
                if (TargetCompanyId != SourceCompanyId)
                {
                    //track these commandData (entity framework) connections (when running for a linked company)
                    CoreObjects.Databases.TrackCommandDataConnection(string.Format("C{0:D2}{1}", TargetSystemId, TargetCompanyId), RequestHeader.UserSessionId, RequestHeader.CorrelationId, ProcessName, null);
                }
            }

            LogTrace("Finished SetTargetCompanyContext().");
        }
        
        /// <summary>
        /// Creates the outer RequiresNew scope for one journal, with ReadCommitted isolation. Both
        /// callers pass a zero TimeSpan, which TransactionScope treats as no timeout. Writing the
        /// same value into TransactionManager's private cached maximum stops the machine-wide
        /// maximum from clamping that. Every per-record scope in ProcessSalesTransfer joins this
        /// transaction, so one failing row rolls back the whole journal, including the memo and the
        /// done flags.
        /// </summary>
        public TransactionScope CreateSLTransactionScope(TimeSpan timeout)
        {
            SetTransactionManagerField("_cachedMaxTimeout", true);
            SetTransactionManagerField("_maximumTimeout", timeout);

            TransactionOptions txOptions = new TransactionOptions { Timeout = timeout, IsolationLevel = IsolationLevel.ReadCommitted };

            return new TransactionScope(TransactionScopeOption.RequiresNew, txOptions);
        }

        void NominalRecordUnlock(List<SalesNominalTransfer> snomlTransfers, 
                                List<NominalAccount> lstRecordLockNominalAccount,
                                List<NominalType> lstRecordLockNominalType,
                                List<NominalSubType> lstRecordLockNominalSubType,
                                List<NominalHistory> lstRecordLockNominalHistory)
        {
            // Releases record locks in this order: source rows, accounts, types, sub-types,
            // history. Both process methods call it only after the journal's scope has been
            // disposed, so the locks are held until the commit has finished.
            if (snomlTransfers.Count > 0)
            {
                foreach (SalesNominalTransfer snoml in snomlTransfers)
                {
                    LogTrace(string.Format("Unlocking {0} record {1}", CompanyTables.SalesNominalTransfer, snoml.RecordId));
                    snoml.UnlockRecord();
                }
            }

            if (lstRecordLockNominalAccount.Count > 0)
            {
                foreach (NominalAccount nominalAccount in lstRecordLockNominalAccount)
                {
                    LogTrace(string.Format("Unlocking {0} record {1}", CompanyTables.NominalAccount, nominalAccount.RecordId));
                    nominalAccount.UnlockRecord();
                }
            }

            if (lstRecordLockNominalType.Count > 0)
            {
                foreach (NominalType nominalType in lstRecordLockNominalType)
                {
                    LogTrace(string.Format("Unlocking {0} record {1}", CompanyTables.NominalType, nominalType.RecordId));
                    nominalType.UnlockRecord();
                }
            }

            if (lstRecordLockNominalSubType.Count > 0)
            {
                foreach (NominalSubType nominalSubType in lstRecordLockNominalSubType)
                {
                    LogTrace(string.Format("Unlocking {0} record {1}", CompanyTables.NominalSubType, nominalSubType.RecordId));
                    nominalSubType.UnlockRecord();
                }
            }

            if (lstRecordLockNominalHistory.Count > 0)
            {
                foreach (NominalHistory nominalHistory in lstRecordLockNominalHistory)
                {
                    LogTrace(string.Format("Unlocking {0} record {1}", CompanyTables.NominalHistory, nominalHistory.RecordId));
                    nominalHistory.UnlockRecord();
                }
            }
        }

        /// <summary>
        /// Locks each source row in the list. Then, for each distinct account and cost centre pair
        /// found in the account models, it locks the nominal account row, all type rows for its
        /// type code, all sub-type rows for its type and sub-type, and the matching history row for
        /// the options' year and period. Any failed lock throws at once. The out lists are assigned
        /// before the loop, so the fields already hold what was locked up to that point.
        /// </summary>
        void NominalRecordLock(List<SalesNominalTransfer> snomlTransfers,
                               List<NominalAccountModel> lstNominalAccountModel,
                              out List<NominalAccount> lstRecordLockNominalAccount,
                              out List<NominalType> lstRecordLockNominalType,
                              out List<NominalSubType> lstRecordLockNominalSubType,
                              out List<NominalHistory> lstRecordLockNominalHistory)
        {
            string controlAccountTypeCode = lstNominalAccountModel.Where(a => a.AccountCode == NominalOptions.DebtorControlAccountCode).Select(s => s.SubTypeCode).FirstOrDefault();
            string controlSubTypeCode = lstNominalAccountModel.Where(a => a.AccountCode == NominalOptions.DebtorControlAccountCode).Select(s => s.TypeCode).FirstOrDefault();

            lstRecordLockNominalAccount = new List<NominalAccount>();
            lstRecordLockNominalType = new List<NominalType>();
            lstRecordLockNominalSubType = new List<NominalSubType>();
            lstRecordLockNominalHistory = new List<NominalHistory>();

            foreach (SalesNominalTransfer snoml in snomlTransfers)
            {
                if (!snoml.LockRecord())
                {
                    throw new Exception(string.Format("Unable to lock record id={0} on table={1}", snoml.RecordId, CompanyTables.SalesNominalTransfer));
                }
                LogTrace(string.Format("Locked {0} record id={1}", CompanyTables.SalesNominalTransfer, snoml.RecordId));

                // A row whose account and cost centre are not in the model list, such as one that
                // CheckAccountExists later sends to suspense, locks only its own source row.
                var accountModel = lstNominalAccountModel.Where(x => x.AccountCode == snoml.NominalAccountCode && x.CostCentreCode == snoml.CostCentreCode).FirstOrDefault();
                if (accountModel != null)
                {
                    //Lock NominalAccount
                    if (!lstRecordLockNominalAccount.Any(x => x.NominalAccountCode == accountModel.AccountCode && x.CostCentreCode == accountModel.CostCentreCode))
                    {
                        // Account rows are read with AsNoTracking. The locked instances are
                        // therefore not attached to the context and are kept in the list only so
                        // they can be unlocked afterwards.
                        NominalAccount accountToLock = TargetCompanyContext.SalesToNominalCompany.NominalAccounts.AsNoTracking().Where(n => n.NominalAccountCode == accountModel.AccountCode && n.CostCentreCode == accountModel.CostCentreCode).FirstOrDefault();
                        if (!accountToLock.LockRecord())
                        {
                            throw new Exception(string.Format("Unable to lock record id={0} on table={1}", accountToLock.RecordId, CompanyTables.NominalAccount));
                        }
                        LogTrace(string.Format("Locked {0} record id={1}", CompanyTables.NominalAccount, accountToLock.RecordId));
                        lstRecordLockNominalAccount.Add(accountToLock);

                        // The type and sub-type codes come from the first model with this account
                        // code, whatever its cost centre.
                        string lockedAccountTypeToLock = lstNominalAccountModel.Where(a => a.AccountCode == accountToLock.NominalAccountCode).Select(s => s.TypeCode).FirstOrDefault();
                        string lockedAccountSubTypeToLock = lstNominalAccountModel.Where(a => a.AccountCode == accountToLock.NominalAccountCode).Select(s => s.SubTypeCode).FirstOrDefault();

                        //Lock NominalType
                        if (!lstRecordLockNominalType.Any(x => x.TypeCode == lockedAccountTypeToLock))
                        {
                            // Type rows are locked once per type code. If two accounts share a
                            // type, only the first account locks that type's rows, and the second
                            // finds the code already in the list.
                            List<NominalType> lstNominalTypes = TargetCompanyContext.SalesToNominalCompany.NominalTypes.AsNoTracking().Where(t => t.TypeCode == lockedAccountTypeToLock).ToList();
                            if (lstNominalTypes.Count > 0)
                            {
                                foreach (NominalType nominalType in lstNominalTypes)
                                {
                                    if (!nominalType.LockRecord())
                                    {
                                        throw new Exception(string.Format("Unable to lock record id={0} on table={1}", nominalType.RecordId, CompanyTables.NominalType));
                                    }
                                    LogTrace(string.Format("Locked {0} record id={1}", CompanyTables.NominalType, nominalType.RecordId));
                                    lstRecordLockNominalType.Add(nominalType);
                                }
                            }
                        }

                        //Lock NominalSubType
                        if (!lstRecordLockNominalSubType.Any(x => x.TypeCode == lockedAccountTypeToLock && x.SubtypeCode == lockedAccountSubTypeToLock))
                        {
                            // Sub-type rows are locked once per type and sub-type pair, checked
                            // against the rows already locked, in the same way as the type rows.
                            List<NominalSubType> lstNominalSubTypes = TargetCompanyContext.SalesToNominalCompany.NominalSubTypes.AsNoTracking().Where(t => t.TypeCode == lockedAccountTypeToLock && t.SubtypeCode == lockedAccountSubTypeToLock).ToList();
                            if (lstNominalSubTypes.Count > 0)
                            {
                                foreach (NominalSubType nominalSubType in lstNominalSubTypes)
                                {
                                    if (!nominalSubType.LockRecord())
                                    {
                                        throw new Exception(string.Format("Unable to lock record id={0} on table={1}", nominalSubType.RecordId, CompanyTables.NominalSubType));
                                    }
                                    LogTrace(string.Format("Locked {0} record id={1}", CompanyTables.NominalSubType, nominalSubType.RecordId));
                                    lstRecordLockNominalSubType.Add(nominalSubType);
                                }
                            }
                        }

                        // The history lookup sits inside the new-account branch, so it runs once
                        // per account and cost centre pair, using the department and project of
                        // the first row seen for that pair. Later rows for the same account with
                        // another department or project add no history lock. A missing history row
                        // is simply not locked.
                        NominalHistory nominalHistory = TargetCompanyContext.SalesToNominalCompany.NominalHistories.AsNoTracking().Where(nh => nh.NominalAccountCode == accountModel.AccountCode && nh.CostCentreCode == accountModel.CostCentreCode && nh.Year == NominalOptions.Year && nh.Period == NominalOptions.PeriodNumber && nh.TypeCode == lockedAccountTypeToLock && nh.SubTypeCode == lockedAccountSubTypeToLock && nh.NominalDepartmentCode == snoml.NominalDepartmentCode && nh.NominalProjectCode == snoml.NominalProjectCode).FirstOrDefault();
                        if (nominalHistory != null && !lstRecordLockNominalHistory.Contains(nominalHistory))
                        {
                            if (!nominalHistory.LockRecord())
                            {
                                throw new Exception(string.Format("Unable to lock record id={0} on table={1}", nominalHistory.RecordId, CompanyTables.NominalHistory));
                            }
                            LogTrace(string.Format("Locked {0} record id={1}", CompanyTables.NominalHistory, nominalHistory.RecordId));
                            lstRecordLockNominalHistory.Add(nominalHistory);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets a non-public static field on TransactionManager by reflection. If the running
        /// framework has no field of that name, GetField returns null and the null-conditional call
        /// does nothing, so the framework's own maximum timeout stays in force.
        /// </summary>
        void SetTransactionManagerField(string fieldName, object value)
        {
            Type ctype = typeof(TransactionManager);
            System.Reflection.FieldInfo fInfo = ctype.GetField(fieldName, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            fInfo?.SetValue(null, value);
        }
        #endregion





        #region Public Methods

        /// <summary>The initialise.</summary>
        protected void Initialise()
        {
            LogDebug("Starting Initialise " + ProcessName + ".");
            // Order matters here. CorrelationId and the progress message need RequestHeader, which
            // Execute assigns first. SetParameters needs MessageDetails, and the parameters must
            // be read before the audit line that names TargetCompanyId.
            ProcessStartDateTime = System.DateTime.Now;
            CorrelationId = RequestHeader.CorrelationId;
            SetupProcessProgressMessage();
            SetDipRunMode();
            SetParameters();

            // These options serve the per-record scopes in ProcessSalesTransfer. Their isolation
            // level must match the outer journal scope's ReadCommitted, because
            // System.Transactions rejects a nested Required scope that asks for a different level.
            TransactionOption = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.FromMinutes(1000)
            };

            LogAudit("Starting " + ProcessName + " for CompanyId " + TargetCompanyId + ".");
            LogDebug("Finished Initialise " + ProcessName + ".");
        }

        /// <summary>The clean.</summary>
        protected void Clean()
        {
            // Resets run state and disposes both contexts. It must run after SendFinalProgress,
            // which still reads RequestHeader, ProcessProgressMessage and SystemContext. Table
            // locks are released first, while the contexts are still open. Setting
            // TargetCompanyContext to null lets SetTargetCompanyContext build a fresh context next
            // time.
            LogTrace("Starting Clean().");

            //unlock all records and tables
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

            if (TargetCompanyContext != null)
            {
                TargetCompanyContext.Dispose();
                TargetCompanyContext = null; //Ensure that the Primary company contact will be reset.
            }

            if (SystemContext != null)
            {
                SystemContext.Dispose();
                SystemContext = null;
            }
            LogTrace("Finished Clean().");
        }

        /// <summary>The send final progress.</summary>
        /// <param name="success">The success.</param>
        /// <param name="message">The message.</param>
        /// <param name="isNoTransfer">The is no transfer.</param>
        protected void SendFinalProgress(bool success, string message, bool isNoTransfer)
        {
            // In Now mode the client gets a final progress update with the message and the success
            // and failed flags. In any other run mode, a notification is sent to InputBy instead.
            // Any failure here is logged and swallowed, so a notification error does not change
            // ProcessResult.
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

                    // For example, a successful run that posted journals 101 and 102, wrote a
                    // server report, and has equal company ids "A" gets the title "S/L Transfer
                    // completed". Its body lists the journals, the report name, "Company: A" and
                    // the start and finish times in dd/MM/yyyy HH:mm.
                    StringBuilder messageBody = new StringBuilder();
                    string messageTitle = "S/L Transfer";
                    if (success)
                    {
                        messageTitle += " completed";
                        if (!isNoTransfer)
                        {
                            if (_reportJournalsList.Count > 0)
                            {
                                messageBody.Append("Nominal journal(s) posted: " + string.Join(",", _reportJournalsList) + " " + Environment.NewLine);
                            }

                            if (_doGenerateReport)
                            {
                                messageBody.Append("Server report created: " + _reportNameForNotification + " " + Environment.NewLine);
                            }

                            if (TargetCompanyId == SourceCompanyId)
                            {
                                messageBody.Append("Company: " + TargetCompanyId + Environment.NewLine + "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine + "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                            }
                            else
                            {
                                messageBody.Append("Transferred from company: " + SourceCompanyId + " to " + TargetCompanyId + " " + Environment.NewLine + "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine + "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                            }
                        }
                        else if (TargetCompanyId == SourceCompanyId)
                        {
                            // When no transfer took place, the message passed in opens the body
                            // and the journal and report lines are left out. Differing companies
                            // are described as "Transferred from company: source to target".
                            messageBody.Append(message + " " + Environment.NewLine + "Company: " + TargetCompanyId + Environment.NewLine + "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine + "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                        }
                        else
                        {
                            messageBody.Append(message + " " + Environment.NewLine + "Transferred from company: " + SourceCompanyId + " to " + TargetCompanyId + " " + Environment.NewLine + "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine + "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                        }
                    }
                    else
                    {
                        // A failed run always puts the message first, which for general errors is
                        // ClientExceptionText, followed by the company line and the timings.
                        messageTitle += " failed";
                        if (TargetCompanyId == SourceCompanyId)
                        {
                            messageBody.Append(message + " " + Environment.NewLine + "Company: " + TargetCompanyId + Environment.NewLine + "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine + "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                        }
                        else
                        {
                            messageBody.Append(message + " " + Environment.NewLine + "Transferred from company: " + SourceCompanyId + " to " + TargetCompanyId + " " + Environment.NewLine + "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine + "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                        }
                    }

                    NotificationModel notificationModel = new NotificationModel
                    {
                        Subject = messageTitle,
                        Message = messageBody.ToString(),
                        To = InputBy,
                    };

                    NotificationManager notificationManager = new NotificationManager
                    {
                        CoreObjects = CoreObjects,
                        TargetCompanyId = TargetCompanyId,
                        TargetSystemId = TargetSystemId,
                        SystemContext = SystemContext,
                    };

                    // The notification types configured for ProcessName decide how the
                    // notification is delivered; the recipient is always InputBy.
                    notificationManager.SendNotifications(notificationModel, notificationManager.GetDipNotificationTypes(ProcessName));
                }
            }
            catch (Exception ex)
            {
                LogError("SendFinalProgress failed.", ex);
            }

            LogTrace("Finished SendFinalProgress().");
        }

        /// <summary>The execute.</summary>
        /// <param name="header">The header.</param>
        /// <param name="details">The details.</param>
        /// <param name="coreObjects">The core objects.</param>
        /// <returns>The <see cref="MessageBase"/>.</returns>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // Null arguments throw before the try block, so they reach the caller directly and
            // send no progress update or notification.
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

            // ProcessResult is created before the try so that every catch block can set Success
            // and MessageText on it.
            ProcessResult = new SimpleMessage();

            try
            {
                RequestHeader = header;
                MessageDetails = (NamedStringsMessage)details;
                CoreObjects = coreObjects;
                Initialise();
                ProcessResult = (SimpleMessage)StartProcessing();

                // This text must match, character for character, the string set by StartProcessing
                // and both process methods. A match sends a completed notification with the
                // no-transfer wording, for example "Finished Nominal Ledger Sales Transfer.No
                // Transfer details found.".
                if (ProcessResult.MessageText == "No Transfer details found")
                {
                    SendFinalProgress(true, "Finished " + ProcessName + "." + ProcessResult.MessageText + ".", true);
                }
                else
                {
                    SendFinalProgress(true, "Finished " + ProcessName, false);
                }

                // Clean runs after the final progress update because the notification still needs
                // the header and contexts. Success is set afterwards on the result that is
                // returned.
                Clean();
                ProcessResult.Success = true;
                LogAudit("Finished " + ProcessName + " for CompanyId " + TargetCompanyId + ".");
            }
            catch (NoTransfersException ex)
            {
                // A NoTransfersException is shown to the client as a completed run, with success
                // true and the no-transfer wording, while ProcessResult.Success is false. Each
                // failure path releases table locks before Clean disposes the contexts.
                CoreObjects.Logging.PreventLogAutoDiscard();
                UnlockAllTables();
                ProcessResult.Success = false;
                ProcessResult.MessageText = ex.Message;
                LogWarn(ProcessName + ". " + ex.Message + ".");
                SendFinalProgress(true, "Finished " + ProcessName + ". " + ex.Message + ".", true);
                Clean();
            }
            catch (DipValidationException ex)
            {
                // Validation failures send their own message to the client unchanged.
                CoreObjects.Logging.PreventLogAutoDiscard();
                UnlockAllTables();
                ProcessResult.Success = false;
                ProcessResult.MessageText = ex.Message;
                LogError("Failed " + ProcessName + ". " + ex.Message + ".", null);
                SendFinalProgress(false, ex.Message, false);
                Clean();
            }
            catch (Exception ex)
            {
                // Other exceptions are logged with full details, but the client only sees
                // ClientExceptionText, while ProcessResult.MessageText keeps the real message.
                CoreObjects.Logging.PreventLogAutoDiscard();
                UnlockAllTables();
                ProcessResult.Success = false;
                ProcessResult.MessageText = ex.Message;
                LogError("Failed " + ProcessName + ".", ex);
                SendFinalProgress(false, ClientExceptionText, false);
                Clean();
            }

            return ProcessResult;
        }

        /// <summary>The start processing.</summary>
        /// <returns>The <see cref="MessageBase"/>.</returns>
        public MessageBase StartProcessing()
        {
            // InitialiseData runs before DoValidations, which reads NominalOptions,
            // NominalCurrentPeriodModel and the sales-to-nominal link company.
            ProcessResult = new SimpleMessage();

            InitialiseData();

            DoValidations();

            //SL transfer type
            if (!string.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
            {
                TransferText = "Sales Ledger Transfer" + RealTimeText;
            }
            else
            {
                TransferText = "Sales Ledger Transfer";
            }


            List<NominalDistribution> lstNominalDistributions = new List<NominalDistribution>();
            List<SalesNominalTransfer> lstSalesNominalTransfers = new List<SalesNominalTransfer>();
            // Rows are read untracked from the source context. A row with a Transferred value
            // other than empty or "Y" is picked up only when IgnoreAdvanced is false.
            if (IgnoreAdvanced)
            {
                lstSalesNominalTransfers = TargetCompanyContext.SalesNominalTransfers.AsNoTracking().Where(s => s.Transferred == string.Empty).ToList();
            }
            else
            {
                lstSalesNominalTransfers = TargetCompanyContext.SalesNominalTransfers.AsNoTracking().Where(s => s.Transferred != "Y").ToList();
            }

            // With no candidate rows, neither posting path runs: no publisher is set up, no lock
            // is taken and no journal number is consumed.
            if (lstSalesNominalTransfers == null || lstSalesNominalTransfers.Count < 1)
            {
                string msg = "No Transfer details found";
                ProcessResult.MessageText = msg;
            }
            else
            {
                // Distribution rows with RecordStatus 2 are left out before the redistribution
                // model is built.
                lstNominalDistributions = TargetCompanyContext.SalesToNominalCompany.NominalDistributions.AsNoTracking().Where(d => d.RecordStatus != 2).ToList();

                SuspenseAccountValidation suspenseAccountValidation = new SuspenseAccountValidation
                {
                    CompanyContext = TargetCompanyContext.SalesToNominalCompany
                };

                // Suspense accounts are checked before any lock or journal, so a failure here
                // leaves the ledgers untouched.
                ValidationResultModel validationResult = suspenseAccountValidation.ValidateSuspenseAccounts(NominalOptions, NominalAccountModelList);
                if (!validationResult.ValidationResult)
                {
                    throw new DipValidationException(validationResult.ValidationMessage);
                }

                ProcessProgressMessage.MessageText2 = "Retrieving Sales Records"; //Sending periodic progress message to client to indicate how far the process has progressed
                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

                // The redistribution list built here is passed down as lstRedistributePercentage.
                // IsRedistributeAccount checks it, and its Percentage values split postings.
                List<NominalAccountModel> redisAccount = BuildRedistributionModel(NominalAccountModelList, lstNominalDistributions);

                if (OpaInUse)
                {
                    ProcessOpaEnabled(lstSalesNominalTransfers, NominalAccountModelList, redisAccount);
                }
                else
                {
                    ProcessOpaDisabled(lstSalesNominalTransfers, NominalAccountModelList, redisAccount);
                }
            }

            // With a calling process named, StartProcessing runs Clean before returning, which
            // disposes the contexts and clears the header. The ProcessResult it returns is kept.
            if (!string.IsNullOrWhiteSpace(CalledByProcessName))
            {
                Clean();
            }

            return ProcessResult;
        }

        /// <summary>The is available.</summary>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool IsAvailable()
        {
            // The command always reports itself as available; there is no condition to check.
            return true;
        }

        protected virtual void SetExclusiveCompanyTablesList()
        {
            // Builds the table names for exclusive locks. SalesNominalTransfer goes on the source
            // list when the companies differ and on the target list when they match. The twelve
            // nominal, cost centre and system company tables always go on the target list.
            LogTrace("Starting SetExclusiveCompanyTablesList().");
            if (TargetCompanyId != SourceCompanyId)
            {
                ExclusiveLocksSourceCompanyTablesList.Add(CompanyTables.SalesNominalTransfer);
            }
            else
            {
                ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SalesNominalTransfer);
            }

            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalAccount);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalDepartment);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalJournal);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalHistory);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalJournalMemo);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalLedger);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalProject);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SystemCompany);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalTransfer);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.CostCentre);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalType);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalSubType);
            LogTrace("Finished SetExclusiveCompanyTablesList().");
        }

        /// <summary>
        /// Processes the opa enabled.
        /// 
        /// </summary>
        /// <param name="snomlTransfers"></param>
        /// <param name="lstNominalAccountModel"></param>
        /// <param name="lstRedistributePercentage"></param>
        protected virtual void ProcessOpaEnabled(List<SalesNominalTransfer> snomlTransfers,
                                                 List<NominalAccountModel> lstNominalAccountModel,
                                                 List<NominalAccountModel> lstRedistributePercentage)
        {
            // Posts one journal per unblocked period model. Rows are selected for each model by
            // NominalLedgerPostingDate. A report section is written for each blocked period and
            // for each posted journal. The zpool record and the send to the client happen once, at
            // the end. The report, zpool and send flags come from the publisher and are all turned
            // off when no row falls in any period.
            LogTrace("Starting ProcessOpaEnabled().");

            PublishingManager publisher = GetPublisherManager();
            publisher.SetupPublisher();

            _doGenerateReport = publisher.DoGenerateReport;
            bool doCreateZpool = publisher.DoCreateZpool;
            bool doSendToClient = publisher.DoSendToClient;
            string reportFileNameWithPath = publisher.ReportFileNameWithPath;
            string reportFileName = publisher.ReportFileName;

            bool reportFileExisits = false;
            bool reportCreated = false;
            // Existence of the report file is checked once, so that only the first section written
            // in the run is marked to overwrite it.
            if (_doGenerateReport)
            {
                reportFileExisits = publisher.ReportFileExists(reportFileNameWithPath);
            }

            List<AccountCostCentrePostingModel> lstAccountingPosting = new List<AccountCostCentrePostingModel>();
            List<OpaEnabledNclnddModel> opaEnabledModels = new List<OpaEnabledNclnddModel>();

            // In real-time mode a single model for the current period is used, and it has no start
            // date.
            if (!string.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
            {
                opaEnabledModels = BuildRealTimeUpdateOpaEnabledModel();
            }
            else if (CalledByProcessName == "Nominal Year End")
            {
                // At year end, one model covers the earliest posting date among the rows up to the
                // day before the current period starts. That is the end of the previous calendar
                // period, posted under the options' period and year. A non-zero
                // SalesLedgerPeriodStatus for that period stops the run.
                // NominalLedgerPostingDate.Value requires each row to have a posting date.
                List<DateTime> listOfYearEndDateRange = snomlTransfers.Select(s => s.NominalLedgerPostingDate.Value).Distinct().ToList();
                NominalCalendarDetail nominalCalendarDetail = TargetCompanyContext.SalesToNominalCompany.NominalCalendarDetails.Where(x => x.PeriodNumber == NominalOptions.PeriodNumber && x.Year == NominalOptions.Year).FirstOrDefault();
                if (nominalCalendarDetail.SalesLedgerPeriodStatus != 0)
                {
                    throw new Exception("Sales is blocked for posting in calendar details.");
                }

                OpaEnabledNclnddModel postingRange = new OpaEnabledNclnddModel
                {
                    CurrentPeriod = NominalOptions.PeriodNumber,
                    CurrentYear = NominalOptions.Year,
                    IsPeriodBlocked = false,
                    PeriodStartDate = listOfYearEndDateRange.Min(),
                    PeriodEndDate = nominalCalendarDetail.PeriodStartDate.Value.AddDays(-1), //End date of last calendar period
                    PeriodDescription = nominalCalendarDetail.PeriodDescription,
                };

                opaEnabledModels = new List<OpaEnabledNclnddModel>();
                opaEnabledModels.Add(postingRange);
            }
            else
            {
                // Otherwise the distinct posting dates are turned into period models, which may
                // mark some periods as blocked.
                List<DateTime> listOfEndDateRange = snomlTransfers.Select(s => s.NominalLedgerPostingDate.Value).Distinct().ToList();
                opaEnabledModels = BuildDistinctOpaEnabledNclnddModel(TargetCompanyContext.SalesToNominalCompany, listOfEndDateRange, NominalTransferTypes.Sales, _doGenerateReport);
            }

            if (opaEnabledModels.Count > 0)
            {
                int totalCount = 0;
                foreach (var model in opaEnabledModels)
                {
                    //SL snomlTransfers always get transferred if there are entries on SalesNominalTransfer disregarding the current date
                    List<SalesNominalTransfer> snomlTransferList = new List<SalesNominalTransfer>();

                    if (!string.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
                    {
                        //Run S/L RT, snomlTransferList to extract until NominalLedgerPostingDate <= current NominalCalendarDetail.PeriodEndDate
                        snomlTransferList = snomlTransfers.Where(n => n.NominalLedgerPostingDate <= model.PeriodEndDate).OrderBy(o => o.NominalAccountCode).ThenBy(o => o.CostCentreCode).ToList();
                    }
                    else
                    {
                        //Normally snomlTransferList directly extract from SalesNominalTransfer with PeriodStartDate <= NominalLedgerPostingDate <= PeriodEndDate
                        snomlTransferList = snomlTransfers.Where(n => n.NominalLedgerPostingDate >= model.PeriodStartDate && n.NominalLedgerPostingDate <= model.PeriodEndDate).OrderBy(o => o.NominalAccountCode).ThenBy(o => o.CostCentreCode).ToList();
                    }
                    // The counting pass uses the same filters as posting and includes blocked
                    // periods. Bar2Max and the empty-run check therefore also count rows that will
                    // only be reported.
                    totalCount += snomlTransferList.Count;
                }

                if (totalCount < 1)
                {
                    _doGenerateReport = false;
                    doCreateZpool = false;
                    doSendToClient = false;
                }

                if (_doGenerateReport)
                {
                    foreach (var model in opaEnabledModels)
                    {
                        // Rows in a blocked period are reported with DefaultJournalNumber. They
                        // are never posted or marked transferred, so they stay pending for a later
                        // run.
                        if (model.IsPeriodBlocked)
                        {
                            //SL snomlTransferReports always get reported if there are entries on SalesNominalTransfer disregarding the current date
                            List<SalesNominalTransfer> snomlTransferReports = new List<SalesNominalTransfer>();
                            // The real-time filter has no lower bound: every pending row up to the
                            // current period end is taken, and rows dated later are skipped.
                            if (!string.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
                            {
                                //Run SL RT, snomlTransferReports to extract until NominalLedgerPostingDate <= current NominalCalendarDetail.PeriodEndDate
                                snomlTransferReports = snomlTransfers.Where(n => n.NominalLedgerPostingDate <= model.PeriodEndDate).OrderBy(o => o.NominalAccountCode).ThenBy(o => o.CostCentreCode).ToList();
                            }
                            else
                            {
                                //Normally snomlTransferReports directly extract from SalesNominalTransfer with PeriodStartDate <= NominalLedgerPostingDate <= PeriodEndDate
                                snomlTransferReports = snomlTransfers.Where(n => n.NominalLedgerPostingDate >= model.PeriodStartDate && n.NominalLedgerPostingDate <= model.PeriodEndDate).OrderBy(o => o.NominalAccountCode).ThenBy(o => o.CostCentreCode).ToList();
                            }

                            GenerateSalesReportModel generateSalesReportModel = new GenerateSalesReportModel
                            {
                                SalesReportRecords = snomlTransferReports,
                                FileName = reportFileNameWithPath,
                                EndDate = model.PeriodEndDate.Value,
                                InputBy = InputBy,
                                IsPeriodBlocked = true,
                                JournalNumber = DefaultJournalNumber,
                                OpaInUse = OpaInUse,
                                PeriodDescription = model.PeriodDescription,
                                PeriodNumber = model.CurrentPeriod,
                                PeriodYear = model.CurrentYear,
                                ReportDesignName = ReportDesignName,
                                ReportOnly = ReportOnly,
                                StartDate = model.PeriodStartDate.Value,
                                SystemContext = SystemContext,
                                SystemDate = SystemDate,
                                TargetCompanyContext = TargetCompanyContext,
                                TransferImageSummary = NominalOptions.TransferImageSummary
                            };

                            // Only the first report section written in the run overwrites an
                            // existing file. After that, reportCreated stops Overwrite from being
                            // set on later sections.
                            if (reportFileExisits && !reportCreated)
                            {
                                generateSalesReportModel.Overwrite = true;
                                reportCreated = true;
                            }

                            publisher.GenerateSalesReport(generateSalesReportModel);
                        }
                    }
                }

                ProcessProgressMessage.MessageText2 = "Processing Sales Transfer";
                ProcessProgressMessage.Bar2Current = 0;
                ProcessProgressMessage.Bar2Max = totalCount;

                // With 250 rows, 250 / 100 is integer division and gives 2 before the cast, so
                // Bar1Max is 2. Bar1Max is set only when no calling process is named.
                decimal processAfter = (decimal)(totalCount / UpdateProgressMinCount);
                if (string.IsNullOrWhiteSpace(CalledByProcessName))
                {
                    ProcessProgressMessage.Bar1Max = (int)Math.Round(processAfter);
                }

                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

                // Only unblocked models are posted; blocked ones were already handled by the
                // report pass above.
                foreach (OpaEnabledNclnddModel model in opaEnabledModels.Where(x => !x.IsPeriodBlocked))
                {
                    //Because SL can be input more advance in future, RT just process record until the current nominal calendar period end date, skip those records which are in the future
                    ProcessProgressMessage.MessageText2 = string.Format("Processing Sales Transfer ({0} / {1})", model.CurrentPeriod, model.CurrentYear);
                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

                    List<SalesNominalTransfer> snomlTransferList = new List<SalesNominalTransfer>();

                    // The same filter as the counting pass, sorted by account and cost centre.
                    // BuildSummaryAccountModel relies on that sort order to group summary rows.
                    if (!string.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
                    {
                        //Run S/L RT, snomlTransferList to extract until NominalLedgerPostingDate <= current NominalCalendarDetail.PeriodEndDate
                        snomlTransferList = snomlTransfers.Where(n => n.NominalLedgerPostingDate <= model.PeriodEndDate).OrderBy(o => o.NominalAccountCode).ThenBy(o => o.CostCentreCode).ToList();
                    }
                    else
                    {
                        //Normally snomlTransferList directly extract from SalesNominalTransfer with PeriodStartDate <= NominalLedgerPostingDate <= PeriodEndDate
                        snomlTransferList = snomlTransfers.Where(n => n.NominalLedgerPostingDate >= model.PeriodStartDate && n.NominalLedgerPostingDate <= model.PeriodEndDate).OrderBy(o => o.NominalAccountCode).ThenBy(o => o.CostCentreCode).ToList();
                    }

                    if (snomlTransferList.Count > 0)
                    {
                        // The posting date is SystemDate for the options' current period and the
                        // model's period end date for any other period. For example, options at
                        // period 5 and a model for period 4 post on period 4's end date.
                        DateTime postingDate = SystemDate;
                        if (model.CurrentYear != NominalOptions.Year || model.CurrentPeriod != NominalOptions.PeriodNumber)
                        {
                            postingDate = model.PeriodEndDate.Value;
                        }

                        // In report-only runs journalId stays DefaultJournalNumber, and the report
                        // section shows that value.
                        int journalId = DefaultJournalNumber;
                        if (!ReportOnly)
                        {
                            if (!ExclusiveOnly)
                            {
                                // Record locks are taken before the scope opens and released after
                                // it is disposed, so they cover the commit.
                                NominalRecordLock(snomlTransferList, lstNominalAccountModel, out lstRecordLockNominalAccount, out lstRecordLockNominalType, out lstRecordLockNominalSubType, out lstRecordLockNominalHistory);
                            }

                            using (TransactionScope scope = CreateSLTransactionScope(new TimeSpan(0, 0, 0)))
                            {
                                // The journal number and memo are taken inside the scope, so they
                                // roll back together with the rows if any posting fails.
                                journalId = (int)GetNextJournalId(TargetCompanyContext.SalesToNominalCompany, true);
                                _reportJournalsList.Add(journalId);
                                UpdateNominalJournalMemo(journalId);
                                // The summary models are built from this period's rows only, so a
                                // summary account's total never mixes periods.
                                List<NominalSummaryAccountModel> summaryAccountModel = BuildSummaryAccountModel(lstNominalAccountModel, snomlTransferList);

                                // For example, options at period 5 and a model for period 3 of the
                                // same year give current year true, current period false and
                                // previous period true. The previous-period test compares period
                                // numbers only.
                                int periodPostFlag = TransferUtil.GetOpaPostingPeriodFlag(model.CurrentYear, model.CurrentPeriod, NominalOptions.Year, NominalOptions.PeriodNumber);
                                bool postingToCurrentYear = NominalOptions.Year == model.CurrentYear;
                                bool postingToCurrentPeriod = NominalOptions.PeriodNumber == model.CurrentPeriod;
                                bool postingToPreviousPeriod = NominalOptions.PeriodNumber > model.CurrentPeriod;

                                decimal sltotal;
                                sltotal = default(decimal);
                                string slType = string.Empty;
                                string sourceCompanyPosting = string.Empty;
                                int getCount = 0;
                                int getProgress = 0;

                                decimal reportTotal;
                                reportTotal = default(decimal);

                                // Progress is sent every 500 rows, and only for journals of more
                                // than 100 rows. 1200 rows send updates at 500, 1000 and 1200, so
                                // Bar1Current reaches 3. A journal of 80 rows sends none.
                                if (snomlTransferList.Count > UpdateProgressMinCount)
                                {
                                    reportTotal = new decimal(500);
                                }

                                foreach (var snoml in snomlTransferList)
                                {
                                    getCount++;
                                    ProcessProgressMessage.Bar2Current = getCount;
                                    // sltotal adds up the raw values while each row posts its
                                    // negated value, so the control line balances the journal. The
                                    // type and source company of the last row are used for that
                                    // line.
                                    sltotal += snoml.Value;
                                    slType = snoml.Type;
                                    sourceCompanyPosting = snoml.SourceCompany;

                                    ProcessSalesTransfer(snoml, journalId, lstNominalAccountModel, postingDate, summaryAccountModel, lstRedistributePercentage, lstAccountingPosting, postingToCurrentYear, postingToCurrentPeriod, postingToPreviousPeriod, model.CurrentPeriod, model.CurrentYear, periodPostFlag);
                                    if (reportTotal > 0)
                                    {
                                        if (getCount % reportTotal == 0 || getCount == snomlTransferList.Count)
                                        {
                                            getProgress++;
                                            ProcessProgressMessage.Bar1Current = getProgress;
                                            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
                                        }
                                    }
                                }

                                getCount = 0;

                                //post the S/L total to the debtors control account
                                if (sltotal != 0)
                                {
                                    // For example, rows of 100 and 50 post -100 and -50 as credits
                                    // to their accounts. Then +150 goes to the debtor control
                                    // account as a debit, since its sign is not negative. A zero
                                    // total posts no control line.
                                    string accountTypeCodeSo1 = lstNominalAccountModel.Where(a => a.AccountCode == NominalOptions.DebtorControlAccountCode).Select(s => s.SubTypeCode).FirstOrDefault();
                                    string accountSubTypeCodeSo1 = lstNominalAccountModel.Where(a => a.AccountCode == NominalOptions.DebtorControlAccountCode).Select(s => s.TypeCode).FirstOrDefault();

                                    // Each control posting gets "_" followed by a nine-character
                                    // unique string as its posting id. Its PostToPeriod is derived
                                    // from the same period flag as the row postings.
                                    string postingIdSo1 = string.Format("_{0}", DipUtil.GetUniqueString(9));
                                    int postPeriodSl = TransferUtil.GetPostingPeriod(periodPostFlag);
                                    bool isSlCreditAccount = Math.Sign(sltotal) == -1;

                                    NominalPostingModel nominalPostingSo1 = new NominalPostingModel
                                    {
                                        AccountCode = NominalOptions.DebtorControlAccountCode,
                                        AccountSubTypeCode = accountTypeCodeSo1,
                                        AccountTypeCode = accountSubTypeCodeSo1,
                                        DistributeAccountTypeCode = accountSubTypeCodeSo1,
                                        DistributeAccountSubTypeCode = accountTypeCodeSo1,
                                        EntryDate = postingDate,
                                        InputBy = InputBy,
                                        IsCreditAccount = isSlCreditAccount,
                                        IsPostingToCurrentPeriod = postingToCurrentPeriod,
                                        IsPostingToCurrentYear = postingToCurrentYear,
                                        IsPostingToPreviousPeriod = postingToPreviousPeriod,
                                        JournalId = journalId,
                                        LedgerTransactionType = slType,
                                        OpaInUse = OpaInUse,
                                        PeriodPostFlag = periodPostFlag,
                                        PostingId = postingIdSo1,
                                        PostToPeriod = postPeriodSl,
                                        SourceCompany = sourceCompanyPosting,
                                        TransactionPeriod = model.CurrentPeriod,
                                        TransactionReference = TransferText,
                                        TransactionYear = model.CurrentYear,
                                        TransferType = "S",
                                        TransferValue = sltotal,
                                        CurrencyCode = string.Empty,
                                    };

                                    CreateNominalTransaction(TargetCompanyContext.SalesToNominalCompany, nominalPostingSo1);
                                }

                                // Complete commits the journal only when every row's inner scope
                                // has completed. An exception before this point disposes the scope
                                // without completing it, which rolls back every row, the memo and
                                // the done flags.
                                scope.Complete();
                            }

                            // Record locks are released only after the scope has been disposed, so
                            // they also cover the commit.
                            if (!ExclusiveOnly)
                            {
                                NominalRecordUnlock(snomlTransferList, lstRecordLockNominalAccount, lstRecordLockNominalType, lstRecordLockNominalSubType, lstRecordLockNominalHistory);
                            }
                        }

                        // Each posted journal gets a report section after its commit, carrying the
                        // real journal number. A failed report turns off zpool and send for the
                        // rest of the run, but it does not undo the posting.
                        if (_doGenerateReport)
                        {
                            GenerateSalesReportModel generateSalesReportModel = new GenerateSalesReportModel
                            {
                                SalesReportRecords = snomlTransferList,
                                FileName = reportFileNameWithPath,
                                EndDate = model.PeriodEndDate.Value,
                                InputBy = InputBy,
                                IsPeriodBlocked = false,
                                JournalNumber = journalId,
                                OpaInUse = OpaInUse,
                                PeriodDescription = model.PeriodDescription,
                                PeriodNumber = model.CurrentPeriod,
                                PeriodYear = model.CurrentYear,
                                ReportDesignName = ReportDesignName,
                                ReportOnly = ReportOnly,
                                StartDate = model.PeriodStartDate ?? NominalCurrentPeriodModel.PeriodStartDate.Value,
                                SystemContext = SystemContext,
                                SystemDate = SystemDate,
                                TargetCompanyContext = TargetCompanyContext,
                                TransferImageSummary = NominalOptions.TransferImageSummary
                            };

                            if (reportFileExisits && !reportCreated)
                            {
                                generateSalesReportModel.Overwrite = true;
                                reportCreated = true;
                            }

                            if (!publisher.GenerateSalesReport(generateSalesReportModel))
                            {
                                doCreateZpool = false;
                                doSendToClient = false;
                            }

                            // The name is refreshed after each section, so the notification
                            // reports the publisher's last file name.
                            _reportNameForNotification = publisher.ReportFileName;
                            generateSalesReportModel = null;
                        }
                    }
                }

                // The zpool record and the send to the client happen once, after all periods, and
                // use the flags as they stand after every report section.
                if (doCreateZpool)
                {
                    publisher.CreateZpoolRecord(TargetCompanyContext.SalesToNominalCompany, reportFileExisits);
                }

                if (doSendToClient)
                {
                    publisher.SendReportToClient();
                }

            }
            else
            {
                // No period models means nothing to post or report, and Execute recognises this
                // message text.
                string msg = "No Transfer details found";
                ProcessResult.MessageText = msg;
            }

            LogTrace("Finished ProcessOpaEnabled().");
        }

        /// <summary>
        /// Processes the opa disabled.
        /// 
        /// </summary>
        /// <param name="snomlTransfers"></param>
        /// <param name="lstNominalAccountModel"></param>
        /// <param name="lstRedistributePercentage"></param>
        protected virtual void ProcessOpaDisabled(List<SalesNominalTransfer> snomlTransfers,
                                                  List<NominalAccountModel> lstNominalAccountModel,
                                                  List<NominalAccountModel> lstRedistributePercentage)
        {
            // Posts all eligible rows as one journal in the options' period and year. The rows are
            // flagged as current year, current period, not previous period, with a period flag of
            // 0. Unlike the OPA path, rows are filtered by their Date field rather than their
            // posting date.
            LogTrace("Starting ProcessOpaDisabled().");

            PublishingManager publisher = GetPublisherManager();
            publisher.SetupPublisher();
            _doGenerateReport = publisher.DoGenerateReport;
            bool doCreateZpool = publisher.DoCreateZpool;
            bool doSendToClient = publisher.DoSendToClient;
            string reportFileNameWithPath = publisher.ReportFileNameWithPath;
            string reportFileName = publisher.ReportFileName;

            bool reportFileExisits = false;
            bool reportCreated = false;
            if (_doGenerateReport)
            {
                reportFileExisits = publisher.ReportFileExists(reportFileNameWithPath);
            }

            // At year end, only rows dated up to the day before the current period starts are
            // taken; later rows wait for a later run.
            if (CalledByProcessName == "Nominal Year End")
            {
                snomlTransfers = snomlTransfers.Where(sx => sx.Date <= NominalCurrentPeriodModel.PeriodStartDate.Value.AddDays(-1) ).OrderBy(a => a.NominalAccountCode).ThenBy(c => c.CostCentreCode).ToList(); //end of last calendar /end of year posting range
            }
            else
            {
                // Otherwise rows dated after the current period end are left pending for a later
                // run.
                snomlTransfers = snomlTransfers.Where(sx => sx.Date <= NominalCurrentPeriodModel.PeriodEndDate).OrderBy(a => a.NominalAccountCode).ThenBy(c => c.CostCentreCode).ToList();
            }


            if (snomlTransfers.Count > 0)
            {
                // The posting date is always SystemDate, which DoValidations has already required
                // to fall inside the current period.
                DateTime postingDate = SystemDate;
                int journalId = DefaultJournalNumber;
                if (!ReportOnly)
                {
                    if (!ExclusiveOnly)
                    {
                        NominalRecordLock(snomlTransfers, lstNominalAccountModel, out lstRecordLockNominalAccount, out lstRecordLockNominalType, out lstRecordLockNominalSubType, out lstRecordLockNominalHistory);
                    }

                    using (TransactionScope scope = CreateSLTransactionScope(new TimeSpan(0, 0, 0)))
                    {
                        journalId = (int)GetNextJournalId(TargetCompanyContext.SalesToNominalCompany, true);
                        _reportJournalsList.Add(journalId);
                        UpdateNominalJournalMemo(journalId);
                        List<NominalSummaryAccountModel> summaryModel = BuildSummaryAccountModel(lstNominalAccountModel, snomlTransfers);
                        List<AccountCostCentrePostingModel> lstAccountingPosting = new List<AccountCostCentrePostingModel>();

                        bool postingToCurrentYear = true;
                        bool postingToCurrentPeriod = true;
                        bool postingToPreviousPeriod = false;

                        decimal sltotal;
                        sltotal = default(decimal);
                        string slType = string.Empty;
                        string sourceCompanyPosting = string.Empty;

                        ProcessProgressMessage.MessageText2 = "Processing Sales Transfer";
                        DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

                        int getCount = 0;
                        int getProgress = 0;
                        decimal reportTotal;
                        reportTotal = default(decimal);

                        // Progress works as in the OPA path: more than 100 rows send an update
                        // every 500 rows and again on the last row.
                        if (snomlTransfers.Count > UpdateProgressMinCount)
                        {
                            reportTotal = new decimal(500);
                        }
                        foreach (var snoml in snomlTransfers)
                        {
                            getCount++;
                            ProcessProgressMessage.Bar2Current = getCount;
                            sltotal += snoml.Value;
                            slType = snoml.Type;
                            sourceCompanyPosting = snoml.SourceCompany;

                            // The period flag passed is 0. Because OpaInUse is false,
                            // ProcessSalesTransfer also leaves periodPost at 0.
                            ProcessSalesTransfer(snoml, journalId, lstNominalAccountModel, postingDate, summaryModel, lstRedistributePercentage, lstAccountingPosting, postingToCurrentYear, postingToCurrentPeriod, postingToPreviousPeriod, NominalOptions.PeriodNumber, NominalOptions.Year, 0);
                            if (reportTotal > 0)
                            {
                                if (getCount % reportTotal == 0 || getCount == snomlTransfers.Count)
                                {
                                    getProgress++;
                                    ProcessProgressMessage.Bar1Current = getProgress;
                                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
                                }
                            }
                        }

                        getCount = 0;
                        //post the S/L total to the debtors control account
                        if (sltotal != 0)
                        {
                            string NominalControlAccountSubType = lstNominalAccountModel.Where(a => a.AccountCode == NominalOptions.DebtorControlAccountCode).Select(s => s.SubTypeCode).FirstOrDefault();
                            string NominalControlAccountType = lstNominalAccountModel.Where(a => a.AccountCode == NominalOptions.DebtorControlAccountCode).Select(s => s.TypeCode).FirstOrDefault();

                            // Each control posting gets a new "_" plus nine-character posting id.
                            // A negative total makes the control line a credit, for example when
                            // credit notes outweigh invoices.
                            string postingId = string.Format("_{0}", DipUtil.GetUniqueString(9));
                            bool isCreditAccount = Math.Sign(sltotal) == -1;
                            NominalPostingModel nominalPosting = new NominalPostingModel
                            {
                                AccountCode = NominalOptions.DebtorControlAccountCode,
                                AccountSubTypeCode = NominalControlAccountSubType,
                                AccountTypeCode = NominalControlAccountType,
                                DistributeAccountTypeCode = NominalControlAccountType,
                                DistributeAccountSubTypeCode = NominalControlAccountSubType,
                                EntryDate = postingDate,
                                InputBy = InputBy,
                                IsCreditAccount = isCreditAccount,
                                IsPostingToCurrentPeriod = postingToCurrentPeriod,
                                IsPostingToCurrentYear = postingToCurrentYear,
                                IsPostingToPreviousPeriod = postingToPreviousPeriod,
                                JournalId = journalId,
                                LedgerTransactionType = slType,
                                OpaInUse = OpaInUse,
                                PostingId = postingId,
                                SourceCompany = sourceCompanyPosting,
                                TransactionPeriod = NominalOptions.PeriodNumber,
                                TransactionReference = TransferText,
                                TransactionYear = NominalOptions.Year,
                                TransferType = "S",
                                TransferValue = sltotal,
                                CurrencyCode = string.Empty,
                            };

                            CreateNominalTransaction(TargetCompanyContext.SalesToNominalCompany, nominalPosting);
                        }

                        // As in the OPA path, Complete commits the journal only when every row's
                        // inner scope has completed; otherwise everything rolls back.
                        scope.Complete();
                    }

                    if (!ExclusiveOnly)
                    {
                        NominalRecordUnlock(snomlTransfers, lstRecordLockNominalAccount, lstRecordLockNominalType, lstRecordLockNominalSubType, lstRecordLockNominalHistory);
                    }
                }

                // A single report section covers the current period, with an empty period
                // description. The zpool record and the send to the client happen only when
                // GenerateSalesReport returns true.
                if (_doGenerateReport)
                {
                    GenerateSalesReportModel generateSalesReportModel = new GenerateSalesReportModel
                    {
                        SalesReportRecords = snomlTransfers,
                        FileName = reportFileNameWithPath,
                        EndDate = NominalCurrentPeriodModel.PeriodEndDate.Value,
                        InputBy = InputBy,
                        IsPeriodBlocked = false,
                        JournalNumber = journalId,
                        OpaInUse = OpaInUse,
                        PeriodDescription = string.Empty,
                        PeriodNumber = NominalOptions.PeriodNumber,
                        PeriodYear = NominalOptions.Year,
                        ReportDesignName = ReportDesignName,
                        ReportOnly = ReportOnly,
                        StartDate = NominalCurrentPeriodModel.PeriodStartDate.Value,
                        SystemContext = SystemContext,
                        SystemDate = SystemDate,
                        TargetCompanyContext = TargetCompanyContext,
                        TransferImageSummary = NominalOptions.TransferImageSummary
                    };

                    if (reportFileExisits && !reportCreated)
                    {
                        generateSalesReportModel.Overwrite = true;
                        reportCreated = true;
                    }

                    bool reportResult = publisher.GenerateSalesReport(generateSalesReportModel);
                    _reportNameForNotification = publisher.ReportFileName;
                    generateSalesReportModel = null;

                    if (reportResult && doCreateZpool)
                    {
                        publisher.CreateZpoolRecord(TargetCompanyContext.SalesToNominalCompany, reportFileExisits);
                    }

                    if (reportResult && doSendToClient)
                    {
                        publisher.SendReportToClient();
                    }
                }

            }
            else
            {
                string msg = "No Transfer details found";
                ProcessResult.MessageText = msg;
            }

            LogTrace("Finished ProcessOpaDisabled().");
        }

        /// <summary>The build summary account model.</summary>
        /// <param name="lstNominalAccountModel">The LST nominal account model.</param>
        /// <param name="snomlRecordsList">The snoml records list.</param>
        /// <returns>The <see cref="List"/>.</returns>
        protected virtual List<NominalSummaryAccountModel> BuildSummaryAccountModel(List<NominalAccountModel> lstNominalAccountModel, List<SalesNominalTransfer> snomlRecordsList)
        {
            // Groups rows for summary accounts into one model per account and cost centre, with
            // one detail per row and the negated values summed. Each row's key is compared only
            // with the previous summary row's key, so input must be sorted by account and cost
            // centre, as both process methods supply it. For example, values 100 and 50 on one
            // summary account give one model with TotalValue -150 and two details.
            List<NominalSummaryAccountModel> summaryAccount = new List<NominalSummaryAccountModel>();
            string test1 = string.Empty;
            foreach (SalesNominalTransfer snoml in snomlRecordsList)
            {
                // Rows for non-summary accounts are skipped and do not change test1. The
                // comparison key is the account code followed directly by the cost centre.
                if (IsSummaryAccount(snoml.NominalAccountCode, snoml.CostCentreCode, lstNominalAccountModel))
                {
                    if (test1 != string.Format("{0}{1}", snoml.NominalAccountCode, snoml.CostCentreCode))
                    {
                        test1 = string.Format("{0}{1}", snoml.NominalAccountCode, snoml.CostCentreCode);
                        NominalSummaryAccountModel model = new NominalSummaryAccountModel
                        {
                            NominalDetailModels = new List<NominalDetailModel>()
                        };

                        NominalDetailModel detail = new NominalDetailModel
                        {
                            AccountCode = snoml.NominalAccountCode,
                            CostCentreCode = snoml.CostCentreCode,
                            TransferValue = -snoml.Value,
                            TransferForeignValue = -snoml.ForeignValue
                        };

                        //find out Multi currency status and assign zero if Single currency
                        if (snoml.CurrencyCode.Trim() != string.Empty) //if snoml.CurrencyCode == string.Empty this is a domestic nominal transaction
	                    {
                            // A currency row's detail keeps the row's exchange rate and foreign
                            // value, and TotalForeignValue starts at the negated foreign value. A
                            // domestic row has its foreign fields zeroed, and its currency code is
                            // blank.
                            detail.ExchangeRate = snoml.ExchangeRate;
                            detail.FcDecimalPlaces = snoml.ForeignCurrencyDecimalPlaces;
                            detail.FcMultiply = snoml.ForeignCurrencyMultiply;
                            detail.ForeignValue = snoml.ForeignValue;
                            detail.CurrencyCode = snoml.CurrencyCode;
                            model.TotalForeignValue = -snoml.ForeignValue;
	                    }
                        else
	                    {
                            detail.ExchangeRate = 0;
                            detail.FcDecimalPlaces = 0;
                            detail.FcMultiply = false;
                            detail.TransferForeignValue = 0;
                            detail.CurrencyCode = string.Empty;
	                    }

                        // detail.Comment takes the row's Reference and TransactionReference takes
                        // its Comment. HandleSummaryAccounts passes them on in that arrangement.
                        detail.Comment = snoml.Reference;
                        detail.TransactionReference = snoml.Comment;
                        detail.PostType = snoml.Type;
                        model.NominalDetailModels.Add(detail);
                        model.AccountCode = snoml.NominalAccountCode;
                        model.CostCentreCode = snoml.CostCentreCode;
                        model.IsPostedToNominal = false;
                        model.TotalValue = -snoml.Value;
                        summaryAccount.Add(model);
                    }
                    else
                    {
                        // Later rows with the same key add their negated value to TotalValue. Here
                        // TotalForeignValue also adds the negated ForeignValue, whatever the
                        // currency code.
                        NominalSummaryAccountModel temp1 = summaryAccount.Where(n => n.AccountCode == snoml.NominalAccountCode && n.CostCentreCode == snoml.CostCentreCode).FirstOrDefault();
                        temp1.TotalValue = temp1.TotalValue + (-snoml.Value);
                        temp1.TotalForeignValue = temp1.TotalForeignValue + (-snoml.ForeignValue);

                        NominalDetailModel detail = new NominalDetailModel
                        {
                            AccountCode = snoml.NominalAccountCode,
                            CostCentreCode = snoml.CostCentreCode,
                            TransferValue = -snoml.Value,
                            TransferForeignValue = -snoml.ForeignValue,
                            Comment = snoml.Reference,
                            TransactionReference = snoml.Comment,
                            PostType = snoml.Type,
                        };

                        //find out Multi currency status and assign zero if Single currency
                        if (snoml.CurrencyCode.Trim() != string.Empty) //if snoml.CurrencyCode == string.Empty this is a domestic nominal transaction
                        {
                            detail.ExchangeRate = snoml.ExchangeRate;
                            detail.FcDecimalPlaces = snoml.ForeignCurrencyDecimalPlaces;
                            detail.FcMultiply = snoml.ForeignCurrencyMultiply;
                            detail.ForeignValue = snoml.ForeignValue;
                            detail.CurrencyCode = snoml.CurrencyCode;
                        }
                        else
                        {
                            detail.ExchangeRate = 0;
                            detail.FcDecimalPlaces = 0;
                            detail.FcMultiply = false;
                            detail.TransferForeignValue = 0;
                            detail.CurrencyCode = string.Empty;
                        }

                        temp1.NominalDetailModels.Add(detail);
                    }
                    
                }
            }

            return summaryAccount;
        }

        /// <summary>Builds the real time update opa enabled model.</summary>
        /// <returns>The <see cref="List"/>.</returns>
        protected virtual List<OpaEnabledNclnddModel> BuildRealTimeUpdateOpaEnabledModel()
        {
            LogTrace("Starting BuildRealTimeUpdateOpaEnabledModel().");
            // Returns one model for the current period, with only the period, year and end date
            // set. Its PeriodStartDate is null and IsPeriodBlocked is false. Because of that null
            // start, the real-time filters use only the end date, and the report falls back to the
            // current period's start.
            List<OpaEnabledNclnddModel> opaEnabledModels = new List<OpaEnabledNclnddModel>();
             //Normally snomlTransferList directly extract from SalesNominalTransfer until NominalCalendarDetails.PeriodEndDate <= SystemDate
             OpaEnabledNclnddModel postingRange = new OpaEnabledNclnddModel
             {
                 CurrentPeriod = NominalCurrentPeriodModel.CurrentPeriod,
                 CurrentYear = NominalCurrentPeriodModel.CurrentYear,
                 PeriodEndDate = NominalCurrentPeriodModel.PeriodEndDate
             };

            opaEnabledModels.Add(postingRange);
            
            LogTrace("Finished BuildRealTimeUpdateOpaEnabledModel().");
            return opaEnabledModels;
        }

        /// <summary>The handle summary accounts.</summary>
        /// <param name="summaryAccount">The summary account.</param>
        /// <param name="isRedistributeAccount">The is redistribute account.</param>
        /// <param name="redisAccount">The redis account.</param>
        /// <param name="lstAccountingPosting">The LST accounting posting.</param>
        /// <param name="account">The account.</param>
        /// <param name="nominalDept">The nominal dept.</param>
        /// <param name="nominalProject">The nominal project.</param>
        /// <param name="transferDate">The transfer date.</param>
        /// <param name="accountSubType">The account sub type.</param>
        /// <param name="accountType">The account type.</param>
        /// <param name="sourceCompany">The source company.</param>
        /// <param name="period">The period.</param>
        /// <param name="year">The year.</param>
        /// <param name="journalId">The journal id.</param>
        /// <param name="periodPost">The period post.</param>
        /// <param name="postingId">The posting id.</param>
        protected virtual void HandleSummaryAccounts(NominalSummaryAccountModel summaryAccount, bool isRedistributeAccount, List<NominalAccountModel> redisAccount, List<AccountCostCentrePostingModel> lstAccountingPosting, string account, string nominalDept, string nominalProject, DateTime transferDate, string accountSubType, string accountType, string sourceCompany, decimal period, decimal year, int journalId, int periodPost, string postingId)
        {
            // Posts the detail lines behind a summary account. Without redistribution, each detail
            // becomes one transaction detail on the account with its own cost centre and the
            // caller's posting id, numbered 1, 2, 3 in detail order. With redistribution, each
            // detail is split by percentage across every distribution line for its account.
            LogTrace("Starting HandleSummaryAccounts().");
            //seqNumber is here for the addition of the +1
            if (isRedistributeAccount)
            {
                // seqNumber advances once per detail, so all distribution lines created from one
                // detail share a sequence number.
                int seqNumber = 1;
                foreach (NominalDetailModel x in summaryAccount.NominalDetailModels)
                {
                    foreach (NominalAccountModel nominalDistAccount in redisAccount)
                    {
                        if (x.AccountCode == nominalDistAccount.AccountCode)
                        {
                            // Posting ids are kept in the shared list per account, cost centre,
                            // period and year. All lines to the same distribution target in a
                            // journal therefore reuse one id, even across different source rows.
                            AccountCostCentrePostingModel redisModel = lstAccountingPosting.Where(p => p.AccountCode == nominalDistAccount.AccountCode && p.CostCentre == nominalDistAccount.CostCentreCode && p.Period == period && p.Year == year).FirstOrDefault();
                            if (redisModel != null)
                            {
                                postingId = redisModel.PostingId;
                            }
                            else
                            {
                                postingId = string.Format("_{0}", DipUtil.GetUniqueString(9));
                                redisModel = new AccountCostCentrePostingModel
                                {
                                    AccountCode = nominalDistAccount.AccountCode,
                                    CostCentre = nominalDistAccount.CostCentreCode,
                                    Period = period,
                                    Year = year,
                                    PostingId = postingId
                                };

                                lstAccountingPosting.Add(redisModel);
                            }

                            // Shares round to two places away from zero. For example, a detail of
                            // -10.01 at 50 percent gives -5.005, which rounds to -5.01. The
                            // foreign share is rounded the same way.
                            decimal distAmount = Math.Round((x.TransferValue * nominalDistAccount.Percentage) / 100, 2, MidpointRounding.AwayFromZero);
                            decimal distForeignAmount = Math.Round((x.TransferForeignValue * nominalDistAccount.Percentage) / 100, 2, MidpointRounding.AwayFromZero);

                            // The comment is TransactionReference cut by TakeLeft(33), followed by
                            // " *Dist*".
                            string comment = string.Format("{0} {1}", x.TransactionReference.TakeLeft(33),"*Dist*");
                            decimal modExchangeRate;
                            decimal modForeignValue;
                            decimal modForeignCurrencyDecimals;
                            bool modForeignCurrencyMultiple = false;
                            modExchangeRate = default(decimal);
                            modForeignValue = default(decimal);
                            modForeignCurrencyDecimals = default(decimal);
                            // The base share is multiplied by 100, and the foreign share is scaled
                            // by 10 to the power of (2 minus FcDecimalPlaces). That factor is 1
                            // for two decimals and 100 for none; a foreign 12.345 with three
                            // decimals becomes 1.2345. The result of sqg_emufunc_n with EX is
                            // stored as the rate. Domestic details keep zero values.
                            if (x.CurrencyCode.Trim() != string.Empty) //if snoml.CurrencyCode == String.Empty this is a domestic nominal transaction
                            {
                                modForeignCurrencyDecimals = x.FcDecimalPlaces;
                                modForeignCurrencyMultiple = x.FcMultiply;
                                decimal fcVal2 = distAmount * 100;
                                decimal fcMultipleDiv0 = distForeignAmount * (decimal)Math.Pow(10, (double)(2 - x.FcDecimalPlaces));
                                modExchangeRate = CurrencyHandler.sqg_emufunc_n(null, CurrencyHandlerAction.EX, fcVal2, fcMultipleDiv0, String.Empty);
                                modForeignValue = distForeignAmount;
                            }

                            // The foreign value is passed negated. The remaining arguments are
                            // fixed values shared by every distributed line.
                            CreateNominalTransactionDetail(
                                                           TargetCompanyContext.SalesToNominalCompany,
                                                           period,
                                                           year,
                                                           periodPost,
                                                           journalId,
                                                           seqNumber,
                                                           account,
                                                           nominalDistAccount.CostCentreCode,
                                                           x.PostType,
                                                           distAmount,
                                                           comment,
                                                           x.Comment,
                                                           x.CurrencyCode,
                                                           -modForeignValue,
                                                           modExchangeRate,
                                                           modForeignCurrencyMultiple,
                                                           modForeignCurrencyDecimals,
                                                           sourceCompany,
                                                           nominalProject,
                                                           nominalDept,
                                                           postingId,
                                                           transferDate,
                                                           accountSubType,
                                                           accountType,
                                                           "",
                                                           "S",
                                                           InputBy,
                                                           false,
                                                           false,
                                                           false,
                                                           0,
                                                           0,
                                                           false,
                                                           string.Empty,
                                                           false,
                                                           false
                                                           );
                        }
                    }

                    seqNumber++;
                }
            }
            else
            {
                // Summary details are posted unsplit on the summary account, all under the posting
                // id the caller supplied.
                int seqNumber = 1;
                foreach (NominalDetailModel x in summaryAccount.NominalDetailModels)
                {
                    CreateNominalTransactionDetail(
                                                   TargetCompanyContext.SalesToNominalCompany,
                                                   period,
                                                   year,
                                                   periodPost,
                                                   journalId,
                                                   seqNumber,
                                                   account,
                                                   x.CostCentreCode,
                                                   x.PostType,
                                                   x.TransferValue,
                                                   x.TransactionReference,
                                                   x.Comment,
                                                   x.CurrencyCode,
                                                   -x.ForeignValue,
                                                   x.ExchangeRate,
                                                   x.FcMultiply,
                                                   x.FcDecimalPlaces,
                                                   sourceCompany,
                                                   nominalProject,
                                                   nominalDept,
                                                   postingId,
                                                   transferDate,
                                                   accountSubType,
                                                   accountType,
                                                   "",
                                                   "S",
                                                   InputBy,
                                                   false,
                                                   false,
                                                   false,
                                                   0,
                                                   0,
                                                   false,
                                                   string.Empty,
                                                   false,
                                                   false
                                                   );

                    seqNumber++;
                }
            }

            LogTrace("Finished HandleSummaryAccounts().");
        }

        /// <summary>
        /// Processes the SL transfer.
        /// 
        /// </summary>
        /// <param name="snoml"></param>
        /// <param name="journalId"></param>
        /// <param name="lstNominalAccountModel"></param>
        /// <param name="transferDate"></param>
        /// <param name="summaryModel"></param>
        /// <param name="lstRedistributePercentage"></param>
        /// <param name="lstAccountingPosting"></param>
        /// <param name="postingToCurrentYear"></param>
        /// <param name="postingToCurrentPeriod"></param>
        /// <param name="postingToPreviousPeriod"></param>
        /// <param name="periodToUse"></param>
        /// <param name="yearToUse"></param>
        /// <param name="periodPostingFlag"></param>
        protected virtual void ProcessSalesTransfer(SalesNominalTransfer snoml, int journalId, List<NominalAccountModel> lstNominalAccountModel, DateTime transferDate, List<NominalSummaryAccountModel> summaryModel, List<NominalAccountModel> lstRedistributePercentage, List<AccountCostCentrePostingModel> lstAccountingPosting, bool postingToCurrentYear, bool postingToCurrentPeriod, bool postingToPreviousPeriod, decimal periodToUse, decimal yearToUse, int periodPostingFlag = 0)
        {
            // Posts one source row and marks it transferred. Its scope uses Required, so it joins
            // the journal's outer scope and commits only with it. An unknown account falls back to
            // suspense. The first row of a summary account posts the whole summary. Later rows of
            // that account post nothing but are still marked done. Redistributed accounts are
            // split by percentage.
            LogTrace("Starting ProcessSalesTransfer().");
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, TransactionOption))
            {
                string account = string.Empty;
                string accountCostCentre = string.Empty;
                CheckAccountExists(snoml.NominalAccountCode, snoml.CostCentreCode, lstNominalAccountModel, NominalOptions, out account, out accountCostCentre);

                int periodPost = 0;
                // A period to post to is worked out only with OPA; otherwise periodPost stays 0.
                if (OpaInUse)
                {
                    periodPost = TransferUtil.GetPostingPeriod(periodPostingFlag);
                }

                // Values are negated, so a sales value of 120 posts -120, a credit on the row's
                // nominal account.
                decimal total = -snoml.Value;
                decimal foreignTotal = -snoml.ForeignValue;
                bool summaryTagged = false;

                string accountType = lstNominalAccountModel.Where(a => a.AccountCode == account && a.CostCentreCode == accountCostCentre).Select(s => s.TypeCode).FirstOrDefault();
                string accountSubType = lstNominalAccountModel.Where(a => a.AccountCode == account && a.CostCentreCode == accountCostCentre).Select(s => s.SubTypeCode).FirstOrDefault();
                string currencyCode = lstNominalAccountModel.Where(a => a.AccountCode == account && a.CostCentreCode == accountCostCentre).Select(s => s.ForeignCurrencyCode).FirstOrDefault();

                // The line comment joins TakeRight(20) and TakeLeft(30) of Reference, then trims
                // it and pads it on the right to at least 50 characters.
                string comment = snoml.Reference.TakeRight(20);
                string reference = snoml.Reference.TakeLeft(30);

                string slComment = (comment + reference).Trim();
                slComment = slComment.PadRight(50);
                string tranType = snoml.Comment;
                // In real-time mode the type text is cut by TakeLeft(45) and " (RT)" is added, so
                // a long comment stays within 50 characters.
                if (!string.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
                {
                    tranType = tranType.TakeLeft(45) + RealTimeText;
                }

                string itemDescription = snoml.ItemDescription;
                string sourceCompanyCurrencyCode = snoml.CurrencyCode;

                NominalSummaryAccountModel summaryAccount = summaryModel.Where(n => n.AccountCode == account && n.CostCentreCode == accountCostCentre).FirstOrDefault();
                bool isRedistributeAccount = IsRedistributeAccount(account, lstRedistributePercentage);

                // The first row of a summary account takes the summary's totals and sets
                // IsPostedToNominal. Each later row of that account only sets summaryTagged and
                // posts nothing.
                if (summaryAccount != null)
                {
                    if (!summaryAccount.IsPostedToNominal)
                    {
                        total = summaryAccount.TotalValue;
                        foreignTotal = summaryAccount.TotalForeignValue;
                        // Outside real-time mode a summary posting has an empty comment and uses
                        // TransferText as its reference, since it stands for several rows.
                        if (!RealTimeUpdateInUse)
                        {
                            slComment = string.Empty;
                            tranType = TransferText;
                        }

                        summaryAccount.IsPostedToNominal = true;
                    }
                    else
                    {
                        summaryTagged = true;
                    }
                }


                if (!summaryTagged)
                {
                    if (isRedistributeAccount)
	                {
                        // Distribution lines are matched on account code only, so every cost
                        // centre configured for that account receives a share.
                        var accountDetails = lstRedistributePercentage.Where(r => r.AccountCode == account).ToList();
                        // For a redistributed summary account, the detail lines go through
                        // HandleSummaryAccounts first. The loop below then also spreads the
                        // summary total across the same distribution lines.
                        if (summaryAccount != null)
                        {
                            HandleSummaryAccounts(summaryAccount, true, accountDetails, lstAccountingPosting, account, snoml.NominalDepartmentCode, snoml.NominalProjectCode, transferDate, accountSubType, accountType, snoml.SourceCompany, periodToUse, yearToUse, journalId, periodPost, string.Empty);
                        }

                        foreach (var item in accountDetails)
                        {
                            if (item.AccountCode == account)
                            {
                                string postingId = string.Empty;
                                // Posting ids are reused through the shared list, so distribution
                                // postings to the same account, cost centre, period and year share
                                // one id within the journal.
                                AccountCostCentrePostingModel postModel = lstAccountingPosting.Where(x => x.AccountCode == item.AccountCode && x.CostCentre == item.CostCentreCode && x.Period == periodToUse && x.Year == yearToUse).FirstOrDefault();
                                if (postModel != null)
                                {
                                    postingId = postModel.PostingId;
                                }
                                else
                                {
                                    postingId = string.Format("_{0}", DipUtil.GetUniqueString(9));
                                    postModel = new AccountCostCentrePostingModel
                                    {
                                        AccountCode = item.AccountCode,
                                        CostCentre = item.CostCentreCode,
                                        Period = periodToUse,
                                        Year = yearToUse,
                                        PostingId = postingId
                                    };

                                    lstAccountingPosting.Add(postModel);
                                }

                                // The reference is ten spaces. The row's own reference text is
                                // carried in Comment instead.
                                string reference1 = new string(' ', 10);
                                // For example, a total of -200 at 12.5 percent gives -25.00.
                                // Midpoints round away from zero.
                                decimal amount = Math.Round((total * item.Percentage) / 100, 2, MidpointRounding.AwayFromZero);
                                string comment1 = string.Format("{0} {1}", tranType.TakeLeft(33), "*Dist*");

                                decimal exchangeRate;
                                decimal fcDecimalPlaces;
                                bool fcMultiply;
                                decimal foreignValue;
                                // For currency rows the rate is derived from the rounded base and
                                // foreign shares, scaled as in HandleSummaryAccounts. Domestic
                                // rows send zero rate, decimals and foreign value.
                                if (sourceCompanyCurrencyCode.Trim() != string.Empty) //if snoml.CurrencyCode == String.Empty this is a domestic nominal transaction
                                {
                                    decimal foreignAmount = Math.Round((foreignTotal * item.Percentage) / 100, 2, MidpointRounding.AwayFromZero);
                                    decimal fcVal2 = amount * 100;
                                    decimal fcMultipleDiv0 = foreignAmount * (decimal)Math.Pow(10, (double)(2 - snoml.ForeignCurrencyDecimalPlaces));
                                    exchangeRate = CurrencyHandler.sqg_emufunc_n(null, CurrencyHandlerAction.EX, fcVal2, fcMultipleDiv0, String.Empty);
                                    fcDecimalPlaces = snoml.ForeignCurrencyDecimalPlaces;
                                    fcMultiply = snoml.ForeignCurrencyMultiply;
                                    foreignValue = foreignAmount;
                                }
                                else
                                {
                                    exchangeRate = default(decimal);
                                    fcDecimalPlaces = default(decimal);
                                    fcMultiply = false;
                                    foreignValue = default(decimal);
                                }

                                // A negative share makes the line a credit, so a positive sales
                                // value ends as a credit on each distribution line.
                                bool isCreditAccount = Math.Sign(amount) == -1;
                                bool isForeignCurrency = false;
                                // IsForeignCurrency is true only with the multi-currency feature
                                // on, a currency on the row, the account's foreign currency equal
                                // to that currency, and a non-zero foreign value.
                                if (MultiCurrencyFeatureEnabled && sourceCompanyCurrencyCode.Trim() != string.Empty)
                                {
                                    //Is this a base Currency account?
                                    isForeignCurrency = currencyCode == sourceCompanyCurrencyCode && snoml.ForeignValue != 0;
                                }

                                // A foreign value of 50 gives -50, so the foreign side is treated
                                // as a credit whenever the row's ForeignValue is positive.
                                bool isForeignCreditAccount = false;
                                //apply to foreign Credit value
                                isForeignCreditAccount = Math.Sign(-snoml.ForeignValue) == -1;

                                // The account type and sub-type come from the distribution line.
                                // The Distribute codes keep those of the original account.
                                NominalPostingModel nomlObject = new NominalPostingModel
                                {
                                    AccountCode = account,
                                    AccountSubTypeCode = item.SubTypeCode,
                                    AccountTypeCode = item.TypeCode,
                                    Comment = slComment,
                                    CostCentreCode = item.CostCentreCode,
                                    CurrencyCode = sourceCompanyCurrencyCode,
                                    DistributeAccountTypeCode = accountType,
                                    DistributeAccountSubTypeCode = accountSubType,
                                    EntryDate = transferDate,
                                    ExchangeRate = exchangeRate,
                                    ForeignCurrencyDecimals = fcDecimalPlaces,
                                    ForeignCurrencyMultiply = fcMultiply,
                                    ForeignValue = foreignValue,
                                    InputBy = InputBy,
                                    IsCreditAccount = isCreditAccount,
                                    IsForeignCreditAccount = isForeignCreditAccount,
                                    IsForeignCurrency = isForeignCurrency,
                                    IsPostingToCurrentPeriod = postingToCurrentPeriod,
                                    IsPostingToCurrentYear = postingToCurrentYear,
                                    IsPostingToPreviousPeriod = postingToPreviousPeriod,
                                    IsRedistribute = isRedistributeAccount,
                                    JournalId = journalId,
                                    LedgerTransactionType = snoml.Type,
                                    NominalDepartmentCode = snoml.NominalDepartmentCode,
                                    NominalProjectCode = snoml.NominalProjectCode,
                                    OpaInUse = OpaInUse,
                                    PeriodPostFlag = periodPostingFlag,
                                    PostingId = postingId,
                                    PostToPeriod = periodPost,
                                    Reference = reference1,
                                    SourceCompany = snoml.SourceCompany,
                                    TransactionPeriod = periodToUse,
                                    TransactionReference = comment1,
                                    TransactionYear = yearToUse,
                                    TransferType = "S",
                                    TransferValue = amount,
                                    ItemDescription = itemDescription
                                };

                                CreateNominalTransaction(TargetCompanyContext.SalesToNominalCompany, nomlObject);
                            }
                        }
                    }
                    else
                    {
                        // A new posting id is created here and handed to HandleSummaryAccounts, so
                        // summary detail lines and the total posting share it.
                        string postingId = string.Format("_{0}", DipUtil.GetUniqueString(9));

                        string reference1 = new string(' ', 10);
                        decimal exchangeRate = default(decimal);
                        decimal fcDecimalPlaces;
                        fcDecimalPlaces = default(decimal);
                        bool fcMultiply;
                        fcMultiply = false;
                        decimal foreignValue;
                        foreignValue = default(decimal);

                        if (summaryAccount != null)
                        {
                            HandleSummaryAccounts(summaryAccount, false, null, lstAccountingPosting, account, snoml.NominalDepartmentCode, snoml.NominalProjectCode, transferDate, accountSubType, accountType, snoml.SourceCompany, periodToUse, yearToUse, journalId, periodPost, postingId);
                           
                            //find out Multi currency status and assign zero if Single currency
                            if (summaryAccount.NominalDetailModels.Any(o => o.CurrencyCode != summaryAccount.NominalDetailModels[0].CurrencyCode))
                            {
                                // When the summary's details carry more than one currency code,
                                // all foreign fields are zeroed and the currency is cleared, so
                                // the total posts in base currency only.
                                exchangeRate = default(decimal);
                                fcDecimalPlaces = default(decimal);
                                fcMultiply = false;
                                foreignValue = default(decimal);
                                sourceCompanyCurrencyCode = string.Empty;
                            }
                            else
                            {
                                if (summaryAccount.NominalDetailModels[0].CurrencyCode.Trim() != string.Empty) //if snoml.CurrencyCode == String.Empty this is a domestic nominal transaction
                                {
                                    // With one common currency, the rate is derived from the
                                    // summary totals. The decimal places and multiply flag are
                                    // taken from the current row.
                                    decimal fcVal2 = total * 100;
                                    decimal fcMultipleDiv0 = foreignTotal * (decimal)Math.Pow(10, (double)(2 - snoml.ForeignCurrencyDecimalPlaces));
                                    exchangeRate = CurrencyHandler.sqg_emufunc_n(null, CurrencyHandlerAction.EX, fcVal2, fcMultipleDiv0, String.Empty);
                                    fcDecimalPlaces = snoml.ForeignCurrencyDecimalPlaces;
                                    fcMultiply = snoml.ForeignCurrencyMultiply;
                                    foreignValue = foreignTotal;
                                }
                            }
                        }
                        else
                        {
                            //find out Multi currency status and assign zero if Single currency
                            if (sourceCompanyCurrencyCode.Trim() != string.Empty) //if snoml.CurrencyCode == String.Empty this is a domestic nominal transaction
                            {
                                // A row that is not part of a summary keeps its own exchange rate.
                                // Its foreign value is the negated ForeignValue.
                                exchangeRate = snoml.ExchangeRate;
                                fcDecimalPlaces = snoml.ForeignCurrencyDecimalPlaces;
                                fcMultiply = snoml.ForeignCurrencyMultiply;
                                foreignValue = foreignTotal;
                            }
                            else
                            {
                                exchangeRate = default(decimal);
                                fcDecimalPlaces = default(decimal);
                                fcMultiply = false;
                                foreignValue = default(decimal);
                            }
                        }

                        bool isCreditAccount = Math.Sign(total) == -1;
                        bool isForeignCurrency = false;
                        if (MultiCurrencyFeatureEnabled && sourceCompanyCurrencyCode.Trim() != string.Empty)
                        {
                            //Is this a base Currency account?
                            isForeignCurrency = currencyCode == sourceCompanyCurrencyCode && snoml.ForeignValue != 0;
                        }

                        bool isForeignCreditAccount = false;
                        //apply to foreign Credit value
                        isForeignCreditAccount = Math.Sign(-snoml.ForeignValue) == -1;

                        // The posting goes to the resolved account and cost centre, which may be
                        // the suspense account with an empty cost centre.
                        NominalPostingModel nomlObject = new NominalPostingModel
                        {
                            AccountCode = account,
                            AccountSubTypeCode = accountSubType,
                            AccountTypeCode = accountType,
                            Comment = slComment,
                            CostCentreCode = accountCostCentre,
                            CurrencyCode = sourceCompanyCurrencyCode,
                            EntryDate = transferDate,
                            ExchangeRate = exchangeRate,
                            ForeignCurrencyDecimals = fcDecimalPlaces,
                            ForeignCurrencyMultiply = fcMultiply,
                            ForeignValue = foreignValue,
                            InputBy = InputBy,
                            IsCreditAccount = isCreditAccount,
                            IsForeignCreditAccount = isForeignCreditAccount,
                            IsForeignCurrency = isForeignCurrency,
                            IsPostingToCurrentPeriod = postingToCurrentPeriod,
                            IsPostingToCurrentYear = postingToCurrentYear,
                            IsPostingToPreviousPeriod = postingToPreviousPeriod,
                            IsRedistribute = isRedistributeAccount,
                            JournalId = journalId,
                            LedgerTransactionType = snoml.Type,
                            NominalDepartmentCode = snoml.NominalDepartmentCode,
                            NominalProjectCode = snoml.NominalProjectCode,
                            OpaInUse = OpaInUse,
                            PeriodPostFlag = periodPostingFlag,
                            PostingId = postingId,
                            PostToPeriod = periodPost,
                            Reference = reference1,
                            SourceCompany = snoml.SourceCompany,
                            TransactionPeriod = periodToUse,
                            TransactionReference = tranType,
                            TransactionYear = yearToUse,
                            TransferType = "S",
                            TransferValue = total,
                            ItemDescription = itemDescription,
                        };

                        CreateNominalTransaction(TargetCompanyContext.SalesToNominalCompany, nomlObject);
                    }

                }

                // The done flag is written inside the same scope after any postings, and
                // summary-tagged rows are marked as well. A rollback of the journal therefore also
                // clears these flags.
                UpdateNominalDone(snoml.RecordId, journalId);
                // Completing the inner scope only votes for the commit; nothing is committed until
                // the journal's outer scope completes.
                scope.Complete();
            }

            LogTrace("Finished ProcessSalesTransfer().");
        }

        #endregion
    }
}
