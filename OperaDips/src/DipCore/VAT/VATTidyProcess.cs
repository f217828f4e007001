/*
 * Runs a VAT tidy for one company: it removes VAT transaction records whose returns were committed
 * on or before a given end date, then physically deletes rows marked with record status 2 from the
 * EC VAT and VAT tables. Execute reads the company, system, end date and requesting user from
 * named strings, then runs Initialise and StartProcessing in that order. StartProcessing opens the
 * company context, takes exclusive locks, tidies the VAT transactions and packs the tables.
 * Progress is pushed to the client after each task, and a final progress update or notification
 * goes out. Execute then always unlocks the tables and disposes the contexts, whether the run
 * succeeded or failed.
 */
using EntityFramework.Extensions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.System;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums;
using Pegasus.Opera3SE.OperaDips.DipNotifications;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.VAT
{
    /// <summary>
    /// Exported through MEF as a server command; the attribute limits callers to the client DLL and
    /// Opera users, allows async or planned runs, and accepts only NamedStringsMessage details.
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommandAttribute
        (Name = "VATTidyProcess",
        Description = "Data Intensive Process - VAT Tidy",
        Author = "Pegasus",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "Opera",
        AllowRunModes = "Async,Planned",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = true,
        AllowWhenNotActivated = false)]
    public class VATTidyProcess : DipCoreBase, IServerCommand
    {
        #region Members

        /// <summary>
        /// Backing field for the lazily created BulkUpdateUtil property; Clean sets it to null so
        /// the next use builds a fresh instance.
        /// </summary>
        private BulkUpdateUtil _bulkUpdateUtil;
        /// <summary>
        /// Maps each live EC VAT commodity RecordId to the '#'-separated key string generated from
        /// its description; it is filled and emptied within TidyZVTRAN.
        /// </summary>
        private Dictionary<int, string> vatKeySearchFields = new Dictionary<int, string>();
        private const int UpdateProgressMinCount = 100;

        private static readonly decimal UpdateProgressPercent = 20;
        /// <summary>
        /// Size of each delete batch used by DoZvtranDelete once the id count is above
        /// MaxDeleteCount.
        /// </summary>
        private const int BulkBatchSize = 1000;
        /// <summary>
        /// DoZvtranDelete deletes in batches only when there are more ids than this; at exactly
        /// 5000 ids it runs a single delete.
        /// </summary>
        private const int MaxDeleteCount = 5000;
        private const int MaxUpdateCount = 5000;
        /// <summary>
        /// Becomes Bar1Max of the progress message; each task adds one to Bar1Current.
        /// </summary>
        private int _totalTasksCount;

        #endregion Members

        #region Properties

        protected string ProcessName { get { return "Tidy VAT"; } }
        protected DateTime VATEndDate { get; set; }
        protected CommonRequestHeader RequestHeader { get; set; }
        protected NamedStringsMessage MessageDetails { get; set; }
        protected string InputBy { get; set; }
        protected ProgressMessage ProcessProgressMessage { get; set; }
        protected SimpleMessage ProcessResult { get; set; }
        /// <summary>
        /// Created on first access, so Initialise, which sets its header and core objects, must run
        /// before PackTables uses it.
        /// </summary>
        private BulkUpdateUtil BulkUpdateUtil { get { return _bulkUpdateUtil ?? (_bulkUpdateUtil = new BulkUpdateUtil()); } }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Validates the arguments before the try block, so a null argument throws to the caller
        /// instead of producing a failed result. Success returns a SimpleMessage with Success true.
        /// A DipValidationException sends its own message to the client. Any other exception sends
        /// ClientExceptionText to the client, while the full exception is logged.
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
                // A details object of another message type throws here, inside the try, and is
                // handled by the general catch.
                MessageDetails = (NamedStringsMessage)details;
                CoreObjects = coreObjects;

                // Initialise must come first: StartProcessing throws if the progress message it
                // creates is still null.
                Initialise();
                StartProcessing();

                SendFinalProgress(true, "Finished " + ProcessName);
                // Clean runs only after the final progress is sent, because SendFinalProgress
                // still reads the progress message and header that Clean clears.
                Clean();

                ProcessResult.Success = true;
                LogAudit("Finished " + ProcessName + " for CompanyId " + TargetCompanyId + ".");
            }
            catch (DipValidationException dex)
            {
                //  Do not retry this Dip Process at the next run time schedule.
                CoreObjects.Logging.PreventLogAutoDiscard();

                // Locks are released straight away, ahead of logging and notifying; Clean unlocks
                // again, and that second unlock finds nothing left to release.
                UnlockAllTables();

                ProcessResult.Success = false;
                ProcessResult.MessageText = dex.Message;

                LogError("Failed " + ProcessName + ". " + dex.Message + ".", null);

                SendFinalProgress(false, dex.Message);
                Clean();
            }
            catch (Exception ex)
            {
                // Do not retry this Dip Process at the next run time schedule.
                CoreObjects.Logging.PreventLogAutoDiscard();

                UnlockAllTables();

                ProcessResult.Success = false;
                ProcessResult.MessageText = ex.Message;

                LogError("Failed " + ProcessName + ".", ex);

                // The client gets ClientExceptionText here, not ex.Message, so exception detail
                // stays in the log and in ProcessResult.
                SendFinalProgress(false, ClientExceptionText);
                Clean();
            }

            return ProcessResult;
        }

        /// <summary>
        /// Always reports the command as available; no company or licence state is checked here.
        /// </summary>
        public bool IsAvailable()
        {
            return true;
        }

        /// <summary>
        /// The three tasks run in a fixed order. Locks are taken in InitialiseData, before any row
        /// is changed, and packing comes after the tidy, so rows marked with status 2 are removed
        /// last.
        /// </summary>
        protected void StartProcessing()
        {
            LogTrace("Starting StartProcessing.");

            if (ProcessProgressMessage == null)
            {
                throw new Exception("ProcessProgressMessage must not be null. "
                    + "Make sure Initialise() is called before calling StartProcessing().");
            }

            InitialiseData();
            TidyZVTRAN();
            PackTables();

            LogTrace("Finished StartProcessing.");
        }

        /// <summary>
        /// The order matters: the progress message exists before SetParameters can throw, and
        /// TargetCompanyId is set before the audit line logs it.
        /// </summary>
        protected void Initialise()
        {
            LogDebug("Starting Initialise " + ProcessName + ".");

            ProcessStartDateTime = DateTime.Now;

            CorrelationId = RequestHeader.CorrelationId;

            _totalTasksCount = VATTidyTaskNames.GetTotalTaskCount();
            SetupProcessProgressMessage();

            SetDipRunMode();

            SetParameters();

            BulkUpdateUtil.CommonRequestHeader = RequestHeader;
            BulkUpdateUtil.CoreObjects = CoreObjects;

            LogAudit("Starting " + ProcessName + " for CompanyId " + TargetCompanyId + ".");

            LogDebug("Finished Initialise " + ProcessName + ".");
        }

        /// <summary>
        /// In Now mode the result goes to the client as a progress update. In other modes it goes
        /// as a notification addressed to InputBy. Any exception is logged and swallowed, so the
        /// failure paths in Execute still reach Clean.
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
                    ProcessProgressMessage.Bar2Current = 0;
                    ProcessProgressMessage.Bar2Max = 0;

                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
                }
                else
                {
                    LogTrace("Sending Final Progress notification to client.");

                    string finalMessage = string.Empty;
                    string processStatus = ProcessName;

                    if (success)
                    {
                        processStatus += " completed";
                        // For an end date of 31 March 2024 the first line reads "VAT Tidy date:
                        // 31/03/2024". The start and finish times use the dd/MM/yyyy HH:mm format.
                        finalMessage = "VAT Tidy date: " + VATEndDate.ToString("dd/MM/yyyy") + " " + Environment.NewLine
                                        + "Company: " + TargetCompanyId + " " + Environment.NewLine
                                        + Environment.NewLine
                                        + "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine
                                        + "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm");
                    }
                    else
                    {
                        processStatus += " failed";
                        finalMessage = message + " "  + Environment.NewLine
                                        + "Company: " + TargetCompanyId + Environment.NewLine
                                        + "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine
                                        + "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm");
                    }

                    NotificationModel notificationModel = new NotificationModel();
                    notificationModel.Subject = processStatus;
                    notificationModel.Message = finalMessage;
                    notificationModel.To = InputBy;

                    NotificationManager notificationManager = new NotificationManager();
                    notificationManager.CoreObjects = CoreObjects;
                    notificationManager.TargetCompanyId = TargetCompanyId;
                    notificationManager.TargetSystemId = TargetSystemId;
                    notificationManager.SystemContext = SystemContext;
                    // The notification types are looked up by process name ("Tidy VAT").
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
        /// Also runs after a failure, so every step checks for null; the contexts are disposed but
        /// the properties still hold references to them.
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
            }

            if (SystemContext != null)
            {
                SystemContext.Dispose();
            }

            LogTrace("Finished Clean().");
        }

        /// <summary>
        /// Only ZVTRAN and ECVATAB are locked exclusively; subclasses can override this to lock
        /// more tables.
        /// </summary>
        protected virtual void SetExclusiveCompanyTablesList()
        {
            LogTrace("Starting SetExclusiveCompanyTablesList().");

            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.ZVTRAN);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.ECVATAB);

            LogTrace("Finished SetExclusiveCompanyTablesList().");
        }

        /// <summary>
        /// Counts as one progress task. With EC VAT activated, it first rebuilds commodity search
        /// keys, then collects VAT transaction ids that match any of four rules and deletes them.
        /// Without EC VAT, it deletes every transaction whose VAT 100 commit date is on or before
        /// VATEndDate.
        /// </summary>
        protected virtual void TidyZVTRAN()
        {
            string taskName = VATTidyTaskNames.TidyZVTRAN;

            LogDebug("Starting " + taskName + ".");

            bool DoLogging = false;

            ProcessProgressMessage.Bar1Current += 1;
            ProcessProgressMessage.MessageText2 = taskName;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            if (IsECVATActivated())
            {
                var ecCommodities = TargetCompanyContext.ECVATCommodities.Where(x => x.RecordStatus != 2).ToList();
                foreach (var commodity in ecCommodities)
                {
                    // Commodities with record status 2 are skipped, because PackTables deletes
                    // them later anyway.
                    vatKeySearchFields.Add(commodity.RecordId, DipUtil.GenerateKeys(commodity.Description, DoLogging));
                }

                if (vatKeySearchFields.Count > 0)
                {
                    foreach (var kvp in vatKeySearchFields)
                    {
                        if (!string.IsNullOrEmpty(kvp.Value))
                        {
                            // Elements 1 to 4 are used and element 0 is ignored, so the generated
                            // string must split into at least five parts or the indexing throws.
                            string[] keyfields = kvp.Value.Split('#');

                            // A set-based UPDATE runs per commodity through
                            // EntityFramework.Extensions, straight in the database, without
                            // loading or tracking entities.
                            TargetCompanyContext.ECVATCommodities.Where(pn => pn.RecordId == kvp.Key).Update(pn => new ECVATCommodity()
                            {
                                Key1Field = keyfields[1],
                                Key2Field = keyfields[2],
                                Key3Field = keyfields[3],
                                Key4Field = keyfields[4]
                            });
                        }
                    }
                }

                vatKeySearchFields.Clear();
                vatKeySearchFields = null;

                // These company system settings decide whether Rule 1 also requires the ESL and
                // supplementary declaration commit dates.
                var companyTaxType = SystemCompanyRecordTarget.CurrentCompanySystemRecord.TaxDescription;
                var ecvatSalesList = SystemCompanyRecordTarget.CurrentCompanySystemRecord.EcSalesLists;
                var ecvatDespatchedSds = SystemCompanyRecordTarget.CurrentCompanySystemRecord.EcDespatchSds;
                var ecvatArrivedSds = SystemCompanyRecordTarget.CurrentCompanySystemRecord.EcArrivalsSds;

                // Rule #1
                var RecordIdRule1List = TargetCompanyContext.SystemVatTransactions.Where(x => x.CommitDateVat100 != null
                                            && !string.IsNullOrEmpty(x.CommitDateVat100.ToString())
                                            && x.CommitDateVat100 <= VATEndDate
                                            && ((ecvatSalesList) ? x.CommitDateEsl != null && !string.IsNullOrEmpty(x.CommitDateEsl.ToString())
                                                && x.CommitDateEsl <= VATEndDate : true)
                                            && ((ecvatDespatchedSds || ecvatArrivedSds) ? x.CommitDateSd != null
                                                && !string.IsNullOrEmpty(x.CommitDateSd.ToString())
                                                && x.CommitDateSd <= VATEndDate : true)
                                            ).Select(x => x.RecordId).ToList();

                // Rule #2
                var RecordIdRule2List = TargetCompanyContext.SystemVatTransactions.Where(x => x.CommitDateVat100 != null
                                            && !string.IsNullOrEmpty(x.CommitDateVat100.ToString())
                                            && x.CommitDateVat100 <= VATEndDate
                                            && "HN".Contains(x.VatCountryTypeCode)
                                            ).Select(x => x.RecordId).ToList();

                // Rule #3
                var RecordIdRule3List = TargetCompanyContext.SystemVatTransactions.Where(x => x.CommitDateVat100 != null
                                            && !string.IsNullOrEmpty(x.CommitDateVat100.ToString())
                                            && x.CommitDateVat100 <= VATEndDate
                                            && "RU".Contains(x.VatCountryTypeCode)
                                            && ((x.CommitDateEsl != null && !string.IsNullOrEmpty(x.CommitDateEsl.ToString())
                                                && x.CommitDateEsl <= VATEndDate) || (!x.IncludeInEsl && !x.ProcessItemEsl && !x.IncludeInSd))
                                            && ((x.CommitDateSd != null && !string.IsNullOrEmpty(x.CommitDateSd.ToString())
                                                && x.CommitDateSd <= VATEndDate) || (!x.IncludeInSd))
                                            ).Select(x => x.RecordId).ToList();

                // Rule #4
                var RecordIdRule4List = TargetCompanyContext.SystemVatTransactions.Where(x => x.CommitDateVat100 != null
                                            && !string.IsNullOrEmpty(x.CommitDateVat100.ToString())
                                            && x.CommitDateVat100 <= VATEndDate
                                            && (x.ServicesSubmitDateEsl != null && !string.IsNullOrEmpty(x.ServicesSubmitDateEsl.ToString())
                                                && x.ServicesSubmitDateEsl <= VATEndDate)
                                            ).Select(x => x.RecordId).ToList();

                // Merges the four lists into one, keeping first-seen order and each id once; for
                // Rule 1 ids [5, 7] and Rule 2 ids [7, 9] the result is [5, 7, 9].
                var recordIds = new List<int>();
                foreach (int recordId in RecordIdRule1List)
                {
                    if (!recordIds.Contains(recordId))
                        recordIds.Add(recordId);
                }
                foreach (int recordId in RecordIdRule2List)
                {
                    if (!recordIds.Contains(recordId))
                        recordIds.Add(recordId);
                }
                foreach (int recordId in RecordIdRule3List)
                {
                    if (!recordIds.Contains(recordId))
                        recordIds.Add(recordId);
                }
                foreach (int recordId in RecordIdRule4List)
                {
                    if (!recordIds.Contains(recordId))
                        recordIds.Add(recordId);
                }

                // No delete statement is issued when no rule matched.
                if (recordIds.Count > 0)
                    DoZvtranDelete(recordIds);
            }
            else
            {
                // Rule #5
                TargetCompanyContext.SystemVatTransactions.Where(t => !string.IsNullOrEmpty(t.CommitDateVat100.ToString()) && t.CommitDateVat100 <= VATEndDate).Delete();
            }

            LogDebug("Finished " + taskName + ".");
        }

        /// <summary>
        /// The lock list must be filled before SetCompanyExclusiveLocks is called. The company
        /// context must exist first, because the locks are taken through it.
        /// </summary>
        protected virtual void InitialiseData()
        {
            LogTrace("Starting InitialiseData()");

            SetupDipCoreBase();

            SetTargetCompanyContext();

            //  Setup the exclusive locks table lists before using them.
            SetExclusiveCompanyTablesList();

            SetCompanyExclusiveLocks(TargetCompanyContext, ExclusiveLocksTargetCompanyTablesList);

            ProcessProgressMessage.MessageText2 = "Initialise Data";

            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            LogTrace("Finished InitialiseData().");
        }

        /// <summary>
        /// Bar1 tracks tasks against the total from VATTidyTaskNames. Bar2 is left at zero here.
        /// </summary>
        protected virtual void SetupProcessProgressMessage()
        {
            ProcessResult = new SimpleMessage();

            _totalTasksCount = VATTidyTaskNames.GetTotalTaskCount();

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
        /// Counts as one progress task. It hands the progress message to BulkUpdateUtil before
        /// deleting, then removes rows with record status 2 from five tables, one table per call.
        /// </summary>
        private void PackTables()
        {
            string taskName = VATTidyTaskNames.PackTables;

            LogDebug("Starting " + taskName + ".");

            ProcessProgressMessage.Bar1Current += 1;
            ProcessProgressMessage.MessageText2 = taskName;

            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;

            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            BulkUpdateUtil.DeleteRecords<ECVATLookup>(TargetCompanyContext, t => t.RecordStatus == 2);
            BulkUpdateUtil.DeleteRecords<ECVATCountry>(TargetCompanyContext, t => t.RecordStatus == 2);
            BulkUpdateUtil.DeleteRecords<ECVATCommodity>(TargetCompanyContext, t => t.RecordStatus == 2);
            BulkUpdateUtil.DeleteRecords<SystemVatTransaction>(TargetCompanyContext, t => t.RecordStatus == 2);
            BulkUpdateUtil.DeleteRecords<SystemVatRate>(TargetCompanyContext, t => t.RecordStatus == 2);

            LogDebug("Finished " + taskName + ".");
        }

        /// <summary>
        /// Each name is matched case-insensitively and the first match wins, so "VATENDDATE" is
        /// accepted. A missing or empty value throws a plain Exception, which is reported through
        /// the general failure path.
        /// </summary>
        private void SetParameters()
        {
            var targetCompanyIdString = MessageDetails
                .NamedStrings
                .Where(x => x.ItemName.ToLower() == "TargetCompanyId".ToLower())
                .Select(x => x.ItemValue)
                .FirstOrDefault();

            if (string.IsNullOrEmpty(targetCompanyIdString))
            {
                throw new Exception("TargetCompanyId was not provided.");
            }

            TargetCompanyId = targetCompanyIdString;

            var vatEndDateString = MessageDetails
                .NamedStrings
                .Where(x => x.ItemName.ToLower() == "VATEndDate".ToLower())
                .Select(x => x.ItemValue)
                .FirstOrDefault();

            if (string.IsNullOrEmpty(vatEndDateString))
            {
                throw new Exception("VATEndDate was not provided.");
            }

            // DateTime.Parse uses the current culture, so a value like "01/04/2024" is read by the
            // server's date order. An unparsable value throws a FormatException.
            VATEndDate = DateTime.Parse(vatEndDateString);

            var targetSystemIdString = MessageDetails
                .NamedStrings
                .Where(x => x.ItemName.ToLower() == "TargetSystemId".ToLower())
                .Select(x => x.ItemValue)
                .FirstOrDefault();

            if (string.IsNullOrEmpty(targetSystemIdString))
            {
                throw new Exception("TargetSystemId was not provided.");
            }

            // A non-numeric system id throws a FormatException here.
            TargetSystemId = int.Parse(targetSystemIdString);

            var InputByString = MessageDetails
                .NamedStrings
                .Where(x => x.ItemName.ToLower() == "InputBy".ToLower())
                .Select(x => x.ItemValue)
                .FirstOrDefault();

            if (string.IsNullOrEmpty(InputByString))
            {
                throw new Exception("InputBy was not provided.");
            }

            InputBy = InputByString;

            LogInfo(string.Format("Initialised {0} with parameters VATEndDate = {1}, TargetCompanyId = {2}, TargetSystemId = {3}, InputBy = {4}.",
                ProcessName, VATEndDate.ToShortDateString(), TargetCompanyId, TargetSystemId, InputBy));
        }

        /// <summary>
        /// Only builds a context when none exists. The empty-id check raises a
        /// DipValidationException, so its message goes to the client.
        /// </summary>
        private void SetTargetCompanyContext()
        {
            LogTrace("Starting SetTargetCompanyContext().");

            if (TargetCompanyContext == null)
            {
                if (string.IsNullOrEmpty(TargetCompanyId))
                {
                    throw new DipValidationException("TargetCompanyId must not be null or empty.");
                }

                TargetCompanyContext = DipUtil.GetCompanyContext(CoreObjects, TargetSystemId, TargetCompanyId, RequestHeader.UserSessionId,
                    RequestHeader.CorrelationId, ProcessName);
            }

            LogTrace("Finished SetTargetCompanyContext().");
        }

        /// <summary>
        /// Each context is checked for null, so this can run in the failure paths before any
        /// context exists.
        /// </summary>
        private void UnlockAllTables()
        {
            if (TargetCompanyContext != null)
            {
                TargetCompanyContext.UnlockAllTables();
            }

            if (SystemContext != null)
            {
                SystemContext.UnlockAllTables();
            }
        }

        /// <summary>
        /// Above MaxDeleteCount ids, deletes run in batches of BulkBatchSize. Otherwise one delete
        /// covers every id. For 12,500 ids, deletes fire when the counter reaches 1000, 2000 …
        /// 12000, and at 12500 for the last 500, which makes 13 statements.
        /// </summary>
        private void DoZvtranDelete(List<int> recordIds)
        {
            bool DoLogging = false;
            int batchCounter = 0;
            if (recordIds.Count > MaxDeleteCount)
            {
                DoLogging = true;
            }

            if (DoLogging)
            {
                var deleteIds = new List<int>();

                foreach (var recordId in recordIds)
                {
                    deleteIds.Add(recordId);
                    ++batchCounter;

                    // The second test flushes the final partial batch when the count is not a
                    // multiple of BulkBatchSize.
                    if (batchCounter % BulkBatchSize == 0 || batchCounter == recordIds.Count)
                    {
                        if (deleteIds != null && deleteIds.Count > 0)
                        {
                            TargetCompanyContext.SystemVatTransactions.Where(t => deleteIds.Contains(t.RecordId)).Delete();
                            deleteIds.Clear();
                        }
                    }
                }
            }
            else
            {
                TargetCompanyContext.SystemVatTransactions.Where(t => recordIds.Contains(t.RecordId)).Delete();
                // Empties the caller's list; in the batched path only the local deleteIds list is
                // cleared.
                recordIds.Clear();
            }
        }

        #endregion Methods
    }
}
