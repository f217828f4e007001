/*
 * Builds file names and paths for a publishing run, publishes transfer, journal and invoice
 * reports to files, records each file in the SystemSpoolControl table and copies it to the client.
 * SetupPublisher must run first. It sets the Do flags and fills ReportFileName and
 * ReportFileNameWithPath, which CreateZpoolRecord and SendReportToClient read later on the same
 * instance. Each Generate method maps its model onto a new report object and publishes it to the
 * model's file name only. Each also reports progress through the shared ProcessProgressMessage:
 * the feedback handler rewrites its MessageText2 during publishing, and the method restores it
 * afterwards. A failed publish is logged and returned as false rather than thrown.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums;
using Pegasus.Opera3SE.OperaDips.DipExtensions;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using Pegasus.Opera3SE.Reports.CashbookTransferServerReport;
using Pegasus.Opera3SE.Reports.CoreReport;
using Pegasus.Opera3SE.Reports.PurchaseLedgerTransferServerReport;
using Pegasus.Opera3SE.Reports.ReversingJournalServerReport;
using Pegasus.Opera3SE.Reports.SalesInvoicesAndCreditNotesServerReport;
using Pegasus.Opera3SE.Reports.SalesLedgerTransferServerReport;
using Pegasus.Opera3SE.Reports.StockTransferServerReport;
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Pegasus.Opera3SE.OperaDips.DipCore
{
    /// <summary>
    /// Holds one publishing run's settings and derived results as public properties. The object
    /// keeps state between calls: flags and names set by SetupPublisher stay on it for the later
    /// spool and send calls.
    /// </summary>
    public class PublishingManager
    {
        /// <summary>
        /// Compared in lower case. An empty value or "none" turns report generation off. In Now
        /// mode, "client" sends the file to the Opera temp path instead of the company spool
        /// folder.
        /// </summary>
        public string FileSaveLocation { get; set; }
        /// <summary>
        /// Used three ways: as the file extension, as a folder name under the company path, and,
        /// with a trailing colon, as the spool record's Printer value.
        /// </summary>
        public string FileType { get; set; }
        /// <summary>
        /// Read only in Now mode. Path.GetFileName keeps its last segment, so reports\run1 gives a
        /// ReportFileName of run1; FileType is appended as the extension later.
        /// </summary>
        public string ClientFileName { get; set; }
        /// <summary>
        /// In Now mode, a non-empty value turns DoSendToClient on and becomes the folder the client
        /// copy is written to.
        /// </summary>
        public string ClientFilePath { get; set; }
        /// <summary>
        /// SetReportFileNameWithPath overwrites this in place with special characters removed, and
        /// that stripped text is what CreateZpoolRecord stores as the spool description.
        /// </summary>
        public string PublisherDescription { get; set; }
        public string ReportDesignName { get; set; }

        /// <summary>
        /// Set only by SetupPublisher. When it is false, SetupPublisher leaves the other two flags
        /// and both file name properties as they were.
        /// </summary>
        public bool DoGenerateReport { get; set; }
        public bool DoCreateZpool { get; set; }
        public bool DoSendToClient { get; set; }

        /// <summary>
        /// Full server-side path of the published file. SendReportToClient uses it as the source of
        /// the copy.
        /// </summary>
        public string ReportFileNameWithPath { get; set; }
        /// <summary>
        /// Bare name without extension. CreateZpoolRecord matches existing spool records on this
        /// value when overwriting.
        /// </summary>
        public string ReportFileName { get; set; }

        /// <summary>
        /// Copied into the spool record's ReportedBy field.
        /// </summary>
        public string InputBy { get; set; }
        /// <summary>
        /// Combined with TargetSystemId into the company id passed to GetOperaCompanyPath; see
        /// SetReportFileNameWithPath for a worked example.
        /// </summary>
        public string TargetCompanyId { get; set; }
        public int TargetSystemId { get; set; }

        public ICoreObjects CoreObjects { get; set; }
        public DipRunMode DipCurrentRunMode { get; set; }
        /// <summary>
        /// Any non-empty value stops report generation altogether in CheckDoGenerateReport.
        /// </summary>
        public string CalledByProcessName { get; set; }

        /// <summary>
        /// Shared progress message. Each Generate method and the feedback handler write its
        /// MessageText2 and resend the whole object, so it must be set before a report is
        /// generated.
        /// </summary>
        public ProgressMessage ProcessProgressMessage { get; set; }
        /// <summary>
        /// Passed unchanged to every progress update and to every split-group messaging call.
        /// </summary>
        public CommonRequestHeader RequestHeader { get; set; }


        /// <summary>
        /// Must run before CreateZpoolRecord or SendReportToClient, because it fills the file name
        /// properties they read. The generate check runs first because the later checks and the
        /// path builder may call ToLower on FileSaveLocation, which CheckDoGenerateReport has
        /// already proven non-empty.
        /// </summary>
        public void SetupPublisher()
        {
            DoGenerateReport = CheckDoGenerateReport();

            if (DoGenerateReport)
            {
                DoCreateZpool = CheckDoCreateZpool();
                DoSendToClient = CheckDoSendReportToClient();
                // Also rewrites PublisherDescription. A second run strips text that is already
                // stripped, so the description stays the same, but the timestamped file name is
                // rebuilt.
                SetReportFileNameWithPath();
            }
        }

        /// <summary>
        /// Copies the published file to the client inside one split group. The id from
        /// BeginSplitGroup ties the send, end and wait calls together, and the method returns only
        /// after the wait call returns.
        /// </summary>
        public void SendReportToClient()
        {
            // Trace lines are prefixed with a day-first timestamp to the millisecond, for example
            // 14:05:09.123 for the time part.
            CoreObjects.Logging.WriteTrace(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + " Starting SendReportToClient().");
            // Default client destination, replaced below whenever ClientFilePath is set.
            // SetupPublisher sets DoSendToClient only when ClientFilePath is non-empty, so this
            // default applies only when the method is called without that flag.
            var clientFilePath = Path.Combine("C:\\_Temp\\o64", ReportFileName + "." + FileType);

            if (!string.IsNullOrEmpty(ClientFilePath))
            {
                // Example: ClientFilePath Out, ReportFileName run1 and FileType pdf give
                // Out\run1.pdf.
                clientFilePath = Path.Combine(ClientFilePath, ReportFileName + "." + FileType);
            }

            // These four calls share splitGroupId and must stay in this order. The file at
            // ReportFileNameWithPath is the source and clientFilePath is the target.
            var splitGroupId = CoreObjects.InternalMessaging.BeginSplitGroup(RequestHeader);
            CoreObjects.InternalMessaging.SplitAndSend(RequestHeader, splitGroupId, ReportFileNameWithPath, clientFilePath);
            CoreObjects.InternalMessaging.EndSplitGroup(RequestHeader, splitGroupId);
            CoreObjects.InternalMessaging.WaitUntilSplitGroupSaved(RequestHeader, splitGroupId);
            CoreObjects.Logging.WriteTrace(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + " Finished SendReportToClient().");
        }

        /// <summary>
        /// Builds a CashbookTransferReport from the model, publishes it to the model's FileName and
        /// returns the publish Success flag. A failed publish is logged, not thrown, so callers
        /// must check the result.
        /// </summary>
        public virtual bool GenerateCashbookReport(Nominal.Transfers.Cashbook.GenerateCashbookReportModel cashbookReportModel)
        {
            // A null model is rejected before any trace or progress message is sent.
            if (cashbookReportModel == null)
            {
                throw new Exception("GenerateCashbookReport failed. GenerateCashbookReportModel must not be null.");
            }
            CoreObjects.Logging.WriteTrace(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + " Starting GenerateReport(). Filename = " + cashbookReportModel.FileName + ".");

            // Saved so the original progress text can be restored after publishing, because the
            // feedback handler overwrites MessageText2 while the report runs.
            var messageText2 = this.ProcessProgressMessage.MessageText2;
            this.ProcessProgressMessage.MessageText2 = "Starting Generate Report";
            DipUtil.SendProgressUpdate(this.CoreObjects, RequestHeader, this.ProcessProgressMessage, false);

            // A new report object is made on each call, so the feedback subscription below belongs
            // to this call's report only.
            var report = new CashbookTransferReport();

            report.Parameters.UserName = cashbookReportModel.InputBy;
            report.Parameters.SystemDate = cashbookReportModel.SystemDate;
            report.Parameters.TransferImageSummary = cashbookReportModel.TransferImageSummary;
            report.Parameters.ReportOnly = cashbookReportModel.ReportOnly;
            report.Parameters.OpaInUse = cashbookReportModel.OpaInUse;
            report.Parameters.StartDate = cashbookReportModel.StartDate;
            report.Parameters.EndDate = cashbookReportModel.EndDate;
            report.Parameters.PeriodNumber = cashbookReportModel.PeriodNumber;
            report.Parameters.Year = cashbookReportModel.PeriodYear;
            report.Parameters.JournalNumber = cashbookReportModel.JournalNumber;
            // A blocked period gets an Untransferred prefix and a Blocked/Closed suffix. Example:
            // period 3 with description " March " gives "Period 3 : start - end (March)", or
            // "**Untransferred** Period 3 : start - end (March Blocked/Closed)" when blocked, with
            // both dates written dd/MM/yyyy. A null PeriodDescription makes Trim throw.
            if (cashbookReportModel.IsPeriodBlocked)
            {
                report.Parameters.OpaDescription = string.Format("**Untransferred** Period {0} : {1} - {2} ({3} Blocked/Closed)", cashbookReportModel.PeriodNumber, cashbookReportModel.StartDate.ToString("dd/MM/yyyy"), cashbookReportModel.EndDate.ToString("dd/MM/yyyy"), cashbookReportModel.PeriodDescription.Trim());
            }
            else
            {
                report.Parameters.OpaDescription = string.Format("Period {0} : {1} - {2} ({3})", cashbookReportModel.PeriodNumber, cashbookReportModel.StartDate.ToString("dd/MM/yyyy"), cashbookReportModel.EndDate.ToString("dd/MM/yyyy"), cashbookReportModel.PeriodDescription.Trim());
            }

            // The model supplies both database contexts and the records the report prints; this
            // method does no querying of its own.
            report.Data.CompanyDatabaseContext = cashbookReportModel.TargetCompanyContext;
            report.Data.SystemDatabaseContext = cashbookReportModel.SystemContext;
            report.Data.CashbookNominalTransfers = cashbookReportModel.CashbookReportRecords;
            report.ReportDesignName = cashbookReportModel.ReportDesignName;
            report.Destination.File.Filename = cashbookReportModel.FileName;
            // The model's Overwrite flag picks the existing-file behaviour: Overwrite when true,
            // RenameNew when false.
            if (cashbookReportModel.Overwrite)
            {
                report.Destination.File.BehaviourIfFileExists = FileExistsBehaviourTypes.Overwrite;
            }
            else
            {
                report.Destination.File.BehaviourIfFileExists = FileExistsBehaviourTypes.RenameNew;
            }
            // File output only, and unique name generation is off, so the model's file name is
            // used as given.
            report.Destination.OutputType = ReportDestinationTypes.FileOnly;
            report.Destination.File.GenerateUniqueFilename = false;

            // Routes the report's progress callbacks through ReportFeedbackManager_Feedback, which
            // rewrites the shared progress message while Publish runs.
            report.FeedbackManager.Feedback += new FeedbackDelegate(this.ReportFeedbackManager_Feedback);

            ServerReportPublishResult publishResult = report.Publish();

            // Logs the full exception details when the result carries them, and only the message
            // otherwise.
            if (publishResult.Success == false)
            {
                if (publishResult.FullExceptionDetails != null)
                {
                    CoreObjects.Logging.WriteError("CashbookTransfer Publish Exception " + publishResult.ExceptionMessage + ".", publishResult.FullExceptionDetails);
                }
                else
                {
                    CoreObjects.Logging.WriteError("CashbookTransfer Publish Exception " + publishResult.ExceptionMessage + ".");
                }
            }

            // Restores the saved text and resends it, so the progress display returns to its
            // earlier state whether or not publishing succeeded.
            this.ProcessProgressMessage.MessageText2 = messageText2;
            DipUtil.SendProgressUpdate(this.CoreObjects, RequestHeader, this.ProcessProgressMessage, false);
            CoreObjects.Logging.WriteTrace(string.Format("{0} Finished Generatereport(). Publish Result = {1}.", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"), publishResult.Success));
            return publishResult.Success;
        }

        /// <summary>
        /// Same flow as GenerateCashbookReport, but builds a SalesLedgerTransferReport and fills
        /// SalesNominalTransfers from the model's records.
        /// </summary>
        public virtual bool GenerateSalesReport(Nominal.Transfers.Sales.GenerateSalesReportModel salesReportModel)
        {
            if (salesReportModel == null)
            {
                throw new Exception("GenerateSalesReport failed. GenerateSalesReportModel must not be null.");
            }
            CoreObjects.Logging.WriteTrace(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + " Starting GenerateReport(). Filename = " + salesReportModel.FileName + ".");

            var messageText2 = this.ProcessProgressMessage.MessageText2;
            this.ProcessProgressMessage.MessageText2 = "Starting Generate Report";
            DipUtil.SendProgressUpdate(this.CoreObjects, RequestHeader, this.ProcessProgressMessage, false);

            var report = new SalesLedgerTransferReport();

            report.Parameters.UserName = salesReportModel.InputBy;
            report.Parameters.SystemDate = salesReportModel.SystemDate;
            report.Parameters.TransferImageSummary = salesReportModel.TransferImageSummary;
            report.Parameters.ReportOnly = salesReportModel.ReportOnly;
            report.Parameters.OpaInUse = salesReportModel.OpaInUse;
            report.Parameters.StartDate = salesReportModel.StartDate;
            report.Parameters.EndDate = salesReportModel.EndDate;
            report.Parameters.PeriodNumber = salesReportModel.PeriodNumber;
            report.Parameters.Year = salesReportModel.PeriodYear;
            report.Parameters.JournalNumber = salesReportModel.JournalNumber;
            // Same period header rule as the cashbook report: a blocked period gets the
            // Untransferred prefix and the Blocked/Closed suffix.
            if (salesReportModel.IsPeriodBlocked)
            {
                report.Parameters.OpaDescription = string.Format("**Untransferred** Period {0} : {1} - {2} ({3} Blocked/Closed)", salesReportModel.PeriodNumber, salesReportModel.StartDate.ToString("dd/MM/yyyy"), salesReportModel.EndDate.ToString("dd/MM/yyyy"), salesReportModel.PeriodDescription.Trim());
            }
            else
            {
                report.Parameters.OpaDescription = string.Format("Period {0} : {1} - {2} ({3})", salesReportModel.PeriodNumber, salesReportModel.StartDate.ToString("dd/MM/yyyy"), salesReportModel.EndDate.ToString("dd/MM/yyyy"), salesReportModel.PeriodDescription.Trim());
            }

            report.Data.CompanyDatabaseContext = salesReportModel.TargetCompanyContext;
            report.Data.SystemDatabaseContext = salesReportModel.SystemContext;
            report.Data.SalesNominalTransfers = salesReportModel.SalesReportRecords;
            report.ReportDesignName = salesReportModel.ReportDesignName;
            report.Destination.File.Filename = salesReportModel.FileName;
            // Overwrite when the model asks for it, RenameNew otherwise.
            if (salesReportModel.Overwrite)
            {
                report.Destination.File.BehaviourIfFileExists = FileExistsBehaviourTypes.Overwrite;
            }
            else
            {
                report.Destination.File.BehaviourIfFileExists = FileExistsBehaviourTypes.RenameNew;
            }
            report.Destination.OutputType = ReportDestinationTypes.FileOnly;
            report.Destination.File.GenerateUniqueFilename = false;

            // The handler writes into the same shared progress message that is restored after
            // Publish.
            report.FeedbackManager.Feedback += new FeedbackDelegate(this.ReportFeedbackManager_Feedback);

            ServerReportPublishResult publishResult = report.Publish();

            if (publishResult.Success == false)
            {
                if (publishResult.FullExceptionDetails != null)
                {
                    CoreObjects.Logging.WriteError("SalesTransfer Publish Exception " + publishResult.ExceptionMessage + ".", publishResult.FullExceptionDetails);
                }
                else
                {
                    CoreObjects.Logging.WriteError("SalesTransfer Publish Exception " + publishResult.ExceptionMessage + ".");
                }
            }

            this.ProcessProgressMessage.MessageText2 = messageText2;
            DipUtil.SendProgressUpdate(this.CoreObjects, RequestHeader, this.ProcessProgressMessage, false);
            CoreObjects.Logging.WriteTrace(string.Format("{0} Finished Generatereport(). Publish Result = {1}.", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"), publishResult.Success));
            return publishResult.Success;
        }

        /// <summary>
        /// Same flow as GenerateCashbookReport for purchase ledger transfers, with
        /// PurchaseNominalTransfers filled from the model.
        /// </summary>
        public virtual bool GeneratePurchaseReport(Nominal.Transfers.Purchase.GeneratePurchaseReportModel purchaseReportModel)
        {
            if (purchaseReportModel == null)
            {
                throw new Exception("GeneratePurchaseReport failed. GeneratePurchaseReportModel must not be null.");
            }
            CoreObjects.Logging.WriteTrace(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + " Starting GenerateReport(). Filename = " + purchaseReportModel.FileName + ".");

            var messageText2 = this.ProcessProgressMessage.MessageText2;
            this.ProcessProgressMessage.MessageText2 = "Starting Generate Report";
            DipUtil.SendProgressUpdate(this.CoreObjects, RequestHeader, this.ProcessProgressMessage, false);

            var report = new PurchaseLedgerTransferReport();

            report.Parameters.UserName = purchaseReportModel.InputBy;
            report.Parameters.SystemDate = purchaseReportModel.SystemDate;
            report.Parameters.TransferImageSummary = purchaseReportModel.TransferImageSummary;
            report.Parameters.ReportOnly = purchaseReportModel.ReportOnly;
            report.Parameters.OpaInUse = purchaseReportModel.OpaInUse;
            report.Parameters.StartDate = purchaseReportModel.StartDate;
            report.Parameters.EndDate = purchaseReportModel.EndDate;
            report.Parameters.PeriodNumber = purchaseReportModel.PeriodNumber;
            report.Parameters.Year = purchaseReportModel.PeriodYear;
            report.Parameters.JournalNumber = purchaseReportModel.JournalNumber;
            // Same blocked-period header rule as the other transfer reports.
            if (purchaseReportModel.IsPeriodBlocked)
            {
                report.Parameters.OpaDescription = string.Format("**Untransferred** Period {0} : {1} - {2} ({3} Blocked/Closed)", purchaseReportModel.PeriodNumber, purchaseReportModel.StartDate.ToString("dd/MM/yyyy"), purchaseReportModel.EndDate.ToString("dd/MM/yyyy"), purchaseReportModel.PeriodDescription.Trim());
            }
            else
            {
                report.Parameters.OpaDescription = string.Format("Period {0} : {1} - {2} ({3})", purchaseReportModel.PeriodNumber, purchaseReportModel.StartDate.ToString("dd/MM/yyyy"), purchaseReportModel.EndDate.ToString("dd/MM/yyyy"), purchaseReportModel.PeriodDescription.Trim());
            }

            report.Data.CompanyDatabaseContext = purchaseReportModel.TargetCompanyContext;
            report.Data.SystemDatabaseContext = purchaseReportModel.SystemContext;
            report.Data.PurchaseNominalTransfers = purchaseReportModel.PurchaseReportRecords;
            report.ReportDesignName = purchaseReportModel.ReportDesignName;
            report.Destination.File.Filename = purchaseReportModel.FileName;
            // Overwrite when the model asks for it, RenameNew otherwise.
            if (purchaseReportModel.Overwrite)
            {
                report.Destination.File.BehaviourIfFileExists = FileExistsBehaviourTypes.Overwrite;
            }
            else
            {
                report.Destination.File.BehaviourIfFileExists = FileExistsBehaviourTypes.RenameNew;
            }
            report.Destination.OutputType = ReportDestinationTypes.FileOnly;
            report.Destination.File.GenerateUniqueFilename = false;

            report.FeedbackManager.Feedback += new FeedbackDelegate(this.ReportFeedbackManager_Feedback);

            ServerReportPublishResult publishResult = report.Publish();

            if (publishResult.Success == false)
            {
                if (publishResult.FullExceptionDetails != null)
                {
                    CoreObjects.Logging.WriteError("PurchaseTransfer Publish Exception " + publishResult.ExceptionMessage + ".", publishResult.FullExceptionDetails);
                }
                else
                {
                    CoreObjects.Logging.WriteError("PurchaseTransfer Publish Exception " + publishResult.ExceptionMessage + ".");
                }
            }

            this.ProcessProgressMessage.MessageText2 = messageText2;
            DipUtil.SendProgressUpdate(this.CoreObjects, RequestHeader, this.ProcessProgressMessage, false);
            CoreObjects.Logging.WriteTrace(string.Format("{0} Finished Generatereport(). Publish Result = {1}.", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"), publishResult.Success));
            return publishResult.Success;
        }

        /// <summary>
        /// Follows the same save, publish, log and restore pattern, but passes the journal number
        /// and NominalYearAndPeriod instead of period dates and a period header.
        /// </summary>
        public virtual bool GenerateReversingJournalReport(Nominal.PeriodEnd.Models.GenerateReversingJournalReportModel reversingJournalReportModel)
        {
            if (reversingJournalReportModel == null)
            {
                throw new Exception("GenerateReversingJournalReport failed. GenerateReversingJournalReportModel must not be null.");
            }
            CoreObjects.Logging.WriteTrace(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + " Starting GenerateReport(). Filename = " + reversingJournalReportModel.FileName + ".");

            var messageText2 = this.ProcessProgressMessage.MessageText2;
            this.ProcessProgressMessage.MessageText2 = "Starting Generate Report";
            DipUtil.SendProgressUpdate(this.CoreObjects, RequestHeader, this.ProcessProgressMessage, false);

            var report = new ReversingJournalReport();

            report.Parameters.UserName = reversingJournalReportModel.InputBy;
            report.Parameters.SystemDate = reversingJournalReportModel.SystemDate;
            report.Parameters.JournalNumber = reversingJournalReportModel.JournalNumber;
            report.Parameters.NominalYearAndPeriod = reversingJournalReportModel.NominalYearAndPeriod;
            report.Data.CompanyDatabaseContext = reversingJournalReportModel.TargetCompanyContext;
            report.Data.SystemDatabaseContext = reversingJournalReportModel.SystemContext;
            report.Data.NominalTransactions = reversingJournalReportModel.ReversingJournalReportRecords;
            report.ReportDesignName = reversingJournalReportModel.ReportDesignName;
            report.Destination.File.Filename = reversingJournalReportModel.FileName;
            // Always RenameNew, because this model has no flag for overwriting an existing file.
            report.Destination.File.BehaviourIfFileExists = FileExistsBehaviourTypes.RenameNew;

            report.Destination.OutputType = ReportDestinationTypes.FileOnly;
            report.Destination.File.GenerateUniqueFilename = false;

            report.FeedbackManager.Feedback += new FeedbackDelegate(this.ReportFeedbackManager_Feedback);

            ServerReportPublishResult publishResult = report.Publish();

            if (publishResult.Success == false)
            {
                if (publishResult.FullExceptionDetails != null)
                {
                    CoreObjects.Logging.WriteError("Reversing Journal Publish Exception " + publishResult.ExceptionMessage + ".", publishResult.FullExceptionDetails);
                }
                else
                {
                    CoreObjects.Logging.WriteError("Reversing Journal Publish Exception " + publishResult.ExceptionMessage + ".");
                }
            }

            this.ProcessProgressMessage.MessageText2 = messageText2;
            DipUtil.SendProgressUpdate(this.CoreObjects, RequestHeader, this.ProcessProgressMessage, false);
            CoreObjects.Logging.WriteTrace(string.Format("{0} Finished Generatereport(). Publish Result = {1}.", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"), publishResult.Success));
            return publishResult.Success;
        }

        /// <summary>
        /// Same flow as GenerateCashbookReport for stock transfers, with StockNominalTransfers
        /// filled from the model.
        /// </summary>
        public virtual bool GenerateStockReport(Nominal.Transfers.Stock.GenerateStockReportModel stockReportModel)
        {
            if (stockReportModel == null)
            {
                throw new Exception("GenerateStockReport failed. GenerateStockReportModel must not be null.");
            }
            CoreObjects.Logging.WriteTrace(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + " Starting GenerateStockReport(). Filename = " + stockReportModel.FileName + ".");

            var messageText2 = this.ProcessProgressMessage.MessageText2;
            this.ProcessProgressMessage.MessageText2 = "Starting Generate Report";
            DipUtil.SendProgressUpdate(this.CoreObjects, RequestHeader, this.ProcessProgressMessage, false);

            var report = new StockTransferReport();

            report.Parameters.UserName = stockReportModel.InputBy;
            report.Parameters.SystemDate = stockReportModel.SystemDate;
            report.Parameters.TransferImageSummary = stockReportModel.TransferImageSummary;
            report.Parameters.ReportOnly = stockReportModel.ReportOnly;
            report.Parameters.OpaInUse = stockReportModel.OpaInUse;
            report.Parameters.StartDate = stockReportModel.StartDate;
            report.Parameters.EndDate = stockReportModel.EndDate;
            report.Parameters.PeriodNumber = stockReportModel.PeriodNumber;
            report.Parameters.Year = stockReportModel.PeriodYear;
            report.Parameters.JournalNumber = stockReportModel.JournalNumber;
            // Same blocked-period header rule as the other transfer reports.
            if (stockReportModel.IsPeriodBlocked)
            {
                report.Parameters.OpaDescription = string.Format("**Untransferred** Period {0} : {1} - {2} ({3} Blocked/Closed)", stockReportModel.PeriodNumber, stockReportModel.StartDate.ToString("dd/MM/yyyy"), stockReportModel.EndDate.ToString("dd/MM/yyyy"), stockReportModel.PeriodDescription.Trim());
            }
            else
            {
                report.Parameters.OpaDescription = string.Format("Period {0} : {1} - {2} ({3})", stockReportModel.PeriodNumber, stockReportModel.StartDate.ToString("dd/MM/yyyy"), stockReportModel.EndDate.ToString("dd/MM/yyyy"), stockReportModel.PeriodDescription.Trim());
            }

            report.Data.CompanyDatabaseContext = stockReportModel.TargetCompanyContext;
            report.Data.SystemDatabaseContext = stockReportModel.SystemContext;
            report.Data.StockNominalTransfers = stockReportModel.StockReportRecords;
            report.ReportDesignName = stockReportModel.ReportDesignName;
            report.Destination.File.Filename = stockReportModel.FileName;
            // Overwrite when the model asks for it, RenameNew otherwise.
            if (stockReportModel.Overwrite)
            {
                report.Destination.File.BehaviourIfFileExists = FileExistsBehaviourTypes.Overwrite;
            }
            else
            {
                report.Destination.File.BehaviourIfFileExists = FileExistsBehaviourTypes.RenameNew;
            }
            report.Destination.OutputType = ReportDestinationTypes.FileOnly;
            report.Destination.File.GenerateUniqueFilename = false;

            report.FeedbackManager.Feedback += new FeedbackDelegate(this.ReportFeedbackManager_Feedback);

            ServerReportPublishResult publishResult = report.Publish();

            if (publishResult.Success == false)
            {
                if (publishResult.FullExceptionDetails != null)
                {
                    CoreObjects.Logging.WriteError("StockTransfer Publish Exception " + publishResult.ExceptionMessage + ".", publishResult.FullExceptionDetails);
                }
                else
                {
                    CoreObjects.Logging.WriteError("StockTransfer Publish Exception " + publishResult.ExceptionMessage + ".");
                }
            }

            this.ProcessProgressMessage.MessageText2 = messageText2;
            DipUtil.SendProgressUpdate(this.CoreObjects, RequestHeader, this.ProcessProgressMessage, false);
            CoreObjects.Logging.WriteTrace(string.Format("{0} Finished Generatereport(). Publish Result = {1}.", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"), publishResult.Success));
            return publishResult.Success;
        }

        /// <summary>
        /// Builds a SalesInvoicesAndCreditNotesReport from the model's ranges, posting periods and
        /// transaction dates. Unlike the transfer reports, it picks the existing-file behaviour by
        /// checking the disk rather than reading a model flag.
        /// </summary>
        public virtual bool GenerateSalesInvoiceAndCreditNotesReport(Sales.Reports.Models.GenerateSalesInvoiceAndCreditNotesReportModel invoicesAndCreditNoteReportModel)
        {
            if (invoicesAndCreditNoteReportModel == null)
            {
                throw new Exception("GenerateSalesInvoiceAndCreditNotesReport failed. GenerateSalesInvoiceAndCreditNotesReport must not be null.");
            }
            CoreObjects.Logging.WriteTrace(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + " Starting GenerateReport(). Filename = " + invoicesAndCreditNoteReportModel.FileName + ".");

            var messageText2 = this.ProcessProgressMessage.MessageText2;
            this.ProcessProgressMessage.MessageText2 = "Starting Generate Report";
            DipUtil.SendProgressUpdate(this.CoreObjects, RequestHeader, this.ProcessProgressMessage, false);

            var report = new SalesInvoicesAndCreditNotesReport();

            // Parameters come straight from the model, except ReportOptions and PrintSummary,
            // which are fixed below.
            report.Parameters.TaxDescription = invoicesAndCreditNoteReportModel.TaxDescription;
            report.Parameters.Sequence = invoicesAndCreditNoteReportModel.SequenceDisplayText;
            report.Parameters.RangeFrom = invoicesAndCreditNoteReportModel.RangeFrom;
            report.Parameters.RangeTo = invoicesAndCreditNoteReportModel.RangeTo;
            report.Parameters.AdvancedTransactionOnly = invoicesAndCreditNoteReportModel.AdvancedTransactionOnly;
            report.Parameters.IncludeSettlementDiscountAdjustment = invoicesAndCreditNoteReportModel.IncludeSettlementDiscountAdjustment;
            report.Parameters.ShowIfTransactionDateOutsideRange = invoicesAndCreditNoteReportModel.ShowIfTransactionDateOutsideRange;
            report.Parameters.ReportScope = invoicesAndCreditNoteReportModel.ReportScope;
            report.Parameters.ReportHeader = invoicesAndCreditNoteReportModel.ReportHeader;
            // Fixed at 1 on every call, whatever the model holds.
            report.Parameters.ReportOptions = 1;
            report.Parameters.NLPostingYear = invoicesAndCreditNoteReportModel.NLPostingYear;
            report.Parameters.NLPostingPeriodFrom = invoicesAndCreditNoteReportModel.NLPostingPeriodFrom;
            report.Parameters.NLPostingPeriodTo = invoicesAndCreditNoteReportModel.NLPostingPeriodTo;
            report.Parameters.NLPostingPeriodDateFrom = invoicesAndCreditNoteReportModel.NLPostingPeriodDateFrom;
            report.Parameters.NLPostingPeriodDateTo = invoicesAndCreditNoteReportModel.NLPostingPeriodDateTo;
            report.Parameters.TransactionDateFrom = invoicesAndCreditNoteReportModel.TransactionDateFrom;
            report.Parameters.TransactionDateTo = invoicesAndCreditNoteReportModel.TransactionDateTo;
            report.Parameters.PrintSummary = false;

            report.Data.CompanyDatabaseContext = invoicesAndCreditNoteReportModel.TargetCompanyContext;
            report.Data.SystemDatabaseContext = invoicesAndCreditNoteReportModel.SystemContext;
            report.Data.SalesTransactions = invoicesAndCreditNoteReportModel.SalesInvoicesAndCreditNotesReportRecords;
            report.ReportDesignName = invoicesAndCreditNoteReportModel.ReportDesignName;
            report.Destination.File.Filename = invoicesAndCreditNoteReportModel.FileName;
            report.Destination.OutputType = ReportDestinationTypes.FileOnly;
            report.Destination.File.GenerateUniqueFilename = false;

            // ReportFileExists throws when the model's FileName is null or empty, so this check
            // also rejects a missing name before Publish. An existing file selects Overwrite;
            // otherwise RenameNew is used.
            if (this.ReportFileExists(report.Destination.File.Filename))
            {
                report.Destination.File.BehaviourIfFileExists = FileExistsBehaviourTypes.Overwrite;
            }
            else
            {
                report.Destination.File.BehaviourIfFileExists = FileExistsBehaviourTypes.RenameNew;
            }
            report.Destination.File.GenerateUniqueFilename = false;

            report.FeedbackManager.Feedback += new FeedbackDelegate(this.ReportFeedbackManager_Feedback);

            report.Parameters.UserName = invoicesAndCreditNoteReportModel.UserName;
            // SystemDate is nullable on this model. Reading Value throws InvalidOperationException
            // when it is empty, and by then the start progress message has already been sent.
            report.Parameters.SystemDate = invoicesAndCreditNoteReportModel.SystemDate.Value;

            ServerReportPublishResult publishResult = report.Publish();

            if (publishResult.Success == false)
            {
                if (publishResult.FullExceptionDetails != null)
                {
                    CoreObjects.Logging.WriteError("Invoices and Credit Notes Publish Exception " + publishResult.ExceptionMessage + ".", publishResult.FullExceptionDetails);
                }
                else
                {
                    CoreObjects.Logging.WriteError("Invoices and Credit Notes Publish Exception " + publishResult.ExceptionMessage + ".");
                }
            }

            this.ProcessProgressMessage.MessageText2 = messageText2;
            DipUtil.SendProgressUpdate(this.CoreObjects, RequestHeader, this.ProcessProgressMessage, false);
            CoreObjects.Logging.WriteTrace(string.Format("{0} Finished Generatereport(). Publish Result = {1}.", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"), publishResult.Success));
            return publishResult.Success;
        }

        /// <summary>
        /// Writes or updates the SystemSpoolControl record that describes the published file,
        /// inside a table lock taken here and released after saving. It reads ReportFileName,
        /// PublisherDescription, FileType, InputBy and DipCurrentRunMode, so SetupPublisher must
        /// have run.
        /// </summary>
        public virtual void CreateZpoolRecord(CompanyDatabase context, bool overwrite)
        {
            // Enum.Parse resolves the table by name and throws ArgumentException if CompanyTables
            // has no SystemSpoolControl member.
            context.LockTables(TableLockingMode.LockIgnore, (CompanyTables)Enum.Parse(typeof(CompanyTables), "SystemSpoolControl"));

            var bNewRecord = false;
            SystemSpoolControl spoolRecord = null;

            // With overwrite, the first record whose ReportFileName matches is reused and updated
            // in place. If none matches, or overwrite is false, a new record is made. Further
            // duplicate matches are left as they are.
            if (overwrite)
            {
                spoolRecord = context.SystemSpoolControls.Where(x => x.ReportFileName == this.ReportFileName).FirstOrDefault();
                if (spoolRecord == null)
                {
                    bNewRecord = true;
                }
            }
            else
            {
                bNewRecord = true;
            }

            if (bNewRecord)
            {
                // Both branches give spoolRecord a value before this point, so the assignments
                // below always have a record.
                spoolRecord = context.GetNewSystemSpoolControl(true, true);
            }

            // Date part only. The time goes separately into CreationTime as 24-hour HH:mm, for
            // example 14:05.
            spoolRecord.CreationDate = DateTime.Now.Date;
            spoolRecord.CreationTime = DateTime.Now.ToString("HH:mm");
            spoolRecord.Description = this.PublisherDescription;
            spoolRecord.PlatformType = "32BIT";
            spoolRecord.PrintedBy = string.Empty;
            // Example: FileType pdf gives a Printer value of pdf:.
            spoolRecord.Printer = this.FileType + ":";
            spoolRecord.RecordCreationDate = DateTime.Now;
            spoolRecord.RecordLastModifiedDate = DateTime.Now;
            spoolRecord.ReportDepth = decimal.Zero;
            // The printed fields are cleared, so a reused record also reads as not yet printed.
            spoolRecord.PrintedDate = null;
            spoolRecord.ReportFileName = this.ReportFileName;
            spoolRecord.ReportWidth = decimal.Zero;
            // One letter for the run mode; see GetOrigin.
            spoolRecord.Origin = this.GetOrigin();
            spoolRecord.ReportedBy = this.InputBy;
            spoolRecord.PrintedTime = string.Empty;

            // Only a new record is added to the set; a reused one came from this same context's
            // query.
            if (bNewRecord)
            {
                context.SystemSpoolControls.Add(spoolRecord);
            }

            // Saved before the unlock, so the write happens while the table is still locked.
            DipUtil.SaveChanges(context);

            context.UnlockTables((CompanyTables)Enum.Parse(typeof(CompanyTables), "SystemSpoolControl"));
        }

        /// <summary>
        /// Throws on a null or empty path rather than returning false; otherwise returns
        /// File.Exists for the path.
        /// </summary>
        public bool ReportFileExists(string reportFileNameWithPath)
        {
            if (string.IsNullOrEmpty(reportFileNameWithPath))
            {
                throw new Exception("reportFileNameWithPath must not be null or empty.");
            }
            return System.IO.File.Exists(reportFileNameWithPath);
        }

        /// <summary>
        /// Builds ReportFileName and ReportFileNameWithPath. Outside Now mode, the name is always
        /// generated from the description and the file goes to the company spool folder. In Now
        /// mode, a ClientFileName takes priority and FileSaveLocation chooses between the temp path
        /// and the spool folder.
        /// </summary>
        private void SetReportFileNameWithPath()
        {
            // Example: TargetSystemId 3 and TargetCompanyId A give C03A. D2 pads to at least two
            // digits, so a value of 12 stays 12.
            var companyId = string.Format("C{0:D2}{1}", this.TargetSystemId, this.TargetCompanyId);
            var publishDir = "Spool";

            // Stripped before use so the description can form part of a file name; the property
            // keeps the stripped text afterwards.
            this.PublisherDescription = this.StripOutSpecialCharacters(this.PublisherDescription);

            if (this.DipCurrentRunMode != DipRunMode.Now)
            {
                // The description goes through TakeLeft(24) and Trim, then gets a timestamp
                // suffix. Example: Sales Transfer at 09:05:09 gives Sales Transfer_ followed by
                // the six date digits, then _090509.
                this.ReportFileName = this.PublisherDescription.TakeLeft(24).Trim() + DateTime.Now.ToString("_ddMMyy_hhmmss");
                // Example: company path P, FileType pdf and name N give P\pdf\Spool\N.pdf.
                this.ReportFileNameWithPath = Path.Combine(this.CoreObjects.Databases.GetOperaCompanyPath(companyId), this.FileType, publishDir, this.ReportFileName + "." + this.FileType);
                return;
            }

            if (string.IsNullOrEmpty(this.ClientFileName))
            {
                this.ReportFileName = this.PublisherDescription.TakeLeft(24).Trim() + DateTime.Now.ToString("_ddMMyy_hhmmss");
            }
            else
            {
                this.ReportFileName = Path.GetFileName(this.ClientFileName);
            }

            // FileSaveLocation is non-empty here because SetupPublisher calls this only after
            // CheckDoGenerateReport passes.
            if (this.FileSaveLocation.ToLower() == "client")
            {
                this.ReportFileNameWithPath = Path.Combine(this.CoreObjects.Databases.GetOperaTempPath(), this.ReportFileName + "." + this.FileType);
            }
            else
            {
                this.ReportFileNameWithPath = Path.Combine(this.CoreObjects.Databases.GetOperaCompanyPath(companyId), FileType, publishDir, this.ReportFileName + "." + this.FileType);
            }
        }

        /// <summary>
        /// Keeps only ASCII letters, digits, underscore, space and hyphen. Example: Sales/Transfer
        /// (P3) becomes SalesTransfer P3. A null description makes Regex.Replace throw
        /// ArgumentNullException.
        /// </summary>
        private string StripOutSpecialCharacters(string publisherDescription)
        {
            var regEx = new Regex("[^_a-zA-Z0-9 -]");
            return regEx.Replace(publisherDescription, string.Empty);
        }

        /// <summary>
        /// True only when no calling process is named and FileSaveLocation is set to something
        /// other than none in any case. Example: "None" gives false, and "Client" gives true.
        /// </summary>
        private bool CheckDoGenerateReport()
        {
            return string.IsNullOrEmpty(this.CalledByProcessName) && !string.IsNullOrEmpty(this.FileSaveLocation) && this.FileSaveLocation.ToLower() != "none";
        }

        /// <summary>
        /// Returns false only for Now mode with FileSaveLocation client, the one case where the
        /// file goes to the temp path rather than the company spool folder.
        /// </summary>
        private bool CheckDoCreateZpool()
        {
            if (this.DipCurrentRunMode != DipRunMode.Now)
            {
                return true;
            }

            if (this.FileSaveLocation.ToLower() != "client")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Maps the run mode to the spool Origin code: Background gives B, Now gives N and any
        /// other mode gives S.
        /// </summary>
        private string GetOrigin()
        {
            switch (this.DipCurrentRunMode)
            {
                case DipRunMode.Background:
                    return "B";
                case DipRunMode.Now:
                    return "N";
                default:
                    return "S";
            }
        }

        /// <summary>
        /// True only in Now mode with a non-empty ClientFilePath; this pairs with the destination
        /// folder chosen in SendReportToClient.
        /// </summary>
        private bool CheckDoSendReportToClient()
        {
            if (this.DipCurrentRunMode == DipRunMode.Now && !string.IsNullOrEmpty(this.ClientFilePath))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Receives report progress during Publish and folds it into the shared message's
        /// MessageText2. Example: with no MessageText2 and bar 1 at 5 of 20 with text Reading, it
        /// sends "5 / 20 Reading". With MessageText2 Lines and bar 2 at 2 of 10, it sends five
        /// spaces and then "2 / 10 Lines".
        /// </summary>
        private void ReportFeedbackManager_Feedback(ProgressMessage feedback)
        {
            var feedbackText = string.Empty;

            if (string.IsNullOrEmpty(feedback.MessageText2))
            {
                feedbackText = string.Format("{0} / {1} {2}", feedback.Bar1Current, feedback.Bar1Max, feedback.MessageText1);
            }
            else
            {
                feedbackText = string.Format("     {0} / {1} {2}", feedback.Bar2Current, feedback.Bar2Max, feedback.MessageText2);
            }

            // Only MessageText2 changes here; the Generate methods restore it once Publish
            // returns.
            this.ProcessProgressMessage.MessageText2 = feedbackText;
            DipUtil.SendProgressUpdate(this.CoreObjects, RequestHeader, this.ProcessProgressMessage, false);
        }
    }
}
