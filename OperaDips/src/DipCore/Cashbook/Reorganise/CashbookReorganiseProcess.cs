/*
 * Cleans up a company's cashbook data as a server command. It deletes entries that are flagged for
 * removal or are reconciled and older than the retention period, transaction lines and recurring
 * transactions left without a parent entry, fully posted recurring entries when asked, and nominal
 * transfer rows marked done. Last, it deletes records with status 2 across the cashbook tables.
 * Execute reads the request and Initialise sets up progress reporting and parameters.
 * StartProcessing then opens the company context, takes exclusive table locks, validates and runs
 * each step in a fixed order, and Clean always releases locks and disposes the contexts.
 */
using EntityFramework.Extensions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums;
using Pegasus.Opera3SE.OperaDips.DipCore;
using Pegasus.Opera3SE.OperaDips.DipNotifications;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Linq;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Cashbook.Reorganise
{
    /// <summary>
    /// The MEF export lets the host find this class as an IServerCommand; the attribute limits
    /// callers to the client DLL, Opera users, async or planned runs and NamedStringsMessage
    /// details.
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommandAttribute(Name = "CashbookReorganiseProcess", Description = "Data Intensive Process - Cashbook Reorganise", Author = "Pegasus", AllowCallerRoles = "ClientDLL", AllowUserTypes = "Opera", AllowRunModes = "Async,Planned", AllowDetailTypes = "NamedStringsMessage", AllowOverride = true, AllowWhenNotActivated = false)]
    public class CashbookReorganiseProcess : DipCoreBase, IServerCommand
    {
        /// <summary>
        /// Defaults to the current time, but SetParameters replaces it when a SystemDate parameter
        /// is supplied; it anchors the retention cutoff in ReorganiseEntries.
        /// </summary>
        protected DateTime SystemDate { get; set; } = DateTime.Now;

        private Dictionary<int, string> vatKeySearchFields = new Dictionary<int, string>();
        private BulkUpdateUtil _bulkUpdateUtil;
        private const int UpdateProgressMinCount = 100;
        private const int BulkBatchSize = 1000;
        /// <summary>
        /// Batch size for the three delete helpers: ID lists longer than this are deleted in chunks
        /// of this many, shorter ones in one statement.
        /// </summary>
        private const int MaxDeleteCount = 1000;
        private const int MaxUpdateCount = 1000;

        /// <summary>
        /// Set from the task count in SetupProcessProgressMessage and used as Bar1Max; each
        /// reorganise step and PackTables adds one to Bar1Current.
        /// </summary>
        private int _totalTasksCount;

        protected string ProcessName { get { return "Cashbook Reorganise"; } }

        /// <summary>
        /// Comes from the required RemoveCompletedEntries parameter and decides whether
        /// ReorganiseRecurEntries deletes fully posted recurring entries.
        /// </summary>
        protected bool RemoveCompletedEntries { get; set; }

        protected CommonRequestHeader RequestHeader { get; set; }

        protected NamedStringsMessage MessageDetails { get; set; }

        /// <summary>
        /// Required parameter; used as the recipient of the final notification when the run mode is
        /// not Now.
        /// </summary>
        protected string InputBy { get; set; }

        protected ProgressMessage ProcessProgressMessage { get; set; }
        protected SimpleMessage ProcessResult { get; set; }
        /// <summary>
        /// Created lazily; Clean nulls the field so the next run builds a fresh one, and Initialise
        /// must give it the header and core objects before PackTables uses it.
        /// </summary>
        private BulkUpdateUtil BulkUpdateUtil { get { return _bulkUpdateUtil ?? (_bulkUpdateUtil = new BulkUpdateUtil()); } }

        private static readonly decimal UpdateProgressPercent = 20M;

        /// <summary>
        /// Null arguments throw straight to the caller, because these checks sit outside the try;
        /// once inside the try, every failure is caught and returned as an unsuccessful
        /// SimpleMessage.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, Pegasus.Opera3SE.Commands.ICoreObjects coreObjects)
        {
            if (null == header)
                throw new Exception("The header can not be null.");
            if (null == details)
                throw new Exception("The message details can not be null.");
            if (null == coreObjects)
                throw new Exception("The coreObjects can not be null.");

            // Created before the try so both catch blocks can set it even when Initialise fails;
            // SetupProcessProgressMessage replaces it with a fresh one during Initialise.
            ProcessResult = new SimpleMessage();
            try
            {
                RequestHeader = header;
                // A details message of another type makes this cast throw, which the general catch
                // reports as a failure.
                MessageDetails = (NamedStringsMessage) details;
                CoreObjects = coreObjects;
                Initialise();
                StartProcessing();
                // Must come before Clean, because Clean nulls RequestHeader and
                // ProcessProgressMessage and disposes SystemContext, all of which
                // SendFinalProgress uses.
                SendFinalProgress(true, "Finished " + ProcessName);
                Clean();
                ProcessResult.Success = true;
                LogAudit($"Finished {ProcessName} for CompanyId {TargetCompanyId}.");
            }
            catch (DipValidationException e)
            {
                CoreObjects.Logging.PreventLogAutoDiscard();
                // Locks are released before the failure is reported; Clean releases them again,
                // which does no harm because UnlockAllTables skips missing contexts.
                UnlockAllTables();
                ProcessResult.Success = false;
                ProcessResult.MessageText = e.Message;
                LogError($@"Failed {ProcessName}. {e.Message}.", null);
                // Validation failures show their own message to the user.
                SendFinalProgress(false, e.Message);
                Clean();
            }
            catch (Exception e)
            {
                CoreObjects.Logging.PreventLogAutoDiscard();
                UnlockAllTables();
                ProcessResult.Success = false;
                ProcessResult.MessageText = e.Message;
                LogError($@"Failed {ProcessName}.", e);
                // Unexpected failures show only ClientExceptionText to the user; the exception
                // itself goes to the log, and its message goes into the returned result.
                SendFinalProgress(false, ClientExceptionText);
                Clean();
            }

            return ProcessResult;
        }

        public bool IsAvailable()
        {
            return true;
        }

        /// <summary>
        /// This is the main start processing method and will call the services used for doing the actual work.
        /// </summary>
        protected void StartProcessing()
        {
            LogTrace("Starting StartProcessing.");

            // Initialise creates ProcessProgressMessage, and every step writes to it, so a call
            // that skips Initialise is stopped here.
            if (ProcessProgressMessage == null)
                throw new Exception("ProcessProgressMessage must not be null. Make sure Initialise() is called before calling StartProcessing().");

            // InitialiseData must run first because it creates TargetCompanyContext and takes the
            // locks that the validations and every later step depend on.
            InitialiseData();
            DoValidations();

            // Entries are removed before transactions so that lines whose entry was just deleted
            // are found as orphans in ReorganiseTransactions.
            ReorganiseEntries();
            ReorganiseTransactions();
            ReorganiseRecurEntries();
            ReorganiseNominalTransfers();

            // do the pack tables
            PackTables();

            LogTrace("Finished StartProcessing.");
        }

        protected void Initialise()
        {
            LogDebug($@"Starting Initialise {ProcessName}.");
            ProcessStartDateTime = DateTime.Now;
            CorrelationId = RequestHeader.CorrelationId;
            // Needs CoreObjects and RequestHeader, which Execute sets just before this call,
            // because it sends the first progress update.
            SetupProcessProgressMessage();
            SetDipRunMode();
            // Throws for a missing required parameter; it must run before the audit line below,
            // which reports TargetCompanyId.
            SetParameters();
            BulkUpdateUtil.CommonRequestHeader = RequestHeader;
            BulkUpdateUtil.CoreObjects = CoreObjects;
            LogAudit($"Starting {ProcessName} for CompanyId {TargetCompanyId}.");
            LogDebug($@"Finished Initialise {ProcessName}.");
        }

        /// <summary>
        /// Runs on both success and failure, so each step tolerates state that was never set up,
        /// such as a null context or lock list.
        /// </summary>
        protected void Clean()
        {
            LogTrace("Starting Clean().");
            UnlockAllTables();
            ProcessProgressMessage = null;
            RequestHeader = null;
            MessageDetails = null;
            _bulkUpdateUtil = null;

            if (ExclusiveLocksTargetCompanyTablesList != null)
                ExclusiveLocksTargetCompanyTablesList.Clear();

            if (ExclusiveLocksSystemTablesList != null)
                ExclusiveLocksSystemTablesList.Clear();

            if (TargetCompanyContext != null)
                TargetCompanyContext.Dispose();

            if (SystemContext != null)
                SystemContext.Dispose();
            LogTrace("Finished Clean().");
        }

        /// <summary>
        /// Any exception here is logged and swallowed, so a failed report never changes the
        /// command's result.
        /// </summary>
        protected void SendFinalProgress(bool success, string message)
        {
            ProcessEndDateTime = DateTime.Now;
            LogTrace("Starting SendFinalProgress().");
            try
            {
                // In Now mode the client is watching the progress bar, so the last progress
                // message is updated; in other modes the user is told by notification instead.
                if (DipCurrentRunMode == DipRunMode.Now)
                {
                    // You already send the progress message after every cycle. This is here to change that message just before sending the final message.
                    LogTrace("Sending Final Progress update to client.");
                    ProcessProgressMessage.MessageText1 = message;
                    ProcessProgressMessage.Success = success;
                    ProcessProgressMessage.Failed = !success;
                    ProcessProgressMessage.Ongoing = false;
                    // Clears the second bar so no partial sub-progress stays on screen after the
                    // run ends.
                    ProcessProgressMessage.Bar2Current = 0;
                    ProcessProgressMessage.Bar2Max = 0;
                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
                }
                else
                {
                    LogTrace("Sending Final Progress notification to client.");

                    string body = string.Empty;
                    string subject = "Cashbook Reorganise";

                    if (success)
                    {
                        subject += " completed";
                        // Both times use the day/month/year hours:minutes format; a failure body
                        // also starts with the failure message.
                        body = $"Company: {TargetCompanyId} {Environment.NewLine + Environment.NewLine}" +
                               $"Process started: {ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm")} {Environment.NewLine}" +
                               $"Process finished: {ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm")}";
                    }
                    else
                    {
                        subject += " failed";
                        body = $"{message} {Environment.NewLine}" +
                               $"Company: {TargetCompanyId}{Environment.NewLine}" +
                               $"Process started: {ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm")} {Environment.NewLine}" +
                               $"Process finished: {ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm")}";
                    }

                    var model = new NotificationModel();
                    model.Subject = subject;
                    model.Message = body;
                    model.To = InputBy;

                    var opNotificationManager = new NotificationManager();
                    opNotificationManager.CoreObjects = CoreObjects;
                    opNotificationManager.TargetCompanyId = TargetCompanyId;
                    opNotificationManager.TargetSystemId = TargetSystemId;
                    // SystemContext must still be open here, which holds because Execute calls
                    // this before Clean.
                    opNotificationManager.SystemContext = SystemContext;

                    // Send the email notification and create the alert.
                    opNotificationManager.SendNotifications(model, opNotificationManager.GetDipNotificationTypes(ProcessName));
                }
            }
            catch (Exception e)
            {
                LogError($@"SendFinalProgress failed.", e);
            }
            LogTrace("Finished SendFinalProgress().");
        }

        public virtual void ReorganiseEntries()
        {
            var taskName = CashbookReorganiseTaskNames.ReorganiseEntries;
            LogDebug($"Starting {taskName}.");
            // Each step moves the first bar on by one and shows its task name before doing work.
            ProcessProgressMessage.Bar1Current++;
            ProcessProgressMessage.MessageText2 = taskName;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            LogTrace("Deleting aentry RemoveFlag = true");

            // Uses the EntityFramework.Extensions batch Delete, which runs one delete in the
            // database without loading the rows.
            TargetCompanyContext.CashbookEntries
                .Where(x => x.RemoveFlag == true)
                .Delete();

            // remove entries files with retain transactions setting
            var cashbookOptions = TargetCompanyContext.CashbookOptions.FirstOrDefault();
            // DoValidations has already required an options row, so this null check only guards
            // against that row being missing.
            if (cashbookOptions != null)
            {
                // Retention period in months; only reconciled entries (nonzero ReconcileNumber)
                // are subject to it.
                decimal keepTranInMonths = cashbookOptions.RetainTransactions;
                // A retention of zero removes every reconciled entry whatever its last posting
                // date.
                if (keepTranInMonths == 0)
                {
                    LogTrace($"Deleting aentry because keepTranInMonths = {keepTranInMonths}");
                    TargetCompanyContext.CashbookEntries
                        .Where(x => x.ReconcileNumber != 0)
                        .Delete();
                }
                else
                {
                    var today = SystemDate;
                    // Counts months as year times 12 plus month, so only calendar months are
                    // compared and days are ignored.
                    var thisYearMonth = today.Year * 12 + today.Month;

                    // Loads every reconciled entry into memory because the month comparison is
                    // done in code, not in the query.
                    List<CashbookEntry> aEntryList = TargetCompanyContext.CashbookEntries
                        .Where(x => x.ReconcileNumber != 0).ToList();
                    List<int> deleteIds = new List<int>();

                    if (aEntryList != null && aEntryList.Count > 0)
                    {
                        foreach (var aEntryData in aEntryList)
                        {
                            // Reconciled entries with no last posting date are always kept.
                            if (aEntryData.LastPostingDate==null)
                            {
                                continue;
                            }
                            var lastPostDate = (DateTime)aEntryData.LastPostingDate;
                            var lpYearMonth = lastPostDate.Year * 12 + lastPostDate.Month;
                            // Strict comparison: today in month 3 and a last posting in month 11
                            // of the year before gives 4 months; a retention of 3 deletes the
                            // entry, a retention of 4 keeps it.
                            if (thisYearMonth - lpYearMonth > keepTranInMonths)
                            {
                                deleteIds.Add(aEntryData.RecordId);
                            }
                        }

                        if (deleteIds != null && deleteIds.Count > 0)
                        {
                            LogTrace("Deleting aentry from deleteIds list");
                            AEntriesDelete(deleteIds);
                        }
                    }
                }
            }

            LogDebug($"Finished {taskName}.");
        }

        public virtual void ReorganiseTransactions()
        {
            var taskName = CashbookReorganiseTaskNames.ReorganiseTransactions;
            LogDebug($"Starting {taskName}.");
            ProcessProgressMessage.Bar1Current++;
            ProcessProgressMessage.MessageText2 = taskName;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            // Batch delete of lines flagged for removal, run in the database.
            TargetCompanyContext.CashbookTransactionsLines
                .Where(x => x.RemoveFlag == true)
                .Delete();

            var orphanIds = new List<int>();

            LogTrace("Looking up orphan records");

            // Finds lines with no matching cashbook entry, which includes lines whose entry
            // ReorganiseEntries just deleted; only the IDs are kept.
            orphanIds = TargetCompanyContext.CashbookTransactionsLines
                .Include(x => x.CashbookEntry)
                .AsNoTracking()
                .Where(x => x.CashbookEntry == null)
                .AsEnumerable()
                .Select(x => x.RecordId)
                .ToList();

            LogTrace($"Found {orphanIds.Count} orphans in atran");

            if (orphanIds.Count > 0)
            {
                CashbookTransactionsLinesDelete(orphanIds);
            }

            // Batch update with no filter: every remaining transaction line gets ThisPeriod set to
            // false.
            TargetCompanyContext.CashbookTransactionsLines.Update(x=>new CashbookTransactionsLine() { ThisPeriod =false});

            LogDebug($"Finished {taskName}.");
        }

        public virtual void ReorganiseNominalTransfers()
        {
            var taskName = CashbookReorganiseTaskNames.ReorganiseNLTransfers;
            LogDebug($"Starting {taskName}.");
            ProcessProgressMessage.Bar1Current++;
            ProcessProgressMessage.MessageText2 = taskName;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            // The timeout is in seconds and stays on this context, so it also covers later
            // commands such as those in PackTables.
            TargetCompanyContext.Database.CommandTimeout = 6000;
            // Raw SQL that removes every anoml row whose ax_done is 'Y'.
            TargetCompanyContext.Database.ExecuteSqlCommand(@"delete from anoml where ax_done='Y'");

            LogDebug($"Finished {taskName}.");
        }

        public virtual void ReorganiseRecurEntries()
        {
            var taskName = CashbookReorganiseTaskNames.ReorganiseRecurEntries;
            LogDebug($"Starting {taskName}.");
            ProcessProgressMessage.Bar1Current++;
            ProcessProgressMessage.MessageText2 = taskName;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            // Runs only when the caller asked for it; entries that have been posted as many times
            // as planned, or more, are deleted in the database.
            if (RemoveCompletedEntries)
            {
                // Remove all the recurring entry records where TimesPosted >= TimesToPost
                TargetCompanyContext.CashbookRecurringEntries
                    .Where(x => x.TimesPosted >= x.TimesToPost)
                    .Delete();
            }

            List<int> deleteIds = new List<int>();
            // Loads all recurring transactions with their entries into memory and keeps those with
            // no entry, which includes any whose entry was deleted just above.
            deleteIds = TargetCompanyContext.CashbookRecurringTransactions.Include(x => x.CashbookRecurringEntry).AsEnumerable().Where(x => x.CashbookRecurringEntry == null).Select(x => x.RecordId).ToList();

            if (deleteIds.Count > 0)
            {
                CashbookRecurringTransactionsDelete(deleteIds);
            }

            LogDebug($"Finished {taskName}.");
        }

        protected virtual void SetupProcessProgressMessage()
        {
            // Resets the result, so any earlier value set in Execute is replaced.
            ProcessResult = new SimpleMessage();

            _totalTasksCount = CashbookReorganiseTaskNames.GetTotalTaskCount();

            ProcessProgressMessage = new ProgressMessage();
            ProcessProgressMessage.Bar1Current = 0;
            ProcessProgressMessage.Bar1Max = _totalTasksCount;
            ProcessProgressMessage.Failed = false;
            ProcessProgressMessage.MessageText1 = string.Empty;
            ProcessProgressMessage.MessageText2 = $@"Starting {ProcessName}";
            ProcessProgressMessage.Ongoing = true;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.Success = false;

            // Sends the starting state at once, so the client shows the bar before any data work
            // begins.
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
        }

        protected virtual void InitialiseData()
        {
            LogTrace("Starting InitialiseData()");
            // The order matters: the base setup, then the context, then the table list, and only
            // then can the exclusive locks be taken on that context.
            SetupDipCoreBase();
            SetTargetCompanyContext();
            SetExclusiveCompanyTablesList();
            // The locks are held for the whole run and are released only by UnlockAllTables in
            // Clean or in a catch block.
            SetCompanyExclusiveLocks(TargetCompanyContext, ExclusiveLocksTargetCompanyTablesList);

            ProcessProgressMessage.MessageText2 = "Initialise Data";
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
            LogTrace("Finished InitialiseData().");
        }

        protected virtual void SetExclusiveCompanyTablesList()
        {
            LogTrace("Starting SetExclusiveCompanyTablesList().");
            // Tables added here are locked exclusively by InitialiseData for the run, so any table
            // a new step changes belongs in this list.
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.AEntry);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.AEntryOrig);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.ATran);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.RepTrSum);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.CBEntry);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.ANoml);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.AnoTran);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.RentTran);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.ARHead);
            LogTrace("Finished SetExclusiveCompanyTablesList().");
        }

        private void SetParameters()
        {
            // Parameter names are matched case-insensitively and the first match wins; a
            // non-numeric value makes Int32.Parse throw, which is reported as a general failure.
            var targetSystemIdStr = (
                    from item in MessageDetails.NamedStrings
                    where item.ItemName.ToLower() == "TargetSystemId".ToLower()
                    select item.ItemValue
                ).FirstOrDefault();
            if (string.IsNullOrEmpty(targetSystemIdStr))
                throw new Exception("TargetSystemId was not provided.");
            TargetSystemId = Int32.Parse(targetSystemIdStr);

            var targetCompanyIdStr = (
                    from item in MessageDetails.NamedStrings
                    where item.ItemName.ToLower() == "TargetCompanyId".ToLower()
                    select item.ItemValue
                ).FirstOrDefault();
            if (string.IsNullOrEmpty(targetCompanyIdStr))
                throw new Exception("TargetCompanyId was not provided.");
            TargetCompanyId = targetCompanyIdStr;

            // SystemDate is optional; when given, DateTime.Parse reads it in the current culture,
            // and when absent the construction time is kept.
            var systemDateStr = (
                    from item in MessageDetails.NamedStrings
                    where item.ItemName.ToLower() == "SystemDate".ToLower()
                    select item.ItemValue
                ).FirstOrDefault();
            if (!string.IsNullOrEmpty(systemDateStr))
                SystemDate = DateTime.Parse(systemDateStr);

            var removeCompletedEntriesStr = (
                    from item in MessageDetails.NamedStrings
                    where item.ItemName.ToLower() == "RemoveCompletedEntries".ToLower()
                    select item.ItemValue
                ).FirstOrDefault();
            // Required; bool.Parse accepts only true or false in any letter case, and any other
            // text throws.
            if (string.IsNullOrEmpty(removeCompletedEntriesStr))
                throw new Exception("RemoveCompletedEntries was not provided.");
            RemoveCompletedEntries = bool.Parse(removeCompletedEntriesStr);

            var inputByStr = (
                    from item in MessageDetails.NamedStrings
                    where item.ItemName.ToLower() == "InputBy".ToLower()
                    select item.ItemValue
                ).FirstOrDefault();
            if (string.IsNullOrEmpty(inputByStr))
                throw new Exception("InputBy was not provided.");
            InputBy = inputByStr;

            LogInfo($"Initialised {ProcessName} with parameters SystemDate = {SystemDate.ToShortDateString()}, TargetCompanyId = {TargetCompanyId}, " +
                    $"TargetSystemId = {TargetSystemId}, RemoveCompletedEntries = {RemoveCompletedEntries}, InputBy = {InputBy}.");
        }

        /// <summary>
        /// Get Target Company Context if it has not been set yet.
        /// </summary>
        private void SetTargetCompanyContext()
        {
            LogTrace("Starting SetTargetCompanyContext().");
            // The context is created only once; a context that already exists is reused.
            if (TargetCompanyContext == null)
            {
                if (String.IsNullOrEmpty(TargetCompanyId))
                    throw new DipValidationException("TargetCompanyId must not be null or empty.");
                else
                    TargetCompanyContext = DipUtil.GetCompanyContext(CoreObjects, TargetSystemId, TargetCompanyId,
                        RequestHeader.UserSessionId, RequestHeader.CorrelationId, ProcessName);
            }
            LogTrace("Finished SetTargetCompanyContext().");
        }

        /// <summary>
        /// Each context is skipped when it was never created, so this can run even after an early
        /// failure.
        /// </summary>
        private void UnlockAllTables()
        {
            // Unlock all tables in the data contexts.
            TargetCompanyContext?.UnlockAllTables();

            // Unlock all tables in the system context.
            SystemContext?.UnlockAllTables();
        }

        /// <summary>
        /// Removes the records with status 2 from the cashbook tables.
        /// </summary>
        private void PackTables()
        {
            // Also shares the progress message with BulkUpdateUtil so its deletes report through
            // the same bars.
            var taskName = CashbookReorganiseTaskNames.PackTables;
            LogDebug($@"Starting {taskName}.");
            ProcessProgressMessage.Bar1Current++;
            ProcessProgressMessage.MessageText2 = taskName;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            // Deletes records with RecordStatus 2 from each listed cashbook table in turn.
            BulkUpdateUtil.DeleteRecords<CashbookEntry>(TargetCompanyContext, t => t.RecordStatus == 2);
            BulkUpdateUtil.DeleteRecords<CashbookTransactionsLine>(TargetCompanyContext, t => t.RecordStatus == 2);
            BulkUpdateUtil.DeleteRecords<CashbookPayeeName>(TargetCompanyContext, t => t.RecordStatus == 2);
            BulkUpdateUtil.DeleteRecords<CashbookType>(TargetCompanyContext, t => t.RecordStatus == 2);
            BulkUpdateUtil.DeleteRecords<CashbookRecurringEntry>(TargetCompanyContext, t => t.RecordStatus == 2);
            BulkUpdateUtil.DeleteRecords<CashbookRecurringTransaction>(TargetCompanyContext, t => t.RecordStatus == 2);
            BulkUpdateUtil.DeleteRecords<CashbookNominalTransfer>(TargetCompanyContext, t => t.RecordStatus == 2);
            BulkUpdateUtil.DeleteRecords<CashbookBatchNo>(TargetCompanyContext, t => t.RecordStatus == 2);
            BulkUpdateUtil.DeleteRecords<NominalBank>(TargetCompanyContext, t => t.RecordStatus == 2);
        }

        /// <summary>
        /// Both checks throw DipValidationException, so their text is what the user sees in
        /// Execute.
        /// </summary>
        private void DoValidations()
        {
            LogTrace("Starting DoValidations().");
            if (!IsCashbookSwitchedOn())
                throw new DipValidationException("The Cashbook Reorganise cannot start as the Cashbook is not used for this company.");

            // Requires at least one options row, which ReorganiseEntries relies on for the
            // retention setting.
            if (TargetCompanyContext.CashbookOptions.Count() < 1)
                throw new DipValidationException("The Cashbook Reorganise cannot start as the Set Options have not been set up.");
            LogTrace("Finished DoValidations().");
        }

        #region Entity Framework Bulk Deletes

        /// <summary>
        /// Deletes cashbook entries by ID. Lists of more than MaxDeleteCount IDs are sent in chunks
        /// so each IN list stays bounded; for 2,500 IDs, deletes run at counts 1000, 2000 and 2500,
        /// where the last chunk flushes on reaching the list's end.
        /// </summary>
        private void AEntriesDelete(List<int> recordIds)
        {
            bool isBulkDeletion = false;
            int bulkQueryMessageCounter = 0;

            if (recordIds.Count > MaxDeleteCount)
            {
                isBulkDeletion = true;
            }

            if (isBulkDeletion)
            {
                var deleteIds = new List<int>();
                foreach (var recordId in recordIds)
                {
                    deleteIds.Add(recordId);
                    bulkQueryMessageCounter++;

                    // The second condition flushes the final partial chunk; without it, IDs after
                    // the last full thousand would never be deleted.
                    if (bulkQueryMessageCounter % MaxDeleteCount == 0 || bulkQueryMessageCounter == recordIds.Count)
                    {
                        if (deleteIds != null && deleteIds.Count > 0)
                        {
                            TargetCompanyContext.CashbookEntries
                                .Where(t => deleteIds.Contains(t.RecordId))
                                .Delete();

                            deleteIds.Clear();
                        }

                    }

                }
            }
            else
            {
                // Exactly MaxDeleteCount IDs or fewer go in one statement; this branch also
                // empties the caller's list.
                TargetCompanyContext.CashbookEntries
                    .Where(t => recordIds.Contains(t.RecordId))
                    .Delete();
                recordIds.Clear();
            }

        }

        /// <summary>
        /// Same chunked delete as AEntriesDelete, applied to recurring transactions.
        /// </summary>
        private void CashbookRecurringTransactionsDelete(List<int> recordIds)
        {
            bool isBulkDeletion = false;
            int bulkQueryMessageCounter = 0;

            if (recordIds.Count > MaxDeleteCount)
            {
                isBulkDeletion = true;
            }

            if (isBulkDeletion)
            {
                var deleteIds = new List<int>();
                foreach (var recordId in recordIds)
                {
                    deleteIds.Add(recordId);
                    bulkQueryMessageCounter++;

                    // Flushes every full chunk and then the last partial one.
                    if (bulkQueryMessageCounter % MaxDeleteCount == 0 || bulkQueryMessageCounter == recordIds.Count)
                    {
                        if (deleteIds != null && deleteIds.Count > 0)
                        {
                            TargetCompanyContext.CashbookRecurringTransactions
                                .Where(t => deleteIds.Contains(t.RecordId))
                                .Delete();

                            deleteIds.Clear();
                        }

                    }

                }
            }
            else
            {
                TargetCompanyContext.CashbookRecurringTransactions
                    .Where(t => recordIds.Contains(t.RecordId))
                    .Delete();

                recordIds.Clear();
            }

        }

        /// <summary>
        /// Same chunked delete as AEntriesDelete, applied to cashbook transaction lines.
        /// </summary>
        private void CashbookTransactionsLinesDelete(List<int> recordIds)
        {
            bool isBulkDeletion = false;
            int bulkQueryMessageCounter = 0;

            if (recordIds.Count > MaxDeleteCount)
            {
                isBulkDeletion = true;
            }

            if (isBulkDeletion)
            {
                var deleteIds = new List<int>();
                foreach (var recordId in recordIds)
                {
                    deleteIds.Add(recordId);
                    bulkQueryMessageCounter++;

                    // Flushes every full chunk and then the last partial one.
                    if (bulkQueryMessageCounter % MaxDeleteCount == 0 || bulkQueryMessageCounter == recordIds.Count)
                    {
                        if (deleteIds != null && deleteIds.Count > 0)
                        {
                            TargetCompanyContext.CashbookTransactionsLines
                                .Where(t => deleteIds.Contains(t.RecordId))
                                .Delete();

                            deleteIds.Clear();
                        }

                    }

                }
            }
            else
            {
                // A list of MaxDeleteCount IDs or fewer is deleted in one statement and then
                // cleared.
                TargetCompanyContext.CashbookTransactionsLines
                    .Where(t => recordIds.Contains(t.RecordId))
                    .Delete();

                recordIds.Clear();
            }

        }

        #endregion
    }
}
