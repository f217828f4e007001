using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.CurrencyHandlers;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Enum;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Models;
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

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Stock
{
    /// <summary>
    /// Stock Transfer DIP processing class
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommandAttribute(Name = "NominalStockTransferProcess",
        Description = "Data Intensive Process - Nominal Ledger Stock Transfer",
        Author = "Pegasus",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "Opera",
        AllowRunModes = "Async,Planned",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = true,
        AllowWhenNotActivated = false)]
    public class NominalStockTransferProcess : NominalProcessBase, IServerCommand
    {
        /// <summary>
        /// Defaults to today's date when the instance is created. SetParameters replaces it only
        /// when a SystemDate parameter is present and passes DipUtil.ValidateDate. It dates
        /// journals in ProcessOpaDisabled and in periods that match the current nominal period, and
        /// it is passed to every report model.
        /// </summary>
        public DateTime SystemDate { get; set; } = DateTime.Now.Date;
        /// <summary>
        /// Copied from the publishing manager at the start of each processing path and switched off
        /// in ProcessOpaEnabled when no records fall inside any period. SendFinalProgress reads it
        /// to decide whether the notification names a server report.
        /// </summary>
        private bool _doGenerateReport = false;
        /// <summary>
        /// Holds the publisher's report file name, read after each report generation, so the last
        /// period's value is the one that reaches the notification text.
        /// </summary>
        private string _reportNameForNotification = string.Empty;

        /// <summary>
        /// Collects the journal number taken for each posted journal: one per open period when
        /// OpaInUse is set, or a single one otherwise. Report-only runs add nothing because no
        /// journal number is taken. SendFinalProgress joins the numbers with commas, for example
        /// "12,13".
        /// </summary>
        private List<int> _reportJournalsList = new List<int>();
        /// <summary>
        /// The batch size for in-loop progress updates, cast to int and used as a modulus. Example:
        /// with 1,250 records, updates are sent after records 500, 1,000 and 1,250, the last one
        /// because it is the final record.
        /// </summary>
        private const decimal UpdateProgressAfter = 500m;
        /// <summary>
        /// Lists with 100 records or fewer send no progress from inside the posting loop. A list of
        /// 101 records uses the 500 batch, so it sends a single update, on its last record.
        /// </summary>
        private const int UpdateProgressMinCount = 100;

        /// <summary>
        /// The name of the Nominal Transfer Process
        /// </summary>
        protected string ProcessName => "Nominal Ledger Stock Transfer";

        /// <summary>
        /// The text of the Nominal Transfer Process written onto the report
        /// </summary>
        protected string TransferText { get; set; }
        /// <summary>
        /// Five characters including the leading space. Real-time references are cut to 45
        /// characters before this suffix is added, so they fit in 50.
        /// </summary>
        protected string RealTimeText => " (RT)"; 

        /// <summary>
        /// The process result to be returned
        /// </summary>
        protected SimpleMessage ProcessResult { get; set; }

        /// <summary>
        /// should the created transaction report be saved to the server
        /// </summary>
        protected string FileSaveLocation { get; set; }

        /// <summary>
        /// Save as file type of created report
        /// </summary>
        protected string FileType { get; set; }

        /// <summary>
        /// Optional name of report
        /// </summary>
        protected string FileName { get; set; }

        /// <summary>
        /// Save to client file path
        /// </summary>
        protected string ClientFilePath { get; set; }

        /// <summary>
        /// Publisher description for save report to client
        /// </summary>
        protected string PublisherDescription { get; set; }

        /// <summary>
        /// Report design for generating report
        /// </summary>
        protected string ReportDesignName { get; set; }

        /// <summary>
        /// The name of the calling process
        /// </summary>
        public string CalledByProcessName { get; set; }

        #region "Public Properties from IServerCommand"

        /// <summary>
        /// The Progress Message to be sent to the client
        /// </summary>
        public ProgressMessage ProcessProgressMessage { get; set; }

        /// <summary>
        /// Overwritten by SetSystemMandatory from the company setting during InitialiseData, and
        /// reset to false by Clean. Together with a non-empty CalledByProcessName it selects the
        /// real-time paths in StartProcessing, ProcessOpaEnabled and ProcessStockTransfer. On its
        /// own it decides whether summary lines keep the per-record comment.
        /// </summary>
        public bool RealTimeUpdateInUse { get; set; }

        /// <summary>
        /// True if ReportOnly
        /// </summary>
        public bool ReportOnly { get; set; }

        /// <summary>
        /// The request header, sent from the client
        /// </summary>
        public CommonRequestHeader RequestHeader { get; set; }

        /// <summary>
        /// The Named String Message sent from the client
        /// </summary>
        public NamedStringsMessage MessageDetails { get; set; }

        /// <summary>
        /// The initials of the inputter
        /// </summary>
        public string InputBy { get; set; }

        /// <summary>
        /// Set from IsMultiCurrencyBankAccountActivated in SetSystemMandatory and reset to false by
        /// Clean.
        /// </summary>
        public bool MultiCurrencyFeatureEnabled { get; set; }

        #endregion

        /// <summary>
        /// Cleans up all tables locked, and the target company database context
        /// </summary>
        protected void Clean()
        {
            // Tables are unlocked first, while the contexts and the company ids they need are
            // still set.
            UnlockAllTables();
            // The request fields are cleared only after UnlockAllTables has run. ReportOnly and
            // the company ids, which UnlockAllTables reads, are not reset here.
            TransferText = string.Empty;
            ProcessProgressMessage = null;
            RealTimeUpdateInUse = false;
            RequestHeader = null;
            MessageDetails = null;
            InputBy = string.Empty;
            MultiCurrencyFeatureEnabled = false;
            // The lock lists are emptied rather than replaced. Because
            // SetExclusiveCompanyTablesList adds to them, clearing lets the next run start without
            // the tables from the previous run.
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

            // Disposing the context closes its connection. Setting it to null matters because
            // SetTargetCompanyContext builds a new context only when this property is null.
            if (TargetCompanyContext != null)
            {
                TargetCompanyContext.Dispose();
                TargetCompanyContext = null;
            }

            // NotificationManager in SendFinalProgress takes SystemContext, so the final progress
            // has to be sent before Clean disposes it, which is the order Execute uses.
            if (SystemContext != null)
            {
                SystemContext.Dispose();
                SystemContext = null;
            }
        }

        /// <summary>
        /// Updates Process Progress Message
        /// sends it to client
        /// </summary>
        /// <param name="isNoTransfer">Is transfer was required (no transfer, no notification)</param>
        protected void SendFinalProgress(bool success, string message, bool isNoTransfer)
        {
            // The end time is stamped before the message is built, so "Process finished" shows
            // when reporting started, not when the notification went out.
            ProcessEndDateTime = System.DateTime.Now;
            LogTrace("Starting SendFinalProgress().");

            // Any error raised while sending is logged and swallowed. This way a reporting failure
            // cannot turn a completed posting into a failed result or stop Execute from reaching
            // Clean.
            try
            {
                // Runs in Now mode update the client progress bar; other modes send a notification
                // to the inputter.
                if (DipCurrentRunMode == DipCommonClasses.Enums.DipRunMode.Now)
                {
                    LogTrace("Sending Final Progress update to client.");

                    // In Now mode the message goes into MessageText1. Success and Failed are
                    // always opposite, Ongoing is false so the client stops waiting, and the
                    // second bar is reset to 0 of 0.
                    ProcessProgressMessage.MessageText1 = message;
                    ProcessProgressMessage.Success = success;
                    ProcessProgressMessage.Failed = !success;
                    ProcessProgressMessage.Ongoing = false;
                    ProcessProgressMessage.Bar2Current = 0;
                    ProcessProgressMessage.Bar2Max = 0;

                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                }
                else
                {
                    LogTrace("Sending Final Progress notification to client.");

                    // The notification body is built line by line. The subject starts as "Stock
                    // Transfer" and gains " completed" or " failed".
                    StringBuilder sbMessage = new StringBuilder();
                    var sSubject = "Stock Transfer";

                    if (success)
                    {
                        sSubject += " completed";

                        // A run with nothing to transfer leads the notification with the message
                        // itself and lists no journals.
                        if (!isNoTransfer)
                        {
                            // The journal line appears only when at least one journal number was
                            // taken. A report-only run therefore lists no journals.
                            if (_reportJournalsList.Count > 0)
                            {
                                sbMessage.Append("Nominal journal(s) posted: " + string.Join(",", _reportJournalsList) + " " + Environment.NewLine);
                            }

                            if (_doGenerateReport)
                            {
                                sbMessage.Append("Server report created: " + _reportNameForNotification + " " + Environment.NewLine);
                            }

                            // A same-company run names one company, while a cross-company run
                            // names both the source and the target. Times use a two-digit day and
                            // month, a four-digit year and a 24-hour clock.
                            if (TargetCompanyId == SourceCompanyId)
                            {
                                sbMessage.Append(
                                    "Company: " + TargetCompanyId + Environment.NewLine +
                                    "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine +
                                    "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                            }
                            else
                            {
                                sbMessage.Append(
                                    "Transferred from company: " + SourceCompanyId + " to " + TargetCompanyId + " " + Environment.NewLine +
                                    "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine +
                                    "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                            }

                        }
                        else
                        {
                            // On the no-transfer path the passed message comes first, followed by
                            // the same company and timing lines as a normal completion.
                            if (TargetCompanyId == SourceCompanyId)
                            {
                                sbMessage.Append(
                                    message + " " + Environment.NewLine +
                                    "Company: " + TargetCompanyId + Environment.NewLine +
                                    "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine +
                                    "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                            }
                            else
                            {
                                sbMessage.Append(
                                    message + " " + Environment.NewLine +
                                    "Transferred from company: " + SourceCompanyId + " to " + TargetCompanyId + " " + Environment.NewLine +
                                    "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine +
                                    "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                            }
                        }
                    }
                    else
                    {
                        // On failure the message is either the validation text or the generic
                        // ClientExceptionText chosen by Execute. It is followed by the company and
                        // timing lines.
                        sSubject += " failed";

                        if (TargetCompanyId == SourceCompanyId)
                        {
                            sbMessage.Append(
                            message + " " + Environment.NewLine +
                            "Company: " + TargetCompanyId + Environment.NewLine +
                            "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine +
                            "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                        }
                        else
                        {
                            sbMessage.Append(
                            message + " " + Environment.NewLine +
                            "Transferred from company: " + SourceCompanyId + " to " + TargetCompanyId + " " + Environment.NewLine +
                            "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine +
                            "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm"));
                        }
                    }

                    // The notification is addressed to the InputBy value read from the parameters.
                    NotificationModel notification = new NotificationModel
                    {
                        Subject = sSubject,
                        Message = sbMessage.ToString(),
                        To = InputBy
                    };

                    // The manager needs the target ids and SystemContext, which are all still set
                    // because Clean has not yet run.
                    NotificationManager notificationManager = new NotificationManager
                    {
                        CoreObjects = CoreObjects,
                        TargetCompanyId = TargetCompanyId,
                        TargetSystemId = TargetSystemId,
                        SystemContext = SystemContext
                    };

                    // The notification types are looked up by ProcessName, so the delivery
                    // channels depend on the text "Nominal Ledger Stock Transfer".
                    notificationManager.SendNotifications(notification, notificationManager.GetDipNotificationTypes(ProcessName));
                }
            }
            catch (Exception e)
            {
                LogError("SendFinalProgress failed.", e);
            }

            LogTrace("Finished SendFinalProgress().");
        }

        /// <summary>
        /// Initalise this process
        /// </summary>
        protected void Initialise()
        {
            // The start time and correlation id are set before anything else, so that every later
            // log entry and the notification carry them.
            LogDebug("Starting Initialise " + ProcessName + ".");

            ProcessStartDateTime = System.DateTime.Now;
            CorrelationId = RequestHeader.CorrelationId;
            // The progress message is created before SetParameters. If a required parameter is
            // missing, the catch in Execute calls SendFinalProgress, which in Now mode writes into
            // ProcessProgressMessage, so it must already exist.
            SetupProcessProgressMessage();
            // The run mode is fixed here, before any progress is sent. SendFinalProgress and the
            // publishing manager both branch on DipCurrentRunMode.
            SetDipRunMode();
            SetParameters();

            // The audit entry is written after SetParameters because TargetCompanyId is known only
            // from then on.
            LogAudit("Starting " + ProcessName + " for CompanyId " + TargetCompanyId + ".");

            LogDebug("Finished Initialise " + ProcessName + ".");
            // The first update sends the "Starting Nominal Ledger Stock Transfer" text that
            // SetupProcessProgressMessage prepared.
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
        }

        /// <summary>
        /// Exceute this process
        /// </summary>
        /// <param name="header">Common request header</param>
        /// <param name="details">Named String Message sent from client</param>
        /// <param name="coreObjects">Core object passed from Opera</param>
        /// <returns>An empty message</returns>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // These argument checks run outside the try block. A null argument therefore throws
            // straight to the caller, with no progress, no notification and no Clean.
            if (Equals(header, null))
            {
                throw new Exception("The header can not be null.");
            }
            if (Equals(details, null))
            {
                throw new Exception("The message details can not be null.");
            }
            if (Equals(coreObjects, null))
            {
                throw new Exception("The coreObjects can not be null.");
            }

            // The result exists before the try block, so every catch block can set Success and
            // MessageText on it.
            ProcessResult = new SimpleMessage();

            try
            {
                RequestHeader = header;
                // The cast requires a NamedStringsMessage. Any other message type throws
                // InvalidCastException, which the general catch turns into a failed result with
                // the generic client text.
                MessageDetails = (NamedStringsMessage)details;
                CoreObjects = coreObjects;
                CorrelationId = RequestHeader.CorrelationId;

                Initialise();

                // StartProcessing returns its own ProcessResult, so this cast always succeeds and
                // the field keeps the same object.
                ProcessResult = (SimpleMessage)StartProcessing();

                // An empty result is matched by its message text, which must stay identical to the
                // text set in StartProcessing.
                if (ProcessResult.MessageText == "No Transfer details found")
                {
                    // No space is added after the period here. With no pending records the final
                    // text becomes "Finished Nominal Ledger Stock Transfer.No Transfer details
                    // found." and the run still counts as successful.
                    SendFinalProgress(true, "Finished " + ProcessName + "." + ProcessResult.MessageText + ".", true);
                }
                else
                {
                    SendFinalProgress(true, "Finished " + ProcessName, false);
                }

                // Clean runs after SendFinalProgress on every path, because the notification still
                // needs the contexts and the lock lists are released here.
                Clean();

                // Success is set to true on both the normal path and the "No Transfer details
                // found" path.
                ProcessResult.Success = true;
                LogAudit("Finished " + ProcessName + " for CompanyId " + TargetCompanyId + ".");
            }
            catch (NoTransfersException e)
            {
                // Failed runs keep their log instead of letting it be discarded automatically.
                CoreObjects.Logging.PreventLogAutoDiscard();
                ProcessResult.Success = false;
                ProcessResult.MessageText = e.Message;
                LogWarn(ProcessName + ". " + e.Message + ".");
                // A no-transfer outcome is reported as a successful finish to the user while the
                // result carries Success = false.
                SendFinalProgress(true, "Finished " + ProcessName + ". " + e.Message + ".", true);
                Clean();
            }
            catch (DipValidationException e)
            {
                CoreObjects.Logging.PreventLogAutoDiscard();
                ProcessResult.Success = false;
                ProcessResult.MessageText = e.Message;
                LogError("Failed " + ProcessName + ". " + e.Message + ".");
                // The final progress is sent before Clean, as on the other paths, so the
                // notification can still use SystemContext.
                SendFinalProgress(false, e.Message, false);
                Clean();
            }
            catch (Exception e)
            {
                CoreObjects.Logging.PreventLogAutoDiscard();
                ProcessResult.Success = false;
                ProcessResult.MessageText = e.Message;
                LogError("Failed " + ProcessName + ".", e);
                // Unexpected errors send the generic client exception text, not the exception
                // message.
                SendFinalProgress(false, ClientExceptionText, false);
                Clean();
            }

            return ProcessResult;
        }

        /// <summary>
        /// Start this process
        /// </summary>
        /// <returns>return empty mesaage</returns>
        public MessageBase StartProcessing()
        {
            // A fresh result per call lets a calling process that invokes StartProcessing directly
            // get its own message back.
            ProcessResult = new SimpleMessage();

            // Validation runs after InitialiseData, so the tables are already locked when a
            // validation throws. Execute's catch blocks then release them through Clean.
            InitialiseData();

            DoValidations();

            // The " (RT)" suffix is added only when another process calls this one with real-time
            // update on.
            if (!string.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
            {
                // The transfer text becomes the journal memo text, the reference on summary lines
                // and balancing lines, and is used in real-time references.
                TransferText = "Stock Transfer" + RealTimeText;
            }
            else
            {
                TransferText = "Stock Transfer";
            }

            // The empty list is a placeholder that is replaced when pending records exist.
            List<NominalDistribution> nmlDistDetails = new List<Data.OperaORM.Company.Models.NominalDistribution>();

            // Records are pending while their Transferred flag is empty; UpdateNominalDone sets it
            // to "Y".
            var stocknoms_toprocess = TargetCompanyContext.StockNominalTransfers
                                                     .AsNoTracking()
                                                     .Where(s => s.Transferred == string.Empty).ToList();

            // Both a null and an empty query result lead to the "No Transfer details found"
            // message.
            if (stocknoms_toprocess == null || stocknoms_toprocess.Count < 1)
            {
                // This exact text is compared in Execute to decide whether the final progress
                // reports a no-transfer finish.
                string sMessage = "No Transfer details found";
                ProcessResult.MessageText = sMessage;
            }
            else
            {
                //03/06/2025 : Resolve the OPERA SE-1185 
                var validation = new SuspenseAccountValidation();
                // Distribution rows with record status 2 are left out of the redistribution model.
                nmlDistDetails = TargetCompanyContext.StockToNominalCompany.NominalDistributions
                                                     .AsNoTracking()
                                                     .Where(d => d.RecordStatus != 2).ToList();
                // The suspense validation reads from the stock-to-nominal company context, the
                // same context that all postings are written to.
                validation.CompanyContext = TargetCompanyContext.StockToNominalCompany;
                // Suspense accounts are checked before posting so a missing fallback account stops
                // the run early.
                ValidationResultModel response = validation.ValidateSuspenseAccounts(NominalOptions, NominalAccountModelList);
                if (!response.ValidationResult)
                {
                    throw new DipValidationException(response.ValidationMessage);
                }

                // The progress text changes before the redistribution model and the posting paths
                // start.
                ProcessProgressMessage.MessageText2 = "Retrieving Stock Records";
                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

                // The redistribution model is built from the account list and the distribution
                // rows. ProcessStockTransfer uses it to find redistribution accounts and their
                // cost-centre percentages.
                List<NominalAccountModel> lstRedistributePercentage = BuildRedistributionModel(NominalAccountModelList, nmlDistDetails);

                // OpaInUse comes from the required OPAInUse parameter. True selects per-period
                // journals; false selects a single journal in the current period.
                if (OpaInUse)
                {
                    ProcessOpaEnabled(stocknoms_toprocess, NominalAccountModelList, lstRedistributePercentage);
                }
                else
                {
                    ProcessOpaDisabled(stocknoms_toprocess, NominalAccountModelList, lstRedistributePercentage);
                }
            }

            // When called by another process, the resources are released here because Execute,
            // which normally cleans up, is not used.
            if (!string.IsNullOrWhiteSpace(CalledByProcessName))
            {
                Clean();
            }

            return ProcessResult;
        }

        /// <summary>
        /// Returns true unconditionally, so the command reports itself as available in every case.
        /// </summary>
        public bool IsAvailable()
        {
            return true;
        }

        /// <summary>
        /// Initialise all data for this process
        /// </summary>
        protected virtual void InitialiseData()
        {
            LogDebug("Starting InitialiseData().");

            // Progress is sent to the client only on direct runs. A called run only logs the name
            // of its caller.
            if (string.IsNullOrEmpty(CalledByProcessName))
            {
                ProcessProgressMessage.MessageText2 = "Initialise Data";
                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
            }
            else
            {
                LogTrace("Called By " + CalledByProcessName);
            }

            // The order matters. The lock lists are filled, the base is set up, the context is
            // opened and the system flags are read, and only then are locks taken, because locking
            // needs both the lists and the open context.
            SetExclusiveCompanyTablesList();
            SetupDipCoreBase();
            SetTargetCompanyContext();
            // SetSystemMandatory overwrites RealTimeUpdateInUse with the company setting, so any
            // value a caller assigned beforehand does not survive past this point.
            SetSystemMandatory();

            // Report-only runs take no table locks, and UnlockAllTables skips them too.
            if (!ReportOnly)
            {
                // When the companies match, STOCK is already in the target list, so a single
                // LockTables call covers every table.
                if (TargetCompanyId == SourceCompanyId)
                {
                    // Locks are taken in shared mode on the target tables; a failure releases any
                    // partial locks before throwing.
                    if (!TargetCompanyContext.StockToNominalCompany.LockTables(TableLockingMode.Shared, ExclusiveLocksTargetCompanyTablesList.ToArray()))
                    {
                        LogTrace("Lock Tables failed.");
                        TargetCompanyContext.StockToNominalCompany.UnlockAllTables();

                        // Context will have retained last exception information.
                        if (TargetCompanyContext.StockToNominalCompany.LastException != null)
                        {
                            // The context's last exception is reported as "Message, Details." and
                            // raised as a validation failure, so the user sees that text.
                            throw new DipValidationException(string.Format("{0}, {1}.", TargetCompanyContext.StockToNominalCompany.LastException.Message, TargetCompanyContext.StockToNominalCompany.LastException.Details));
                        }
                        // This is reached only when locking failed and the context kept no
                        // exception. It is raised as a plain exception, so the user sees the
                        // generic text.
                        throw new Exception("Could not lock all tables. Failed to get Context Last Exception.");
                    }
                }
                else
                {
                    // When source and target differ, the STOCK table lock is requested on the
                    // source company separately.
                    SetCompanyExclusiveLocks(TargetCompanyContext, ExclusiveLocksSourceCompanyTablesList);
                    // After the source STOCK lock, the target tables are locked on the
                    // stock-to-nominal context in the same way as in the same-company branch.
                    if (!TargetCompanyContext.StockToNominalCompany.LockTables(TableLockingMode.Shared, ExclusiveLocksTargetCompanyTablesList.ToArray()))
                    {
                        LogTrace("Lock Tables failed.");
                        TargetCompanyContext.StockToNominalCompany.UnlockAllTables();

                        // Context will have retained last exception information.
                        if (TargetCompanyContext.StockToNominalCompany.LastException != null)
                        {
                            throw new DipValidationException(string.Format("{0}, {1}.", TargetCompanyContext.StockToNominalCompany.LastException.Message, TargetCompanyContext.StockToNominalCompany.LastException.Details));
                        }
                        throw new Exception("Could not lock all tables. Failed to get Context Last Exception.");
                    }
                }
            }

            // PrepareNominalPosting runs whether or not locks were taken, so report-only runs also
            // prepare the nominal posting data.
            PrepareNominalPosting(TargetCompanyContext.StockToNominalCompany, true, true, true);

            LogTrace(string.Format("Finished InitialiseData(). Dip is running in mode = {0}", DipCurrentRunMode));
        }

        /// <summary>
        /// Sets class referenced collections to include the exclusive company tables needed for this process.
        /// </summary>
        protected virtual void SetExclusiveCompanyTablesList()
        {
            LogTrace("Starting SetExclusiveCompanyTablesList().");

            // STOCK is locked in the source company when the companies differ, otherwise with the
            // target tables.
            if (TargetCompanyId != SourceCompanyId)
            {
                // When the companies differ, STOCK goes to the source list, which InitialiseData
                // passes to SetCompanyExclusiveLocks.
                ExclusiveLocksSourceCompanyTablesList.Add(CompanyTables.STOCK);
            }
            else
            {
                ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.STOCK);
            }

            // These twelve tables are added to the target list in every run, whichever company
            // holds STOCK.
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NOMLDIST);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NOMTRAN);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NCALDETL);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NCATEGY);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NCHIST);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NJOURNAL);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NJMEMO);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NMONHIST);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NOMACNT);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NACNCAT);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NOMLQ);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.ZPOOL);

            LogTrace("Finished SetExclusiveCompanyTablesList().");
        }

        /// <summary>
        /// Process opa enabled installation
        /// </summary>
        /// <param name="cnomlTransfers">List of stock transfers to be processed</param>
        /// <param name="lstNominalAccountModel">List GL account</param>
        /// <param name="lstRedistributePercentage">List distribution account</param>
        private void ProcessOpaEnabled(List<StockNominalTransfer> cnomlTransfers, List<NominalAccountModel> lstNominalAccountModel, List<NominalAccountModel> lstRedistributePercentage)
        {
            LogTrace("Starting ProcessOpaEnabled().");

            // A new publishing manager is built from the current parameters. SetupPublisher must
            // run before its flags and file names are read.
            var publishingManager = GetPublisherManager();
            publishingManager.SetupPublisher();

            _doGenerateReport = publishingManager.DoGenerateReport;
            bool doCreateZpool = publishingManager.DoCreateZpool;
            bool doSendToClient = publishingManager.DoSendToClient;
            // Every report model in this run uses the same file path, so all periods write into
            // one report file.
            var reportFilePath = publishingManager.ReportFileNameWithPath;
            var reportFileName = publishingManager.ReportFileName;
            bool serverReportOverwritten = false;
            bool reportOverwriteSet = false;

            if (_doGenerateReport)
            {
                // The file's existence is checked once, before any period writes to it. The result
                // also goes to CreateZpoolRecord.
                serverReportOverwritten = publishingManager.ReportFileExists(reportFilePath);
            }

            // This list is shared by every period and record in the run. Redistribution lines
            // therefore reuse one posting id per account, cost centre, period and year.
            List<AccountCostCentrePostingModel> accountingPostingModel = new List<AccountCostCentrePostingModel>();

            List<OpaEnabledNclnddModel> lstOpaEnabledNclnddModels = new List<OpaEnabledNclnddModel>();

            if (!string.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
            {
                lstOpaEnabledNclnddModels = BuildRealTimeUpdateOpaEnabledModel();
            }
            else if (CalledByProcessName == "Nominal Year End")
            {
                // At year end the records' distinct posting dates give the earliest date, which
                // becomes the start of the single model.
                List<DateTime> dateTimes = cnomlTransfers.Select(s => s.NominalLedgerPostingDate.Value).Distinct().ToList();
                // The calendar row for the nominal options period and year supplies the stock
                // status, the period start date and the description.
                var calendarDetail = TargetCompanyContext.NominalCalendarDetails.Where(x => x.PeriodNumber == NominalOptions.PeriodNumber && x.Year == NominalOptions.Year).FirstOrDefault();
                // The stock period must be open in the calendar, otherwise the year-end transfer
                // stops.
                if (calendarDetail.StockPeriodStatus != 0)
                {
                    throw new Exception("Stock is blocked for posting in calendar details.");
                }
                // The year-end model runs from the earliest pending posting date to the day before
                // the current period starts. Example: if the current period starts on the 1st, the
                // model ends on the last day of the previous month.
                var model = new OpaEnabledNclnddModel
                {
                    CurrentPeriod = NominalOptions.PeriodNumber,
                    CurrentYear = NominalOptions.Year,
                    IsPeriodBlocked = false,
                    PeriodStartDate = dateTimes.Min(),
                    PeriodEndDate = calendarDetail.PeriodStartDate.Value.AddDays(-1),
                    PeriodDescription = calendarDetail.PeriodDescription
                };
                lstOpaEnabledNclnddModels = new List<OpaEnabledNclnddModel>();
                lstOpaEnabledNclnddModels.Add(model);
            }
            else
            {
                List<DateTime> dateTimes = cnomlTransfers.Select(s => s.NominalLedgerPostingDate.Value).Distinct().ToList();
                // Outside year end and real-time update, one model is built per period that covers
                // the distinct posting dates, and models may be marked as blocked.
                lstOpaEnabledNclnddModels = BuildDistinctOpaEnabledNclnddModel(TargetCompanyContext.StockToNominalCompany, dateTimes, NominalTransferTypes.Stock, _doGenerateReport);
            }

            // An empty period list means no posting period could be built for the pending dates.
            if (lstOpaEnabledNclnddModels.Count > 0)
            {
                // This first pass only counts the records that fall in the periods, so the
                // progress bar has a maximum before any posting starts.
                int total_records_toProcess = 0;
                foreach (var model in lstOpaEnabledNclnddModels)
                {
                    List<StockNominalTransfer> localcnoml = new List<StockNominalTransfer>();
                    // Under real-time update the single model has no start date, so every record
                    // up to the period end is included.
                    if (!string.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
                    {
                        localcnoml = cnomlTransfers.Where(n => n.NominalLedgerPostingDate <= model.PeriodEndDate).OrderBy(o => o.NominalAccountCode).ThenBy(o => o.CostCentreCode).ToList();
                    }
                    else
                    {
                        // Records between the start and end dates inclusive are taken, sorted by
                        // account and then cost centre, which is the order
                        // BuildSummaryAccountModel depends on.
                        localcnoml = cnomlTransfers.Where(n => n.NominalLedgerPostingDate >= model.PeriodStartDate && n.NominalLedgerPostingDate <= model.PeriodEndDate).OrderBy(o => o.NominalAccountCode).ThenBy(o => o.CostCentreCode).ToList();
                    }

                    //get the total record counts that will be processed.
                    total_records_toProcess += localcnoml.Count;
                }

                //03/06/2025 : Resolve the OPERA SE-1185 
                if (total_records_toProcess < 1)
                {
                    // With nothing in any period, neither the report nor the print-queue record is
                    // produced. doSendToClient keeps the publisher's value.
                    _doGenerateReport = false;
                    doCreateZpool = false;
                }


                if (_doGenerateReport)
                {
                    // The pages of blocked periods are generated in a pass of their own, before
                    // any open period is posted or reported.
                    foreach (var model in lstOpaEnabledNclnddModels)
                    {
                        // Blocked periods are reported but never posted; the report shows the
                        // default journal number.
                        if (model.IsPeriodBlocked)
                        {
                            List<StockNominalTransfer> localcnoml = new List<StockNominalTransfer>();
                            if (!string.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
                            {
                                localcnoml = cnomlTransfers.Where(n => n.NominalLedgerPostingDate <= model.PeriodEndDate).OrderBy(o => o.NominalAccountCode).ThenBy(o => o.CostCentreCode).ToList();
                            }
                            else
                            {
                                localcnoml = cnomlTransfers.Where(n => n.NominalLedgerPostingDate >= model.PeriodStartDate && n.NominalLedgerPostingDate <= model.PeriodEndDate).OrderBy(o => o.NominalAccountCode).ThenBy(o => o.CostCentreCode).ToList();
                            }

                            // The report model for a blocked period is marked IsPeriodBlocked and
                            // carries the default journal number, because nothing is posted for
                            // it.
                            GenerateStockReportModel generateStockReportModel = new GenerateStockReportModel();
                            generateStockReportModel.StockReportRecords = localcnoml;
                            generateStockReportModel.FileName = reportFilePath;
                            generateStockReportModel.EndDate = model.PeriodEndDate.Value;
                            generateStockReportModel.InputBy = InputBy;
                            generateStockReportModel.IsPeriodBlocked = true;
                            generateStockReportModel.JournalNumber = DefaultJournalNumber;
                            generateStockReportModel.OpaInUse = OpaInUse;
                            generateStockReportModel.PeriodDescription = model.PeriodDescription;
                            generateStockReportModel.PeriodNumber = model.CurrentPeriod;
                            generateStockReportModel.PeriodYear = model.CurrentYear;
                            generateStockReportModel.ReportDesignName = ReportDesignName;
                            generateStockReportModel.ReportOnly = ReportOnly;
                            generateStockReportModel.StartDate = model.PeriodStartDate.Value;
                            generateStockReportModel.SystemContext = SystemContext;
                            generateStockReportModel.SystemDate = SystemDate;
                            generateStockReportModel.TargetCompanyContext = TargetCompanyContext;
                            generateStockReportModel.TransferImageSummary = NominalOptions.TransferImageSummary;

                            // Only the first report written to an existing file is flagged to
                            // overwrite it, so later periods are added to that same file.
                            if (serverReportOverwritten && !reportOverwriteSet)
                            {
                                generateStockReportModel.Overwrite = true;
                                reportOverwriteSet = true;
                            }

                            publishingManager.GenerateStockReport(generateStockReportModel);
                        }
                    }

                }

                // Bar2Max is the total counted across all periods. Bar2Current is counted from a
                // per-period counter, so it starts again at 1 in each period.
                ProcessProgressMessage.MessageText2 = "Processing Stock Transfer";
                ProcessProgressMessage.Bar2Current = 0;
                ProcessProgressMessage.Bar2Max = total_records_toProcess;
                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

                // Only open periods are posted.
                foreach (var model in lstOpaEnabledNclnddModels.Where(x => !x.IsPeriodBlocked))
                {
                    // The progress text names the period number and year being posted.
                    ProcessProgressMessage.MessageText2 = string.Format("Processing Stock Transfer ({0} / {1})", model.CurrentPeriod, model.CurrentYear);
                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

                    List<StockNominalTransfer> localcnoml = new List<StockNominalTransfer>();
                    if (!string.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
                    {
                        localcnoml = cnomlTransfers.Where(n => n.NominalLedgerPostingDate <= model.PeriodEndDate).OrderBy(o => o.NominalAccountCode).ThenBy(o => o.CostCentreCode).ToList();
                    }
                    else
                    {
                        localcnoml = cnomlTransfers.Where(n => n.NominalLedgerPostingDate >= model.PeriodStartDate && n.NominalLedgerPostingDate <= model.PeriodEndDate).OrderBy(o => o.NominalAccountCode).ThenBy(o => o.CostCentreCode).ToList();
                    }

                    // A period with no records takes no journal number, writes no memo and
                    // produces no report page.
                    if (localcnoml.Count > 0)
                    {
                        // The journal is dated on the system date unless the period being posted
                        // differs from the current nominal period.
                        DateTime transferDate = SystemDate;

                        //01/02/2017 #SONO-007348-C5.1
                        //If the period selected here does not match the
                        //current period in Nominal Ledger (i.e. when THZPOST.COMPANY has updated the
                        //period and posting year) then the Nominal Journal must contain the
                        //last day of the period selected here.
                        if (model.CurrentYear != NominalOptions.Year || model.CurrentPeriod != NominalOptions.PeriodNumber)
                        {
                            transferDate = model.PeriodEndDate.Value;
                        }

                        // Report-only runs keep the default journal number and post nothing; the
                        // report still uses it.
                        int journalId = DefaultJournalNumber;

                        if (!ReportOnly)
                        {
                            // A new journal number is taken per open period, so each period gets
                            // its own journal.
                            journalId = (int)GetNextJournalId(TargetCompanyContext.StockToNominalCompany, true);
                            // The journal number is recorded for the notification as soon as it is
                            // taken, before any line is posted to it.
                            _reportJournalsList.Add(journalId);

                            // The memo is saved right away, so each journal gets its memo before
                            // its lines are written.
                            UpdateNominalJournalMemo(journalId);

                            // The summary model is rebuilt for each period from that period's
                            // sorted records, so the IsPostedToNominal flags apply within one
                            // period only.
                            List<NominalSummaryAccountModel> summaryModel = BuildSummaryAccountModel(lstNominalAccountModel, localcnoml);

                            // These flags compare the posted period with the nominal options. The
                            // previous-period check compares the period number only, whatever the
                            // year.
                            bool postingToCurrentYear = (NominalOptions.Year == model.CurrentYear) ? true : false;
                            bool postingToCurrentPeriod = (NominalOptions.PeriodNumber == model.CurrentPeriod) ? true : false;
                            bool postingToPreviousPeriod = (NominalOptions.PeriodNumber > model.CurrentPeriod) ? true : false;

                            // The flag compares the model's year and period with the nominal
                            // options. It is passed down to every posting line and to
                            // GetPostingPeriod.
                            int periodPostingFlag = TransferUtil.GetOpaPostingPeriodFlag(model.CurrentYear, model.CurrentPeriod,
                                                                                        NominalOptions.Year, NominalOptions.PeriodNumber);

                            // The folder total, last stock type and source company start again for
                            // each period, so each period's journal balances on its own.
                            decimal folderTotal = 0;
                            string previousType = string.Empty;
                            string sourceCompany = string.Empty;
                            int total_processed_count = 0;

                            // Progress is sent every 500 records, and only when there are more
                            // than 100 records; smaller lists send no progress inside the loop.
                            decimal progressCountModulus = 0m;
                            if (localcnoml.Count > UpdateProgressMinCount)
                            {
                                progressCountModulus = UpdateProgressAfter;
                            }

                            // Each record adds its value to folderTotal; the balancing entry after
                            // the loop posts the negated total so the journal nets to zero.
                            foreach (StockNominalTransfer cnoml in localcnoml)
                            {
                                total_processed_count++;
                                ProcessProgressMessage.Bar2Current = total_processed_count;

                                // Fold invoice line
                                folderTotal += cnoml.Value;
                               
                                previousType = cnoml.StockType;
                                sourceCompany = cnoml.SourceCompany;

                                // ProcessStockTransfer posts the record's lines, or skips posting
                                // when a summary line already covers the record, and in both cases
                                // marks the record as transferred.
                                ProcessStockTransfer(cnoml, journalId, lstNominalAccountModel, transferDate, summaryModel, lstRedistributePercentage, accountingPostingModel, postingToCurrentYear, postingToCurrentPeriod, postingToPreviousPeriod, model.CurrentPeriod, model.CurrentYear, periodPostingFlag);


                                if (progressCountModulus > 0)
                                {
                                    // Progress is also sent on the last record so the bar finishes
                                    // at its maximum.
                                    if (total_processed_count % (int)progressCountModulus == 0 || (total_processed_count == localcnoml.Count))
                                    {
                                        //b.Update progress each batch lines
                                        DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                                    }
                                }
                            }

                            total_processed_count = 0;
                            // Stock Suspense last record
                            if (folderTotal != 0)
                            {
                                // Negating makes the balancing entry opposite in sign to the sum
                                // of the posted lines.
                                folderTotal = -folderTotal;

                                // The account type and sub type are looked up by account code
                                // alone, and the first matching row wins whatever its cost centre.
                                string accountSubType = lstNominalAccountModel.Where(a => a.AccountCode == NominalOptions.StockSuspenceLandedCostProfitLossAccountCode).Select(s => s.SubTypeCode).FirstOrDefault();
                                string accountType =  lstNominalAccountModel.Where(a => a.AccountCode == NominalOptions.StockSuspenceLandedCostProfitLossAccountCode).Select(s => s.TypeCode).FirstOrDefault();

                                // The posting id is an underscore followed by nine characters from
                                // DipUtil.GetUniqueString, so it is 10 characters long.
                                var postingId = string.Format("_{0}", DipUtil.GetUniqueString(9));
                                // The posting period comes from the same flag that the record
                                // lines were posted with.
                                var postToPeriod = TransferUtil.GetPostingPeriod(periodPostingFlag);

                                // A negative balancing value is posted as a credit.
                                bool isCreditAccount = Math.Sign(folderTotal) == -1;

                                // Example: lines of +120.00 and -20.00 give a folder total of
                                // 100.00, which is negated to -100.00 and posted as a credit to
                                // the suspense account.
                                NominalPostingModel nominalPostingModel = new NominalPostingModel();
                                nominalPostingModel.AccountCode = NominalOptions.StockSuspenceLandedCostProfitLossAccountCode;
                                nominalPostingModel.AccountSubTypeCode = accountSubType;
                                nominalPostingModel.AccountTypeCode = accountType;
                                nominalPostingModel.DistributeAccountTypeCode = accountType;
                                nominalPostingModel.DistributeAccountSubTypeCode = accountSubType;
                                nominalPostingModel.EntryDate = transferDate;
                                nominalPostingModel.InputBy = InputBy;
                                nominalPostingModel.IsCreditAccount = isCreditAccount;
                                nominalPostingModel.IsPostingToCurrentPeriod = postingToCurrentPeriod;
                                nominalPostingModel.IsPostingToCurrentYear = postingToCurrentYear;
                                nominalPostingModel.IsPostingToPreviousPeriod = postingToPreviousPeriod;
                                nominalPostingModel.JournalId = journalId;
                                // The balancing line takes the stock type of the last record
                                // processed in this period.
                                nominalPostingModel.LedgerTransactionType = previousType;
                                nominalPostingModel.OpaInUse = OpaInUse;
                                nominalPostingModel.PeriodPostFlag = periodPostingFlag;
                                nominalPostingModel.PostingId = postingId;
                                nominalPostingModel.PostToPeriod = postToPeriod;
                                // The source company is taken from the last record processed in
                                // the period.
                                nominalPostingModel.SourceCompany = sourceCompany;
                                nominalPostingModel.TransactionPeriod = model.CurrentPeriod;
                                nominalPostingModel.TransactionReference = TransferText;
                                nominalPostingModel.TransactionYear = model.CurrentYear;
                                nominalPostingModel.TransferType = "C"; //folder total
                                nominalPostingModel.TransferValue = folderTotal;
                                nominalPostingModel.CurrencyCode = string.Empty;

                                CreateNominalTransaction(TargetCompanyContext.StockToNominalCompany, nominalPostingModel);
                            }
                        }

                        // The open-period report is also produced in report-only runs, in which
                        // case it carries the default journal number.
                        if (_doGenerateReport)
                        {
                            GenerateStockReportModel generateStockReportModel = new GenerateStockReportModel();
                            generateStockReportModel.StockReportRecords = localcnoml;
                            generateStockReportModel.FileName = reportFilePath;
                            generateStockReportModel.EndDate = model.PeriodEndDate.Value;
                            generateStockReportModel.InputBy = InputBy;
                            generateStockReportModel.IsPeriodBlocked = false;
                            generateStockReportModel.JournalNumber = journalId;
                            generateStockReportModel.OpaInUse = OpaInUse;
                            generateStockReportModel.PeriodDescription = model.PeriodDescription;
                            generateStockReportModel.PeriodNumber = model.CurrentPeriod;
                            generateStockReportModel.PeriodYear = model.CurrentYear;
                            generateStockReportModel.ReportDesignName = ReportDesignName;
                            generateStockReportModel.ReportOnly = ReportOnly;
                            // The real-time model has no start date, so the report falls back to
                            // the start of the current nominal period.
                            generateStockReportModel.StartDate = model.PeriodStartDate ?? NominalCurrentPeriodModel.PeriodStartDate.Value;
                            generateStockReportModel.SystemContext = SystemContext;
                            generateStockReportModel.SystemDate = SystemDate;
                            generateStockReportModel.TargetCompanyContext = TargetCompanyContext;
                            generateStockReportModel.TransferImageSummary = NominalOptions.TransferImageSummary;

                            if (serverReportOverwritten && !reportOverwriteSet)
                            {
                                generateStockReportModel.Overwrite = true;
                                reportOverwriteSet = true;
                            }

                            var reportCreated = publishingManager.GenerateStockReport(generateStockReportModel);
                            // The report name is read after each generation, so the notification
                            // names the file as it stood after the last period.
                            _reportNameForNotification = publishingManager.ReportFileName;
                            // A failed report cancels both the print-queue record and the send to
                            // the client for the whole run.
                            if (!reportCreated)
                            {
                                doCreateZpool = false;
                                doSendToClient = false;
                            }
                        }

                    }
                }

                // The print-queue record is created once, after every period, and is given whether
                // an existing file was overwritten.
                if (doCreateZpool)
                {
                    publishingManager.CreateZpoolRecord(TargetCompanyContext.StockToNominalCompany, serverReportOverwritten);
                }

                if (doSendToClient)
                {
                    publishingManager.SendReportToClient();
                }
            }
            else
            {
                string sMessage = "No Transfer details found";
                ProcessResult.MessageText = sMessage;
            }
            LogTrace("Finished ProcessOpaEnabled().");
        }

        protected virtual void ProcessOpaDisabled(List<StockNominalTransfer> cnomlTransfers, List<NominalAccountModel> lstNominalAccountModel, List<NominalAccountModel> lstRedistributePercentage)
        {
            LogTrace("Starting ProcessOpaDisabled().");

            // The publishing setup here matches ProcessOpaEnabled: the flags are read once and the
            // file's existence is checked before any write.
            var publishingManager = GetPublisherManager();
            publishingManager.SetupPublisher();

            _doGenerateReport = publishingManager.DoGenerateReport;
            bool doCreateZpool = publishingManager.DoCreateZpool;
            bool doSendToClient = publishingManager.DoSendToClient;
            var reportFilePath = publishingManager.ReportFileNameWithPath;
            var reportFileName = publishingManager.ReportFileName;
            bool serverReportOverwritten = false;
            bool reportOverwriteSet = false;

            if (_doGenerateReport)
            {
                serverReportOverwritten = publishingManager.ReportFileExists(reportFilePath);
            }

            // Without OPA every record posts into the current nominal period and year.
            if (CalledByProcessName == "Nominal Year End")
            {
                // At year end only movements dated before the current period start are posted;
                // otherwise everything up to the current period end is posted.
                cnomlTransfers = cnomlTransfers.Where(cx => cx.StockTranDate <= NominalCurrentPeriodModel.PeriodStartDate.Value.AddDays(-1)).OrderBy(a => a.NominalAccountCode)
                                                                                                                        .ThenBy(c => c.CostCentreCode).ToList();
            }
            else
            {
                // Records are filtered on StockTranDate, not on the posting date, and sorted by
                // account and cost centre for the summary grouping.
                cnomlTransfers = cnomlTransfers.Where(cx => cx.StockTranDate <= NominalCurrentPeriodModel.PeriodEndDate).OrderBy(a => a.NominalAccountCode)
                                                                                                                    .ThenBy(c => c.CostCentreCode).ToList();
            }
            //03/06/2025 : Resolve the OPERA SE-1185 
            if (cnomlTransfers.Count > 0)
            {
                // The journal is dated on the system date, which DoValidations requires to fall in
                // the current nominal period on direct runs.
                DateTime transferDate = SystemDate;
                int journalId = DefaultJournalNumber;

                if (!ReportOnly)
                {
                    // A single journal number covers every record in this path.
                    journalId = (int)GetNextJournalId(TargetCompanyContext.StockToNominalCompany, true);
                    _reportJournalsList.Add(journalId);

                    UpdateNominalJournalMemo(journalId);

                    // The summary model is built from the whole filtered list, so every summary
                    // group is posted once in the single journal.
                    List<NominalSummaryAccountModel> summaryModel = BuildSummaryAccountModel(lstNominalAccountModel, cnomlTransfers);
                    // Unlike the per-period path, the posting id list here is local to this one
                    // journal.
                    List<AccountCostCentrePostingModel> lstAccountingPosting = new List<Models.AccountCostCentrePostingModel>();

                    decimal folderTotal = 0;
                    string previousType = string.Empty;
                    string sourceCompany = string.Empty;

                    // Without OPA the posting always targets the current period of the current
                    // year.
                    bool postingToCurrentYear = true;
                    bool postingToCurrentPeriod = true;
                    bool postingToPreviousPeriod = false;

                    //Update the progress
                    ProcessProgressMessage.MessageText2 = "Processing Stock Transfer";
                    ProcessProgressMessage.Bar2Current = 0;
                    // The bar maximum is the filtered record count, so with a single journal the
                    // bar runs to its maximum once.
                    ProcessProgressMessage.Bar2Max = cnomlTransfers.Count;
                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

                    int total_record_processed = 0;
                    decimal progressCountModulus = 0m;
                    if (cnomlTransfers.Count > UpdateProgressMinCount)
                    {
                        progressCountModulus = UpdateProgressAfter;
                    }

                    foreach (StockNominalTransfer cnoml in cnomlTransfers)
                    {
                        total_record_processed++;
                        ProcessProgressMessage.Bar2Current = total_record_processed;
                        folderTotal += cnoml.Value;
                        previousType = cnoml.StockType;
                        sourceCompany = cnoml.SourceCompany;

                        // The period and year come from the nominal options. periodPostingFlag
                        // keeps its default of 0, and OpaInUse is false here, so the posting
                        // period flag is also 0.
                        ProcessStockTransfer(cnoml, journalId, lstNominalAccountModel, transferDate, summaryModel, lstRedistributePercentage, lstAccountingPosting, postingToCurrentYear, postingToCurrentPeriod, postingToPreviousPeriod, periodToUse: NominalOptions.PeriodNumber, yearToUse: NominalOptions.Year);

                        if (progressCountModulus > 0)
                        {
                            if (total_record_processed % (int)progressCountModulus == 0 || (total_record_processed == cnomlTransfers.Count))
                            {
                                //b.Update progress each batch lines
                                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                            }
                        }

                        // On the last record, if it sits on a summary account, the balancing line
                        // takes the post type of the first detail line of that summary group.
                        if (total_record_processed == cnomlTransfers.Count)
                        {
                           if (IsSummaryAccount(cnoml.NominalAccountCode, cnoml.CostCentreCode, lstNominalAccountModel))
                           {
                                // The group always exists here, because IsSummaryAccount returned
                                // true for this record and the summary model was built from the
                                // same list with the same test.
                                previousType = summaryModel.Where(s => s.AccountCode == cnoml.NominalAccountCode && s.CostCentreCode == cnoml.CostCentreCode ).FirstOrDefault().NominalDetailModels.First().PostType;
                           }
                        }
                    }
                    total_record_processed = 0;

                    // Stock Suspense last record
                    if (folderTotal != 0)
                    {
                        // The negated folder total balances the journal on the landed-cost profit
                        // and loss suspense account; a zero total needs no balancing line.
                        folderTotal = -folderTotal;
                        // As in the per-period path, the type and sub type come from the first
                        // account row with the suspense account code.
                        string accountSubType = lstNominalAccountModel.Where(a => a.AccountCode == NominalOptions.StockSuspenceLandedCostProfitLossAccountCode).Select(s => s.SubTypeCode).FirstOrDefault();
                        string accountType = lstNominalAccountModel.Where(a => a.AccountCode == NominalOptions.StockSuspenceLandedCostProfitLossAccountCode).Select(s => s.TypeCode).FirstOrDefault();

                        var postingId = string.Format("_{0}", DipUtil.GetUniqueString(9));

                        // A negative total after negation is posted as a credit. Example: a folder
                        // total of 50.00 becomes -50.00 and is a credit.
                        bool isCreditAccount = Math.Sign(folderTotal) == -1;

                        NominalPostingModel nominalPostingModel = new NominalPostingModel();
                        nominalPostingModel.AccountCode = NominalOptions.StockSuspenceLandedCostProfitLossAccountCode;
                        nominalPostingModel.AccountSubTypeCode = accountSubType;
                        nominalPostingModel.AccountTypeCode = accountType;
                        nominalPostingModel.DistributeAccountTypeCode = accountType;
                        nominalPostingModel.DistributeAccountSubTypeCode = accountSubType;
                        nominalPostingModel.EntryDate = transferDate;
                        nominalPostingModel.InputBy = InputBy;
                        nominalPostingModel.IsCreditAccount = isCreditAccount;
                        nominalPostingModel.IsPostingToCurrentPeriod = postingToCurrentPeriod;
                        nominalPostingModel.IsPostingToCurrentYear = postingToCurrentYear;
                        nominalPostingModel.IsPostingToPreviousPeriod = postingToPreviousPeriod;
                        nominalPostingModel.JournalId = journalId;
                        nominalPostingModel.LedgerTransactionType = previousType;
                        nominalPostingModel.OpaInUse = OpaInUse;
                        // PeriodPostFlag and PostToPeriod are not set on this model, unlike the
                        // balancing line in ProcessOpaEnabled.
                        nominalPostingModel.PostingId = postingId;
                        nominalPostingModel.SourceCompany = sourceCompany;
                        nominalPostingModel.TransactionPeriod = NominalOptions.PeriodNumber;
                        nominalPostingModel.TransactionReference = TransferText;
                        nominalPostingModel.TransactionYear = NominalOptions.Year;
                        nominalPostingModel.TransferType = "C"; //folder total
                        nominalPostingModel.TransferValue = folderTotal;
                        nominalPostingModel.CurrencyCode = string.Empty;

                        CreateNominalTransaction(TargetCompanyContext.StockToNominalCompany, nominalPostingModel);
                    }
                }

                // The report is produced even for report-only runs, in which case it carries the
                // default journal number.
                if (_doGenerateReport)
                {
                    GenerateStockReportModel generateStockReportModel = new GenerateStockReportModel();
                    generateStockReportModel.StockReportRecords = cnomlTransfers;
                    generateStockReportModel.FileName = reportFilePath;
                    // The report covers the current nominal period from its start date to its end
                    // date, with no period description.
                    generateStockReportModel.EndDate = NominalCurrentPeriodModel.PeriodEndDate.Value;
                    generateStockReportModel.InputBy = InputBy;
                    generateStockReportModel.IsPeriodBlocked = false;
                    generateStockReportModel.JournalNumber = journalId;
                    generateStockReportModel.OpaInUse = OpaInUse;
                    generateStockReportModel.PeriodDescription = string.Empty;
                    generateStockReportModel.PeriodNumber = NominalOptions.PeriodNumber;
                    generateStockReportModel.PeriodYear = NominalOptions.Year;
                    generateStockReportModel.ReportDesignName = ReportDesignName;
                    generateStockReportModel.ReportOnly = ReportOnly;
                    generateStockReportModel.StartDate = NominalCurrentPeriodModel.PeriodStartDate.Value;
                    generateStockReportModel.SystemContext = SystemContext;
                    generateStockReportModel.SystemDate = SystemDate;
                    generateStockReportModel.TargetCompanyContext = TargetCompanyContext;
                    generateStockReportModel.TransferImageSummary = NominalOptions.TransferImageSummary;

                    if (serverReportOverwritten && !reportOverwriteSet)
                    {
                        generateStockReportModel.Overwrite = true;
                        reportOverwriteSet = true;
                    }

                    var reportCreated = publishingManager.GenerateStockReport(generateStockReportModel);
                    _reportNameForNotification = publishingManager.ReportFileName;
                    // The print-queue record and the client copy are produced only when the report
                    // was created.
                    if (reportCreated && doCreateZpool)
                    {
                        publishingManager.CreateZpoolRecord(TargetCompanyContext.StockToNominalCompany, serverReportOverwritten);
                    }
                    if (reportCreated && doSendToClient)
                    {
                        publishingManager.SendReportToClient();
                    }
                }
            }
            else
            {
                string sMessage = "No Transfer details found";
                ProcessResult.MessageText = sMessage;
            }
            LogTrace("Finished ProcessOpaDisabled().");
        }

        /// <summary>
        /// Builds one summary group per account and cost centre pair, keeping each record as a
        /// detail line and a running total.
        /// </summary>
        protected virtual List<NominalSummaryAccountModel> BuildSummaryAccountModel(List<NominalAccountModel> lstNominalAccountModel, List<StockNominalTransfer> cnomlRecordsList)
        {
            List<NominalSummaryAccountModel> nominalSummaryAccountModels = new List<NominalSummaryAccountModel>();
            // The group key joins the account code and the cost centre. Example: account "4000"
            // with cost centre "AB" gives "4000AB".
            string nominalSummaryAccountModelKey = string.Empty;
            foreach (var cnoml in cnomlRecordsList)
            {
                // Only summary accounts are grouped; records on other accounts are posted line by
                // line.
                if (IsSummaryAccount(cnoml.NominalAccountCode, cnoml.CostCentreCode, lstNominalAccountModel))
                {
                    // Grouping relies on the list being sorted by account then cost centre; a new
                    // group starts whenever the key changes, so unsorted input would create
                    // duplicate groups for the same key.
                    if (nominalSummaryAccountModelKey != string.Format("{0}{1}", cnoml.NominalAccountCode, cnoml.CostCentreCode))
                    {
                        nominalSummaryAccountModelKey = string.Format("{0}{1}", cnoml.NominalAccountCode, cnoml.CostCentreCode);
                        NominalSummaryAccountModel nominalSummaryAccountModel = new NominalSummaryAccountModel();
                        nominalSummaryAccountModel.NominalDetailModels = new List<NominalDetailModel>();

                        NominalDetailModel nominalDetailModel = new NominalDetailModel();
                        nominalDetailModel.AccountCode = cnoml.NominalAccountCode;
                        nominalDetailModel.CostCentreCode = cnoml.CostCentreCode;
                        nominalDetailModel.TransferValue = cnoml.Value;
                        // The detail's Comment takes the record's Reference, and its
                        // TransactionReference takes the record's Comment.
                        nominalDetailModel.Comment = cnoml.Reference;
                        nominalDetailModel.ItemDesc = cnoml.ItemDescription;
                        nominalDetailModel.TransactionReference = cnoml.Comment;
                        nominalDetailModel.PostType = cnoml.StockType;
                        // The foreign fields are zeroed and the currency code is blank.
                        // HandleSummaryAccounts therefore skips its exchange-rate branch for these
                        // details.
                        nominalDetailModel.TransferForeignValue = 0;
                        nominalDetailModel.ExchangeRate = 0;
                        nominalDetailModel.FcDecimalPlaces = 0;
                        nominalDetailModel.FcMultiply = false;
                        nominalDetailModel.TransferForeignValue = 0;
                        nominalDetailModel.CurrencyCode = string.Empty;

                        nominalSummaryAccountModel.NominalDetailModels.Add(nominalDetailModel);

                        nominalSummaryAccountModel.AccountCode = cnoml.NominalAccountCode;
                        nominalSummaryAccountModel.CostCentreCode = cnoml.CostCentreCode;
                        nominalSummaryAccountModel.IsPostedToNominal = false;
                        // The group total starts at the first record's value, and later records in
                        // the same group add to it.
                        nominalSummaryAccountModel.TotalValue = cnoml.Value;

                        nominalSummaryAccountModels.Add(nominalSummaryAccountModel);
                    }
                    else
                    {
                        // The group for this key was added on an earlier pass; FirstOrDefault
                        // finds it because the key only repeats for consecutive records.
                        NominalSummaryAccountModel nominalSummaryAccountModel = nominalSummaryAccountModels.Where(n => n.AccountCode == cnoml.NominalAccountCode && n.CostCentreCode == cnoml.CostCentreCode).FirstOrDefault();
                        // The foreign total stays at zero, consistent with the zeroed foreign
                        // values on each detail.
                        nominalSummaryAccountModel.TotalValue  += cnoml.Value;
                        nominalSummaryAccountModel.TotalForeignValue = 0;

                        NominalDetailModel nominalDetailModel = new NominalDetailModel();
                        nominalDetailModel.AccountCode = cnoml.NominalAccountCode;
                        nominalDetailModel.CostCentreCode = cnoml.CostCentreCode;
                        nominalDetailModel.TransferValue = cnoml.Value;
                        nominalDetailModel.Comment = cnoml.Reference;
                        nominalDetailModel.ItemDesc = cnoml.ItemDescription;
                        nominalDetailModel.TransactionReference = cnoml.Comment;
                        nominalDetailModel.PostType = cnoml.StockType;
                        nominalDetailModel.TransferForeignValue = 0;
                        nominalDetailModel.ExchangeRate = 0;
                        nominalDetailModel.FcDecimalPlaces = 0;
                        nominalDetailModel.FcMultiply = false;
                        nominalDetailModel.TransferForeignValue = 0;
                        nominalDetailModel.CurrencyCode = string.Empty;

                        nominalSummaryAccountModel.NominalDetailModels.Add(nominalDetailModel);
                    }                  
                }
            }

            return nominalSummaryAccountModels;
        }

        /// <summary>
        /// Builds the single model used under real-time update: the current period and year with an
        /// end date and no start date. That is why the record filters include every record up to
        /// the period end.
        /// </summary>
        protected virtual List<OpaEnabledNclnddModel> BuildRealTimeUpdateOpaEnabledModel()
        {
            LogTrace("Starting BuildRealTimeUpdateOpaEnabledModel().");
            List<OpaEnabledNclnddModel> lstOpaEnabledNclnddModels = new List<OpaEnabledNclnddModel>();

            OpaEnabledNclnddModel model = new OpaEnabledNclnddModel
            {
                CurrentPeriod = NominalCurrentPeriodModel.CurrentPeriod,
                CurrentYear = NominalCurrentPeriodModel.CurrentYear,
                PeriodEndDate = NominalCurrentPeriodModel.PeriodEndDate
            };

            lstOpaEnabledNclnddModels.Add(model);
            LogTrace("Finished BuildRealTimeUpdateOpaEnabledModel().");
            return lstOpaEnabledNclnddModels;

        }

        /// <summary>
        /// Writes the detail lines behind a summary posting through CreateNominalTransactionDetail.
        /// A redistribution account gets one line per detail item and matching cost-centre row; any
        /// other account gets one line per detail item. ProcessStockTransfer calls it only for the
        /// first record of a summary group, inside that record's transaction scope.
        /// </summary>
        protected virtual void HandleSummaryAccounts(NominalSummaryAccountModel summaryAccount, bool isRedistributeAccount,
                                                    List<NominalAccountModel> redisAccount, List<AccountCostCentrePostingModel> lstAccountingPosting, string account,
                                                     string nominalDept, string nominalProject, DateTime transferDate, string accountSubType, string accountType,
                                                    string sourceCompany, decimal period, decimal year, int journalId, int periodPost, string postingId)
        {
            LogTrace("Starting HandleSummaryAccounts().");

            if (isRedistributeAccount)
            {
                // k numbers the detail lines by detail item, not by distribution line, so all
                // cost-centre lines of one item share a line number.
                int k = 1;
                foreach (var item in summaryAccount.NominalDetailModels)
                {
                   foreach (var nominalDistAccount in redisAccount)
                   {
                        if (item.AccountCode == nominalDistAccount.AccountCode)
                        {
                            // The posting id is looked up by account, cost centre, period and year
                            // in the shared list, so the summary detail lines and the later
                            // redistribution lines of the same cost centre share one id.
                            var accountPosting = lstAccountingPosting.Where(x => x.AccountCode == nominalDistAccount.AccountCode && x.CostCentre == nominalDistAccount.CostCentreCode && x.Period == period && x.Year == year).FirstOrDefault();
                            if (accountPosting != null)
                            {
                                // In this branch the postingId parameter is replaced, so the empty
                                // string that ProcessStockTransfer passes in is never used.
                                postingId = accountPosting.PostingId;
                            }
                            else
                            {
                                postingId = string.Format("_{0}", DipUtil.GetUniqueString(9));
                                accountPosting = new AccountCostCentrePostingModel();
                                accountPosting.AccountCode = nominalDistAccount.AccountCode;
                                accountPosting.CostCentre = nominalDistAccount.CostCentreCode;
                                accountPosting.Period = period;
                                accountPosting.Year = year;
                                accountPosting.PostingId = postingId;
                                lstAccountingPosting.Add(accountPosting);
                            }
                            // Each detail value is split by its cost-centre percentage and rounded
                            // to 2 places. Unlike the main posting, no remainder is carried to the
                            // last line here.
                            decimal distributeTransferValue = Math.Round(item.TransferValue * nominalDistAccount.Percentage / 100, 2, MidpointRounding.AwayFromZero);
                            decimal distributeTransferForeignValue = Math.Round(item.TransferForeignValue * nominalDistAccount.Percentage / 100, 2, MidpointRounding.AwayFromZero);

                            // The reference is cut to 33 characters and tagged "*Dist*".
                            var reference = string.Format("{0} {1}", item.TransactionReference.TakeLeft(33), "*Dist*");

                            decimal exchangeRate = 0;
                            decimal foreignValue = 0;
                            decimal fcDecimalPlaces = 0;
                            bool fcMultiply = false;

                            // The exchange rate is derived only when the detail line carries a
                            // currency code; a blank code leaves rate and foreign value at zero.
                            if (item.CurrencyCode.Trim() != string.Empty)
                            {
                                fcDecimalPlaces = item.FcDecimalPlaces;
                                fcMultiply = item.FcMultiply;

                                // The house value is scaled by 100. Example: 12.34 becomes 1234,
                                // which is passed with the rescaled foreign value to
                                // CurrencyHandler.sqg_emufunc_n with action EX.
                                decimal rateValue = distributeTransferValue * 100m;

                                // The foreign value is rescaled to 2 decimals before the rate is
                                // worked out. Example: with 3 currency decimals the value is
                                // multiplied by 10^-1.
                                decimal exchRate = distributeTransferForeignValue * (decimal)Math.Pow(10, (double)(2 - (int)item.FcDecimalPlaces));
                                exchangeRate = CurrencyHandler.sqg_emufunc_n(null, CurrencyHandlerAction.EX, rateValue, exchRate, "");

                                foreignValue = distributeTransferForeignValue;
                            }

                            // The foreign value is passed negated, and the line is written with
                            // transfer type "C" under the current InputBy.
                            CreateNominalTransactionDetail(TargetCompanyContext.StockToNominalCompany, period, year, periodPost, journalId, k,
                                                           account, nominalDistAccount.CostCentreCode, item.PostType, distributeTransferValue,
                                                                reference, item.Comment, item.CurrencyCode, -foreignValue, exchangeRate, fcMultiply, fcDecimalPlaces, sourceCompany,
                                                                nominalProject, nominalDept, postingId, transferDate,
                                                                accountSubType, accountType, string.Empty, "C", InputBy, false, false, 
                                                                false, 0, 0, false, string.Empty, false, false);
                        }
                    }
                   // k advances once per detail item, after all of its distribution rows have been
                   // written.
                   k++;
                }
            }
            else
            {
                int line = 1;
                foreach (var item in summaryAccount.NominalDetailModels)
                {
                    // Each detail line gets its own line number starting at 1 and shares the
                    // posting id passed in by ProcessStockTransfer with the summary posting.
                    CreateNominalTransactionDetail(TargetCompanyContext.StockToNominalCompany, period, year, periodPost, journalId, line,
                                                   account, item.CostCentreCode, item.PostType, item.TransferValue,
                                                        item.TransactionReference, item.Comment, item.CurrencyCode,
                                                        -item.ForeignValue, //csno:TEcntP.ntFgn
                                                        item.ExchangeRate, //csno:TEcntP.nxrRate
                                                        item.FcMultiply, item.FcDecimalPlaces, sourceCompany,
                                                        nominalProject, nominalDept, postingId, transferDate,
                                                        accountSubType, accountType, string.Empty, "C", InputBy, false, false,
                                                        false, 0, 0, false, string.Empty, false, false);
                    line++;
                }
            }
            LogTrace("Finished HandleSummaryAccounts().");
        }

        /// <summary>
        /// Process the stock transfer record
        /// </summary>
        /// <param name="cnoml">Cnomtran to be processed</param>
        /// <param name="journalId">Journal ID to be used</param>
        /// <param name="lstNominalAccountModel">List GL account</param>
        /// <param name="lstRedistributePercentage">List distribution account</param>
        /// <param name="transferDate">Posting date to be used</param>
        /// <param name="postingToCurrentYear">Nominal transaction posting current year indicator</param>
        /// <param name="postingToCurrentPeriod">Nominal transaction posting current period indicator</param>
        /// <param name="postingToPreviousPeriod">Nominal transaction posting previous period indicator</param>
        /// <param name="periodToUse">Current period</param>
        /// <param name="yearToUse">Current year</param>
        /// <param name="periodPostingFlag">Period posting to opa</param>
        protected virtual void ProcessStockTransfer(StockNominalTransfer cnoml, int journalId, List<NominalAccountModel> lstNominalAccountModel,
                                                     DateTime transferDate, List<NominalSummaryAccountModel> summaryModel, List<NominalAccountModel> lstRedistributePercentage,
                                                     List<AccountCostCentrePostingModel> lstAccountingPosting,
                                                     bool postingToCurrentYear, bool postingToCurrentPeriod, bool postingToPreviousPeriod,
                                                     decimal periodToUse, decimal yearToUse, int periodPostingFlag = 0)
        {
            LogTrace("Starting ProcessStockTransfer().");

            // Both values are replaced by CheckAccountExists through its out parameters.
            string account = string.Empty;
            string accountCostCentre = string.Empty;

            // An account and cost centre pair not found in the account list is replaced by a stock
            // suspense account with a blank cost centre.
            CheckAccountExists(cnoml.NominalAccountCode, cnoml.CostCentreCode, cnoml.MovementType, lstNominalAccountModel, NominalOptions, out account, out accountCostCentre);

            // The posting period flag is derived only when OpaInUse is set; otherwise it stays 0.
            int postingPeriodFlag = 0;
            if (OpaInUse)
            {
                postingPeriodFlag = TransferUtil.GetPostingPeriod(periodPostingFlag);
            }

            //Get transfer value we already converted to house currency
            decimal transferValue = cnoml.Value;
            bool isProcessed = false;

            // The type lookup uses the account after any suspense substitution. A substituted
            // account has a blank cost centre, so it matches only an account row with a blank cost
            // centre.
            string accountSubType = lstNominalAccountModel.Where(a => a.AccountCode == account && a.CostCentreCode == accountCostCentre).Select(s => s.SubTypeCode).FirstOrDefault();
            string accountType = lstNominalAccountModel.Where(a => a.AccountCode == account && a.CostCentreCode == accountCostCentre).Select(s => s.TypeCode).FirstOrDefault();

            // The comment is trimmed and padded to 50 characters.
            string comment = cnoml.Comment.Trim().PadRight(50); //#SONO-007348
            // The nominal reference starts as the record's Reference. It is later replaced by
            // TransferText on a first summary line outside real-time update.
            string nominalComment = cnoml.Reference;
            // Real-time references are cut to 45 characters so the " (RT)" suffix still fits.
            if (!string.IsNullOrEmpty(CalledByProcessName) && RealTimeUpdateInUse)
            {
                nominalComment = nominalComment.TakeLeft(45) + RealTimeText;
            }

            string itemDescription = cnoml.ItemDescription;
           
            // The currency code stays empty, because the transfer values are already in house
            // currency.
            string currencyCode = string.Empty;

            // The summary lookup uses the account and cost centre after substitution, while
            // BuildSummaryAccountModel grouped records by their own codes.
            NominalSummaryAccountModel summaryAccount = summaryModel.Where(n => n.AccountCode == account && n.CostCentreCode == accountCostCentre).FirstOrDefault();

            bool isRedistributeAccount = IsRedistributeAccount(account, lstRedistributePercentage);

            // A summary account posts its whole TotalValue once, on the first record seen for that
            // account and cost centre; every later record for it is only marked as transferred
            // against the journal.
            if (summaryAccount != null)
            {
                if (!summaryAccount.IsPostedToNominal)
                {
                    // The summary total replaces this record's own value, so the posted line
                    // carries the sum of every record folded into the summary model.
                    transferValue = summaryAccount.TotalValue;

                    // Outside real-time update the summary line loses the per-record comment and
                    // uses the transfer text as its reference, because it stands for many records.
                    if (!RealTimeUpdateInUse)
                    {
                        comment = string.Empty;
                        nominalComment = TransferText;
                    }

                    // The item description is cleared on the summary line, because that line
                    // stands for several items.
                    itemDescription = string.Empty;
                    summaryAccount.IsPostedToNominal = true;
                }
                else
                {
                    // This record's value is already inside the summary line posted earlier, so it
                    // must not be posted again.
                    UpdateNominalDone(cnoml.RecordId, journalId);
                    isProcessed = true;
                }
            }

            if (!isProcessed)
            {
                //#SONO-007348-C5.1
                //TransactionScope to try and prevent deadlocks on Linux
                using (TransactionScope ts = CreateTransactionScope(new TimeSpan(0, 1000, 0)))
                {
                    // A redistribution account spreads the value over its cost-centre percentages
                    // instead of posting to a single cost centre.
                    if (isRedistributeAccount)
                    {
                        // The distribution rows for this account give the cost centres and
                        // percentages the value is split across.
                        var redistList = lstRedistributePercentage.Where(r => r.AccountCode == account ).ToList();

                        if (summaryAccount != null)
                        {
                            // For a summary redistribution account the detail lines are written
                            // first, then the summary value is split over the cost centres below.
                            HandleSummaryAccounts(summaryAccount, isRedistributeAccount, redistList, lstAccountingPosting, account, cnoml.NominalDepartmentCode,
                                                cnoml.NominalProjectCode, transferDate, accountSubType, accountType,
                                                cnoml.SourceCompany, periodToUse, yearToUse, journalId, postingPeriodFlag, string.Empty);
                        }
                        // folderCount counts the rows processed so far, so that the last row can
                        // be recognised and given the remainder.
                        int folderCount = 0;
                        decimal folderTotalForRedist = 0;
                        foreach (var item in redistList)
                        {
                            if (item.AccountCode == account)
                            {
                                folderCount++;

                                var postingId = string.Empty;
                                // Lines for the same account, cost centre, period and year share
                                // one posting id across records in the run.
                                var accountPosting = lstAccountingPosting.Where(x => x.AccountCode == item.AccountCode && x.CostCentre == item.CostCentreCode && x.Period == periodToUse && x.Year == yearToUse).FirstOrDefault();
                                if (accountPosting != null)
                                {
                                    postingId = accountPosting.PostingId;
                                }
                                else
                                {
                                    postingId = string.Format("_{0}", DipUtil.GetUniqueString(9));
                                    accountPosting = new AccountCostCentrePostingModel();
                                    accountPosting.AccountCode = item.AccountCode;
                                    accountPosting.CostCentre = item.CostCentreCode;
                                    accountPosting.Period = periodToUse;
                                    accountPosting.Year = yearToUse;
                                    accountPosting.PostingId = postingId;
                                    lstAccountingPosting.Add(accountPosting);
                                }
                               
                                //case.TTBWO - Transfer cost code to TEXXOL.TOOLREF
                                string nominalReference = new string(' ', 10);

                                // Each share is rounded to 2 places with midpoint away from zero.
                                // Example: 10.005 rounds to 10.01 and -10.005 to -10.01.
                                decimal distributeTransferValue = Math.Round(transferValue * item.Percentage / 100, 2, MidpointRounding.AwayFromZero);

                                // The reference is cut to 33 characters and tagged "*Dist*", then
                                // padded to 50.
                                string tranRef = string.Format("{0} {1}", nominalComment.TakeLeft(33).Trim(), "*Dist*").PadRight(50);

                                // Foreign values stay at zero, because the stock value is already
                                // in house currency.
                                decimal exchangeRate = 0;
                                decimal foreignValue = 0;
                                int foreignCurrencyDecimals = 0;
                                bool foreignCurrencyMultiply = false;
                                // A negative share is posted as a credit.
                                bool isCreditAccount = Math.Sign(distributeTransferValue) == -1;
                                bool isForeignCurrencyAccountCode = false;
                                bool isForeignCreditAccount = false;

                                // The last distribution line takes the remainder so the lines add up to the full value
                                if (folderCount != redistList.Count)
                                {
                                    // Every line except the last adds its rounded share to the
                                    // running total that the last line subtracts from.
                                    folderTotalForRedist += distributeTransferValue;
                                }
                                else
                                {
                                    // The last distribution line takes the remainder instead of
                                    // its rounded share, so the lines always sum to the full
                                    // transfer value. Example: 100.00 split 33.33% three ways
                                    // gives 33.33 and 33.33, then 100.00 - 66.66 = 33.34 on the
                                    // last line.
                                    distributeTransferValue = transferValue - folderTotalForRedist;
                                }

                                NominalPostingModel nominalPostingModel = new NominalPostingModel();
                                nominalPostingModel.AccountCode = account;
                                // The type and sub type come from the distribution row, while the
                                // distribute type fields carry the posting account's own type.
                                nominalPostingModel.AccountSubTypeCode = item.SubTypeCode;
                                nominalPostingModel.AccountTypeCode = item.TypeCode;
                                nominalPostingModel.Comment = comment;
                                nominalPostingModel.CostCentreCode = item.CostCentreCode;
                                nominalPostingModel.CurrencyCode = currencyCode;
                                nominalPostingModel.DistributeAccountTypeCode = accountType;
                                nominalPostingModel.DistributeAccountSubTypeCode = accountSubType;
                                nominalPostingModel.EntryDate = transferDate;
                                nominalPostingModel.ExchangeRate = exchangeRate;
                                nominalPostingModel.ForeignCurrencyDecimals = foreignCurrencyDecimals;
                                nominalPostingModel.ForeignCurrencyMultiply = foreignCurrencyMultiply;
                                nominalPostingModel.ForeignValue = foreignValue;
                                nominalPostingModel.InputBy = InputBy;
                                nominalPostingModel.IsCreditAccount = isCreditAccount;
                                nominalPostingModel.IsForeignCreditAccount = isForeignCreditAccount;
                                nominalPostingModel.IsForeignCurrency = isForeignCurrencyAccountCode;
                                nominalPostingModel.IsPostingToCurrentPeriod = postingToCurrentPeriod;
                                nominalPostingModel.IsPostingToCurrentYear = postingToCurrentYear;
                                nominalPostingModel.IsPostingToPreviousPeriod = postingToPreviousPeriod;
                                nominalPostingModel.IsRedistribute = isRedistributeAccount;
                                nominalPostingModel.JournalId = journalId;
                                nominalPostingModel.LedgerTransactionType = cnoml.StockType;
                                nominalPostingModel.NominalDepartmentCode = cnoml.NominalDepartmentCode;
                                nominalPostingModel.NominalProjectCode = cnoml.NominalProjectCode;
                                nominalPostingModel.OpaInUse = OpaInUse;
                                nominalPostingModel.PeriodPostFlag = periodPostingFlag;
                                nominalPostingModel.PostingId = postingId;
                                nominalPostingModel.PostToPeriod = postingPeriodFlag;
                                nominalPostingModel.Reference = nominalReference;
                                nominalPostingModel.SourceCompany = cnoml.SourceCompany;
                                nominalPostingModel.TransactionPeriod = periodToUse;
                                nominalPostingModel.TransactionReference = tranRef;
                                nominalPostingModel.TransactionYear = yearToUse;
                                nominalPostingModel.TransferType = "C";
                                nominalPostingModel.TransferValue = distributeTransferValue;
                                nominalPostingModel.ItemDescription = itemDescription;

                                // Each cost-centre share becomes its own nominal transaction
                                // within the record's transaction scope.
                                CreateNominalTransaction(TargetCompanyContext.StockToNominalCompany, nominalPostingModel);
                            }
                        }


                    }
                    else
                    {
                        // Outside redistribution a new posting id is made for each record, and
                        // summary detail lines for this record share it.
                        var postingId = string.Format("_{0}", DipUtil.GetUniqueString(9));

                        //case.TTBWO - Transfer cost code to TEXXOL.TOOLREF
                        string nominalReference = new string(' ', 10);
                        if (summaryAccount != null)
                        {
                            HandleSummaryAccounts(summaryAccount, isRedistributeAccount, null, lstAccountingPosting, account, cnoml.NominalDepartmentCode, cnoml.NominalProjectCode,
                                                    transferDate, accountSubType, accountType,
                                                    cnoml.SourceCompany, periodToUse, yearToUse, journalId, postingPeriodFlag, postingId);
                        }

                        // Only a negative value is posted as a credit; a value of zero is not.
                        bool isCreditAccount = Math.Sign(transferValue) == -1;
                        bool isForeignCurrencyAccountCode = false;
                        bool isForeignCreditAccount = false;

                        //10/12/2021 : SONO-010537 - Resolve "Specified Cast is not valid" error
                        //Specify the desired value to NominalPostingModel instead capping the value using this.NominalHelper.Left(nominalComment, 45)
                        NominalPostingModel nominalPostingModel = new NominalPostingModel();
                        nominalPostingModel.AccountCode = account;
                        nominalPostingModel.AccountSubTypeCode = accountSubType;
                        nominalPostingModel.AccountTypeCode = accountType;
                        nominalPostingModel.Comment = comment;
                        nominalPostingModel.CostCentreCode = accountCostCentre;
                        nominalPostingModel.CurrencyCode = currencyCode;
                        nominalPostingModel.EntryDate = transferDate;
                        nominalPostingModel.ExchangeRate = 0;
                        nominalPostingModel.ForeignCurrencyDecimals = 0;
                        nominalPostingModel.ForeignCurrencyMultiply = false;
                        nominalPostingModel.ForeignValue = 0;
                        nominalPostingModel.InputBy = InputBy;
                        nominalPostingModel.IsCreditAccount = isCreditAccount;
                        nominalPostingModel.IsForeignCreditAccount = isForeignCreditAccount;
                        nominalPostingModel.IsForeignCurrency = isForeignCurrencyAccountCode;
                        nominalPostingModel.IsPostingToCurrentPeriod = postingToCurrentPeriod;
                        nominalPostingModel.IsPostingToCurrentYear = postingToCurrentYear;
                        nominalPostingModel.IsPostingToPreviousPeriod = postingToPreviousPeriod;
                        nominalPostingModel.IsRedistribute = isRedistributeAccount;
                        nominalPostingModel.JournalId = journalId;
                        nominalPostingModel.LedgerTransactionType = cnoml.StockType;
                        nominalPostingModel.NominalDepartmentCode = cnoml.NominalDepartmentCode;
                        nominalPostingModel.NominalProjectCode = cnoml.NominalProjectCode;
                        nominalPostingModel.OpaInUse = OpaInUse;
                        nominalPostingModel.PeriodPostFlag = periodPostingFlag;
                        nominalPostingModel.PostingId = postingId;
                        nominalPostingModel.PostToPeriod = postingPeriodFlag;
                        nominalPostingModel.Reference = nominalReference;
                        nominalPostingModel.SourceCompany = cnoml.SourceCompany;
                        nominalPostingModel.TransactionPeriod = periodToUse;
                        // The transaction reference is the record's reference, or TransferText for
                        // a first summary line outside real-time update.
                        nominalPostingModel.TransactionReference = nominalComment;
                        nominalPostingModel.TransactionYear = yearToUse;
                        nominalPostingModel.TransferType = "C";
                        nominalPostingModel.TransferValue = transferValue;
                        nominalPostingModel.ItemDescription = itemDescription;

                        CreateNominalTransaction(TargetCompanyContext.StockToNominalCompany, nominalPostingModel);
                    }

                    // Completing the scope commits every line written for this record. An
                    // exception before this point leaves the scope uncompleted, and disposing it
                    // rolls the lines back.
                    ts.Complete();
                }

                // The record is marked transferred only after its transaction scope has completed.
                UpdateNominalDone(cnoml.RecordId, journalId);
            }
            else
            {
                // Records already covered by their summary line are only marked as transferred; no
                // transaction scope is opened for them.
                UpdateNominalDone(cnoml.RecordId, journalId);
            }

            LogTrace("Finished ProcessStockTransfer().");
        }

        /// <summary>
        /// Setup the process progress message
        /// </summary>
        protected virtual void SetupProcessProgressMessage()
        {
            // Both bars start at 0 of 0, and Ongoing is true until SendFinalProgress ends the run.
            ProcessProgressMessage = new ProgressMessage();
            ProcessProgressMessage.Bar1Current = 0;
            ProcessProgressMessage.Bar1Max = 0;
            ProcessProgressMessage.Failed = false;
            ProcessProgressMessage.MessageText1 = string.Empty;
            ProcessProgressMessage.MessageText2 = "Starting " + ProcessName;
            ProcessProgressMessage.Ongoing = true;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.Success = false;
        }


        /// <summary>
        /// Sets Parameters up for this DIP
        /// </summary>
        private void SetParameters()
        {
            // Parameter names are matched case-insensitively; the first match wins.
            var opaInUse = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "OPAInUse".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            // Eight parameters are required: OPAInUse, SourceCompanyId, TargetCompanyId,
            // TargetSystemId, InputBy, FileSaveLocation, PublisherDescription and
            // ReportDesignName. Missing ones raise a plain exception, which Execute reports with
            // the generic client text.
            if (string.IsNullOrEmpty(opaInUse))
            {
                throw new Exception("OPAInUse was not provided.");
            }
            // OPAInUse must parse as a boolean, otherwise bool.Parse throws and the run fails.
            OpaInUse = bool.Parse(opaInUse);

            var systemDate = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "SystemDate".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (!string.IsNullOrEmpty(systemDate))
            {
                // An invalid or missing SystemDate keeps the default of today's date.
                if (DipUtil.ValidateDate(systemDate))
                {
                    // DateTime.Parse reads the value using the current culture's date format.
                    SystemDate = DateTime.Parse(systemDate);
                }
            }

            var sourceCompanyId = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "SourceCompanyId".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(sourceCompanyId))
            {
                throw new Exception("SourceCompanyId was not provided.");
            }
            // SourceCompanyId decides which company's database SetTargetCompanyContext opens, and
            // whether STOCK is locked on its own.
            SourceCompanyId = sourceCompanyId;

            var targetCompanyId = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "TargetCompanyId".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(targetCompanyId))
            {
                throw new Exception("TargetCompanyId was not provided.");
            }
            TargetCompanyId = targetCompanyId;

            var targetSystemId = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "TargetSystemId".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(targetSystemId))
            {
                throw new Exception("TargetSystemId was not provided.");
            }
            // TargetSystemId must be numeric; int.Parse throws otherwise.
            TargetSystemId = int.Parse(targetSystemId);

            var inputBy = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "InputBy".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(inputBy))
            {
                throw new Exception("InputBy was not provided.");
            }
            InputBy = inputBy;

            var reportOnly = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "ReportOnly".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (!string.IsNullOrEmpty(reportOnly))
            {
                // ReportOnly is optional and defaults to false. A value that is not a boolean
                // makes bool.Parse throw.
                ReportOnly = bool.Parse(reportOnly);
            }

            var fileSaveLocation = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "FileSaveLocation".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(fileSaveLocation))
            {
                throw new Exception("FileSaveLocation was not provided.");
            }

            // FileSaveLocation is stored as given; DoValidations checks it case-insensitively on
            // direct runs only.
            FileSaveLocation = fileSaveLocation;

            var fileType = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "FileType".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            // FileType defaults to PDF when not supplied.
            if (string.IsNullOrEmpty(fileType))
            {
                FileType = "PDF";
            }
            else
            {
                FileType = fileType;
            }

            var fileName = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "FileName".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(fileName))
            {
                // FileName, ClientFilePath and FileType are optional. The first two default to an
                // empty string.
                FileName = string.Empty;
            }
            else
            {
                FileName = fileName;
            }

            var clientFilePath = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "ClientFilePath".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(clientFilePath))
            {
                ClientFilePath = string.Empty;
            }
            else
            {
                ClientFilePath = clientFilePath;
            }

            var publisherDescription = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "PublisherDescription".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(publisherDescription))
            {
                throw new Exception("PublisherDescription was not provided.");
            }
            PublisherDescription = publisherDescription;

            var reportDesignName = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "ReportDesignName".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(reportDesignName))
            {
                throw new Exception("ReportDesignName was not provided.");
            }
            ReportDesignName = reportDesignName;

            // Every parameter is logged once, with SystemDate in short date form.
            LogInfo(string.Format("Initialised {0} with parameters SystemDate = {1}, TargetCompanyId = {2}, TargetSystemId = {3}, SourceCompanyId = {4}, OpaInUse = {5}, ReportOnly = {6}, InputBy = {7}, FileSaveLocation = {8}, FileType = {9}, FileName = {10}, ClientFilePath = {11}, PublisherDescription = {12}, ReportDesignName = {13}.", ProcessName, SystemDate.ToShortDateString(), TargetCompanyId, TargetSystemId, SourceCompanyId, OpaInUse, ReportOnly, InputBy, FileSaveLocation, FileType, FileName, ClientFilePath, PublisherDescription, ReportDesignName));

        }

        /// <summary>
        /// Do all validations required for this dip
        /// </summary>
        private void DoValidations()
        {
            LogTrace("Starting DoValidations().");

            //Perform common validations
            if (string.IsNullOrEmpty(TargetCompanyId))
            {
                // Each failure here is a validation exception, so its message reaches both the
                // user and the result.
                throw new DipValidationException("The Transfer cannot start because an analysis company has been not selected.");
            }

            ////won't execute if not linked
            if (!IsStockToNominalSwitchedOn())
            {
                throw new DipValidationException("The Stock Transfer cannot start as Stock Control is not linked to the Nominal Ledger.");
            }

            // Stock must be linked to the nominal ledger of the target company itself.
            string stockLinkCompanyCode = SystemCompanyRecordSource.GetStockNominalLinkCompany();
            if (stockLinkCompanyCode != TargetCompanyId)
            {
                throw new DipValidationException("This company uses the Nominal Ledger in Company " + stockLinkCompanyCode + ".");
            }

            // The options must exist before the suspense validations below, which read them.
            if (NominalOptions == null)
            {
                throw new DipValidationException("Set Options cannot be empty.");
            }

            // The stock and landed-cost suspense accounts are validated only when landed cost is
            // activated.
            if (IsLandedCostActivated())
            {
                // Both suspense checks use the same options and account list, and the first
                // failing check stops the run.
                StockSuspenseAccountsValidation validation = new StockSuspenseAccountsValidation();
                ValidationResultModel results = new ValidationResultModel();
                validation.NominalOptions = NominalOptions;
                validation.ListNominalAccountModel = NominalAccountModelList;


                results = validation.ValidateStockSuspenseAccount();
                if (!results.ValidationResult)
                {
                    throw new DipValidationException(results.ValidationMessage);
                }

                results = validation.ValidateStockLandedCostsSuspenseAccount();
                if (!results.ValidationResult)
                {
                    throw new DipValidationException(results.ValidationMessage);
                }
            }

            // The file and date checks apply only to direct runs, not to runs started by another
            // process.
            if (string.IsNullOrEmpty(CalledByProcessName))
            {
                // If OPA is not in use then date must be within first open calendar period
                if (!OpaInUse && !ValidateSystemDateInCurrentNominalPeriod(SystemDate))
                {
                    // The message shows the current period's start and end dates as two-digit day
                    // and month with a four-digit year.
                    throw new DipValidationException("System date must be between " + NominalCurrentPeriodModel.PeriodStartDate.Value.ToString("dd/MM/yyyy") +
                                                " and " + NominalCurrentPeriodModel.PeriodEndDate.Value.ToString("dd/MM/yyyy") + ".");
                }

                if (!string.IsNullOrEmpty(FileName))
                {
                    // A 40-character name passes; 41 characters fail.
                    if (FileName.Length > 40)
                    {
                        throw new Exception("Filename must be less than 40 chars.");
                    }
                    
                }

                // The location is compared in lower case, so "Server" and "SERVER" are both
                // accepted.
                List<string> validLocation = new List<string> { "server", "client", "both", "none" };
                if (!validLocation.Contains(FileSaveLocation.ToLower()))
                {
                    throw new Exception("FileSaveLocation must be server, client, both, or none.");
                }

                // Report-only runs may only deliver the report to the client.
                if (ReportOnly)
                {
                    if (FileSaveLocation.ToLower() != "client")
                    {
                        throw new Exception("FileSaveLocation must be client if ReportOnly is True.");
                    }
                }
                // A client location needs a path. FileName is still optional here.
                if (FileSaveLocation.ToLower() == "client")
                {
                    if (string.IsNullOrEmpty(ClientFilePath))
                    {
                        throw new Exception("FileSaveLocation is client therefore ClientFilePath must be provided.");
                    }
                }
            }

            // Progress is sent whether or not the file checks ran.
            ProcessProgressMessage.MessageText2 = "Validation Complete";
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

            LogTrace("Finished DoValidations().");
        }

        /// <summary>
        /// Set the multicurrency flag from the client
        /// </summary>
        private void SetSystemMandatory()
        {
            // Both flags are read from the company and system settings and replace any value set
            // earlier.
            MultiCurrencyFeatureEnabled = IsMultiCurrencyBankAccountActivated();
            RealTimeUpdateInUse = IsRealTimeUpdateSwitchedOn();
        }

        /// <summary>
        /// CreateNominalJrnmRecord
        /// </summary>
        /// <param name="journalId">Journal ID to be used</param>
        private void UpdateNominalJournalMemo(int journalId)
        {
            LogTrace("Starting UpdateNominalJournalMemo().");
            // One memo record is written per journal, carrying the transfer text.
            var newNominalJournalMemo = TargetCompanyContext.StockToNominalCompany.GetNewNominalJournalMemo(false, true);
            // The memo carries the journal number and TransferText. Its creation and modification
            // times are set to the current time.
            newNominalJournalMemo.JournalNumber = journalId;
            newNominalJournalMemo.BinaryImage = false;
            newNominalJournalMemo.TextImage = TransferText;
            newNominalJournalMemo.JournalReportImage = string.Empty;
            newNominalJournalMemo.JournalMemo = JournalMemo;
            newNominalJournalMemo.RecordCreationDate = DateTime.Now;
            newNominalJournalMemo.RecordLastModifiedDate = DateTime.Now;
            TargetCompanyContext.StockToNominalCompany.NominalJournalMemos.Add(newNominalJournalMemo);
            // The memo is saved immediately rather than with the journal's lines.
            DipUtil.SaveChanges(TargetCompanyContext);
            LogTrace("Finished UpdateNominalJournalMemo().");
        }

        /// <summary>
        /// UpdateNominalDone
        /// </summary>
        /// <param name="recordId">Record ID of cnomtran to be updated</param>
        private void UpdateNominalDone(int recordId, int journalId)
        {
            LogTrace("Starting UpdateNominalDone().");

            // Each record is loaded, marked with "Y" and its journal number, saved and detached,
            // so the change tracker does not grow over a long run.
            var currentStockToPost = TargetCompanyContext.StockNominalTransfers.Where(a => a.RecordId == recordId).FirstOrDefault();
            // A record that cannot be found is skipped without an error.
            if (currentStockToPost != null)
            {
                currentStockToPost.Transferred = "Y";
                currentStockToPost.JournalNumber = journalId;
                currentStockToPost.RecordLastModifiedDate = DateTime.Now;
                DipUtil.SaveChanges(TargetCompanyContext);
                // Detaching the saved entity keeps the change tracker small when thousands of
                // records are marked one at a time.
                TargetCompanyContext.Entry(currentStockToPost).State = System.Data.Entity.EntityState.Detached;
                currentStockToPost = null;
            }

            LogTrace("Finished UpdateNominalDone().");
        }

        /// <summary>
        /// Unlock all locks set by this process
        /// </summary>
        private void UnlockAllTables()
        {
            // Report-only runs took no locks and a missing context has none, so both cases skip
            // unlocking.
            if (!ReportOnly && TargetCompanyContext != null)
            {
                if (TargetCompanyId == SourceCompanyId)
                {
                    // Events in this process will lock tables as required.
                    TargetCompanyContext?.UnlockAllTables();
                }
                else
                {
                    // A cross-company run unlocks both the main context and the stock-to-nominal
                    // company context.
                    TargetCompanyContext?.UnlockAllTables();
                    TargetCompanyContext?.StockToNominalCompany.UnlockAllTables();
                }
            }
        }

        /// <summary>
        /// A new manager is built on each call. FileName is passed on as ClientFileName.
        /// </summary>
        private PublishingManager GetPublisherManager()
        {
            PublishingManager publishingManager = new PublishingManager()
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
                ReportDesignName = ReportDesignName
            };

            return publishingManager;
        }

        /// <summary>
        /// Set target company context
        /// </summary>
        private void SetTargetCompanyContext()
        {
            LogTrace("Starting SetTargetCompanyContext().");

            // The context is built only when none exists, so a context set before this call is
            // reused as is.
            if (TargetCompanyContext == null)
            {
                if (string.IsNullOrEmpty(SourceCompanyId))
                {
                    throw new DipValidationException("SourceCompanyId must not be null or empty.");
                }
                //logging request recieved for the process in background
                TargetCompanyContext = DipUtil.GetCompanyContext(CoreObjects, TargetSystemId, SourceCompanyId, RequestHeader.UserSessionId, RequestHeader.CorrelationId, ProcessName);

                if (!TargetCompanyContext.OpenDatabaseForStockToNominalCompany(""))
                {
                    // The message includes the system id, the company id and the exception type,
                    // message and details kept by the context.
                    throw new Exception(string.Format("Could not open linked company database. SystemId={0}, CompanyId={1}, ExceptionType:{2}, Message:{3}, Details:{4}.", TargetSystemId, SourceCompanyId, TargetCompanyContext.LastException.ExceptionType, TargetCompanyContext.LastException.Message, TargetCompanyContext.LastException.Details));
                }

                if (TargetCompanyContext == null)
                {
                    LogError("TargetCompanyContext was null.");
                }

                if (TargetCompanyContext.StockToNominalCompany == null)
                {
                    LogError("TargetCompanyContext.StockToNominalCompany was null.");
                }

                // Both database names are logged, which shows which databases a cross-company run
                // used.
                LogTrace("TargetCompanyContext Database = " + TargetCompanyContext.Database.Connection.Database + ".");
                LogTrace("TargetCompanyContext.StockToNominalCompany Database : " + TargetCompanyContext.StockToNominalCompany.Database.Connection.Database + ".");

                // A cross-company run also tracks the target company's connection under an id
                // built from the system id padded to two digits and the company id. Example:
                // system 5, company "A" gives "C05A".
                if (TargetCompanyId != SourceCompanyId)
                {
                    var connectionId = string.Format("C{0:D2}{1}", TargetSystemId, TargetCompanyId);
                    CoreObjects.Databases.TrackCommandDataConnection(connectionId, RequestHeader.UserSessionId, RequestHeader.CorrelationId, ProcessName);
                }
            }

            LogTrace("Finished SetTargetCompanyContext().");
        }

        /// <summary>
        /// Check GL account for existence. If not there then replace with stock suspense account
        /// </summary>
        /// <param name="accountToCheck">GL account to be checked</param>
        /// <param name="accountCostCentre">GL account cost centre</param>
        /// <param name="postType">PostType involved of this transaction</param>
        /// <param name="lstNominalAccountModel">Nominal account details list</param>
        /// <param name="nominalParm">Nominal option record</param>
        /// <param name="outAccount">Out parameter to be retrieved upon exit</param>
        /// <param name="outAccountCostCentre">Out parameter to be retrieved upon exit</param>
        private void CheckAccountExists(string accountToCheck, string accountCostCentre, string postType, List<NominalAccountModel> lstNominalAccountModel, NominalOptionsModel nominalParm, out string outAccount, out string outAccountCostCentre)
        {
            // The inputs are returned unchanged when the pair exists in the account list.
            outAccount = accountToCheck;
            outAccountCostCentre = accountCostCentre;
            // The check needs both account code and cost centre to match.
            if (!lstNominalAccountModel.Any(n => n.AccountCode == accountToCheck && n.CostCentreCode == accountCostCentre))
            {
                //24/08/2021 : SONO-009925:
                //case.BHCJB - Map history record to suspense account when nominal account is not found.
                string nominalType = string.Empty;
                // Post types map to suspense account types; any type not listed falls back to the
                // profit and loss stock suspense account.
                switch (postType.Trim().ToUpper())
                {
                    case "GOODS_IN":
                        nominalType = "CP";
                        break;
                    case "GOODS_OUT":
                        nominalType = "CP";
                        break;
                    case "STOCK_VAL":
                        nominalType = "CB";
                        break;
                    case "WIP_VAL":
                        nominalType = "CB";
                        break;
                    case "WIP_MOVE":
                        nominalType = "CP";
                        break;
                    case "LC_VAL":
                        nominalType = "LB";
                        break;
                    case "LC_IN":
                        nominalType = "LP";
                        break;
                    case "LC_OUT":
                        nominalType = "LP";
                        break;
                    case "STOCK_LC":
                        nominalType = "CP";
                        break;
                    default:
                        nominalType = "CP";
                        break;
                }

                // Only the four listed types are produced above, so the default branch is reached
                // only for "LB".
                switch (nominalType)
                {
                    case "CP":
                        outAccount = nominalParm.StockSuspenseProfitLossAccountCode;
                        break;
                    case "CB":
                        outAccount = nominalParm.StockSuspenseBalSheetAccountCode;
                        break;
                    case "LP":
                        outAccount = nominalParm.StockSuspenceLandedCostProfitLossAccountCode;
                        break;
                    default:
                        outAccount = nominalParm.StockSuspenceLandedCostBalSheetAccountCode;
                        break;
                }

                // A substituted suspense account always has a blank cost centre.
                outAccountCostCentre = string.Empty;
            }
        }
    }
}
