/*
 * Runs the POP reorganise for one company as a server command. It deletes old, completed or
 * status-flagged purchase order headers, lines and documents, along with their PDF images. It also
 * packs several POP and stock tables, rebuilds supplier order balances and stock on-order
 * quantities, can zero stock quantities, and removes POP rows whose supplier account no longer
 * exists. Execute drives the run: Initialise parses the named-string parameters and starts
 * progress reporting; StartProcessing opens the company context, locks tables, validates and runs
 * each step; SendFinalProgress reports the outcome; Clean releases locks and contexts. The steps
 * share state through the protected properties and the company context from DipCoreBase.
 */
using EntityFramework.Extensions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.CurrencyHandlers;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums;
using Pegasus.Opera3SE.OperaDips.DipCore.SCM.POP.Reorganise.Models;
using Pegasus.Opera3SE.OperaDips.DipExtensions;
using Pegasus.Opera3SE.OperaDips.DipNotifications;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.SqlServer;
using System.IO;
using System.Linq;

namespace Pegasus.Opera3SE.OperaDips.DipCore.SCM.POP.Reorganise
{
    /// <summary>
    /// Exported through MEF as an IServerCommand, with the ServerCommand attribute naming
    /// NamedStringsMessage as the allowed detail type. Execute casts the details to that type.
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand(
        Name = "POPReorganiseProcess",
        Description = "Data Intensive Process - POP Reorganise",
        Author = "Pegasus",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "Opera",
        AllowRunModes = "Async,Planned",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = true,
        AllowWhenNotActivated = false
    )]
    public class POPReorganiseProcess : DipCoreBase, IServerCommand
    {

        #region Private Members

        /// <summary>
        /// Backing field for the lazily created BulkUpdateUtil. Clean sets it back to null, so a
        /// later access builds a fresh instance. That instance's header and CoreObjects are only
        /// assigned again by Initialise.
        /// </summary>
        private BulkUpdateUtil _bulkUpdateUtil;
        private const int UpdateProgressMinCount = 100;
        /// <summary>
        /// Used by DolineDelete, CMatchDelete and DoHeadDelete. Lists longer than MaxDeleteCount
        /// are deleted in chunks of BulkBatchSize ids; shorter lists go in one statement.
        /// </summary>
        private const int BulkBatchSize = 1000;
        private const int MaxDeleteCount = 5000;
        private const int MaxUpdateCount = 5000;

        #endregion


        #region Protected Properties

        /// <summary>
        /// Set in SetupProcessProgressMessage from POPReorganiseTaskNames and used as Bar1Max. The
        /// processing steps each add one to Bar1Current against it.
        /// </summary>
        private int _totalTasksCount;
        protected string ProcessName
        {
            get { return "POP Reorganise"; }
        }
        protected string InputBy {get; set; }
        protected CommonRequestHeader RequestHeader { get; set; }
        protected NamedStringsMessage MessageDetails { get; set; }
        /// <summary>
        /// Defaults to the moment the command object is created; SetParameters overrides it only
        /// when a SystemDate item is supplied. RecalculateOrderBalances passes it as the conversion
        /// date for lines without a DateCreated.
        /// </summary>
        protected DateTime SystemDate { get; set; } = DateTime.Now;
        /// <summary>
        /// Null until SetParameters reads it. DoValidations rejects null and future values, so
        /// every step after DoValidations can rely on it having a value.
        /// </summary>
        protected DateTime? DeleteTransactionUptoDate { get; set; }
        /// <summary>
        /// Required request flag. ClearStockQuantity acts on it only when stock is not activated.
        /// </summary>
        protected bool ClearStockQuantities { get; set; }
        /// <summary>
        /// Optional cut-off dates for RemoveDeniedOrders and RemoveOrdersWithError. SetParameters
        /// leaves them null when missing or rejected by DipUtil.ValidateDate, rather than failing.
        /// </summary>
        protected DateTime? RemoveDeniedOrdersPriorToDate { get; set; }
        protected DateTime? RemoveOrdersWithErrorPriorToDate { get; set; }
        /// <summary>
        /// Created in SetupProcessProgressMessage and changed by every step before each
        /// SendProgressUpdate. StartProcessing refuses to run while it is null, and Clean drops it.
        /// </summary>
        protected ProgressMessage ProcessProgressMessage { get; set; }
        /// <summary>
        /// The value Execute returns. Success and MessageText are filled in by Execute's try path
        /// or one of its catch paths.
        /// </summary>
        protected SimpleMessage ProcessResult { get; set; }
        #endregion


        #region Public Properties
        /// <summary>
        /// Overwritten in InitialiseData from the first POPParameters row, so a value assigned
        /// before Execute does not survive. RemoveOrderDetailLines switches between two eligibility
        /// rules on it.
        /// </summary>
        public bool DeleteInvoicedPOs { get; set; } 

        private BulkUpdateUtil BulkUpdateUtil
        {
            get { return _bulkUpdateUtil ?? (_bulkUpdateUtil = new BulkUpdateUtil()); }
        }

        #endregion


        #region Constructors
        /// <summary>
        /// Entry point. Null arguments throw before any state is touched and are not turned into a
        /// result. After that, exceptions are caught: validation errors pass their own text to the
        /// client, and other exceptions pass ClientExceptionText. Both paths unlock tables, report
        /// final progress and call Clean before returning a result with Success false.
        /// </summary>
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {

            #region Validation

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
            #endregion

            // Created before the try so the catch blocks can set its fields.
            // SetupProcessProgressMessage later replaces it with a fresh instance.
            ProcessResult = new SimpleMessage();

            try
            {
                // RequestHeader and MessageDetails must be set before Initialise, which reads the
                // header for progress updates and the named strings in SetParameters.
                RequestHeader = header;
                MessageDetails = (NamedStringsMessage)details;
                CoreObjects = coreObjects;


                // Initialise must precede StartProcessing. It creates ProcessProgressMessage,
                // which StartProcessing checks, and fills the parameters the steps read.
                Initialise();
                StartProcessing();

                // Reported before Clean, because Clean disposes the contexts and nulls the
                // progress message and header that SendFinalProgress uses.
                SendFinalProgress(true, "Finished " + ProcessName);

                Clean();

                ProcessResult.Success = true;

                LogAudit("Finished " + ProcessName + " for CompanyId " + TargetCompanyId + ".");

            }
            catch (DipValidationException ex)
            {
                CoreObjects.Logging.PreventLogAutoDiscard();
                // Tables locked in InitialiseData are released before the final progress is sent;
                // Clean unlocks again afterwards.
                UnlockAllTables();
                ProcessResult.Success = false;
                ProcessResult.MessageText = ex.Message;
                LogError("Failed " + ProcessName + ". " + ex.Message + ".", null);
                // The exception's own text is sent to the client here. The general catch below
                // sends ClientExceptionText instead and logs the full exception.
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
                SendFinalProgress(false, ClientExceptionText);
                Clean();
            }

            return ProcessResult;
        }

        public bool IsAvailable()
        { 
            return   true;   // Do not call DipCoreBase method
        }

        /// <summary>
        /// Runs the steps in a fixed order. Deletions come before PackTables and
        /// RecalculateOrderBalances, so balances are rebuilt only from lines that survive.
        /// RemoveOrderHeaders follows RemoveOrderDetailLines because it deletes headers left with
        /// no lines.
        /// </summary>
        protected void StartProcessing() 
        {
            LogTrace("Starting StartProcessing."); 

            if (ProcessProgressMessage == null)
            {
                throw new Exception("ProcessProgressMessage must not be null. Make sure Initialise() is called before calling StartProcessing().");
            }

            // InitialiseData opens the company context and locks the tables, and DoValidations
            // needs that context. DoValidations also guarantees DeleteTransactionUptoDate for the
            // removal steps that follow.
            InitialiseData();
            DoValidations(); 

            //Delete data

            RemoveOrderDetailLines();
            RemoveOrderHeaders();
            RemoveDocumentHeaders();
            RemoveDeniedOrders();
            RemoveOrdersWithError();

            //Packing tables

            PackTables();
            // Supplier and stock totals are recomputed here from the lines left by the deletions
            // above. ClearStockQuantity runs after this step, so it can zero the on-order
            // quantities just rebuilt.
            RecalculateOrderBalances();    
            ClearStockQuantity();
            // Runs last and, unlike the other steps, does not advance Bar1Current.
            RemoveOrphans();

            LogTrace("Finished StartProcessing."); 
        }
        #endregion


        #region Protected Methods

        /// <summary>
        /// Deletes purchase orders with ApOrderStatus 2 created before
        /// RemoveOrdersWithErrorPriorToDate, and the order lines whose
        /// CommittedPurchaseOrderReference matches theirs. Each bulk delete also removes any row in
        /// its table with RecordStatus 2, whatever its status or date, so those rows go even when
        /// no order qualifies.
        /// </summary>
        protected virtual void RemoveOrdersWithError()
        {
            string taskName = POPReorganiseTaskNames.RemoveAPAOrdersWithError;
            LogDebug("Starting " + taskName + ".");
            ProcessProgressMessage.Bar1Current++; 
            ProcessProgressMessage.MessageText2 = taskName;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            // Record ids drive the header delete. References are collected separately because
            // order lines link to headers by CommittedPurchaseOrderReference, not by id. Both
            // lists are read before either delete runs, since their source headers are gone
            // afterwards.
            var doheadRecordIds = TargetCompanyContext.POPPurchaseOrders
                                                                       .Where(
                                                                             x => x.ApOrderStatus == 2 
                                                                                       && x.DateCreated < RemoveOrdersWithErrorPriorToDate)
                                                                       .Select(x => x.RecordId).ToList();
            var doheadReferenceList = TargetCompanyContext.POPPurchaseOrders
                                                                            .Where(
                                                                                  x => x.ApOrderStatus == 2
                                                                                            && x.DateCreated < RemoveOrdersWithErrorPriorToDate)
                                                                            .Select(x => x.PurchaseOrderReference).ToList();

            LogTrace("Deleting records from dohead " + string.Join(",", doheadRecordIds.ToArray()));
            TargetCompanyContext.POPPurchaseOrders
                                .Where(x => doheadRecordIds.Contains(x.RecordId) || x.RecordStatus == 2)
                                .Delete();

            // The in-memory reference list is sent with the delete, so lines are matched against
            // headers that no longer exist in the table.
            TargetCompanyContext.POPOrderLines
                                .Where(x => doheadReferenceList.Contains(x.CommittedPurchaseOrderReference) || x.RecordStatus == 2).Delete();

            LogTrace("Finished Remove APA Orders with Error");
        }

        /// <summary>
        /// Same shape as RemoveOrdersWithError, but for ApOrderStatus 5 and
        /// RemoveDeniedOrdersPriorToDate. It also sweeps RecordStatus 2 rows from both tables.
        /// </summary>
        protected virtual void RemoveDeniedOrders()
        {
            string taskName = POPReorganiseTaskNames.RemoveAPADeniedOrders;
            LogDebug("Starting " + taskName + ".");
            ProcessProgressMessage.Bar1Current++; 
            ProcessProgressMessage.MessageText2 = taskName;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            var doheadRecordIds = TargetCompanyContext.POPPurchaseOrders
                                                                       .Where(
                                                                             x => x.ApOrderStatus == 5
                                                                                       && x.DateCreated < RemoveDeniedOrdersPriorToDate)
                                                                       .Select(x => x.RecordId).ToList();
            var doheadReferenceList = TargetCompanyContext.POPPurchaseOrders
                                                                            .Where(
                                                                                  x => x.ApOrderStatus == 5
                                                                                            && x.DateCreated < RemoveDeniedOrdersPriorToDate)
                                                                            .Select(x => x.PurchaseOrderReference).ToList();

            LogTrace("Deleting records from dohead " + string.Join(",", doheadRecordIds.ToArray()));
            TargetCompanyContext.POPPurchaseOrders
                                .Where(x => doheadRecordIds.Contains(x.RecordId) || x.RecordStatus == 2)
                                .Delete();

            TargetCompanyContext.POPOrderLines
                                .Where(x => doheadReferenceList.Contains(x.CommittedPurchaseOrderReference) || x.RecordStatus == 2).Delete();

            LogTrace("Finished Remove APA Denied ");
        }

        /// <summary>
        /// Prepares state before any data access. It records the start time used in the final
        /// notification, copies the correlation id, sends the first progress update, reads the run
        /// mode and parses parameters. BulkUpdateUtil receives the header and CoreObjects here, so
        /// the DeleteRecords calls in ClearStockQuantity and RemoveOrphans depend on Initialise
        /// having run.
        /// </summary>
        protected void Initialise() 
        { 
            LogDebug("Starting Initialise " + ProcessName + ".");

            ProcessStartDateTime = DateTime.Now;
            CorrelationId = RequestHeader.CorrelationId;
            // SetupProcessProgressMessage sends an update using RequestHeader and CoreObjects, so
            // Execute must have assigned both first.
            SetupProcessProgressMessage();
            SetDipRunMode();
            // SetParameters throws when TargetSystemId, TargetCompanyId, InputBy or
            // ClearStockQuantities is missing, so the audit line below is only written for a fully
            // parameterised run.
            SetParameters();

            BulkUpdateUtil.CommonRequestHeader = RequestHeader;
            BulkUpdateUtil.CoreObjects = CoreObjects;

            LogAudit("Starting " + ProcessName + " for CompanyId " + TargetCompanyId + ".");
            LogDebug("Finished Initialise " + ProcessName + ".");

        }

        /// <summary>
        /// Releases everything a run holds: locks, progress message, request data, the
        /// BulkUpdateUtil and both contexts. It runs on the success path and on both failure paths,
        /// always after SendFinalProgress.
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
        /// Reports the end of the run in one of two ways. In DipRunMode.Now the client gets a last
        /// progress update with Ongoing false and the second bar reset. In other run modes a
        /// notification goes to the InputBy user. Any exception here is logged and swallowed, so a
        /// reporting failure does not change the result Execute returns.
        /// </summary>
        protected void SendFinalProgress(bool success, string message)
        { 

            // Stamped before branching so the notification body reports the moment reporting
            // began.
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
                    string body = string.Empty;
                    string subject = string.Empty;

                    // The subject becomes "POP Reorganise completed" or "POP Reorganise failed".
                    // The body lists the company and the start and finish times in dd/MM/yyyy
                    // HH:mm; on failure the message comes first.
                    subject = "POP Reorganise" ;

                    if (success)
                    {
                        subject += " completed";

                        body = "Company: " + TargetCompanyId + " " + Environment.NewLine + Environment.NewLine +
                        "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine +
                        "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm");
                    }
                    else
                    {
                        subject += " failed";

                        body = message + " " + Environment.NewLine +
                        "Company: " + TargetCompanyId + Environment.NewLine +
                        "Process started: " + ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm") + " " + Environment.NewLine +
                        "Process finished: " + ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm");
                    }

       

                    NotificationModel notificationModel = new NotificationModel();
                    notificationModel.Subject = subject;
                    notificationModel.Message = body;
                    notificationModel.To = InputBy;

                    NotificationManager notificationManager = new NotificationManager();
                    notificationManager.CoreObjects = CoreObjects;
                    notificationManager.TargetCompanyId = TargetCompanyId;
                    notificationManager.TargetSystemId = TargetSystemId;
                    notificationManager.SystemContext = SystemContext;
                    // GetDipNotificationTypes picks the notification types for this process name.
                    // SystemContext must still be open here, which holds because Clean runs after
                    // this method.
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
        /// Lists the company tables that InitialiseData locks exclusively for the run. Stock is
        /// added only when IsStockActivated returns false, matching the condition under which
        /// PackTables and ClearStockQuantity change stock tables.
        /// </summary>
        protected virtual void SetExclusiveCompanyTablesList()
        {
            LogTrace("Starting SetExclusiveCompanyTablesList().");
         
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.DoHead); 
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.DoLine);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.DoDoc);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.POReq);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.POMoDHead);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.POMoDLine);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PnomInt);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PiorHead);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PNominal);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PName);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PPaymTp);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PStat);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PPA);

            if (!IsStockActivated())
            {
                ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.Stock);
            }
            
            LogTrace("Finished SetExclusiveCompanyTablesList().");
        }

        /// <summary>
        /// Deletes purchase order headers that have no order lines left, with their PDF image
        /// files. It then removes matched GRN lines whose order line or header no longer exists.
        /// Headers only qualify once every line is gone, so RemoveOrderDetailLines must run first.
        /// </summary>
        protected virtual void RemoveOrderHeaders()
        {
            string taskName = POPReorganiseTaskNames.RemoveOrderHeaders;
            LogDebug("Starting " + taskName + ".");
            ProcessProgressMessage.Bar1Current++; 
            ProcessProgressMessage.MessageText2 = taskName;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            // Builds the company folder key from the system and company ids, with D2 padding the
            // system id to two digits: system 3 and company Z give C03Z. Images are looked up in
            // the PDF folder under the path returned for that key.
            var doheadDbPath = string.Format("C{0:D2}{1}", TargetSystemId, TargetCompanyId);
            var doheadDbFullPath = Path.Combine(CoreObjects.Databases.GetOperaCompanyPath(doheadDbPath), "PDF");

            // Headers are chosen purely by having no lines, with no date test. The cut-off date
            // reaches them only through which lines earlier steps removed.
            var doheadListQuery = TargetCompanyContext.POPPurchaseOrders
                .Include(x=>x.POPOrderLines)
                .Where(x =>x.POPOrderLines.Count == 0);


            var doheadList = doheadListQuery
                .Select(x =>
                new
                {
                    x.RecordId,
                    x.PurchaseOrderImage
                }).ToList();

            List<int> recordIds = new List<int>();
            foreach (var dohead in doheadList)
            {
                var dail = dohead.PurchaseOrderImage;
                // Only names ending in .pdf, in any letter case, are treated as files to delete.
                // Other images stay on disk while their header is still deleted.
                if (!string.IsNullOrEmpty(dail) && dail.ToLower().EndsWith(".pdf"))
                {
                    var fullPath = Path.Combine(doheadDbFullPath, dail);
                    // File.Exists makes an already missing file a no-op rather than an error.
                    if (File.Exists(fullPath))
                        File.Delete(fullPath);

                    var dir = string.Empty;
                    // Only the first folder segment of the image name is considered. For
                    // SUB\PO1.pdf the folder SUB is removed once empty; for A\B\PO1.pdf the folder
                    // A still holds B, so it stays.
                    if (dail.Contains("\\"))
                    {
                        dir = dail.Substring(0, dail.IndexOf("\\"));
                        if (!string.IsNullOrEmpty(dir) && Directory.Exists(Path.Combine(doheadDbFullPath, dir)) &&
                            !Directory.EnumerateFileSystemEntries(Path.Combine(doheadDbFullPath, dir)).Any())
                        {
                            //This could fail if the path is too long for folder.
                            try
                            {
                                Directory.Delete(Path.Combine(doheadDbFullPath, dir));
                            }
                            catch { }
                        }
                    }
                }

                // Keeps each id once, even if the query returned the same header more than once.
                if (!recordIds.Contains(dohead.RecordId))
                {
                    recordIds.Add(dohead.RecordId);
                }
            }

            if (recordIds.Count > 0)
            {
                LogTrace($"Deleting POPPurchaseOrders ({recordIds.Count}) record ids {string.Join(",", recordIds.ToArray())}");

                // DoHeadDelete empties recordIds when it takes the single-statement path, so the
                // count is logged before the call and the list is not read afterwards.
                DoHeadDelete(recordIds);
                
                LogTrace("Packing POPPurchaseOrders");
                // This RecordStatus 2 sweep of headers runs only when at least one header without
                // lines was found.
                TargetCompanyContext.POPPurchaseOrders.Where(x => x.RecordStatus == 2).Delete();
            }

            // AsEnumerable loads every matched GRN line, with its order line and header, into
            // memory, and the null tests then run in C#. This keeps rows whose order line is
            // missing or whose order line has no header, including headers deleted just above.
            var cmatchIds = TargetCompanyContext.StockGRNLinesMatcheds
                .Include(x => x.POPOrderLine)
                .Include(x => x.POPOrderLine.POPPurchaseOrder)
                .AsEnumerable()
                .Where(x => x.POPOrderLine == null || x.POPOrderLine.POPPurchaseOrder == null)
                .Select(x => x.RecordId)
                .ToList();

            if(cmatchIds.Count > 0)
            {
                LogTrace($"Deleting StockGRNLinesMatcheds ({cmatchIds.Count}) record ids {string.Join(",", cmatchIds.ToArray())}");
                //Delete GRN Match Lines that are required to delete
                CMatchDelete(cmatchIds);
            }
        }

        /// <summary>
        /// Deletes uncommitted documents with OnOrder above zero, created before
        /// DeleteTransactionUptoDate, that have no uncommitted line with OrderCompleted false. A
        /// document with no lines at all passes that test, since Any over nothing is false. Rows
        /// with RecordStatus 2 are deleted in the same statement.
        /// </summary>
        protected virtual void RemoveDocumentHeaders()
        {
            string taskName = POPReorganiseTaskNames.RemoveDocumentHeaders;
            LogDebug("Starting " + taskName + ".");
            ProcessProgressMessage.Bar1Current++; 
            ProcessProgressMessage.MessageText2 = taskName;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            var dodocRecordIds = TargetCompanyContext.POPUncommittedDocuments
                                                                       .Include(x=>x.POPOrderLinesUncommitted)
                                                                       .Where(
                                                                             x => x.OnOrder > 0 
                                                                                     && x.DateCreated < DeleteTransactionUptoDate 
                                                                                     && !x.POPOrderLinesUncommitted.Any(p => p.OrderCompleted == false))
                                                                       .Select(x => x.RecordId).ToList();

            LogTrace("Deleting records from dodoc " + string.Join(",", dodocRecordIds.ToArray()));
            TargetCompanyContext.POPUncommittedDocuments
                                .Where(x => dodocRecordIds.Contains(x.RecordId) || x.RecordStatus == 2)
                                .Delete();

            LogTrace("Finished RemoveDocumentHeaders");
        }

        /// <summary>
        /// Deletes order lines in three passes. First go lines whose requisition document has
        /// RecordStatus 2; then lines of purchase orders that are complete and old enough; then any
        /// line with RecordStatus 2. Second-pass decisions are made per
        /// CommittedPurchaseOrderReference: once one line of an order must be kept, every line of
        /// that order is kept.
        /// </summary>
        protected virtual void RemoveOrderDetailLines()
        {
            string taskName = POPReorganiseTaskNames.RemoveOrderDetailLines;
            LogDebug("Starting " + taskName + ".");
            ProcessProgressMessage.Bar1Current++; 
            ProcessProgressMessage.MessageText2 = taskName;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);


            List<int> deleteRecordIdList = new List<int>();

            /////////Delete Non Reqs where doline.docnum = dodoc.docnum

            deleteRecordIdList = TargetCompanyContext.POPOrderLines
                                                                      .Include(x => x.POPRequisitionDocument)
                                                                      .Where(x => x.POPRequisitionDocument.RecordStatus == 2)
                                                                      .Select(x => x.RecordId)
                                                                      .ToList();

            // DolineDelete empties this list only on its single-statement path. Clear here leaves
            // it empty on both paths before it is reused.
            if (deleteRecordIdList.Count > 0)
            {
                LogTrace($"Deleting ({deleteRecordIdList.Count}) doline records where dodoc is marked deleted. {string.Join(",", deleteRecordIdList.ToArray())}");
                DolineDelete(deleteRecordIdList);
                deleteRecordIdList.Clear();
            }

            /////////Delete where doline.dacnote is not marked deleted but where cref doesn't link to dohead
            var doLinesList =TargetCompanyContext.POPOrderLines
                .Where(x => !string.IsNullOrEmpty(x.CommittedPurchaseOrderReference) && x.RecordStatus != 2)
                .Select(x=> new POPOrderLineDistinctLookupModel {
                    CommittedPurchaseOrderReference = x.CommittedPurchaseOrderReference,
                    InvoiceCompleted = x.InvoiceCompleted,
                    OrderCompleted = x.OrderCompleted,
                    QuantityInvoiced = x.QuantityInvoiced,
                    QuantityRequired = x.QuantityRequired,
                    RequisitionDocumentReference = x.RequisitionDocumentReference
                })
                .Distinct()
                .ToList();

            // doLinesList holds one entry per distinct mix of reference, completion flags,
            // quantities and requisition reference, so identical lines of an order are judged
            // once.
            if (doLinesList.Count > 0) //no point doing any of the below if there is nothing to do
            {
                // Unlike doLinesList, this keeps one row per line with its RecordId, DateCreated
                // and InvoiceReferenceSet, which vary per line and are needed for the date and
                // invoice checks and the final delete.
                var doheadList = TargetCompanyContext.POPOrderLines
                    .Where(x => !string.IsNullOrEmpty(x.CommittedPurchaseOrderReference) && x.RecordStatus != 2)
                    .Select(x => new POPOrderLineLookupModel {
                        CommittedPurchaseOrderReference = x.CommittedPurchaseOrderReference,
                        RecordId = x.RecordId,
                        DateCreated = x.DateCreated,
                        InvoiceReferenceSet = x.InvoiceReferenceSet,
                        InvoiceCompleted = x.InvoiceCompleted,
                        OrderCompleted = x.OrderCompleted,
                        QuantityInvoiced = x.QuantityInvoiced,
                        QuantityRequired = x.QuantityRequired
                    })
                    .ToList();

                // All purchase invoice headers are loaded into memory once and searched per line.
                // The match compares TakeLeft(12) of OurReference with TakeLeft(12) of the line's
                // InvoiceReferenceSet.
                var purchasePirHeaders = TargetCompanyContext.PurchasePirHeaders.Select(x=> new PurchasePirHeadersLookupModel { RecordId = x.RecordId, PostedToPurchaseLedger = x.PostedToPurchaseLedger, OurReference = x.OurReference }).ToList();

                // Collects references of orders to keep. A reference is added as soon as one
                // combination or one line of it fails a check, and the final delete takes every
                // line whose reference is absent.
                var dontDeleteCommittedPOReference = new List<string>();

                foreach (var orderLine in doLinesList)
                {
                    bool exitCondition = false;

                    // With DeleteInvoicedPOs off, a combination qualifies only when it has no
                    // requisition reference and is both order-completed and invoice-completed.
                    // With it on, no requisition reference plus either QuantityInvoiced >=
                    // QuantityRequired or InvoiceCompleted is enough. For example, invoiced 5,
                    // required 5 and InvoiceCompleted false qualifies only with the option on.
                    if (!DeleteInvoicedPOs)
                    {
                        exitCondition = string.IsNullOrEmpty(orderLine.RequisitionDocumentReference.Trim()) && orderLine.OrderCompleted && orderLine.InvoiceCompleted;
                    }
                    else
                    {
                        exitCondition = (string.IsNullOrEmpty(orderLine.RequisitionDocumentReference.Trim()) && ((orderLine.QuantityInvoiced >= orderLine.QuantityRequired) || (orderLine.InvoiceCompleted)));
                    }

                    var committedPurchaseOrderReference = orderLine.CommittedPurchaseOrderReference;

                    if (exitCondition)
                    {
                        // Every line of the order with the same flags and quantities is checked,
                        // because such lines can still differ in DateCreated and
                        // InvoiceReferenceSet.
                        foreach (var orderLineInnerModel in doheadList.Where(x => x.CommittedPurchaseOrderReference == committedPurchaseOrderReference
                                                                                                 && x.InvoiceCompleted == orderLine.InvoiceCompleted
                                                                                                 && x.OrderCompleted == orderLine.OrderCompleted
                                                                                                 && x.QuantityInvoiced == orderLine.QuantityInvoiced
                                                                                                 && x.QuantityRequired == orderLine.QuantityRequired).ToList())
                        {
                            if (!dontDeleteCommittedPOReference.Contains(committedPurchaseOrderReference))
                            {
                                // FirstOrDefault means that when several invoice headers share the
                                // same TakeLeft(12) value, only the first one loaded decides
                                // whether the invoice counts as posted.
                                var purchasePirHeaderModel = purchasePirHeaders
                                                                                                  .Where(x => x.OurReference.TakeLeft(12) == orderLineInnerModel.InvoiceReferenceSet.TakeLeft(12))
                                                                                                  .FirstOrDefault();

                                // A line goes on to the date checks when its TakeLeft(12) invoice
                                // reference is empty, no invoice header matches, or the matched
                                // header is posted to the purchase ledger. A matched but unposted
                                // invoice keeps the whole order through the else branch.
                                if (string.IsNullOrEmpty(orderLineInnerModel.InvoiceReferenceSet.TakeLeft(12)) || purchasePirHeaderModel == null || purchasePirHeaderModel.PostedToPurchaseLedger)
                                {
                                    // With DeleteInvoicedPOs on, the order is kept when the line
                                    // has a requisition reference, or is neither fully invoiced by
                                    // quantity nor invoice-completed, or was created on or after
                                    // the cut-off day. The last test compares dates without their
                                    // time parts.
                                    if (DeleteInvoicedPOs)
                                    {
                                        if (!string.IsNullOrEmpty(orderLine.RequisitionDocumentReference.Trim()))
                                        {
                                            dontDeleteCommittedPOReference.Add(committedPurchaseOrderReference);
                                        }
                                        else if (!(orderLine.QuantityInvoiced >= orderLine.QuantityRequired) && !orderLine.InvoiceCompleted)
                                        {
                                            dontDeleteCommittedPOReference.Add(committedPurchaseOrderReference);
                                        }
                                        else if (orderLineInnerModel.DateCreated.Value.Date >= DeleteTransactionUptoDate.Value.Date)
                                        {
                                            dontDeleteCommittedPOReference.Add(committedPurchaseOrderReference); 
                                        }
                                    }
                                    else
                                    {
                                        // With the option off, a qualifying line created before
                                        // DeleteTransactionUptoDate skips to the next line and
                                        // leaves the order deletable; anything else keeps it. This
                                        // test compares full date and time values. A null
                                        // DateCreated makes the lifted >= false, so such a line
                                        // counts as old enough.
                                        if (string.IsNullOrEmpty(orderLine.RequisitionDocumentReference.Trim()) && orderLine.OrderCompleted && orderLine.InvoiceCompleted)
                                        {
                                            if (!(orderLineInnerModel.DateCreated >= DeleteTransactionUptoDate))
                                            {
                                                continue;
                                            }
                                        }

                                        dontDeleteCommittedPOReference.Add(committedPurchaseOrderReference); 
                                    }
                                }
                                else if (!dontDeleteCommittedPOReference.Contains(committedPurchaseOrderReference))
                                {
                                    dontDeleteCommittedPOReference.Add(committedPurchaseOrderReference);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A combination that does not qualify keeps the whole order at once,
                        // without looking at its individual lines.
                        dontDeleteCommittedPOReference.Add(committedPurchaseOrderReference);
                    }
                }

                // Every line of an order whose reference never reached the keep list is deleted,
                // whichever combination it belonged to.
                deleteRecordIdList = doheadList.Where(x => !dontDeleteCommittedPOReference.Contains(x.CommittedPurchaseOrderReference)).Select(x => x.RecordId).ToList();

                //delete DOLine where (RequisitionDocumentReference = "" and OrderCompleted = true and InvoiceCompleted = true) or (RequisitionDocumentReference = '' and ((QuantityInvoiced >= QuantityRequired) or (InvoiceCompleted = true)) 

                if (deleteRecordIdList.Count > 0)
                {
                    LogTrace($"Deleting ({deleteRecordIdList.Count}) doline records. {string.Join(",", deleteRecordIdList.ToArray())}");
                    DolineDelete(deleteRecordIdList);
                    deleteRecordIdList.Clear();
                }
            }

            // Runs whether or not the second pass found anything. It clears every RecordStatus 2
            // line, including those that the RecordStatus filter kept out of doLinesList.
            TargetCompanyContext.POPOrderLines.Where(x => x.RecordStatus == 2).Delete();

            LogTrace("Finished ReOrgDoLine");
        }

        /// <summary>
        /// Removes RecordStatus 2 rows from supplier products, model order headers and model order
        /// lines, and from stock items and per-warehouse stock when stock is not activated. Model
        /// order headers are deleted before the model lines are read, so lines whose header went in
        /// this call have no Model and are removed too.
        /// </summary>
        protected virtual void PackTables()
        {
            LogTrace("Starting PackTables");
            string taskName = POPReorganiseTaskNames.PackTables;
            LogDebug("Starting " + taskName + ".");
            ProcessProgressMessage.Bar1Current++; 
            ProcessProgressMessage.MessageText2 = taskName;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            TargetCompanyContext.POPSupplierProducts.Where(x => x.RecordStatus == 2).Delete();

            if (!IsStockActivated())
            {
                TargetCompanyContext.StockItems.Where(x => x.RecordStatus == 2).Delete();
                TargetCompanyContext.StockPerWarehouses.Where(x => x.RecordStatus == 2).Delete();
            }

            TargetCompanyContext.POPModelOrderHeaders.Where(x => x.RecordStatus == 2).Delete();

            // AsEnumerable pulls every model order line with its Model into memory, where the
            // Model == null test finds lines without a header. Their ids are then deleted in one
            // statement together with the RecordStatus 2 rows.
            var dmlineRecordIds = TargetCompanyContext.POPModelOrderLines
                                                                        .Include(x => x.Model)
                                                                        .AsEnumerable()
                                                                        .Where(x => x.Model == null)
                                                                        .Select(x => x.RecordId).ToList();

            LogTrace("Deleting records from dmline " + string.Join(",", dmlineRecordIds.ToArray()));
            TargetCompanyContext.POPModelOrderLines
                                                .Where(x => dmlineRecordIds.Contains(x.RecordId) || x.RecordStatus == 2)
                                                .Delete();
                        
            LogTrace("Finished PackTables");
        }

        /// <summary>
        /// Rebuilds supplier OrderBalance and stock QuantityOnOrder from scratch. Everything is
        /// zeroed first, because the loops below only write to accounts and items that still have
        /// open lines. Open lines are committed, not order-completed and not over-received, and
        /// belong to a purchase order with ApOrderStatus 0 or 6.
        /// </summary>
        protected virtual void RecalculateOrderBalances()
        {
            string taskName = POPReorganiseTaskNames.RecalculateBalances;
            LogDebug("Starting " + taskName + ".");
            ProcessProgressMessage.Bar1Current++; 
            ProcessProgressMessage.MessageText2 = taskName;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            TargetCompanyContext.PurchaseAccounts
                                                        .Update(x => new PurchaseAccount
                                                        {
                                                            OrderBalance = 0
                                                        });

            TargetCompanyContext.StockItems
                                                  .Update(x => new StockItem
                                                  {
                                                      QuantityOnOrder = 0
                                                  });

            TargetCompanyContext.StockPerWarehouses
                                                                    .Update(x => new StockPerWarehouse
                                                                    {
                                                                       QuantityOnOrder = 0
                                                                    });


            // Lines are joined to headers on CommittedPurchaseOrderReference. A line whose
            // reference matches several headers appears once per header, and a line with no
            // matching header is left out.
            var RecordList = TargetCompanyContext.POPOrderLines
                .Join(TargetCompanyContext.POPPurchaseOrders, doline => doline.CommittedPurchaseOrderReference, dohead => dohead.PurchaseOrderReference, (doline,dohead) => new { doline, dohead })
                .Where(x=> x.doline.Committed == true && x.doline.OrderCompleted == false && (x.doline.QuantityReceived <= x.doline.QuantityRequired) && ((x.dohead.ApOrderStatus == 0) || (x.dohead.ApOrderStatus == 6)))
                .Select(x=> new POPOrderLineModel
                {
                    RecordId = x.doline.RecordId,
                    PurchaseAccountCode = x.doline.PurchaseAccountCode,
                    IntendedWarehouseReference = x.doline.IntendedWarehouseReference,
                    StockReference = x.doline.StockReference,
                    QuantityRequired = x.doline.QuantityRequired,
                    QuantityReceived = x.doline.QuantityReceived,
                    CommittedPurchaseOrderReference = x.doline.CommittedPurchaseOrderReference,
                    CurrencyCode = x.doline.CurrencyCode,
                    DateCreated = x.doline.DateCreated,
                    DecimalPlaces = x.doline.DecimalPlaces,
                    DiscountedValue = x.doline.DiscountedValue,
                })
                .ToList();

            // Only the account code and exchange rate of every purchase order are kept, in memory,
            // for the supplier loop. The first order found for an account supplies the rate for
            // all of that account's foreign-currency lines.
            var purchasaOrders = TargetCompanyContext.POPPurchaseOrders
                                            .AsEnumerable()
                                            .Select(x => new POPPurchaseOrderLookupModel
                                            {
                                                AccountCode = x.PurchaseAccountCode,
                                                ExchangeRate = x.ExchangeRate
                                            })
                                            .ToList();

            #region Supplier Update 

            // Control-break over lines sorted by account code. The running orderBalance is written
            // through SupplierUpdate when the account changes, and once more after the loop for
            // the last account. Lines without an account code are skipped, so account stays empty
            // only when no line was seen.
            string account = string.Empty;
            decimal accountValue = 0;
            decimal orderBalance = 0;

            foreach (var dolineModel in RecordList
                .Where(x => !string.IsNullOrEmpty(x.PurchaseAccountCode))
                .OrderBy(x => x.PurchaseAccountCode))
            {
                if (string.IsNullOrEmpty(account))
                {
                    account = dolineModel.PurchaseAccountCode;
                }

                if (account != dolineModel.PurchaseAccountCode)
                {
                    SupplierUpdate(account, orderBalance);
            
                    accountValue = 0;
                    orderBalance = 0;
                    account = dolineModel.PurchaseAccountCode;
                }

                // With nothing received, the whole DiscountedValue counts, scaled down by
                // DecimalPlaces: 12345 with 2 places gives 123.45. Otherwise only the outstanding
                // share counts: DiscountedValue 10000, 2 places, required 4 and received 1 give
                // Round(10000 × 3) / (4 × 100) = 75. QuantityRequired is cast to int in the
                // divisor, so a fractional quantity is truncated there.
                if(dolineModel.QuantityReceived == decimal.Zero)
                {
                    accountValue = dolineModel.DiscountedValue / (decimal)Math.Pow(10, (int)dolineModel.DecimalPlaces);
                }
                else
                {
                    accountValue = Math.Round(dolineModel.DiscountedValue * (dolineModel.QuantityRequired - dolineModel.QuantityReceived)) / (decimal)((int)dolineModel.QuantityRequired * Math.Pow(10, (int)dolineModel.DecimalPlaces));
                }

                // A line with a currency code has its value passed through sqg_emufunc_n with FH.
                // The rate comes from the first purchase order for the account or, when there is
                // none, from sqg_emufunc_n with GR. The line's DateCreated, or SystemDate when it
                // is null, is passed as the date.
                if(!string.IsNullOrEmpty(dolineModel.CurrencyCode.Trim()))
                {
                    decimal exchangeRate = 0;

                    var purchaseOrdersModel = purchasaOrders.Where(x => x.AccountCode == dolineModel.PurchaseAccountCode).FirstOrDefault();
                    if(purchaseOrdersModel != null)
                    {
                        exchangeRate = purchaseOrdersModel.ExchangeRate;
                    }               
                    else
                    {
                        exchangeRate = CurrencyHandler.sqg_emufunc_n(TargetCompanyContext, CurrencyHandlerAction.GR, 0, 0, dolineModel.CurrencyCode, string.Empty,
                                                            (string)null, "P", true);

                    }

                    accountValue = CurrencyHandler.sqg_emufunc_n(TargetCompanyContext, CurrencyHandlerAction.FH, accountValue, exchangeRate, dolineModel.CurrencyCode,
                                                                                                                    string.Empty, dolineModel.DateCreated ?? SystemDate, "P", false, 2);   

                }

                // Each line's value, converted or not, adds to the current account's running
                // total.
                orderBalance += accountValue;

            }

            if (!string.IsNullOrEmpty(account))
            {
                SupplierUpdate(account, orderBalance);
            }
            #endregion


            #region Stock Update

            // Second control-break, over lines sorted by stock reference then warehouse, summing
            // required minus received per item and per item-warehouse. For example, (S1,W1,5),
            // (S1,W2,3), (S2,W1,2) write warehouse S1/W1 = 5, then S1/W2 = 3 and item S1 = 8.
            // After the loop they write item S2 = 2 and warehouse S2/W1 = 2.
            account = string.Empty;
            string warehouse = string.Empty;
            decimal quantityOnOrder = 0;
            decimal quantityOnOrderWarehouse = 0;

            foreach (var dolineModel in RecordList
                .Where(x => !string.IsNullOrEmpty(x.StockReference))
                .OrderBy(x => x.StockReference).ThenBy(x => x.IntendedWarehouseReference))
            {
                if (string.IsNullOrEmpty(account))
                {
                    account = dolineModel.StockReference;
                    warehouse = dolineModel.IntendedWarehouseReference;
                }

                if (account != dolineModel.StockReference)
                {
                    WarehouseUpdate(account, warehouse, quantityOnOrderWarehouse);
                    StockUpdate(account, quantityOnOrder);

                    account = dolineModel.StockReference;
                    quantityOnOrder = 0;
                    warehouse = dolineModel.IntendedWarehouseReference;
                    quantityOnOrderWarehouse = 0;
                }
                else if (string.Concat(account, warehouse) != string.Concat(dolineModel.StockReference, dolineModel.IntendedWarehouseReference))
                {
                    // With the same stock reference, the two concatenations differ only when the
                    // warehouse differs, so only the warehouse total is written here and
                    // restarted.
                    WarehouseUpdate(account, warehouse, quantityOnOrderWarehouse);
                    warehouse = dolineModel.IntendedWarehouseReference;
                    quantityOnOrderWarehouse = 0;
                }

                // The filter on QuantityReceived <= QuantityRequired keeps each added amount at
                // zero or above.
                quantityOnOrder += (dolineModel.QuantityRequired - dolineModel.QuantityReceived);
                quantityOnOrderWarehouse += (dolineModel.QuantityRequired - dolineModel.QuantityReceived);

            }

            // The last item and warehouse totals are written after the loop, because the break
            // logic only writes when a following line differs.
            if(!string.IsNullOrEmpty(account))
            {
                StockUpdate(account, quantityOnOrder);
            }

            if (!string.IsNullOrEmpty(warehouse))
            {
                WarehouseUpdate(account, warehouse, quantityOnOrderWarehouse);
            }
            #endregion
            LogTrace("Finished ReOrgBalances");
        }

        /// <summary>
        /// Always advances the progress bar, but changes data only when ClearStockQuantities is set
        /// and stock is not activated. It then zeroes the stock, free, allocated, on-order and
        /// sales order quantities on every item and warehouse row, and deletes stock transactions
        /// with RecordStatus 1.
        /// </summary>
        protected virtual void ClearStockQuantity()
        {
            string taskName = POPReorganiseTaskNames.ClearStockQuantities;
            LogDebug("Starting " + taskName + ".");
            ProcessProgressMessage.Bar1Current++; 
            ProcessProgressMessage.MessageText2 = taskName;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            if (ClearStockQuantities && !IsStockActivated())
            {
                LogTrace("Updating cname, cstwh, ctran");

                TargetCompanyContext.StockItems
                                                            .Update(x => new StockItem
                                                            {
                                                                QuantityInStock = 0,
                                                                FreeStockQuantity = 0,
                                                                QuantityAllocated = 0,
                                                                QuantityOnOrder = 0,
                                                                SalesOrderQuantity = 0

                                                            });

                TargetCompanyContext.StockPerWarehouses
                                                        .Update(x => new StockPerWarehouse
                                                        {
                                                            QuantityInStock = 0,
                                                            FreeStock = 0,
                                                            QuantityAllocated = 0,
                                                            QuantityOnOrder = 0,
                                                            SalesOrderQuantity = 0
                                                        });

                // Goes through BulkUpdateUtil, so it needs the header and CoreObjects that
                // Initialise assigned.
                BulkUpdateUtil.DeleteRecords<StockTransaction>(TargetCompanyContext, t => t.RecordStatus == 1);
            }


            LogTrace("Finished ClearStockQuantity");
        }

        /// <summary>
        /// Deletes rows in six POP tables whose PurchaseAccountCode is not among the existing
        /// purchase accounts. The account codes are read into memory first; if there are none,
        /// every row in those tables matches and is deleted.
        /// </summary>
        protected virtual void RemoveOrphans()
        {
            LogTrace("Starting RemoveOrphans");

            var pnameList = TargetCompanyContext.PurchaseAccounts.Select(x => x.PurchaseAccountCode).ToList();

            BulkUpdateUtil.DeleteRecords<POPPurchaseOrder>(TargetCompanyContext, x => !pnameList.Contains(x.PurchaseAccountCode));
            BulkUpdateUtil.DeleteRecords<POPOrderLine>(TargetCompanyContext, x => !pnameList.Contains(x.PurchaseAccountCode));
            BulkUpdateUtil.DeleteRecords<POPSupplierProduct>(TargetCompanyContext, x => !pnameList.Contains(x.PurchaseAccountCode));
            BulkUpdateUtil.DeleteRecords<POPUncommittedDocument>(TargetCompanyContext, x => !pnameList.Contains(x.PurchaseAccountCode));
            BulkUpdateUtil.DeleteRecords<POPModelOrderHeader>(TargetCompanyContext, x => !pnameList.Contains(x.PurchaseAccountCode));
            BulkUpdateUtil.DeleteRecords<POPModelOrderLine>(TargetCompanyContext, x => !pnameList.Contains(x.PurchaseAccountCode));
            
            LogTrace("Finished RemoveOrphans");
        }

        /// <summary>
        /// Set-based update of one supplier by code that stamps RecordLastModifiedDate with the
        /// current time. When no account matches, nothing changes.
        /// </summary>
        protected virtual void SupplierUpdate(string account, decimal orderBalance)
        {
            TargetCompanyContext.PurchaseAccounts.Where(x => x.PurchaseAccountCode == account)
                                                                                                .Update(x => new PurchaseAccount
                                                                                                {
                                                                                                    OrderBalance = orderBalance,
                                                                                                    RecordLastModifiedDate = DateTime.Now
                                                                                                });
        }
           
        /// <summary>
        /// Sets QuantityOnOrder on every stock item with this reference; here the account parameter
        /// holds a stock reference.
        /// </summary>
        protected virtual void StockUpdate(string account, decimal quantityOnOrder)
        {
            TargetCompanyContext.StockItems.Where(x => x.StockReference == account)
                                                                                                 .Update(x => new StockItem
                                                                                                 {
                                                                                                     QuantityOnOrder = quantityOnOrder,
                                                                                                     RecordLastModifiedDate = DateTime.Now
                                                                                                 });

        }

        /// <summary>
        /// Matched on both stock and warehouse reference, so a warehouse row that does not exist is
        /// simply not created or updated.
        /// </summary>
        protected virtual void WarehouseUpdate(string stockReference, string warehouseReference, decimal quantityOnOrder)
        {
            TargetCompanyContext.StockPerWarehouses
                                                        .Where(x => x.StockReference == stockReference && x.WarehouseReference == warehouseReference)
                                                        .Update(x => new StockPerWarehouse
                                                        {
                                                            QuantityOnOrder = quantityOnOrder,
                                                            RecordLastModifiedDate = DateTime.Now
                                                        });
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Replaces the ProcessResult created in Execute with a new empty one. It then builds the
        /// progress message with Bar1Max from POPReorganiseTaskNames and sends it, so the client
        /// sees the run start before parameters are parsed.
        /// </summary>
        protected virtual void SetupProcessProgressMessage()
        {
            ProcessResult = new SimpleMessage();

            _totalTasksCount = POPReorganiseTaskNames.GetTotalTaskCount();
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
        /// Order matters here: the company context must exist before tables are listed and locked,
        /// and the locks are taken before any POP data is read. A missing POPParameters row aborts
        /// the run as a general failure; otherwise DeleteInvoicedPOs is taken from that row.
        /// </summary>
        protected virtual void InitialiseData()
        {

            LogTrace("Starting InitialiseData()");

            SetupDipCoreBase();
            SetTargetCompanyContext();
            SetExclusiveCompanyTablesList();
            SetCompanyExclusiveLocks(TargetCompanyContext, ExclusiveLocksTargetCompanyTablesList);

            var popParameters = TargetCompanyContext.POPParameters.AsNoTracking().FirstOrDefault();
            if (popParameters == null)
            {
                throw new Exception("POPParameter table must not be empty");
            }

            DeleteInvoicedPOs = popParameters.DeleteInvoicedPOs;
             
            ProcessProgressMessage.MessageText2 = "Initialise Data";
           
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            LogTrace("Finished InitialiseData().");
        }

        /// <summary>
        /// Reads named strings by case-insensitive name, taking the first match. TargetSystemId,
        /// TargetCompanyId, InputBy and ClearStockQuantities are required, and a missing one throws
        /// a general exception; so do unparseable values passed to int.Parse, DateTime.Parse or
        /// bool.Parse. SystemDate and DeleteTransactionUptoDate are optional here, though
        /// DoValidations later requires the latter.
        /// </summary>
        private void SetParameters()
        { 
            //SystemDate is not required 

            var targetSystemIdMessage = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == ("TargetSystemId").ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(targetSystemIdMessage))
            {
                throw new Exception("TargetSystemId was not provided.");
            }
            TargetSystemId = int.Parse(targetSystemIdMessage);

            var targetCompanyIdMessage = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == ("TargetCompanyId").ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(targetCompanyIdMessage))
            {
                throw new Exception("TargetCompanyId was not provided.");
            }
            TargetCompanyId = targetCompanyIdMessage;


            // When no SystemDate item is sent, the value set at construction stays.
            var systemDateMessage = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == ("SystemDate").ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (!string.IsNullOrEmpty(systemDateMessage))
            {
                SystemDate = DateTime.Parse(systemDateMessage);
            }


            var inputByMessage = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == ("InputBy").ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(inputByMessage))
            {
                throw new Exception("InputBy was not provided.");
            }
            InputBy = inputByMessage;


            var delTransUpToDateMessage = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == ("DeleteTransactionUptoDate").ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(delTransUpToDateMessage))
            {
                DeleteTransactionUptoDate = null; 
            }
            else
            {
                DeleteTransactionUptoDate = DateTime.Parse(delTransUpToDateMessage);
            }


            var clearStockQuantitiesMessage = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == ("ClearStockQuantities").ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(clearStockQuantitiesMessage))
            {
                throw new Exception("ClearStockQuantities was not provided.");
            }
            // bool.Parse accepts only true or false, in any letter case and with surrounding white
            // space; other text such as 1 throws.
            ClearStockQuantities = bool.Parse(clearStockQuantitiesMessage); 


            var removeDeniedOrdersPriorToDate = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == ("RemoveDeniedOrdersPriorToDate").ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            // An unreadable removal date is not an error: when ValidateDate fails, the date is set
            // to null, the same as when it is absent.
            if (string.IsNullOrEmpty(removeDeniedOrdersPriorToDate)  || (!DipUtil.ValidateDate(removeDeniedOrdersPriorToDate)))
            {
                RemoveDeniedOrdersPriorToDate = null;
            }
            else
            {
                RemoveDeniedOrdersPriorToDate = DateTime.Parse(removeDeniedOrdersPriorToDate);
            }

            var removeOrdersWithErrorPriorToDate = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == ("RemoveOrdersWithErrorPriorToDate").ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(removeOrdersWithErrorPriorToDate) || (!DipUtil.ValidateDate(removeOrdersWithErrorPriorToDate)))
            {
                RemoveOrdersWithErrorPriorToDate = null;
            }
            else
            {
                RemoveOrdersWithErrorPriorToDate = DateTime.Parse(removeOrdersWithErrorPriorToDate);
            }

            LogInfo($"Initialised {ProcessName} with parameters SystemDate = {SystemDate.ToShortDateString()}, TargetCompanyId = {TargetCompanyId}, TargetSystemId = {TargetSystemId}, DeleteTransactionUptoDate = {DeleteTransactionUptoDate}, ClearStockQuantities = {ClearStockQuantities}, InputBy = {InputBy},RemoveDeniedOrdersPriorToDate={RemoveDeniedOrdersPriorToDate},RemoveOrdersWithErrorPriorToDate={RemoveOrdersWithErrorPriorToDate} .");

        }
        
        /// <summary>
        /// Creates the context only when none exists yet, passing the session and correlation ids
        /// from the request header.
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

                TargetCompanyContext = DipUtil.GetCompanyContext(CoreObjects, TargetSystemId, TargetCompanyId, RequestHeader.UserSessionId, RequestHeader.CorrelationId, ProcessName);
            }

            LogTrace("Finished SetTargetCompanyContext().");
        }

        /// <summary>
        /// The null checks let this run from Execute's catch blocks even when the failure happened
        /// before either context was created.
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
        /// Requires a PurchaseOptions row and a cut-off date that is set and not later than
        /// DateTime.Now. When PurchNominalLink names another company, it also requires a
        /// SystemCompanyControls row for that company in the same system. Only the missing options
        /// row throws a general exception; the other failures throw DipValidationException, whose
        /// text reaches the client.
        /// </summary>
        private void DoValidations()
        {
            LogTrace("Starting DoValidations().");

            var pparm = TargetCompanyContext.PurchaseOptions.AsNoTracking().FirstOrDefault();
            if (pparm == null)
            {
                throw new Exception("pparm must not be null or empty");
            }

            if (DeleteTransactionUptoDate == null)
            {
                throw new DipValidationException("The date that transactions can be deleted up to must be provided.");
            }

            // Compared with the current clock, not SystemDate, so a SystemDate in the past does
            // not move this limit.
            if (DeleteTransactionUptoDate > DateTime.Now )
            {
                throw new DipValidationException("The date that transactions can be deleted up to cannot be in the future.");
            }

            if (!string.IsNullOrEmpty(pparm.PurchNominalLink) && pparm.PurchNominalLink !=  TargetCompanyId)
            {
                // SystemId is matched as two characters: 3 becomes " 3" with a leading space, and
                // 12 stays "12".
                var seqcoSafeSystemId = TargetSystemId < 10 ? $" {TargetSystemId}" : TargetSystemId.ToString();
                var systemCompanyControls = SystemContext.SystemCompanyControls.AsNoTracking().Where(x=> x.SystemId == seqcoSafeSystemId && x.CompanyId == pparm.PurchNominalLink).FirstOrDefault();

                if (systemCompanyControls == null)
                {
                    throw new DipValidationException("There are links to company " + pparm.PurchNominalLink + ". Please ensure company " + pparm.PurchNominalLink + " exists.");
                }
            }

            LogTrace("Finished DoValidations().");
        }

        /// <summary>
        /// Deletes order lines by id. More than MaxDeleteCount ids are sent in chunks of
        /// BulkBatchSize, flushed at every multiple of it and at the last id, so 5001 ids give five
        /// deletes of 1000 and one of 1. Up to MaxDeleteCount ids go in one delete, after which the
        /// caller's list is cleared; the chunked path leaves the list unchanged.
        /// </summary>
        private void DolineDelete(List<int> recordIds)
        {

            bool performBatch = false;

            int count = 0;
            if (recordIds.Count > MaxDeleteCount)
            {
                performBatch = true;
            }

            if (performBatch)
            {
                var deleteIds = new List<int>();
                foreach (var recordId in recordIds)
                {                    
                    deleteIds.Add(recordId);

                    count++;
                    if (count % BulkBatchSize == 0 || count == recordIds.Count)
                    {
                        if (deleteIds != null && deleteIds.Count > 0)
                        {
                            TargetCompanyContext.POPOrderLines
                                .Where(t => deleteIds.Contains(t.RecordId))
                                .Delete();
                            deleteIds.Clear();
                        }
                    }
                }
            }
            else
            {
                TargetCompanyContext.POPOrderLines
                                .Where(t => recordIds.Contains(t.RecordId))
                                .Delete();
                recordIds.Clear();

            }
        }

        /// <summary>
        /// Same chunking and list handling as DolineDelete, applied to matched GRN lines by
        /// RecordId.
        /// </summary>
        private void CMatchDelete(List<int> recordIds)
        {

            bool performBatch = false;

            int count = 0;
            if (recordIds.Count > MaxDeleteCount)
            {
                performBatch = true;
            }

            if (performBatch)
            {
                var deleteIds = new List<int>();
                foreach (var recordId in recordIds)
                {
                    deleteIds.Add(recordId);

                    count++;
                    if (count % BulkBatchSize == 0 || count == recordIds.Count)
                    {
                        if (deleteIds != null && deleteIds.Count > 0)
                        {
                            TargetCompanyContext.StockGRNLinesMatcheds
                                .Where(t => deleteIds.Contains(t.RecordId))
                                .Delete();
                            deleteIds.Clear();
                        }
                    }
                }
            }
            else
            {
                TargetCompanyContext.StockGRNLinesMatcheds
                                .Where(t => recordIds.Contains(t.RecordId))
                                .Delete();
                recordIds.Clear();
            }
        }
        /// <summary>
        /// Same chunking and list handling as DolineDelete, applied to purchase order headers;
        /// RemoveOrderHeaders calls it for headers without lines.
        /// </summary>
        private void DoHeadDelete(List<int> recordIds)
        {

            bool performBatch = false;

            int count = 0;
            if (recordIds.Count > MaxDeleteCount)
            {
                performBatch = true;
            }

            if (performBatch)
            {
                var deleteIds = new List<int>();
                foreach (var recordId in recordIds)
                {
                    deleteIds.Add(recordId);

                    count++;
                    if (count % BulkBatchSize == 0 || count == recordIds.Count)
                    {
                        if (deleteIds != null && deleteIds.Count > 0)
                        {
                            TargetCompanyContext.POPPurchaseOrders
                                .Where(t => deleteIds.Contains(t.RecordId))
                                .Delete();
                            deleteIds.Clear();
                        }
                    }
                }
            }
            else
            {
                TargetCompanyContext.POPPurchaseOrders
                                .Where(t => recordIds.Contains(t.RecordId))
                                .Delete();
                recordIds.Clear();
            }
        }
        #endregion


        #region Fields
        private const decimal UpdateProgressPercent = 20M;
        #endregion
    }
}
