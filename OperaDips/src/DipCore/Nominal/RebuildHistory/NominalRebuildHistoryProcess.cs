/*
 * Rebuilds a company's nominal history rows from its transaction and budget tables, run as an
 * exported server command or called directly through ExecuteProcess. Execute stores the header,
 * named-string parameters and core objects, Initialise reads the parameters and sends the first
 * progress message, and StartProcessing then calls ExecuteProcess. ExecuteProcess opens the
 * company context, takes exclusive table locks, deletes history rows of record type 1 (and type 2
 * for the budget mode) and writes them again. Type 1 rows come from a grouped SQL sum over
 * transactions, and type 2 rows come from each budget row's per-period fields for the previous,
 * current and next year; both are bulk inserted. The context, the lock list, the progress message
 * and the bulk utility are shared across these steps, and Clean releases the locks and disposes
 * the contexts once the run ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipNotifications;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using System.Data.SqlClient;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums;
using System.Diagnostics;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.RebuildHistory.Models;
using Pegasus.Opera3SE.OperaDips.DipExtensions;
using System.Transactions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.RebuildHistory
{
    /// <summary>
    /// Called from the client using the DIP command DIP_NOMINAL_REBUILD_HISTORY.  Rebuild the nominal history for the selected company.
    /// </summary>
    /// <remarks>
    /// Compatible with all commands DIP_NOMINAL_REBUILD_HISTORY_*.
    /// 
    /// Test detail for Now option in desktop client:
    /// <NamedStrings>
    ///   <NamedString ItemName = "TargetCompanyId" ItemValue="TempOne"/>
    ///   <NamedString ItemName = "TargetSystemId" ItemValue="57"/>
    ///   <NamedString ItemName = "DipCreateEntryInLog" ItemValue="False"/>
    ///   <NamedString ItemName = "DipRunMode" ItemValue="Now"  />
    ///   <NamedString ItemName = "InputBy" ItemValue="OPERA3SE" />
    ///   <NamedString ItemName = "OPAInUse" ItemValue="True" />
    /// </NamedStrings>
    /// 
    /// Test detail for Planned option in desktop client:
    /// <NamedStrings>
    ///   <NamedString ItemName = "TargetCompanyId" ItemValue="TempOne"/>
    ///   <NamedString ItemName = "TargetSystemId" ItemValue="57"/>
    ///   <NamedString ItemName = "DipCreateEntryInLog" ItemValue="False"/>
    ///   <NamedString ItemName = "OPAInUse" ItemValue="True" />
    ///   <NamedString ItemName = "DipRunMode" ItemValue="Planned"  />
    ///   <NamedString ItemName = "InputBy" ItemValue="OPERA3SE" />
    ///   <NamedString ItemName = "ProductionDaysToRollForward" ItemValue="5"/>
    ///   <NamedString ItemName = "ProcessTo" ItemValue="OnDate"/>
    ///   <NamedString ItemName = "OnDate" ItemValue="2019-10-08"/>
    ///   <NamedString ItemName = "OnTime" ItemValue="23:10:00"/>
    /// </NamedStrings>
    /// </remarks>
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "NominalRebuildHistoryProcess",
        Description = "Data Intensive Process - Nominal Rebuild History",
        Author = "Pegasus",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "Opera",
        AllowRunModes = "Async,Planned",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = true,
        AllowWhenNotActivated = false
        )]
    public class NominalRebuildHistoryProcess : DipCoreBase, IServerCommand
    {
        /// <summary>
        /// Used in progress text and log lines, and SendFinalProgress passes it to look up which
        /// notification types to send.
        /// </summary>
        protected string ProcessName
        {
            get
            {
                return "Nominal Rebuild History";
            }
        }
        /// <summary>
        /// Execute creates this result and SetupProcessProgressMessage replaces it; Execute returns
        /// it. An API caller that goes straight to ExecuteProcess gets whatever it set here, which
        /// may be null.
        /// </summary>
        protected SimpleMessage ProcessResult { get; set; }

        /// <summary>
        /// Read from the InputBy parameter in SetParameters; SendFinalProgress uses it as the
        /// recipient of the completion notification when the run mode is not Now.
        /// </summary>
        protected string InputBy { get; set; }
        

        /// <summary>
        /// When set, InitialiseData only logs this name and skips its own "Initialise Data"
        /// progress update.
        /// </summary>
        public string CalledByProcessName { get; set; }
        /// <summary>
        /// Should the whole Nominal Ledger be rebuilt, or only the Nominal by Account.
        /// </summary>
        public string RebuildHistoryType { get; set; }

        /// <summary>
        /// The common request header from the client.
        /// </summary>
        public CommonRequestHeader RequestHeader { get; set; }
        /// <summary>
        /// The message details from the client.
        /// </summary>
        public NamedStringsMessage MessageDetails { get; set; }
        /// <summary>
        /// Used to send progress information back to the client.
        /// </summary>
        public ProgressMessage ProcessProgressMessage { get; set; }

        /// <summary>
        /// Filled by SetExclusiveCompanyTablesList according to RebuildHistoryType, passed to
        /// SetCompanyExclusiveLocks, and emptied by Clean so the next run on this instance starts
        /// from an empty list.
        /// </summary>
        private List<CompanyTables> _exclusiveLocksCompanyTablesList = new List<CompanyTables>();
        /// <summary>
        /// Backing field for the lazily created bulk utility below.
        /// </summary>
        private Pegasus.Opera3SE.OperaDips.DipUtils.BulkUpdateUtil _bulkUpdateUtil;
        /// <summary>
        /// Creates the utility on first access and reuses it afterwards. Initialise and
        /// SetBulkUpdateUtil copy the request header and core objects into it before any delete or
        /// insert.
        /// </summary>
        private Pegasus.Opera3SE.OperaDips.DipUtils.BulkUpdateUtil BulkUpdateUtil
        {
            // The null-coalescing assignment means this getter never returns null.
            get { return _bulkUpdateUtil ?? (_bulkUpdateUtil = new Pegasus.Opera3SE.OperaDips.DipUtils.BulkUpdateUtil()); }
        }
        /// <summary>
        /// Entry point method.
        /// </summary>
        /// <param name="header"></param>
        /// <param name="details"></param>
        /// <param name="coreObjects"></param>
        /// <returns></returns>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // If parameter is null, throw appropriate exception
            if (header == null) { throw new Exception("The header can not be null."); }
            // These checks sit outside the try block, so a null argument reaches the caller as an
            // exception instead of a failed result.
            if (details == null) { throw new Exception("The message details can not be null."); }
            // CoreObjects is needed for logging and for every progress update, so it must be
            // present.
            if (coreObjects == null) { throw new Exception("The coreObjects can not be null."); }

            //Setup default return result.
            ProcessResult = new SimpleMessage();

            // From here on any failure becomes a SimpleMessage with Success false rather than an
            // exception to the caller.
            try
            {
                //Assign data from the common header.
                RequestHeader = header;
                //Assign data from the message details.
                MessageDetails = (NamedStringsMessage)details;

                // CoreObjects must be assigned before Initialise, because
                // SetupProcessProgressMessage sends a progress update through it.
                CoreObjects = coreObjects;

                //Do pre-process setup.
                Initialise();

                //Do the work.
                StartProcessing();

                //Send the last progress message to the client.
                SendFinalProgress(success: true, message: "Finished " + ProcessName);

                //Clean up.
                Clean();

                // Success is set only after the final progress has been sent and Clean has run, so
                // an exception in either step is reported as a failure.
                ProcessResult.Success = true;

                // TargetCompanyId is still readable here because Clean clears the message and
                // header but not this property.
                LogAudit("Finished " + ProcessName + " for CompanyId " + TargetCompanyId + ".");

                // The success path returns from inside the try block; the shared return at the end
                // serves only the two catch paths.
                return ProcessResult;
            }
            catch (DipValidationException ex)
            {
                //Prevent this log being written every time. Typical clean up operations will write the log.
                CoreObjects.Logging.PreventLogAutoDiscard();

                // Locks taken in InitialiseData are released before any reporting. If the failure
                // came before the company context was opened, the context is null and this does
                // nothing. Clean repeats the unlock later.
                UnlockAllTables();

                ProcessResult.Success = false;
                // For a validation failure, the exception text is what the client sees in both the
                // result and the final progress message.
                ProcessResult.MessageText = ex.Message;

                // Passing no exception logs only the message text, without a stack trace.
                LogError("Failed " + ProcessName + ". " + ex.Message + ".", ex: null);

                //Send the failed progress message to the client.
                SendFinalProgress(success: false, message: ex.Message);

                //Clean up.
                Clean();
            }
            catch (Exception ex)
            {
                //Prevent this log being written every time. Typical clean up operations will write the log.
                CoreObjects.Logging.PreventLogAutoDiscard();

                // Same unlock as the validation path, so a failed run does not leave the company
                // tables locked.
                UnlockAllTables();

                ProcessResult.Success = false;
                // The raw exception text goes into the returned result, while the client's
                // progress message below gets ClientExceptionText instead.
                ProcessResult.MessageText = ex.Message;

                // The full exception is logged here, since the client only receives the generic
                // ClientExceptionText.
                LogError("Failed " + ProcessName + ".", ex: ex);

                //Send the failed progress message to the client.
                SendFinalProgress(success: false, message: ClientExceptionText);

                //Clean up.
                Clean();
            }

            //Return result.
            return ProcessResult;
        }

        /// <summary>
        /// Additional entry point for API calls. 
        /// CoreObjects and ProcessProgressMessage member variables must be pre-setup with appropriate object instances before calling this method.
        /// </summary>
        /// <returns></returns>
        public MessageBase ExecuteProcess()
        {
            // API callers must set RebuildHistoryType themselves; on the Execute path Initialise
            // always sets it to "BudgetAndAccount".
            if (string.IsNullOrEmpty(RebuildHistoryType))
            {
                throw new Exception("Rebuild History Type must be set.");
            }

            // CoreObjects must be set by the caller before this entry point.
            // ProcessProgressMessage must also be set, because InitialiseData and DoValidations
            // write to it.
            if (CoreObjects == null)
            {
                throw new Exception("CoreObjects must not be null.");
            }

            // Opens the company context and takes the exclusive table locks before any history row
            // is deleted.
            InitialiseData();

            // DoValidations sends a progress update, so ProcessProgressMessage must exist by this
            // point.
            DoValidations();

            // Equals is ordinal and case-sensitive, so only the exact text "AccountOnly" selects
            // this branch; any other casing falls through to the warning.
            if (RebuildHistoryType.Equals("AccountOnly"))
            {
                // Refreshes the bulk utility's header and core objects, because API callers never
                // run Initialise.
                SetBulkUpdateUtil();
                // Only type 1 rows are deleted, so any existing budget rows of type 2 are left in
                // place.
                ClearNominalHistory(RebuildHistoryRunType.AccountOnly);
                // In this branch there is no surrounding scope: the delete and the insert run
                // separately, and only the insert has a transaction scope, opened inside
                // RebuildAccountHistory.
                RebuildAccountHistory();
            }
            else if (RebuildHistoryType.Equals("BudgetAndAccount"))
            {
                //1) check to see if there are any records to process
                List<NominalBudget> nominalBudgetHistoryList = GetNominalBudgetHistoryRecords();
                // Account history is always cleared and rebuilt. Budget history is rebuilt only
                // when there are budget rows.
                SetBulkUpdateUtil();
                // Operations that enlist in this ambient transaction commit only when Complete is
                // reached. An exception before that leaves the scope uncompleted, and disposing it
                // rolls back the delete and the inserts together. The maximum timeout allows long
                // rebuilds.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, TransactionManager.MaximumTimeout))
                {

                    // Deletes both account rows (type 1) and budget rows (type 2) before either is
                    // rebuilt.
                    ClearNominalHistory(RebuildHistoryRunType.BudgetAndAccount);
                    // The account rebuild's own scope also uses Required, so it joins this
                    // transaction instead of committing on its own.
                    RebuildAccountHistory();
                    // With no budget rows, the type 2 rows have already been deleted and are
                    // simply not recreated.
                    if (nominalBudgetHistoryList.Count > 0)
                    {
                        RebuildBudgetHistory(nominalBudgetHistoryList);
                    }
                    // Only this Complete commits the combined delete and inserts.
                    scope.Complete();
                }

                // ProcessResult is null for an API caller that never set it, so the success fields
                // are written only when a result object exists.
                if (ProcessResult != null)
                {
                    ProcessResult.Success = true;
                    ProcessResult.MessageText = "Rebuild History Completed.";
                }
            }
            else
            {
                // An unrecognised type only logs a warning; SetExclusiveCompanyTablesList added no
                // tables for it, and nothing is deleted or inserted.
                LogWarn(RebuildHistoryType + " is not implemented in Rebuild History.");
            }

            //Finished ok.
            return ProcessResult;
        }

        /// <summary>
        /// Check if the process is available to run. The business functions check this before allowing the process to run.
        /// </summary>
        /// <returns></returns>
        public bool IsAvailable()
        {
            // In current version, always available.
            // Potentially, can be used to check that the process is fully licensed before running, or other criteria.
            return true;
        }

        #region Protected Methods

        /// <summary>
        /// Starting point for the actual work involved with this process.
        /// </summary>
        protected void StartProcessing()
        {
            // Execute runs this only after Initialise has created the progress message and read
            // the parameters.
            LogTrace("Starting StartProcessing.");

            // ExecuteProcess writes to the progress message at every stage, and Initialise creates
            // it through SetupProcessProgressMessage.
            if (ProcessProgressMessage == null)
            {
                throw new Exception("ProcessProgressMessage must not be null. Make sure Initialise() is called before calling StartProcessing().");
            }

            //Start the actual work of the process.
            ExecuteProcess();

            // Reached only if ExecuteProcess returned normally; exceptions pass straight up to
            // Execute's catch blocks.
            LogTrace("Finished StartProcessing.");
        }

        /// <summary>
        /// Sets up the command before it is executed.
        /// </summary>
        protected void Initialise()
        {
            // Expects RequestHeader, MessageDetails and CoreObjects to be already assigned by
            // Execute.
            LogDebug("Starting Initialise " + ProcessName + ".");

            // The start time appears in the completion notification built by SendFinalProgress.
            ProcessStartDateTime = DateTime.Now;

            //Setup property values.
            CorrelationId = RequestHeader.CorrelationId;

            // Needs RequestHeader and CoreObjects, because it sends the first progress update. It
            // also replaces ProcessResult with a new SimpleMessage.
            SetupProcessProgressMessage();

            // SendFinalProgress later branches on DipCurrentRunMode to choose between a progress
            // update and a notification.
            SetDipRunMode();

            //Extract parameters from the message details.
            SetParameters();

            //This is the only method for nominal rebuild history.
            RebuildHistoryType = "BudgetAndAccount";

            // The bulk utility receives the header and core objects here; SetBulkUpdateUtil does
            // the same again inside ExecuteProcess.
            BulkUpdateUtil.CommonRequestHeader = RequestHeader;
            BulkUpdateUtil.CoreObjects = CoreObjects;

            // TargetCompanyId was set by SetParameters just above, so the audit entry names the
            // real company.
            LogAudit("Starting " + ProcessName + " for CompanyId " + TargetCompanyId + ".");

            LogDebug("Finished Initialise " + ProcessName + ".");
        }

        /// <summary>
        /// Releases locks, message data and database contexts after the process has run.
        /// </summary>
        protected void Clean()
        {
            // Unlocking goes through TargetCompanyContext, so it must happen before that context
            // is disposed further down.
            UnlockAllTables();
            // Emptied so a later run on the same instance does not carry this run's lock list.
            _exclusiveLocksCompanyTablesList.Clear();
            // Because the header is cleared, SendFinalProgress, which passes RequestHeader to
            // progress updates, must run before Clean; Execute keeps that order.
            MessageDetails = null;
            RequestHeader = null;

            // Disposed and set to null, so a repeated Clean and UnlockAllTables both see null and
            // do nothing.
            if (TargetCompanyContext != null)
            {
                TargetCompanyContext.Dispose();
                TargetCompanyContext = null;
            }

            // The system context is released the same way as the company context.
            if (SystemContext != null)
            {
                SystemContext.Dispose();
                SystemContext = null;
            }
        }

        /// <summary>
        /// Sends the process result back to the client on success or failure.
        /// </summary>
        /// <param name="success"></param>
        /// <param name="message"></param>
        protected void SendFinalProgress(bool success, string message)
        {
            // Stamped before branching, so the end time shown in the notification is when
            // reporting began.
            ProcessEndDateTime = DateTime.Now;

            // Reached on both success and failure paths of Execute.
            LogTrace("Starting SendFinalProgress().");

            // Any error while reporting is caught and logged below, so a notification failure
            // never changes the result Execute returns.
            try
            {
                // In Now mode the client is waiting on progress updates, so it gets a final update
                // instead of a notification.
                if (DipCurrentRunMode == DipRunMode.Now)
                {
                    //Inform client of process starting.
                    LogTrace("Sending Final Progress update to client.");

                    // The caller's message becomes the first line, and Success and Failed are
                    // always opposite.
                    ProcessProgressMessage.MessageText1 = message;
                    ProcessProgressMessage.Success = success;
                    ProcessProgressMessage.Failed = !success;
                    // Ongoing false marks the process as finished; the second bar is reset to 0 of
                    // 0.
                    ProcessProgressMessage.Ongoing = false;
                    ProcessProgressMessage.Bar2Current = 0;
                    ProcessProgressMessage.Bar2Max = 0;

                    // The update is sent with the current RequestHeader, which is why Clean must
                    // not have run yet.
                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                }
                else
                {
                    //Notify client when process has completed.
                    LogTrace("Sending Final Progress notification to client.");

                    // For other run modes the result is sent as a notification with a subject and
                    // body built below.
                    string message1 = string.Empty;
                    string message2 = "Nominal Rebuild History";

                    // On success the body holds the company and the start and finish times in
                    // "dd/MM/yyyy HH:mm" format. On failure the error text comes first, followed
                    // by the same lines, and the subject ends "failed" instead of "completed".
                    if (success)
                    {
                        message2 += " completed";
                        message1 =
                                "Company: " + TargetCompanyId + Environment.NewLine +
                                "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine +
                                "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm");
                    }
                    else
                    {
                        message2 += " failed";
                        message1 = message + " " + Environment.NewLine +
                                    "Company: " + TargetCompanyId + Environment.NewLine +
                                    "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine +
                                    "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm");
                    }

                    // The notification goes to InputBy. That value stays null if SetParameters
                    // failed before it reached the InputBy parameter.
                    NotificationModel dipNotificationModel = new NotificationModel()
                    {
                        Subject = message2,
                        Message = message1,
                        To = InputBy
                    };

                    // The manager needs the company, system and system context to decide where and
                    // how to deliver the notification.
                    NotificationManager dipNotificationManager = new NotificationManager
                    {
                        CoreObjects = CoreObjects,
                        TargetCompanyId = TargetCompanyId,
                        TargetSystemId = TargetSystemId,
                        SystemContext = SystemContext
                    };
                    // Which notification types are sent is looked up by ProcessName.
                    dipNotificationManager.SendNotifications(dipNotificationModel, dipNotificationManager.GetDipNotificationTypes(ProcessName));
                }
            }
            catch (Exception ex)
            {
                //Do not halt because of an exception with sending a notification.
                LogError("SendFinalProgress failed.", ex: ex);
            }

            // Logged even when sending failed, since the catch above does not rethrow.
            LogTrace("Finished SendFinalProgress().");
        }

        /// <summary>
        /// Creates a new progress message to store the default process status.
        /// </summary>
        protected virtual void SetupProcessProgressMessage()
        {
            //Setup start defaults for Return message.
            ProcessResult = new SimpleMessage();

            //Setup start defaults for ProcessProgressMessage message.
            ProcessProgressMessage = new ProgressMessage
            {
                Bar1Current = 0,
                Bar1Max = 1,
                Failed = false,
                MessageText1 = string.Empty,
                MessageText2 = "Starting " + ProcessName,
                Ongoing = true,
                Bar2Current = 0,
                Bar2Max = 0,
                Success = false
            };

            //Try and tell the client the new empty progress message only.
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
        }

        /// <summary>
        /// Deletes nominal history because it will be rebuilt.
        /// </summary>
        protected virtual void ClearNominalHistory(RebuildHistoryRunType rebuildHistoryRunType)
        {
            // Task names come from shared constants, so progress text and logs use the same
            // wording.
            string taskName = RebuildHistoryTaskNames.ClearHistory;

            LogDebug("Starting " + taskName + ".");
            // The client sees the current task in the second message line before the delete
            // starts.
            ProcessProgressMessage.MessageText2 = taskName;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

            // Only record types 1 and 2 are ever deleted; rows of any other record type in nominal
            // history are left untouched.
            switch (rebuildHistoryRunType)
            {
                // Account-only runs keep existing budget rows of type 2.
                case RebuildHistoryRunType.AccountOnly:
                    LogTrace("Deleting all nhist records where record type is 1.");
                    // The delete runs through the bulk utility against the whole company table
                    // rather than loading rows into the context.
                    BulkUpdateUtil.DeleteRecords<NominalHistory>(TargetCompanyContext, x => x.RecordType == 1);
                    break;
                // The combined run clears both types, because both are rebuilt afterwards.
                case RebuildHistoryRunType.BudgetAndAccount:
                    LogTrace("Deleting all nhist records where record type is 1 or 2.");
                    // An enum value not listed in this switch deletes nothing.
                    BulkUpdateUtil.DeleteRecords<NominalHistory>(TargetCompanyContext, x => x.RecordType == 1 || x.RecordType == 2);
                    break;
            }

            // Logged once whichever branch ran.
            LogDebug("Finished " + taskName + ".");
        }

        /// <summary>
        /// Rebuild Nominal by Account sums across the nominal ledger.
        /// </summary>
        protected virtual void RebuildAccountHistory()
        {
            // Each stage reports its task name so the client can follow progress.
            string taskName = RebuildHistoryTaskNames.RebuildHistory;

            LogDebug("Starting " + taskName + ".");
            this.ProcessProgressMessage.MessageText2 = taskName;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

            // One model per group of transactions, summed in SQL; each becomes exactly one history
            // row below.
            List<RebuildHistoryAccountModel> nominalAccountRecordsList = GetRebuildHistoryAccountModel();

            // With no transactions nothing is inserted, and the type 1 rows deleted earlier stay
            // absent.
            if (nominalAccountRecordsList.Count > 0)
            {
                ProcessProgressMessage.MessageText2 = taskName;
                ProcessProgressMessage.Bar2Current = 0;
                // The second bar is sized to the number of grouped rows, but it is moved only
                // once, after the loop.
                ProcessProgressMessage.Bar2Max = nominalAccountRecordsList.Count;
                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

                List<NominalHistory> lstNominalHistoryList = new List<NominalHistory>();

                //get new record ids.
                string nominalHistoryTableName = NominalHistory.GetDatabaseTableName();
                // Reserves a contiguous block of record ids, one per row. For example, a returned
                // start of 500 with 3 rows gives ids 500, 501 and 502.
                int recordIdFrom = TargetCompanyContext.GetNewRecordIdBatch(nominalHistoryTableName, nominalAccountRecordsList.Count);

                foreach (RebuildHistoryAccountModel nominalAccountModel in nominalAccountRecordsList)
                {
                    // The context supplies a new entity, which is filled in below and bulk
                    // inserted instead of being saved through the context.
                    NominalHistory nominalHistory = TargetCompanyContext.GetNewNominalHistory();
                    // Record type 1 marks account history; it matches the rows deleted by
                    // ClearNominalHistory.
                    nominalHistory.RecordType = 1;
                    nominalHistory.NominalAccountCode = nominalAccountModel.AccountCode;
                    nominalHistory.CostCentreCode = nominalAccountModel.AccountCostCentreCode;
                    nominalHistory.Balance = nominalAccountModel.Balance;
                    // Account rows carry no budget figures; budgets live in the type 2 rows built
                    // by RebuildBudgetHistory.
                    nominalHistory.Budget = 0;
                    // PeriodToDateCredit is the sum of negative values, so Credit is zero or
                    // negative while Debit is zero or positive.
                    nominalHistory.Credit = nominalAccountModel.PeriodToDateCredit;
                    nominalHistory.Debit = nominalAccountModel.PeriodToDateDebit;
                    nominalHistory.ForeignCurrencyBalance = nominalAccountModel.ForeignBalance;
                    nominalHistory.NominalDepartmentCode = nominalAccountModel.DepartmentCode;
                    nominalHistory.NominalProjectCode = nominalAccountModel.ProjectCode;
                    nominalHistory.Period = nominalAccountModel.Period;
                    nominalHistory.SubTypeCode = nominalAccountModel.AccountSubTypeCode;
                    nominalHistory.TypeCode = nominalAccountModel.AccountTypeCode;
                    nominalHistory.Year = nominalAccountModel.Year;
                    nominalHistory.Revised = 0;

                    // Ids follow the order of the query results, starting at the reserved block's
                    // first id.
                    nominalHistory.RecordId = recordIdFrom;
                    lstNominalHistoryList.Add(nominalHistory);

                    recordIdFrom++;
                }

                // Progress jumps straight to the maximum; there are no per-row updates.
                ProcessProgressMessage.Bar2Current = nominalAccountRecordsList.Count;
                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

                if (lstNominalHistoryList.Count > 0)
                {
                    // Required joins an outer scope if one exists. In the combined run this
                    // Complete does not commit on its own; in the account-only run it is the only
                    // scope.
                    using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, TransactionManager.MaximumTimeout))
                    {
                        // The list goes in as one bulk insert into the nominal history table over
                        // the context's connection.
                        BulkUpdateUtil.BulkInsert(lstNominalHistoryList, TargetCompanyContext.Database.Connection as SqlConnection, nominalHistoryTableName);
                        scope.Complete();
                    }
                }
                // Releases the built entities once they have been written.
                lstNominalHistoryList.Clear();
            }

            LogDebug("Finished " + taskName + ".");
        }

        /// <summary>
        /// Rebuild Nominal by Budget sums across the nominal ledger.
        /// </summary>
        /// <param name="nominalBudgetRecords">list of nominal budgets for the current period.</param>
        protected virtual void RebuildBudgetHistory(List<NominalBudget> nominalBudgetRecords)
        {

            // Budget rows are reported as a separate stage with the second bar sized to the number
            // of budget rows.
            string taskName = RebuildHistoryTaskNames.RebuildBudgets;

            LogDebug("Starting " + taskName + ".");
            this.ProcessProgressMessage.MessageText2 = taskName;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = nominalBudgetRecords.Count;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

            //1) Set up the required variables
            decimal currentYear = 0;
            // These hold the years and period counts used by the three period loops below.
            decimal previousYear = 0;
            decimal nextYear = 0;
            decimal NumberOfPeriodsInCurrentYear = 0;
            decimal NumberOfPeriodsInPreviousYear = 0;
            decimal NumberOfPeriodsInNextYear = 0;

            // The first nominal options row supplies the current year and how many periods it has.
            var vat = TargetCompanyContext.NominalOptions.Select(n => new { n.Year, n.Periods }).FirstOrDefault();
            // With no options row, both values stay zero and the check below skips the whole
            // budget rebuild.
            if (vat != null)
            {
                currentYear = vat.Year;
                NumberOfPeriodsInCurrentYear = vat.Periods;
            }

            // If the year or the period count is zero, no type 2 rows are built, even though they
            // were already deleted.
            if (currentYear != 0 && NumberOfPeriodsInCurrentYear != 0)
            {
                //1.1) Get the RebuildHistoryAccountModel. These are the account numbers we need budgets for
                List<RebuildHistoryAccountModel> lstNominalAccountModel = new List<RebuildHistoryAccountModel>();

                //2) Create Model to store the new nominal history records.
                List<NominalHistory> lstNominalHistoryToCreate = new List<NominalHistory>();
                // Table name used both for reserving record ids and for the bulk insert.
                string nominalHistoryTableName = NominalHistory.GetDatabaseTableName();


                //2.1) Get the budget account list We don't have budgets for these accounts, we will ignore them and will not add budget records for these accounts.
                List<string> accountNumberList = new List<string>();
                // Budget account codes carry the account in their first 8 characters and the cost
                // centre in the last 4; only the account part is used to pick accounts. For
                // example, "12345678CC01" gives "12345678".
                accountNumberList = nominalBudgetRecords.Select(t => t.NominalAccountCode.TakeLeft(8)).ToList();



                // Both counts stay zero unless OpaInUse is set.
                int previousYearPeriodInNominalCalendarPeriodMin = 0;
                int nextYearPeriodInNominalCalendarPeriodMin = 0;


                //3) Set up the previous year, next year and number of periods data.
                previousYear = currentYear - 1;
                // By default the previous and next years have the same number of periods as the
                // current year.
                NumberOfPeriodsInPreviousYear = NumberOfPeriodsInCurrentYear;
                nextYear = currentYear + 1;
                NumberOfPeriodsInNextYear = NumberOfPeriodsInCurrentYear;
                // When OpaInUse is set, the previous year's period count is the number of calendar
                // rows for that year. For example, current periods 12 and 13 calendar rows for the
                // previous year give 13; with 0 rows it stays 12.
                if (OpaInUse)
                {
                    // Counts calendar rows whose Year equals the previous year.
                    previousYearPeriodInNominalCalendarPeriodMin = TargetCompanyContext.NominalCalendarDetails.Select(n => new { n.PeriodNumber, n.Year }).Where(t => t.Year == previousYear).Count();
                    if (previousYearPeriodInNominalCalendarPeriodMin != 0) NumberOfPeriodsInPreviousYear = previousYearPeriodInNominalCalendarPeriodMin;
                }

                // The next year's period count is taken from the calendar rows in the same way.
                if (OpaInUse)
                {
                    // Counts calendar rows whose Year equals the next year.
                    nextYearPeriodInNominalCalendarPeriodMin = TargetCompanyContext.NominalCalendarDetails.Select(n => new { n.PeriodNumber, n.Year }).Where(t => t.Year == nextYear).Count();
                    // A zero count keeps the current year's period count.
                    if (nextYearPeriodInNominalCalendarPeriodMin != 0) NumberOfPeriodsInNextYear = nextYearPeriodInNominalCalendarPeriodMin;
                }




                //4.2) Get the RebuildHistoryAccountModel. These are the account numbers we need budgets for
                lstNominalAccountModel = (from n in TargetCompanyContext.NominalAccounts
                                          select new RebuildHistoryAccountModel
                                          {
                                              // Selects only accounts whose code appears among the
                                              // budget account codes and attaches each account's
                                              // type category. The filter matches the account code
                                              // only; the cost centre is matched later in
                                              // AddNewNominalHistoryRecordToList.
                                              AccountCode = n.NominalAccountCode,
                                              AccountCostCentreCode = n.CostCentreCode,
                                              AccountSubTypeCode = n.SubtypeCode,
                                              AccountTypeCode = n.TypeCode,
                                              // The type is linked by its code, which a query follows itself.
                                              NominalTypeCategory = TargetCompanyContext.NominalTypes.Where(t => t.TypeCode == n.TypeCode).Select(t => t.Category).FirstOrDefault()
                                          }).Where(n => accountNumberList.Contains(n.AccountCode)).ToList();

                //4.3) If we have account nunbers to search for and account records to save budgets
                if (lstNominalAccountModel.Count > 0)
                {

                    //5) Cycle through the nominal budget records.
                    foreach (NominalBudget row in nominalBudgetRecords)
                    {
                        // Every budget row produces one history row per period in each of the
                        // three years. For example, 2 budget rows with 12 periods in each year
                        // give 2 × 36 = 72 rows.
                        decimal budgetValue;
                        decimal revisedBudgetValue;

                        //For Previous year budgets
                        for (int periodNumber = 1; periodNumber <= NumberOfPeriodsInPreviousYear; periodNumber++)
                        {
                            // Periods above 24 get a value of 0 from these getters, but still
                            // produce a row.
                            budgetValue = GetPreviousYearBudget(row, periodNumber);
                            revisedBudgetValue = GetPreviousYearRevisedBudget(row, periodNumber);
                            // Throws if the budget's account and cost centre are not in the
                            // account list, which stops the whole rebuild.
                            AddNewNominalHistoryRecordToList(lstNominalHistoryToCreate, lstNominalAccountModel, row, previousYear, periodNumber, budgetValue, revisedBudgetValue);
                        }

                        //For Current year budgets
                        for (int periodNumber = 1; periodNumber <= NumberOfPeriodsInCurrentYear; periodNumber++)
                        {
                            // Current year values come from the current and revised fields of the
                            // budget row.
                            budgetValue = GetCurrentYearBudget(row, periodNumber);
                            revisedBudgetValue = GetCurrentYearRevisedBudget(row, periodNumber);
                            AddNewNominalHistoryRecordToList(lstNominalHistoryToCreate, lstNominalAccountModel, row, currentYear, periodNumber, budgetValue, revisedBudgetValue);
                        }

                        //For Next year budgets
                        for (int periodNumber = 1; periodNumber <= NumberOfPeriodsInNextYear; periodNumber++)
                        {
                            // Next year values come from the fields whose names contain NYear.
                            budgetValue = GetNextYearBudget(row, periodNumber);
                            revisedBudgetValue = GetNextYearRevisedBudget(row, periodNumber);
                            AddNewNominalHistoryRecordToList(lstNominalHistoryToCreate, lstNominalAccountModel, row, nextYear, periodNumber, budgetValue, revisedBudgetValue);
                        }

                    }

                }

                // Progress moves to the maximum once all budget rows have been expanded.
                ProcessProgressMessage.Bar2Current = nominalBudgetRecords.Count;
                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

                // Nothing is written when no account matched or no budget row had a usable code.
                if (lstNominalHistoryToCreate.Count > 0)
                {
                    //7.1) Get the starting record id for the budget records to be created.
                    int recordIdFrom = TargetCompanyContext.GetNewRecordIdBatch(nominalHistoryTableName, lstNominalHistoryToCreate.Count);

                    foreach (NominalHistory n in lstNominalHistoryToCreate)
                    {
                        // Ids are assigned in list order: previous, current and then next year for
                        // each budget row in turn.
                        n.RecordId = recordIdFrom;
                        // DateTime.Now is read for each row, so creation and modification times
                        // can differ slightly between rows.
                        n.RecordCreationDate = DateTime.Now;
                        n.RecordLastModifiedDate = DateTime.Now;
                        recordIdFrom++;
                    }

                    // There is no scope of its own here; in ExecuteProcess this insert runs inside
                    // the combined transaction.
                    BulkUpdateUtil.BulkInsert(lstNominalHistoryToCreate, TargetCompanyContext.Database.Connection as SqlConnection, nominalHistoryTableName);

                }
            }
            // Logged whether or not any budget rows were written.
            LogDebug("Finished " + taskName + ".");
        }

        /// <summary>
        /// Get NominalBudget for the curret year.
        /// </summary>
        /// <returns></returns>
        protected virtual List<NominalBudget> GetNominalBudgetHistoryRecords()
        {
            // Called before the transaction scope in ExecuteProcess opens.
            LogTrace("Starting GetNominalBudgetHistoryRecords().");

            List<NominalBudget> lstNominalBudgetHistoryRecords = new List<NominalBudget>();

            // Loads the whole budget table without a year filter; returns an empty list when the
            // table has no rows.
            lstNominalBudgetHistoryRecords = TargetCompanyContext.NominalBudgets.ToList();

            LogTrace("Finished GetNominalBudgetHistoryRecords().");

            return lstNominalBudgetHistoryRecords;
        }


        /// <summary>
        /// Get the budget value for the provided nominal budget and period number for the current year.
        /// Max period for current year must be provided.
        /// </summary>
        /// <param name="budget"></param>
        /// <param name="periodNumber"></param>
        /// <returns></returns>
        protected virtual decimal GetCurrentYearBudget(NominalBudget budget, int periodNumber)
        {

            // Maps a period number to its current-year budget field.
            LogTrace($"Starting GetCurrentYearBudget(). Period = {periodNumber}.");

            decimal budgetValue = 0;
            // Periods 1 to 24 map to fields; any other number, including 0 or 25, returns 0.
            switch (periodNumber)
            {
                case 1:
                    budgetValue = budget.Per01CurrentBudget;
                    break;
                case 2:
                    budgetValue = budget.Per02CurrentBudget;
                    break;
                case 3:
                    budgetValue = budget.Per03CurrentBudget;
                    break;
                case 4:
                    budgetValue = budget.Per04CurrentBudget;
                    break;
                case 5:
                    budgetValue = budget.Per05CurrentBudget;
                    break;
                case 6:
                    budgetValue = budget.Per06CurrentBudget;
                    break;
                case 7:
                    budgetValue = budget.Per07CurrentBudget;
                    break;
                case 8:
                    budgetValue = budget.Per08CurrentBudget;
                    break;
                case 9:
                    budgetValue = budget.Per09CurrentBudget;
                    break;
                case 10:
                    budgetValue = budget.Per10CurrentBudget;
                    break;
                case 11:
                    budgetValue = budget.Per11CurrentBudget;
                    break;
                case 12:
                    budgetValue = budget.Per12CurrentBudget;
                    break;
                case 13:
                    budgetValue = budget.Per13CurrentBudget;
                    break;
                case 14:
                    budgetValue = budget.Per14CurrentBudget;
                    break;
                case 15:
                    budgetValue = budget.Per15CurrentBudget;
                    break;
                case 16:
                    budgetValue = budget.Per16CurrentBudget;
                    break;
                case 17:
                    budgetValue = budget.Per17CurrentBudget;
                    break;
                case 18:
                    budgetValue = budget.Per18CurrentBudget;
                    break;
                case 19:
                    budgetValue = budget.Per19CurrentBudget;
                    break;
                case 20:
                    budgetValue = budget.Per20CurrentBudget;
                    break;
                case 21:
                    budgetValue = budget.Per21CurrentBudget;
                    break;
                case 22:
                    budgetValue = budget.Per22CurrentBudget;
                    break;
                case 23:
                    budgetValue = budget.Per23CurrentBudget;
                    break;
                case 24:
                    budgetValue = budget.Per24CurrentBudget;
                    break;
            }

            // Traced so each period's value can be checked in the log.
            LogTrace($"Finished GetCurrentYearBudget(). Budget Value = {budgetValue}.");

            return budgetValue;
        }

        /// <summary>
        /// Get teh revised budget value for the provided nominal budget and period number for the current year.
        /// Max period for current year must be provided.
        /// </summary>
        /// <param name="budget"></param>
        /// <param name="periodNumber"></param>
        /// <returns></returns>
        protected virtual decimal GetCurrentYearRevisedBudget(NominalBudget budget, int periodNumber)
        {

            // Same mapping as GetCurrentYearBudget, but over the revised fields.
            LogTrace($"Starting GetCurrentYearRevisedBudget(). Period = {periodNumber}.");

            decimal budgetValue = 0;
            // Periods outside 1 to 24 return 0.
            switch (periodNumber)
            {
                case 1:
                    budgetValue = budget.Per01RevBudget;
                    break;
                case 2:
                    budgetValue = budget.Per02RevBudget;
                    break;
                case 3:
                    budgetValue = budget.Per03RevBudget;
                    break;
                case 4:
                    budgetValue = budget.Per04RevBudget;
                    break;
                case 5:
                    budgetValue = budget.Per05RevBudget;
                    break;
                case 6:
                    budgetValue = budget.Per06RevBudget;
                    break;
                case 7:
                    budgetValue = budget.Per07RevBudget;
                    break;
                case 8:
                    budgetValue = budget.Per08RevBudget;
                    break;
                case 9:
                    budgetValue = budget.Per09RevBudget;
                    break;
                case 10:
                    budgetValue = budget.Per10RevBudget;
                    break;
                case 11:
                    budgetValue = budget.Per11RevBudget;
                    break;
                case 12:
                    budgetValue = budget.Per12RevBudget;
                    break;
                case 13:
                    budgetValue = budget.Per13RevBudget;
                    break;
                case 14:
                    budgetValue = budget.Per14RevBudget;
                    break;
                case 15:
                    budgetValue = budget.Per15RevBudget;
                    break;
                case 16:
                    budgetValue = budget.Per16RevBudget;
                    break;
                case 17:
                    budgetValue = budget.Per17RevBudget;
                    break;
                case 18:
                    budgetValue = budget.Per18RevBudget;
                    break;
                case 19:
                    budgetValue = budget.Per19RevBudget;
                    break;
                case 20:
                    budgetValue = budget.Per20RevBudget;
                    break;
                case 21:
                    budgetValue = budget.Per21RevBudget;
                    break;
                case 22:
                    budgetValue = budget.Per22RevBudget;
                    break;
                case 23:
                    budgetValue = budget.Per23RevBudget;
                    break;
                case 24:
                    budgetValue = budget.Per24RevBudget;
                    break;
            }

            LogTrace($"Finished GetCurrentYearRevisedBudget(). Budget Value = {budgetValue}.");

            return budgetValue;
        }

        /// <summary>
        /// Get the budget value for the provided nominal budget and period number for the previous year.
        /// Max period for current year must be provided.
        /// </summary>
        /// <param name="budget"></param>
        /// <param name="periodNumber"></param>
        /// <returns></returns>
        protected virtual decimal GetPreviousYearBudget(NominalBudget budget, int periodNumber)
        {
            // Maps a period number to the previous-year budget field.
            LogTrace($"Starting GetPreviousYearBudget(). Period = {periodNumber}.");

            decimal budgetValue = 0;
            // Periods outside 1 to 24 return 0.
            switch (periodNumber)
            {
                case 1:
                    budgetValue = budget.Per01PreviousBudget;
                    break;
                case 2:
                    budgetValue = budget.Per02PreviousBudget;
                    break;
                case 3:
                    budgetValue = budget.Per03PreviousBudget;
                    break;
                case 4:
                    budgetValue = budget.Per04PreviousBudget;
                    break;
                case 5:
                    budgetValue = budget.Per05PreviousBudget;
                    break;
                case 6:
                    budgetValue = budget.Per06PreviousBudget;
                    break;
                case 7:
                    budgetValue = budget.Per07PreviousBudget;
                    break;
                case 8:
                    budgetValue = budget.Per08PreviousBudget;
                    break;
                case 9:
                    budgetValue = budget.Per09PreviousBudget;
                    break;
                case 10:
                    budgetValue = budget.Per10PreviousBudget;
                    break;
                case 11:
                    budgetValue = budget.Per11PreviousBudget;
                    break;
                case 12:
                    budgetValue = budget.Per12PreviousBudget;
                    break;
                case 13:
                    budgetValue = budget.Per13PreviousBudget;
                    break;
                case 14:
                    budgetValue = budget.Per14PreviousBudget;
                    break;
                case 15:
                    budgetValue = budget.Per15PreviousBudget;
                    break;
                case 16:
                    budgetValue = budget.Per16PreviousBudget;
                    break;
                case 17:
                    budgetValue = budget.Per17PreviousBudget;
                    break;
                case 18:
                    budgetValue = budget.Per18PreviousBudget;
                    break;
                case 19:
                    budgetValue = budget.Per19PreviousBudget;
                    break;
                case 20:
                    budgetValue = budget.Per20PreviousBudget;
                    break;
                case 21:
                    budgetValue = budget.Per21PreviousBudget;
                    break;
                case 22:
                    budgetValue = budget.Per22PreviousBudget;
                    break;
                case 23:
                    budgetValue = budget.Per23PreviousBudget;
                    break;
                case 24:
                    budgetValue = budget.Per24PreviousBudget;
                    break;
            }

            LogTrace($"Finished GetPreviousYearBudget(). Budget Value = {budgetValue}.");

            return budgetValue;
        }

        /// <summary>
        /// Get the revised budget value for the provided nominal budget and period number for the previous year.
        /// Max period for current year must be provided.
        /// </summary>
        /// <param name="budget"></param>
        /// <param name="periodNumber"></param>
        /// <returns></returns>
        protected virtual decimal GetPreviousYearRevisedBudget(NominalBudget budget, int periodNumber)
        {
            // Uses the fields whose names contain Prrv for the previous year's revised budget.
            LogTrace($"Starting GetPreviousYearRevisedBudget(). Period = {periodNumber}.");

            decimal budgetValue = 0;
            // Periods outside 1 to 24 return 0.
            switch (periodNumber)
            {
                case 1:
                    budgetValue = budget.Per01PrrvBudget;
                    break;
                case 2:
                    budgetValue = budget.Per02PrrvBudget;
                    break;
                case 3:
                    budgetValue = budget.Per03PrrvBudget;
                    break;
                case 4:
                    budgetValue = budget.Per04PrrvBudget;
                    break;
                case 5:
                    budgetValue = budget.Per05PrrvBudget;
                    break;
                case 6:
                    budgetValue = budget.Per06PrrvBudget;
                    break;
                case 7:
                    budgetValue = budget.Per07PrrvBudget;
                    break;
                case 8:
                    budgetValue = budget.Per08PrrvBudget;
                    break;
                case 9:
                    budgetValue = budget.Per09PrrvBudget;
                    break;
                case 10:
                    budgetValue = budget.Per10PrrvBudget;
                    break;
                case 11:
                    budgetValue = budget.Per11PrrvBudget;
                    break;
                case 12:
                    budgetValue = budget.Per12PrrvBudget;
                    break;
                case 13:
                    budgetValue = budget.Per13PrrvBudget;
                    break;
                case 14:
                    budgetValue = budget.Per14PrrvBudget;
                    break;
                case 15:
                    budgetValue = budget.Per15PrrvBudget;
                    break;
                case 16:
                    budgetValue = budget.Per16PrrvBudget;
                    break;
                case 17:
                    budgetValue = budget.Per17PrrvBudget;
                    break;
                case 18:
                    budgetValue = budget.Per18PrrvBudget;
                    break;
                case 19:
                    budgetValue = budget.Per19PrrvBudget;
                    break;
                case 20:
                    budgetValue = budget.Per20PrrvBudget;
                    break;
                case 21:
                    budgetValue = budget.Per21PrrvBudget;
                    break;
                case 22:
                    budgetValue = budget.Per22PrrvBudget;
                    break;
                case 23:
                    budgetValue = budget.Per23PrrvBudget;
                    break;
                case 24:
                    budgetValue = budget.Per24PrrvBudget;
                    break;
            }
            LogTrace($"Finished GetPreviousYearRevisedBudget(). Budget Value = {budgetValue}.");

            return budgetValue;
        }

        /// <summary>
        /// Get the budget value for the provided nominal budget and period number for the next year.
        /// Max period for current year must be provided.
        /// </summary>
        /// <param name="budget"></param>
        /// <param name="periodNumber"></param>
        /// <returns></returns>
        protected virtual decimal GetNextYearBudget(NominalBudget budget, int periodNumber)
        {
            // Maps a period number to the next-year budget field.
            LogTrace($"Starting GetNextYearBudget(). Period = {periodNumber}.");

            decimal budgetValue = 0;
            // Periods outside 1 to 24 return 0.
            switch (periodNumber)
            {
                case 1:
                    budgetValue = budget.Per01NYearBudget;
                    break;
                case 2:
                    budgetValue = budget.Per02NYearBudget;
                    break;
                case 3:
                    budgetValue = budget.Per03NYearBudget;
                    break;
                case 4:
                    budgetValue = budget.Per04NYearBudget;
                    break;
                case 5:
                    budgetValue = budget.Per05NYearBudget;
                    break;
                case 6:
                    budgetValue = budget.Per06NYearBudget;
                    break;
                case 7:
                    budgetValue = budget.Per07NYearBudget;
                    break;
                case 8:
                    budgetValue = budget.Per08NYearBudget;
                    break;
                case 9:
                    budgetValue = budget.Per09NYearBudget;
                    break;
                case 10:
                    budgetValue = budget.Per10NYearBudget;
                    break;
                case 11:
                    budgetValue = budget.Per11NYearBudget;
                    break;
                case 12:
                    budgetValue = budget.Per12NYearBudget;
                    break;
                case 13:
                    budgetValue = budget.Per13NYearBudget;
                    break;
                case 14:
                    budgetValue = budget.Per14NYearBudget;
                    break;
                case 15:
                    budgetValue = budget.Per15NYearBudget;
                    break;
                case 16:
                    budgetValue = budget.Per16NYearBudget;
                    break;
                case 17:
                    budgetValue = budget.Per17NYearBudget;
                    break;
                case 18:
                    budgetValue = budget.Per18NYearBudget;
                    break;
                case 19:
                    budgetValue = budget.Per19NYearBudget;
                    break;
                case 20:
                    budgetValue = budget.Per20NYearBudget;
                    break;
                case 21:
                    budgetValue = budget.Per21NYearBudget;
                    break;
                case 22:
                    budgetValue = budget.Per22NYearBudget;
                    break;
                case 23:
                    budgetValue = budget.Per23NYearBudget;
                    break;
                case 24:
                    budgetValue = budget.Per24NYearBudget;
                    break;
            }

            LogTrace($"Finished GetNextYearBudget(). Budget Value = {budgetValue}.");

            return budgetValue;
        }

        /// <summary>
        /// Get the revised budget value for the provided nominal budget and period number for the next year.
        /// Max period for current year must be provided.
        /// </summary>
        /// <param name="budget"></param>
        /// <param name="periodNumber"></param>
        /// <returns></returns>
        protected virtual decimal GetNextYearRevisedBudget(NominalBudget budget, int periodNumber)
        {
            // Uses the fields whose names contain NYearRevised.
            LogTrace($"Starting GetNextYearRevisedBudget(). Period = {periodNumber}.");

            decimal budgetValue = 0;
            // Periods outside 1 to 24 return 0.
            switch (periodNumber)
            {
                case 1:
                    budgetValue = budget.Per01NYearRevisedBudget;
                    break;
                case 2:
                    budgetValue = budget.Per02NYearRevisedBudget;
                    break;
                case 3:
                    budgetValue = budget.Per03NYearRevisedBudget;
                    break;
                case 4:
                    budgetValue = budget.Per04NYearRevisedBudget;
                    break;
                case 5:
                    budgetValue = budget.Per05NYearRevisedBudget;
                    break;
                case 6:
                    budgetValue = budget.Per06NYearRevisedBudget;
                    break;
                case 7:
                    budgetValue = budget.Per07NYearRevisedBudget;
                    break;
                case 8:
                    budgetValue = budget.Per08NYearRevisedBudget;
                    break;
                case 9:
                    budgetValue = budget.Per09NYearRevisedBudget;
                    break;
                case 10:
                    budgetValue = budget.Per10NYearRevisedBudget;
                    break;
                case 11:
                    budgetValue = budget.Per11NYearRevisedBudget;
                    break;
                case 12:
                    budgetValue = budget.Per12NYearRevisedBudget;
                    break;
                case 13:
                    budgetValue = budget.Per13NYearRevisedBudget;
                    break;
                case 14:
                    budgetValue = budget.Per14NYearRevisedBudget;
                    break;
                case 15:
                    budgetValue = budget.Per15NYearRevisedBudget;
                    break;
                case 16:
                    budgetValue = budget.Per16NYearRevisedBudget;
                    break;
                case 17:
                    budgetValue = budget.Per17NYearRevisedBudget;
                    break;
                case 18:
                    budgetValue = budget.Per18NYearRevisedBudget;
                    break;
                case 19:
                    budgetValue = budget.Per19NYearRevisedBudget;
                    break;
                case 20:
                    budgetValue = budget.Per20NYearRevisedBudget;
                    break;
                case 21:
                    budgetValue = budget.Per21NYearRevisedBudget;
                    break;
                case 22:
                    budgetValue = budget.Per22NYearRevisedBudget;
                    break;
                case 23:
                    budgetValue = budget.Per23NYearRevisedBudget;
                    break;
                case 24:
                    budgetValue = budget.Per24NYearRevisedBudget;
                    break;
            }

            LogTrace($"Finished GetNextYearRevisedBudget(). Budget Value = {budgetValue}.");

            return budgetValue;
        }

        /// <summary>
        /// Get a complete account list from nacnt.
        /// </summary>
        /// <returns></returns>
        protected virtual List<RebuildHistoryAccountModel> GetRebuildHistoryAccountModel()
        {
            // Builds the per-account, per-period sums that RebuildAccountHistory turns into type 1
            // rows.
            LogTrace("Starting GetRebuildHistoryAccountModel().");

            //Get database name.
            string databaseName = TargetCompanyContext.Database.Connection.Database;
            // The connection's database name qualifies the tables in the query below.
            if (!string.IsNullOrEmpty(databaseName))
            {
                // Brackets the name and doubles any closing bracket, following SQL Server
                // identifier quoting. For example, "Co]A" becomes "[Co]]A]".
                databaseName = "[" + databaseName.Replace("]", "]]") + "]";
            }

            //Compose sql string.
            string sql =
            "select " +
            "[ntran].[nt_type] as AccountTypeCode, " +
            "[nt_subt] as AccountSubTypeCode, " +
            "[nt_acnt] as AccountCode, " +
            "[nt_cntr] as AccountCostCentreCode, " +
            "[nt_job] as DepartmentCode, " +
            "[nt_project] as ProjectCode, " +
            "[nt_year] as Year, " +
            "[nt_period] as Period, " +
            "SUM([nt_value]) AS Balance, " +
            "SUM(CASE WHEN [nt_value]>=0 THEN[nt_value] ELSE 0 END) AS PeriodToDateDebit, " +
            "SUM(CASE WHEN [nt_value]<0 THEN[nt_value] ELSE 0 END) AS PeriodToDateCredit, " +
            "SUM(CASE WHEN nk_acnt Is Null THEN 0 ELSE nt_fvalue END) AS ForeignBalance " +
            "FROM " + databaseName + ".[dbo].[ntran] " +
            "LEFT OUTER JOIN " + databaseName + ".[dbo].nbank on[nt_acnt] = nk_acnt " +
            "GROUP BY[ntran].[nt_type], [nt_subt], [nt_acnt], [nt_cntr], [nt_job], [nt_project], [nt_year], [nt_period];";

            // The query above groups transactions by type, subtype, account, cost centre, job,
            // project, year and period. For values 100, -30 and 50 it gives Balance 120,
            // PeriodToDateDebit 150 and PeriodToDateCredit -30. ForeignBalance sums foreign values
            // only for accounts that match a bank record through the left join.
            List<RebuildHistoryAccountModel> lstRebuildHistoryAccountModel = new List<RebuildHistoryAccountModel>();

            // The full SQL text goes to the trace log.
            LogTrace("Retreiving data for rebuild. Sql = " + sql + ".");

            try
            {
                // The previous timeout is saved so it can be put back after the long grouped
                // query.
                int? commandTimeoutPrevious = TargetCompanyContext.Database.CommandTimeout;
                // Raises the command timeout to 600 seconds for this query.
                TargetCompanyContext.Database.CommandTimeout = 600; //10 minute timeout
                // SqlQuery maps result columns to model properties by their aliases, so each alias
                // must match a RebuildHistoryAccountModel property name.
                lstRebuildHistoryAccountModel = TargetCompanyContext.Database.SqlQuery<RebuildHistoryAccountModel>(sql).ToList();
                // Restores the saved timeout once the rows have been read.
                TargetCompanyContext.Database.CommandTimeout = commandTimeoutPrevious;
            }
            catch (Exception ex)
            {
                LogTrace("Rebuild History process failed at GetRebuildHistoryAccountModel. Exception " + ex.Message + " " + ex.StackTrace);
                LogTrace("Rebuild History process failed at GetRebuildHistoryAccountModel. Exception " + ex.Message + " " + ex.StackTrace);
                // A bare throw keeps the original stack trace for Execute's catch block.
                throw;
            }

            LogTrace($"lstRebuildHistoryAccountModel.Count = {lstRebuildHistoryAccountModel.Count}");
            LogTrace("Finished GetRebuildHistoryAccountModel().");
            return lstRebuildHistoryAccountModel;
        }

        /// <summary>
        /// Set the tables that require exclusive access during rebuild.
        /// </summary>
        protected virtual void SetExclusiveCompanyTablesList()
        {
            // Must run after RebuildHistoryType and OpaInUse are set, because both decide which
            // tables are locked.
            LogTrace("Starting SetExclusiveCompanyTablesList().");

            // Ordinal, case-sensitive comparisons. A type matching neither branch locks no tables.
            if (RebuildHistoryType.Equals("AccountOnly"))
            {
                // The account-only run locks the transaction, bank and history tables that it
                // reads and writes.
                _exclusiveLocksCompanyTablesList.Add(CompanyTables.NTran);
                _exclusiveLocksCompanyTablesList.Add(CompanyTables.NBank);
                _exclusiveLocksCompanyTablesList.Add(CompanyTables.NHist);
            }
            else if (RebuildHistoryType.Equals("BudgetAndAccount"))
            {
                // The combined run also locks the budget, master history and master option tables.
                _exclusiveLocksCompanyTablesList.Add(CompanyTables.NBudget);
                _exclusiveLocksCompanyTablesList.Add(CompanyTables.NTran);
                _exclusiveLocksCompanyTablesList.Add(CompanyTables.NBank);
                _exclusiveLocksCompanyTablesList.Add(CompanyTables.NHist);
                _exclusiveLocksCompanyTablesList.Add(CompanyTables.NMasterHistory);
                _exclusiveLocksCompanyTablesList.Add(CompanyTables.NMasterOption);
                // The overridden setting table is added only when OpaInUse is set.
                if (OpaInUse)
                {
                    _exclusiveLocksCompanyTablesList.Add(CompanyTables.OverridenOperaSetting);
                }
            }

            //No custom locking required.
            LogTrace("Finished SetExclusiveCompanyTablesList().");
        }

        /// <summary>
        /// Prepares base state, opens the company context and takes the locks, in that order.
        /// </summary>
        protected virtual void InitialiseData()
        {
            // Called by ExecuteProcess before validations and before any delete.
            LogDebug("Starting InitialiseData()");

            // A stand-alone run reports this stage to the client, while a call from another
            // process only logs its caller's name.
            if (string.IsNullOrEmpty(CalledByProcessName))
            {
                // Requires ProcessProgressMessage to be set already.
                ProcessProgressMessage.MessageText2 = "Initialise Data";
                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
            }
            else
            {
                // The calling process's name is logged in place of the progress update.
                LogTrace("Called By " + CalledByProcessName);
            }

            //Setup DipCoreBase member properties.
            SetupDipCoreBase();

            //Setup target (and system) SQL context.
            SetTargetCompanyContext();

            // The lock list must be built before the locks are requested.
            SetExclusiveCompanyTablesList();
            // The locks are requested through TargetCompanyContext, so the context has to be
            // opened first.
            SetCompanyExclusiveLocks(TargetCompanyContext, _exclusiveLocksCompanyTablesList);

            // By this point the context is open and the tables are locked.
            LogDebug("Finished InitialiseData().");
        }

        /// <summary>
        /// Set the parameter values (from the NamedStringsMessage) to member variables for use with the process.
        /// </summary>
        private void SetParameters()
        {
            //TargetCompanyId
            string targetCompanyId = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "TargetCompanyId".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            // Parameter names match case-insensitively through ToLower, and the first match wins
            // if a name appears twice. A missing or empty value throws a plain Exception, so the
            // client receives ClientExceptionText.
            if (string.IsNullOrEmpty(targetCompanyId)) { throw new Exception("TargetCompanyId was not provided."); }
            // Stored for later use in logs, notifications and opening the company context.
            TargetCompanyId = targetCompanyId;

            //TargetSystemId
            string targetSystemId = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "TargetSystemId".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            // A missing or empty system id throws before parsing.
            if (string.IsNullOrEmpty(targetSystemId)) { throw new Exception("TargetSystemId was not provided."); }
            // int.Parse throws if the value is not a whole number.
            TargetSystemId = int.Parse(targetSystemId);

            //OPAInUse
            string opaInUse = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "OPAInUse".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            // A missing or empty OPAInUse value throws.
            if (string.IsNullOrEmpty(opaInUse)) { throw new Exception("OPAInUse was not provided."); }
            // bool.Parse accepts "True" or "False" in any letter case; any other text throws.
            OpaInUse = bool.Parse(opaInUse);

            //InputBy
            string inputBy = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "InputBy".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            // A missing or empty InputBy value throws.
            if (string.IsNullOrEmpty(inputBy)) { throw new Exception("InputBy was not provided."); }
            // Used as the notification recipient by SendFinalProgress.
            InputBy = inputBy;

            // Logs the parsed parameter values once all of them are set.
            LogInfo($"Initialised {ProcessName} with parameters OpaInUse = {OpaInUse}, TargetCompanyId = {TargetCompanyId}, TargetSystemId = {TargetSystemId}, InputBy = {InputBy}.");
        }

        /// <summary>
        /// Add a new nominal history record to the list to be created in the database.
        /// </summary>
        private void AddNewNominalHistoryRecordToList(List<NominalHistory> lstNominalHistoryToCreate, List<RebuildHistoryAccountModel> lstNominalAccountModel, NominalBudget budgetRow, decimal year, int periodNumber, decimal budgetValue, decimal revisedBudgetValue)
        {
            // Budget codes that are empty or shorter than 4 characters are skipped without error
            // and produce no row.
            if (!string.IsNullOrEmpty(budgetRow.NominalAccountCode) && budgetRow.NominalAccountCode.Length >= 4)
            {
                // The left 8 characters are the account and the right 4 the cost centre. For
                // example, "12345678CC01" gives "12345678" and "CC01".
                var account = budgetRow.NominalAccountCode.TakeLeft(8);
                var costCentre = budgetRow.NominalAccountCode.TakeRight(4);

                // Each lookup takes the first account model matching both account and cost centre,
                // so all three values come from the same entry.
                string accountType = lstNominalAccountModel.Where(a => a.AccountCode == account && a.AccountCostCentreCode == costCentre).Select(s => s.AccountTypeCode).FirstOrDefault();
                string accountSubType = lstNominalAccountModel.Where(a => a.AccountCode == account && a.AccountCostCentreCode == costCentre).Select(s => s.AccountSubTypeCode).FirstOrDefault();
                string category = lstNominalAccountModel.Where(a => a.AccountCode == account && a.AccountCostCentreCode == costCentre).Select(s => s.NominalTypeCategory).FirstOrDefault();

                // A budget whose account and cost centre pair has no account entry, or one with an
                // empty type, throws and stops the rebuild.
                if (string.IsNullOrEmpty(accountType))
                {
                    throw new Exception("Unable to find account type for account:" + account + ", cost centre:" + costCentre + " in nacnt.");
                }
                // An empty subtype also stops the rebuild.
                if (string.IsNullOrEmpty(accountSubType))
                {
                    throw new Exception("Unable to find account sub type for account:" + account + ", cost centre:" + costCentre + " in nacnt.");
                }
                // A missing category stops the rebuild as well, because the category decides the
                // sign of the budget values.
                if (string.IsNullOrEmpty(category))
                {
                    throw new Exception("Unable to find account category type for account:" + account + ", cost centre:" + costCentre + " in nacnt.");
                }
                // Record id and timestamps are set later by RebuildBudgetHistory, just before the
                // insert.
                NominalHistory savBud = TargetCompanyContext.GetNewNominalHistory();
                // Record type 2 marks budget history and matches what ClearNominalHistory deletes
                // in the combined run.
                savBud.RecordType = 2;
                savBud.NominalAccountCode = account;
                savBud.CostCentreCode = costCentre;
                // Budget rows carry no balance, credit, debit or foreign amounts; those belong to
                // the type 1 rows.
                savBud.Balance = 0;

                // Only the exact category "C" flips the sign. For example, a budget of 500 is
                // stored as -500 and a revised value of -20 as 20.
                if (category == "C")
                {
                    savBud.Budget = (budgetValue * -1);
                    savBud.Revised = (revisedBudgetValue * -1);
                }
                else
                {
                    // Any other category stores the values unchanged.
                    savBud.Budget = budgetValue;
                    savBud.Revised = revisedBudgetValue;
                }

                savBud.Credit = 0;
                savBud.Debit = 0;
                savBud.ForeignCurrencyBalance = 0;
                // Budget rows have no department or project, so both are stored as empty strings.
                savBud.NominalDepartmentCode = string.Empty;
                savBud.NominalProjectCode = string.Empty;
                savBud.Period = periodNumber;
                // The year passed in is the previous, current or next year from
                // RebuildBudgetHistory.
                savBud.Year = year;
                savBud.SubTypeCode = accountSubType;
                savBud.TypeCode = accountType;
                // Rows are collected here and written together by one bulk insert.
                lstNominalHistoryToCreate.Add(savBud);
            }
        }

        /// <summary>
        /// Set the bulk update utility.
        /// </summary>
        private void SetBulkUpdateUtil()
        {
            // The getter creates the utility on first access, so this check always passes and both
            // values are copied.
            if (BulkUpdateUtil != null)
            {
                BulkUpdateUtil.CommonRequestHeader = RequestHeader;
                BulkUpdateUtil.CoreObjects = CoreObjects;
            }
        }

        /// <summary>
        /// Unlocks the tables, regardless of whether you own the lock.
        /// </summary>
        private void UnlockAllTables()
        {
            //Try and unlock the tables in case of an exception.
            if(TargetCompanyContext != null)
            {
                // Delegates to the context's own unlock; when no context is open there is nothing
                // to release.
                TargetCompanyContext.UnlockAllTables();
            }
        }


        /// <summary>
        /// Make sure that the required settings are provided and correct before processing.
        /// </summary>
        private void DoValidations()
        {
            // Runs after InitialiseData, so the context is open and the locks are held.
            LogTrace("Starting DoValidations().");

            // Reports this stage to the client through the shared progress message, which must
            // already exist.
            ProcessProgressMessage.MessageText2 = "Validation Complete";
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

            LogTrace("Finished DoValidations().");
        }

        /// <summary>
        /// Initialise the target company context for use with the process.
        /// </summary>
        private void SetTargetCompanyContext()
        {
            // Called from InitialiseData before the locks are taken.
            LogTrace("Starting SetTargetCompanyContext().");

            // A context that is already set is reused; a new one is opened only when none exists.
            if (TargetCompanyContext == null)
            {
                // This raises the validation exception type, so in Execute its message goes to the
                // client as it is.
                if(string.IsNullOrEmpty(TargetCompanyId))
                {
                    throw new DipValidationException("TargetCompanyId must not be null or empty.");
                }
                // Opens the context for the target system and company, tagged with the session,
                // the correlation id and the process name.
                TargetCompanyContext = DipUtil.GetCompanyContext(CoreObjects, TargetSystemId, TargetCompanyId, RequestHeader.UserSessionId, RequestHeader.CorrelationId, ProcessName);
            }

            LogTrace("Finished SetTargetCompanyContext().");
        }

        #endregion
    }
}
