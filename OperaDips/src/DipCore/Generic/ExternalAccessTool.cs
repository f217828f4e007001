/*
 * Runs a data-intensive server process whose real work is supplied by a derived class's MainBody.
 * Execute stores the header, details and core objects, then calls InitialiseDip, CheckValidation
 * and PreProcess before MainBody, because each step reads properties the previous one set. On
 * success or failure it sends a final progress update or notification, calls Clean to unlock
 * tables and dispose contexts, and writes an audit line. Any exception is caught, logged, turned
 * into a failed SimpleMessage carrying the exception text, and followed by the same final progress
 * and cleanup.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Generic
{
    using Pegasus.Opera3SE.Commands;
    using Pegasus.Opera3SE.IMS.Messages;
    using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
    using Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums;
    using Pegasus.Opera3SE.OperaDips.DipUtils;
    using System;
    using System.ComponentModel.Composition;
    using System.Data.Entity;
    using System.Linq;
    using Pegasus.Opera3SE.OperaDips.DipNotifications;

    /// <summary>
    /// Exported through MEF as an IServerCommand; the attribute limits callers to the ClientDLL
    /// role, Opera users and NamedStringsMessage details, and blocks running when not activated.
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommandAttribute(
        Name = "ExternalAccessTool",
        Description = "Data Intensive Process",
        Author = "PegasusTPD",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "Opera",
        AllowRunModes = "*",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = true,
        AllowWhenNotActivated = false)]
    public class ExternalAccessTool : DipCoreBase, IServerCommand
    {
        /// <summary>
        /// Expected value for the client's "ValidationInformation" item; while it is unset, no
        /// non-empty client value can equal it, so every request fails in CheckValidation.
        /// </summary>
        protected string ValidationInformation { get; set; }
        protected string ProcessName { get; set; }

        protected SimpleMessage ProcessResult { get; set; }
        protected string InputBy { get; set; }

        /// <summary>
        /// Created on first use and cached in _bulkUpdateUtil; InitialiseDip hands it the current
        /// header and core objects.
        /// </summary>
        protected BulkUpdateUtil BulkUpdateUtil => _bulkUpdateUtil ?? (_bulkUpdateUtil = new BulkUpdateUtil());

        public string CalledByProcessName { get; set; }

        public CommonRequestHeader RequestHeader { get; set; }

        public NamedStringsMessage MessageDetails { get; set; }

        public ProgressMessage ProcessProgressMessage { get; set; }

        public BulkUpdateUtil _bulkUpdateUtil { get; private set; }

        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // The base type has no MainBody work, so running it directly is refused; this throw is
            // outside the try, so it reaches the caller instead of becoming a failed result.
            if (GetType() == typeof(ExternalAccessTool))
            {
                throw new NotImplementedException();
            }

            // Created before the try so the catch block can set Success and MessageText even when
            // failure comes before MainBody returns.
            ProcessResult = new SimpleMessage();

            try
            {
                RequestHeader = header;
                MessageDetails = (NamedStringsMessage)details;
                CoreObjects = coreObjects;

                // Do the common initialisation
                InitialiseDip();

                // Runs after InitialiseDip, so a validation failure still has a progress message,
                // run mode and parameters for the catch path to report with.
                CheckValidation(MessageDetails);

                PreProcess();

                //Goto main body of work which is in the derived class
                ProcessResult = MainBody();

                // Success from the derived class's result alone chooses between the completed and
                // failed reporting paths.
                if (ProcessResult.Success)
                {
                    // Send final progress message
                    SendFinalProgress(success: true, "Finished " + ProcessName);

                    //clean, etc
                    Clean();

                    LogAudit($"Finished {ProcessName} for CompanyId {TargetCompanyId}.");
                }
                else
                {
                    //Notify client process has failed
                    SendFinalProgress(success: false, "Failed " + ProcessName);

                    Clean();

                    LogAudit($"Failed {ProcessName} for CompanyId {TargetCompanyId}.");
                }
            }
            catch (Exception E)
            {
                // Unlocks tables at once, before logging and notifying, so locks taken by MainBody
                // are released even if later steps fail.
                CoreObjects.Logging.PreventLogAutoDiscard();
                UnlockAllTables();

                ProcessResult.Success = false;
                ProcessResult.MessageText = E.Message;

                // The log and the returned result carry E.Message, while the client's final
                // progress receives ClientExceptionText instead.
                LogError($"Failed {ProcessName}.", E);

                //Notify client process has failed
                SendFinalProgress(success: false, ClientExceptionText);

                Clean();
            }

            return ProcessResult;
        }

        public bool IsAvailable()
        {
            return true;
        }

        /// <summary>
        /// Derived classes override this with the process's work; Execute takes the returned
        /// message as the final result.
        /// </summary>
        public virtual SimpleMessage MainBody()
        {
            return new SimpleMessage();
        }

        /// <summary>
        /// Also replaces ProcessResult, and sends an opening update showing bar 1 at 0 of 1, bar 2
        /// empty and Ongoing set, which SendFinalProgress later reuses and closes.
        /// </summary>
        protected virtual void SetupProcessProgressMessage()
        {
            ProcessResult = new SimpleMessage();
            ProcessProgressMessage = new ProgressMessage();
            ProcessProgressMessage.Bar1Current = 0;
            ProcessProgressMessage.Bar1Max = 1;
            ProcessProgressMessage.Failed = false;
            ProcessProgressMessage.MessageText1 = String.Empty;
            ProcessProgressMessage.MessageText2 = $"Starting {ProcessName}";
            ProcessProgressMessage.Ongoing = true;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.Success = false;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
        }

        /// <summary>
        /// The comparison is ordinal and case-sensitive: a client value of "abc" against an
        /// expected "ABC" throws ArgumentOutOfRangeException, as does a missing or empty item.
        /// </summary>
        protected void CheckValidation(NamedStringsMessage MessageDetails)
        {
            var validationFromClient = MessageDetails.GetItem("ValidationInformation");

            if (string.IsNullOrEmpty(validationFromClient)
                || validationFromClient != ValidationInformation)
            {
                throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Tables are unlocked before the contexts are disposed because unlocking goes through
        /// those contexts. Clearing RequestHeader means any progress sending must happen before
        /// this call.
        /// </summary>
        protected void Clean()
        {
            UnlockAllTables();

            MessageDetails = null;
            RequestHeader = null;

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
        }

        /// <summary>
        /// Order matters: CorrelationId needs RequestHeader, the progress message uses ProcessName,
        /// and SetParameters must run before the audit line so it can include TargetCompanyId.
        /// </summary>
        public virtual void InitialiseDip()
        {
            LogDebug($"Starting Initialise {ProcessName}.");

            ProcessStartDateTime = DateTime.Now;

            CorrelationId = RequestHeader.CorrelationId;

            SetupProcessProgressMessage();

            SetDipRunMode();

            SetParameters();

            BulkUpdateUtil.CommonRequestHeader = RequestHeader;
            BulkUpdateUtil.CoreObjects = CoreObjects;

            LogAudit($"Starting {ProcessName} for CompanyId {TargetCompanyId}.");
            LogDebug($"Finished Initialise {ProcessName}.");
        }

        /// <summary>
        /// The system context is set before SetSystemCompanyRecords, which throws when it is null.
        /// </summary>
        public virtual void PreProcess() 
        {
            SetSystemContext();

            SetTargetCompanyContext();

            SetSystemCompanyRecords();
        }

        /// <summary>
        /// Wrapped in its own try/catch so a failed update or notification is only logged and never
        /// replaces the process result or stops Clean. If InitialiseDip failed before the progress
        /// message was created, the resulting null access is caught here too.
        /// </summary>
        protected void SendFinalProgress(bool success, string message)
        {
            ProcessEndDateTime = DateTime.Now;

            LogTrace($"Starting SendFinalProgress().");

            try
            {
                // When running now, the client receives a closing progress update; for any other
                // run mode, the outcome is sent as a notification to InputBy.
                if (DipCurrentRunMode == DipRunMode.Now)
                {
                    LogTrace($"Sending Final Progress update to client.");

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
                    LogTrace($"Sending Final Progress notification to client.");
                    var notificationMessage = string.Empty;
                    // The subject always begins with ProcessName.
                    var notificationSubject = $"{ProcessName}";
                    // Given ProcessName "Export", the subject becomes "Export completed" or
                    // "Export failed". The body lists the company and the start and end times as
                    // day-first dd/MM/yyyy HH:mm, and a failure also puts the message text first.
                    if (success)
                    {
                        notificationSubject = notificationSubject + " completed";
                        notificationMessage = notificationMessage =
                            $"Company: {TargetCompanyId}{Environment.NewLine}" +
                            $"Process started: {ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm")} {Environment.NewLine}" +
                            $"Process finished: {ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm")}";
                    }
                    else
                    {
                        notificationSubject = notificationSubject + " failed";
                        notificationMessage =
                            $"{message} {Environment.NewLine}" +
                            $"Company: {TargetCompanyId}{System.Environment.NewLine}" +
                            $"Process started: {ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm")} {Environment.NewLine}" +
                            $"Process finished: {ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm")}";
                    }

                    SendNotification(notificationSubject, notificationMessage);
                }
            }
            catch (Exception E)
            {
                LogError($"SendFinalProgress failed.", E);
            }

            LogTrace($"Finished SendFinalProgress().");
        }

        /// <summary>
        /// Sends to the InputBy user through the "Generic" DIP notification types and reads
        /// SystemContext, so it must be called before Clean clears that context.
        /// </summary>
        protected void SendNotification(string notificationSubject, string notificationMessage)
        {
            NotificationModel notificationModel = new NotificationModel();
            notificationModel.Subject = notificationSubject;
            notificationModel.Message = notificationMessage;
            notificationModel.To = InputBy;

            var notificationMgr = new NotificationManager();
            notificationMgr.CoreObjects = CoreObjects;
            notificationMgr.TargetCompanyId = TargetCompanyId;
            notificationMgr.TargetSystemId = TargetSystemId;
            notificationMgr.SystemContext = SystemContext;
            notificationMgr.SendNotifications(notificationModel, notificationMgr.GetDipNotificationTypes("Generic"));
        }

        /// <summary>
        /// Names are matched case-insensitively against the property names, so "targetsystemid" and
        /// "TargetSystemId" both match, and with duplicates the first wins. A missing or empty
        /// value throws. TargetSystemId must parse as an int: "3" gives 3, while "3a" or a value
        /// beyond int range throws.
        /// </summary>
        protected void SetParameters()
        {
            var vTargetCompanyId = MessageDetails.NamedStrings
                                    .Where(x => x.ItemName.ToLower() == nameof(TargetCompanyId).ToLower())
                                    .Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(vTargetCompanyId))
            {
                throw new Exception($"TargetCompanyId was not provided.");
            }
            TargetCompanyId = vTargetCompanyId;

            var vTargetSystemId = MessageDetails.NamedStrings
                                    .Where(x => x.ItemName.ToLower() == nameof(TargetSystemId).ToLower())
                                    .Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(vTargetSystemId))
            {
                throw new Exception($"TargetSystemId was not provided.");
            }
            TargetSystemId = int.Parse(vTargetSystemId);

            var vInputBy = MessageDetails.NamedStrings
                                   .Where(x => x.ItemName.ToLower() == nameof(InputBy).ToLower())
                                   .Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(vInputBy))
            {
                throw new Exception($"InputBy was not provided.");
            }
            InputBy = vInputBy;

            LogInfo($"Initialised {ProcessName} with parameters OpaInUse = {OpaInUse}, TargetCompanyId = {TargetCompanyId}, TargetSystemId = {TargetSystemId}, InputBy = {InputBy}.");
        }

        /// <summary>
        /// A derived class must call this before Execute reaches CheckValidation; the string it
        /// passes is what clients must send.
        /// </summary>
        protected void SetValidation(string validationstring)
        {
            ValidationInformation = validationstring;
        }

        /// <summary>
        /// Each context is skipped when it has not been created or has already been cleared, so
        /// this can run from the catch path and from Clean.
        /// </summary>
        protected void UnlockAllTables()
        {
            TargetCompanyContext?.UnlockAllTables();
            SystemContext?.UnlockAllTables();
        }
        /// <summary>
        /// Existing records are kept, so values set earlier by a derived class survive. A source
        /// record is built only when SourceCompanyId is set, and the target record always uses
        /// TargetCompanyId with TargetSystemId.
        /// </summary>
        private void SetSystemCompanyRecords()
        {
            LogTrace($"Starting SetSystemCompanyRecords().");

            if (SystemContext == null)
            {
                throw new Exception($"System Context must not be null.");
            }

            //Get System company details
            if (!string.IsNullOrEmpty(SourceCompanyId)
                && SystemCompanyRecordSource == null)
            {
                SystemCompanyRecordSource = new CompanySystemRecord(SystemContext, SourceCompanyId, TargetSystemId);
            }

            if (SystemCompanyRecordTarget == null)
            {
                SystemCompanyRecordTarget = new CompanySystemRecord(SystemContext, TargetCompanyId, TargetSystemId);
            }

            LogTrace($"Finished SetSystemCompanyRecords().");
        }

        /// <summary>
        /// Builds the context only when none exists, using the request's session and correlation
        /// ids. SetParameters normally guarantees TargetCompanyId is present, so the check here
        /// matters only if a derived class changes that order.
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

                TargetCompanyContext = DipUtil.GetCompanyContext(CoreObjects, TargetSystemId, TargetCompanyId, RequestHeader.UserSessionId, RequestHeader.CorrelationId, ProcessName);
            }

            LogTrace($"Finished SetTargetCompanyContext().");
        }
    }
}
