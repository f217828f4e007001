using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums;
using Pegasus.Opera3SE.OperaDips.DipCore.SCM.SOP.Reorganise.Models;
using Pegasus.Opera3SE.OperaDips.DipNotifications;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Linq;
using EntityFramework.Extensions;
using Pegasus.Opera3SE.CurrencyHandlers;

namespace Pegasus.Opera3SE.OperaDips.DipCore.SCM.SOP.Reorganise
{
    /// <summary>
    ///  Server command that allows the client application to make 
    ///  a orders or invoices reorganise request to the server
    /// </summary>
    /// <remarks>
    //Data Intensive Process - Invoice or SOP Reorganise
    //Unlike default invoice suite reorganise, no consideration exists about the user opening 
    //Stock Control, Purchase Ledger Control or Sales Ledger Control
    //Reading data:
    //Read 'SOPOption'
    //Read 'SalesOption'
    //Processing of data:
    //STEP #1  PACK IHEAD
    //STEP #2  PACK ITRAN
    //STEP #4  RECALCULATE BALANCES
    //To do this first update the record in sname and cswth to 0 for the SalesOrderQuantity and the appropriate value in sname.OrderBalance
    //Get O or D ihead records which are sales orders
    //Adjust balances
    // --multiply the itran quantity by the price and adjust for any discount in the itran
    // --Adjust account balance using the Home order value
    // --Adjust stockfile in use quantity
    //STEP #5  CLEAR STOCK QUANTITIES
    //Update cname and cstwh, delete ctran
    //Write data:
    //STEP #6  PERFORM LEAST ANNOYING UPDATES
    //UPDATE cdetl STOCK PRICES WITH NEXT PRICES
    //UPDATE cdetl STOCK PRICES WITH NEXT SALE PRICES
    //STEP #7  CANCEL UNPOSTED INVOICES
    //Update all itran records where it_poref = '' and it_purord = 'Y'
    /// </remarks>
    [Export(typeof(IServerCommand))]   
    [ServerCommand(
        Name= "InvSOPReorganiseProcess",
        Description ="Data Intensive Process - Invoice or SOP Reorganise",
        Author = "Pegasus",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "Opera",
        AllowRunModes = "Async,Planned",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = true,
        AllowWhenNotActivated = false
    )]
    public class InvSOPReorganiseProcess : DipCoreBase, IServerCommand
    {
        /// <summary>
        /// System Date
        /// </summary>
        protected DateTime SystemDate { get; set; } = DateTime.Now;

        /// <summary>
        /// The name of the process
        /// </summary>
        protected string ProcessName
        {
            get
            {
                return "Reorganise";
            }
        }

        /// <summary>
        /// SOP hader sequence type the pocess should work on - accounts or documents
        /// </summary>
        protected string SequenceType { get; set; }

        /// <summary>
        /// The sequence to start from
        /// </summary>
        protected string SequenceFrom { get; set; }

        /// <summary>
        /// The sequence to end at
        /// </summary>
        protected string SequenceTo { get; set; }

        /// <summary>
        /// The date to delete transactions upto
        /// </summary>
        protected DateTime DeleteTransactionUptoDate { get; set; }

        /// <summary>
        /// Flag to indicate if the order balances need to be recalculated
        /// </summary>
        protected bool RecalculateOrderBalances { get; set; }

        /// <summary>
        /// Flag to indicate if the documents with desciption only to be marked as complete document
        /// </summary>
        protected bool CompleteDescOnlyDocuments { get; set; }

        /// <summary>
        /// Flag to indicate if the not posted purchase order requests is to be cancelled
        /// </summary>
        protected bool CancelUnPostedPORequest { get; set; }

        /// <summary>
        /// Flag to indicate if the stock qtys to be cleared
        /// </summary>
        protected bool ClearStockQuantities { get; set; }

        /// <summary>
        /// The user name who is creating this instance of the process
        /// </summary>
        protected string InputBy { get; set; }

        /// <summary>
        /// CommonRequestHeader from client that contains who the process is requested by
        /// </summary>
        protected CommonRequestHeader RequestHeader { get; set; }

        /// <summary>
        /// Message containing the parameters for the process
        /// </summary>
        protected NamedStringsMessage MessageDetails { get; set; }

        /// <summary>
        /// Flag to indicate when to update the stock qtys. Values can be 'A' - At Allocation, 'D' - At Delivery
        /// </summary>
        protected string WhenToUpdateStock { get; set; }

        /// <summary>
        /// Flag to indicate if the system allows purchase orders
        /// </summary>
        protected string AllowPurchaseOrders { get; set; }

        /// <summary>
        /// Progress Message object that is sent back to the client to show the progess of the execution
        /// </summary>
        protected ProgressMessage ProcessProgressMessage { get; set; } = null;

        /// <summary>
        /// The result of the whole reorganise process
        /// </summary>
        protected SimpleMessage ProcessResult { get; set; } = null;

        protected bool IsForeignUnitDecimal { get; set; }

        /// <summary>
        /// bulkUpdateUtil class instance
        /// </summary>
        private DipUtils.BulkUpdateUtil _bulkUpdateUtil = null;
        private DipUtils.BulkUpdateUtil BulkUpdateUtil
        {
            get
            {
                return _bulkUpdateUtil ?? (_bulkUpdateUtil = new DipUtils.BulkUpdateUtil());
            }
        }

        private List<SOPStockPerWarehouseModel> _sopStockPerWarehouseLookUpModel = new List<SOPStockPerWarehouseModel>();

        private List<SOPStockPerWarehouseModel> _sopStockPerWarehouseUpdateModel = new List<SOPStockPerWarehouseModel>();

        private List<SOPStockPerWarehouseModel> _sopStockPerWarehouseInsertModel = new List<SOPStockPerWarehouseModel>();

        private List<SOPStockItemModel> _sopStockItemUpdateModel = new List<SOPStockItemModel>();

        private List<SOPStockItemForPurgeModel> _sopStockItemPurgeList = new List<SOPStockItemForPurgeModel>();

        private List<StockProfile> _sopStockProfileList = new List<StockProfile>();

        private const int UpdateProgressMinCount = 100;

        private const int BulkBatchSize = 1000;

        private const int MaxDeleteCount = 5000;

        private const int MaxUpdateCount = 5000;

        private int _totalTasksCount;

        private const decimal UpdateProgressPercent = 20.0M;

        /// <summary>
        /// Executes the instance of the process as a ICoreServerCommand
        /// </summary>
        /// <param name="header">Request header with the client's details</param>
        /// <param name="details">Message containing the parameters</param>
        /// <param name="coreObjects">Class containing logging, configiration, caching objects</param>
        /// <returns>A simple success message</returns>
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
                MessageDetails = (NamedStringsMessage)details;
                CoreObjects = coreObjects;
                CorrelationId = RequestHeader.CorrelationId;

                Initialise();
                StartProcessing();

                SendFinalProgress(true, string.Format("Finished {0}", ProcessName));
                Clean();

                ProcessResult.Success = true;
                LogAudit($"Finished {ProcessName} for CompanyId {TargetCompanyId}.");
            }
            catch (DipValidationException vEx)
            {
                // The locks are released here as well as in Clean, so a failure in the
                // notification still leaves the tables unlocked.
                CoreObjects.Logging.PreventLogAutoDiscard();
                UnlockAllTables();

                ProcessResult.Success = false;
                ProcessResult.MessageText = vEx.Message;
                LogError($"Failed {ProcessName}. {vEx.Message}.", null);

                SendFinalProgress(false, vEx.Message);
                Clean();
            }
            catch (Exception ex)
            {
                CoreObjects.Logging.PreventLogAutoDiscard();
                UnlockAllTables();

                ProcessResult.Success = false;
                ProcessResult.MessageText = ex.Message;
                LogError($"Failed {ProcessName}.", ex);

                // General failures send ClientExceptionText to the client, while the log keeps the
                // full exception.
                SendFinalProgress(false, ClientExceptionText);
                Clean();
            }

            return ProcessResult;
        }

        /// <summary>
        /// Checks if server command can be executed - only implemented for async server commands
        /// </summary>
        /// <returns>true if module is registered</returns>
        public bool IsAvailable()
        {
            return true;
        }

        /// <summary>
        /// Starts the process
        /// </summary>
        protected void StartProcessing()
        {
            LogTrace("Starting StartProcessing.");

            if (ProcessProgressMessage == null)
            {
                throw new Exception($"ProcessProgressMessage must not be null. Make sure Initialise() is called before calling StartProcessing().");
            }

            InitialiseData();
            DoValidations();
            // The order matters: the stock pack must run before the balance recalculation, because
            // DocumentLineItemPrice reads the stock list built during the purge.
            PackTables();
            PurgeInvoices();
            PurgeStockOrders();
            RecalculateBalances();
            CancelUnpostedInvoices();
            ClearStockQuantity();

            LogTrace("Finished StartProcessing.");
        }

        /// <summary>
        /// Intialise the process
        /// </summary>
        protected void Initialise()
        {
            LogDebug("Starting Initialise " + ProcessName + ".");
            ProcessStartDateTime = DateTime.Now;

            CorrelationId = RequestHeader.CorrelationId;

            //Inilatise the process progress details
            SetupProcessProgressMessage();
            SetDipRunMode();

            //Setup the parameters for the report
            SetParameters();

            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            BulkUpdateUtil.CommonRequestHeader = RequestHeader;
            BulkUpdateUtil.CoreObjects = CoreObjects;

            LogAudit($"Starting {ProcessName} for CompanyId {TargetCompanyId}.");
            LogDebug("Finished Initialise " + ProcessName + ".");
        }

        /// <summary>
        /// Cleans any variables
        /// </summary>
        protected void Clean()
        {
            LogTrace("Starting Clean().");

            //Unlocks all tables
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
        /// Sends the final progress for both the progress and error bar
        /// </summary>
        /// <param name="success"></param>
        /// <param name="message"></param>
        protected void SendFinalProgress(bool success, string message)
        {
            ProcessEndDateTime = DateTime.Now;

            LogTrace("Starting SendFinalProgress().");

            try
            {
                // Processes running now report through the progress bar; planned or async runs
                // email the user named by InputBy instead.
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
                    var emailBody = string.Empty;
                    var emailSubject = string.Empty;
                    var reportTitle = IsSOPActivated() ? "SOP" : "Invoicing";
                    if (success)
                    {
                        emailSubject = reportTitle + " Reorganise completed";

                        emailBody = $"Company: {TargetCompanyId} " + Environment.NewLine + Environment.NewLine +
                                        $"Process started: {ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm")} " + Environment.NewLine +
                                        $"Process finished: {ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm")}";
                    }
                    else
                    {
                        emailSubject = reportTitle + " Reorganise failed";

                        emailBody = message + " " + Environment.NewLine +
                                    $"Company: {TargetCompanyId}" + Environment.NewLine + Environment.NewLine +
                                    $"Process started: {ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm")} " + Environment.NewLine +
                                    $"Process finished: {ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm")}";
                    }

                    // Process completion notification email
                    var notificationModel = new NotificationModel();
                    notificationModel.Subject = emailSubject;
                    notificationModel.Message = emailBody;
                    notificationModel.To = InputBy;

                    var notificationManager = new NotificationManager();
                    notificationManager.CoreObjects = CoreObjects;
                    notificationManager.TargetCompanyId = TargetCompanyId;
                    notificationManager.TargetSystemId = TargetSystemId;
                    notificationManager.SystemContext = SystemContext;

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
        /// Purges the invoices after comparing each invoice against its transactions
        /// </summary>
        protected virtual void PurgeInvoices()
        {
            var taskName = SOPReorganiseTaskNames.PurgeInvoices;
            LogDebug($"Starting {taskName}.");

            ProcessProgressMessage.Bar1Current++;
            ProcessProgressMessage.MessageText2 = taskName;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            var sopHeaderList = new List<SOPHeaderForInvoicePurgeModel>();
            List<string> sopPurgeDocuments = new List<string>();

            if (SequenceType == SOPSequenceType.Account.ToString())
            {
                sopHeaderList = TargetCompanyContext.SOPHeaders.AsNoTracking().Select(x => new SOPHeaderForInvoicePurgeModel
                {
                    Date = x.Date,
                    Delivery = x.Delivery,
                    DocumentNumber = x.DocumentNumber,
                    Invoice = x.Invoice,
                    SalesAccountCode = x.SalesAccountCode,
                    SalesOrder = x.SalesOrder,
                    Status = x.Status,
                    RecordId = x.RecordId
                }).Where(x => x.SalesAccountCode.CompareTo(SequenceFrom) >= 0 && x.SalesAccountCode.CompareTo(SequenceTo) <= 0).OrderBy(x => x.DocumentNumber).ToList();
                LogTrace($"Retreived customer {sopHeaderList.Count} records");
            }
            else if (SequenceType == SOPSequenceType.Document.ToString())
            {
                sopHeaderList = TargetCompanyContext.SOPHeaders.AsNoTracking().Select(x => new SOPHeaderForInvoicePurgeModel
                {
                    Date = x.Date,
                    Delivery = x.Delivery,
                    DocumentNumber = x.DocumentNumber,
                    Invoice = x.Invoice,
                    SalesAccountCode = x.SalesAccountCode,
                    SalesOrder = x.SalesOrder,
                    Status = x.Status,
                    RecordId = x.RecordId
                }).Where(x => x.DocumentNumber.CompareTo(SequenceFrom) >= 0 && x.DocumentNumber.CompareTo(SequenceTo) <= 0).OrderBy(x => x.DocumentNumber).ToList();
                LogTrace($"Retreived document {sopHeaderList.Count} records");
            }
            else
            {
                throw new Exception($"Unexpected SequenceType {SequenceType}");
            }

            //ADD ALL DOCUMENT NUMBERS TO A LIST SO THAT WE CAN DO A SINGLE ITRAN READ INSTEAD OF ONE PER EACH ID HEAD
            sopHeaderList.ForEach(x => sopPurgeDocuments.Add(x.DocumentNumber));

            // The whole itran table is loaded into memory and then filtered, because the document
            // list can be larger than Contains can turn into SQL.
            var sopTransactionList = TargetCompanyContext.SOPTransactions
                .AsNoTracking()
                .ToList()
                .Where(x => sopPurgeDocuments.Contains(x.DocumentNumber))
                .Select(x => new SOPTransactionForInvoicePurgeModel
                {
                    AnalysisCode = x.AnalysisCode,
                    DeliveryNote = x.DeliveryNote,
                    DocumentNumber = x.DocumentNumber,
                    InvoiceNumber = x.InvoiceNumber,
                    LineQuantity = x.LineQuantity,
                    QuantityDelivrd = x.QuantityDelivrd,
                    QuantityInvcd = x.QuantityInvcd,
                    RecordNumber = x.RecordNumber,
                    Status = x.Status,
                    RecordStatus = x.RecordStatus
                })
                .OrderBy(x => x.DocumentNumber)
                .ThenBy(x => x.RecordNumber)
                .ToList();

            var dicSopTransactions = new Dictionary<string, List<SOPTransactionForInvoicePurgeModel>>();

            foreach (var item in sopTransactionList)
            {
                if(dicSopTransactions.ContainsKey(item.DocumentNumber))
                {
                    var trans = dicSopTransactions[item.DocumentNumber] ?? new List<SOPTransactionForInvoicePurgeModel>();
                    trans.Add(item);
                }
                else
                {
                    var trans = new List<SOPTransactionForInvoicePurgeModel>
                    {
                        item
                    };
                    dicSopTransactions[item.DocumentNumber] = trans;
                }
            }

            // The accounts read here are never used.
            TargetCompanyContext.SalesAccounts.AsNoTracking().Select(x => new SOPAccountsForInvoicePurgeModel
            {
                SalesAccountCode = x.SalesAccountCode,
                OrderBalance = x.OrderBalance,
                TransactionTime = x.TransactionTime,
                TransactionDate = x.TransactionDate
            })
            .ToList();

            foreach (var iheadToPurgeModel in sopHeaderList)
            {
                var filteredItranList = new List<SOPTransactionForInvoicePurgeModel>();
                if(dicSopTransactions.ContainsKey(iheadToPurgeModel.DocumentNumber))
                {
                    filteredItranList = dicSopTransactions[iheadToPurgeModel.DocumentNumber];
                }

                // Headers with no lines are neither purged nor re-statused here; the orphan and
                // RecordStatus 2 passes below are the only things that can remove them.
                if (filteredItranList != null && filteredItranList.Count > 0)
                {
                    var statusOfCurrentDocument = CheckStat(iheadToPurgeModel, filteredItranList);
                    // Only documents found complete ('I' or 'C') and dated before the cut-off are
                    // deleted, lines first and then the header. A null date is never purged.
                    if ("IC".Contains(statusOfCurrentDocument) && (iheadToPurgeModel.Date != null && iheadToPurgeModel.Date < DeleteTransactionUptoDate))
                    {
                        DeleteSOPTransactions(new List<string> { iheadToPurgeModel.DocumentNumber });
                        DeleteSOPHeaders(new List<int> { iheadToPurgeModel.RecordId });
                    }
                    else
                    {
                        // Documents that are kept but whose recomputed status differs get the new
                        // status written back.
                        if (iheadToPurgeModel.Status != statusOfCurrentDocument)
                        {
                            TargetCompanyContext.SOPHeaders.Where(x => x.RecordId == iheadToPurgeModel.RecordId)
                                .Update(x => new SOPHeader() { Status = statusOfCurrentDocument });
                        }
                    }
                }
            }

            //PACK CHAIN WITH BATCH DELETES WHERE POSSIBLE
            LogTrace("Packing ihead");
            // The header pack has to run before the orphan pass, because the orphan SQL deletes
            // itran rows whose ihead has gone, and those go before itran is packed.
            BulkUpdateUtil.DeleteRecords<SOPHeader>(TargetCompanyContext, x => x.RecordStatus == 2);
            DeleteOrphanRecords();

            LogTrace("Packing itran");
            BulkUpdateUtil.DeleteRecords<SOPTransaction>(TargetCompanyContext, x => x.RecordStatus == 2);
            LogDebug($"Finished {taskName}.");
        }

        /// <summary>
        /// Purges all stock items with a record status equals 2 i.e. marked as deleted and the stock prices with record status equals 2. 
        /// Also prepares stock prices with effective dates for the current date and sets appropriate price values.
        /// </summary>
        protected virtual void PurgeStockOrders()
        {
            var taskName = SOPReorganiseTaskNames.PurgeStockItems;

            LogDebug($"Starting {taskName}.");

            ProcessProgressMessage.Bar1Current++;
            ProcessProgressMessage.MessageText2 = taskName;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            _sopStockItemPurgeList = TargetCompanyContext.StockItems.Select(x => new SOPStockItemForPurgeModel
            {
                AnalysisCode = x.AnalysisCode,
                Description = x.Description,
                Key1Field = x.Key1Field,
                Key2Field = x.Key2Field,
                Key3Field = x.Key3Field,
                Key4Field = x.Key4Field,
                NextPrice = x.NextPrice,
                NextPriceStart = x.NextPriceStart,
                SaleEndDate = x.SaleEndDate,
                SalePrice = x.SalePrice,
                SalesOrderQuantity = x.SalesOrderQuantity,
                SaleStartDate = x.SaleStartDate,
                SellingPrice = x.SellingPrice,
                StockProfileCode = x.StockProfileCode,
                StockReference = x.StockReference,
                UpdateDate = x.UpdateDate,
                UpdateTime = x.UpdateTime,
                RecordStatus = x.RecordStatus,
                RecordId = x.RecordId
            }).ToList();

            if (_sopStockItemPurgeList.Count > 0)
            {
                LogTrace($"_sopStockItemPurgeList.Count = {_sopStockItemPurgeList.Count}");

                var stockReferenceList = new List<string>();
                var recordIdsCurrentPrice = new List<int>();
                var recordIdsSalePrice = new List<int>();
                var stockReferencesToUpdateKeys = new Dictionary<int, string>();

                foreach (var item in _sopStockItemPurgeList)
                {
                    if (item.RecordStatus != 2)
                    {
                        // GenerateKeys is taken to return a '#'-separated string whose elements 1
                        // to 4 become the four key fields. Fewer parts would throw at the indexing
                        // below.
                        stockReferencesToUpdateKeys.Add(item.RecordId, DipUtil.GenerateKeys(item.Description, true));

                        // Prices whose next price start is before SystemDate are promoted.
                        // SystemDate can be overridden by the request.
                        if (item.NextPriceStart.HasValue && item.NextPriceStart < SystemDate
                            && !recordIdsCurrentPrice.Contains(item.RecordId))
                        {
                            recordIdsCurrentPrice.Add(item.RecordId);
                        }

                        // Sales whose end date has passed are cleared.
                        if (item.SaleEndDate.HasValue && item.SaleEndDate < SystemDate
                            && !recordIdsSalePrice.Contains(item.RecordId))
                        {
                            recordIdsSalePrice.Add(item.RecordId);
                        }

                        // Price details are deleted for stock deleted by RecordStatus 2 and for
                        // live stock without an analysis code.
                        if (string.IsNullOrEmpty(item.AnalysisCode) && !stockReferenceList.Contains(item.StockReference))
                        {
                            stockReferenceList.Add(item.StockReference);
                        }
                    }
                    else if (!stockReferenceList.Contains(item.StockReference))
                    {
                        stockReferenceList.Add(item.StockReference);
                    }
                }

                if (stockReferencesToUpdateKeys.Count > 0)
                {
                    foreach (var kvp in stockReferencesToUpdateKeys)
                    {
                        if (!string.IsNullOrEmpty(kvp.Value))
                        {
                            var keyfields = kvp.Value.Split('#');

                            TargetCompanyContext.StockItems
                                .Where(pn => pn.RecordId == kvp.Key)
                                .Update(pn => new StockItem { Key1Field = keyfields[1], Key2Field = keyfields[2], Key3Field = keyfields[3], Key4Field = keyfields[4], });
                        }
                    }
                }

                //STEP #6  PERFORM LEAST ANNOYING UPDATES
                //UPDATE cdetl STOCK PRICES WITH NEXT PRICES
                if (recordIdsCurrentPrice.Count > 0)
                {
                    TargetCompanyContext.StockItems
                        .Where(x => recordIdsCurrentPrice.Contains(x.RecordId))
                        .Update(x => new StockItem { SellingPrice = x.NextPrice, NextPrice = 0, NextPriceStart = null });
                }

                //UPDATE cdetl STOCK PRICES WITH NEXT SALE PRICES
                if (recordIdsSalePrice.Count > 0)
                {
                    TargetCompanyContext.StockItems
                        .Where(x => recordIdsSalePrice.Contains(x.RecordId))
                        .Update(x => new StockItem { SalePrice = 0, SaleStartDate = null, SaleEndDate = null });
                }

                if (stockReferenceList.Count > 0)
                {
                    TargetCompanyContext.StockPriceDetails
                        .Where(x => stockReferenceList.Contains(x.StockReference))
                        .Delete();
                }
            }

            //PACK CHAIN WITH BATCH DELETES AFTER UPDATES COMPLETE
            LogTrace("Packing cname, cdisc, clist, cdetl");

            // The pack deletes run after the price updates so that the deleted stock references
            // have already been collected for the price-detail delete.
            BulkUpdateUtil.DeleteRecords<StockItem>(TargetCompanyContext, x => x.RecordStatus == 2);
            BulkUpdateUtil.DeleteRecords<StockDiscountMatrix>(TargetCompanyContext, x => x.RecordStatus == 2);
            BulkUpdateUtil.DeleteRecords<StockPriceList>(TargetCompanyContext, x => x.RecordStatus == 2);
            BulkUpdateUtil.DeleteRecords<StockPriceDetail>(TargetCompanyContext, x => x.RecordStatus == 2);

            LogTrace("Packing performing price updates");
            
            // Rows with no next-price date have their pending next prices zeroed, so stale next
            // prices can never be promoted later.
            TargetCompanyContext.StockPriceDetails
                .Where(x => x.RecordStatus != 2 && x.NextSpDate == null)
                .Update(x => new StockPriceDetail
                {
                    NextSellingPrice = 0,
                    QuantityBreak1NextPrice = 0,
                    QuantityBreak2NextPrice = 0,
                    QuantityBreak3NextPrice = 0,
                    QuantityBreak4NextPrice = 0,
                    QuantityBreak5NextPrice = 0,
                    QuantityBreak6NextPrice = 0,
                    QuantityBreak7NextPrice = 0,
                    QuantityBreak8NextPrice = 0,
                    QuantityBreak9NextPrice = 0,
                    QuantityBreak10NextPric = 0
                });
            
            // The comparison here is <= SystemDate, unlike < in the stock item step above, so a
            // price starting on the run date is promoted for price details but not for stock
            // items.
            TargetCompanyContext.StockPriceDetails
                .Where(x => x.RecordStatus != 2 && x.NextSpDate.HasValue && x.NextSpDate.Value <= SystemDate)
                .Update(x => new StockPriceDetail
                {
                    NextSpDate = null,
                    SellingPrice = x.NextSellingPrice,
                    NextSellingPrice = 0,
                    QuantityBreak1SellingPrice = x.QuantityBreak1NextPrice,
                    QuantityBreak1NextPrice = 0,
                    QuantityBreak2SellingPrice = x.QuantityBreak2NextPrice,
                    QuantityBreak2NextPrice = 0,
                    QuantityBreak3SellingPrice = x.QuantityBreak3NextPrice,
                    QuantityBreak3NextPrice = 0,
                    QuantityBreak4SellingPrice = x.QuantityBreak4NextPrice,
                    QuantityBreak4NextPrice = 0,
                    QuantityBreak5SellingPrice = x.QuantityBreak5NextPrice,
                    QuantityBreak5NextPrice = 0,
                    QuantityBreak6SellingPrice = x.QuantityBreak6NextPrice,
                    QuantityBreak6NextPrice = 0,
                    QuantityBreak7SellingPrice = x.QuantityBreak7NextPrice,
                    QuantityBreak7NextPrice = 0,
                    QuantityBreak8SellingPrice = x.QuantityBreak8NextPrice,
                    QuantityBreak8NextPrice = 0,
                    QuantityBreak9SellingPrice = x.QuantityBreak9NextPrice,
                    QuantityBreak9NextPrice = 0,
                    QuantityBreak10SellingPric = x.QuantityBreak10NextPric,
                    QuantityBreak10NextPric = 0
                });
            
            // Only the first three quantity-break sale prices are zeroed here.
            TargetCompanyContext.StockPriceDetails
                .Where(x => x.RecordStatus != 2 && x.EndSaleDate.HasValue && x.EndSaleDate.Value < SystemDate)
                .Update(x => new StockPriceDetail
                {
                    SalePrice = 0,
                    QuantityBreak1SalePrice = 0,
                    QuantityBreak2SalePrice = 0,
                    QuantityBreak3SalePrice = 0,
                    StartSaleDate = null,
                    EndSaleDate = null
                });
            LogDebug($"Finished {taskName}.");
        }

        /// <summary>
        /// Cancerls the unposted invoices which does not have a valid purchase order reference - can be different based on whether purchase orders are allowed or not
        /// </summary>
        protected virtual void CancelUnpostedInvoices()
        {
            var taskName = SOPReorganiseTaskNames.CancelUnpostedInvoices;

            LogDebug($"Starting {taskName}.");

            ProcessProgressMessage.Bar1Current++;
            ProcessProgressMessage.MessageText2 = taskName;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            //STEP #7  CANCEL UNPOSTED INVOICES
            if (CancelUnPostedPORequest)
            {
                if (AllowPurchaseOrders == "Y")
                {
                    List<int> recodIdsToUpdate = new List<int>();

                    //Get all itrans where there is no PO reference (it_poref) and purchase orders (it_purord) is true i.e. it is a requisition order
                    recodIdsToUpdate = TargetCompanyContext.SOPTransactions.Include(x => x.SOPHeader).Where(x => string.IsNullOrEmpty(x.PurchaseOrderReference)
                    && x.PurchaseOrders == true && !string.IsNullOrEmpty(x.SOPHeader.SalesOrder) && !string.IsNullOrEmpty(x.InvoiceNumber)
                    && x.SOPHeader.Status == "I").Select(x => x.RecordId).ToList();

                    if (recodIdsToUpdate.Count > 0)
                    {
                        LogTrace($"Following itran {string.Join(",", recodIdsToUpdate.ToArray())} will have PurchaseOrderReference (it_poref) set to Not Posted.");

                        TargetCompanyContext.SOPTransactions.Where(x => recodIdsToUpdate.Contains(x.RecordId)).Update(x => new SOPTransaction { PurchaseOrderReference = "Not Posted" });
                    }
                }
                else
                {
                    List<int> recodIdsToUpdate = new List<int>();

                    //Get all itrans where there is no PO reference (it_uorder) and purchase orders (it_purord) is true i.e. it is a requisition order
                    recodIdsToUpdate = TargetCompanyContext.SOPTransactions.Include(x => x.SOPHeader).Where(x => string.IsNullOrEmpty(x.UncommittedOrder)
                        && x.PurchaseOrders == true && !string.IsNullOrEmpty(x.SOPHeader.SalesOrder) && !string.IsNullOrEmpty(x.InvoiceNumber)
                        && x.SOPHeader.Status == "I").Select(x => x.RecordId).ToList();

                    if (recodIdsToUpdate.Count > 0)
                    {
                        LogTrace($"Following itran {string.Join(",", recodIdsToUpdate.ToArray())} will have UncommittedOrder (it_uorder) set to Not Posted.");

                        TargetCompanyContext.SOPTransactions.Where(x => recodIdsToUpdate.Contains(x.RecordId)).Update(x => new SOPTransaction { UncommittedOrder = "Not Posted" });
                    }
                }
            }

            LogTrace("Finished CancelUnpostedInvoices");
        }

        /// <summary>
        /// Clears the stock cts if flagged via a paramater on the report
        /// </summary>
        protected virtual void ClearStockQuantity()
        {
            var taskName = SOPReorganiseTaskNames.ClearStockQuantities;

            LogDebug($"Starting {taskName}.");

            ProcessProgressMessage.Bar1Current++;
            ProcessProgressMessage.MessageText2 = taskName;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            //STEP #5  CLEAR STOCK QUANTITIES
            if (ClearStockQuantities && !IsStockActivated())
            {
                LogTrace($"Updating cname, cstwh, ctran");

                TargetCompanyContext.StockItems.Update(x => new StockItem
                {
                    QuantityInStock = 0,
                    FreeStockQuantity = 0,
                    QuantityAllocated = 0,
                    QuantityOnOrder = 0,
                    SalesOrderQuantity = 0
                });

                TargetCompanyContext.StockPerWarehouses.Update(x => new StockPerWarehouse
                {
                    QuantityInStock = 0,
                    FreeStock = 0,
                    QuantityAllocated = 0,
                    QuantityOnOrder = 0,
                    SalesOrderQuantity = 0
                });

                TargetCompanyContext.StockTransactions.Delete();
            }

            LogTrace("Finished ClearStockQuantity");
        }

        /// <summary>
        /// Sets the list of exlusive locks for the tables in the target company database
        /// </summary>
        /// <remarks>
        /// This list of locks is based on the tables accessed by other processes e.g. Client Invoicing (Sales Order Entry) or the InvSOPReorganise process.
        /// 
        /// InvSOPReorganise Tables
        /// ihead - R & W
        /// itran - R & W
        /// sname - R & W
        /// cstwh - R & W
        /// cname - R & W
        /// ctran - R & W
        /// cdisc - R & W
        /// clist - R & W
        /// cdetl - R & W
        /// 
        /// SalesOrderEntry Tables
        /// cname - R Only
        /// cnarce - R Only
        /// cstwh - R Only
        /// cacalc(S) R Only
        /// cacalc(P) R Only
        /// alocat - R Only
        /// sacalc - R Only
        /// cfcalc - R Only
        /// zsettlementdiscountvat - R Only
        /// sname - R & W
        /// ainvoice - R & W
        /// parcels - R & W
        /// trcoa - R & W
        /// trmtch - R & W
        /// ihead - R & W
        /// itran - R & W
        /// scont - R & W
        /// scont_routing - R & W
        /// sfcont - R & W
        /// 
        /// Consolidated Tables for IHEAD
        /// zmember
        /// ccmediateSages
        /// istyp
        /// sname
        /// ihead
        /// itran
        /// scont
        /// scont_routing
        /// sfcont
        /// refile_cchg
        /// ufcomment
        /// ienda-
        /// ienhd-
        /// iendi-
        /// iorig-
        /// irefu-
        /// irefu_cchg-
        /// iretu_decl
        /// itran_decl
        /// isgndet
        /// isgnhed
        /// straceb
        /// prtag
        /// preed
        /// ucmsg
        /// wappcbund
        /// 
        /// Consolidated Tables for ITRAN 
        /// zbkdscnt
        /// groups
        /// istyp
        /// cname
        /// sname
        /// ihead
        /// itran
        /// refile_cchg
        /// ufcomment
        /// straceb
        /// prtag
        /// </remarks>
        protected virtual void SetExclusiveCompanyTablesList()
        {
            LogTrace("Starting SetExclusiveCompanyTablesList().");

            //ihead - R & W
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.ihead);

            //itran - R & W
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.itran);

            //sname - R & W
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.sname);

            //cstwh - R & W
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.cstwh);

            //cname - R & W
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.cname);

            //ctran - R & W
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.ctran);

            //cdisc - R & W
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.cdisc);

            //clist - R & W
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.clist);

            //cdetl - R & W
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.cdetl);

            //sahist - R & W
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.sahist);

            //cahist - R & W
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.cahist);

            //atype - R & W
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.atype);

            // cprof is locked only when the stock module is not activated, which matches
            // PackTables deleting profiles only in that case.
            if (!IsStockActivated())
            {
                //cprof - R & W
                ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.cprof);
            }

            LogTrace("Finished SetExclusiveCompanyTablesList().");
        }

        /// <summary>
        /// Sets up the progress reporting instance
        /// </summary>
        protected virtual void SetupProcessProgressMessage()
        {
            //Inilatise the process result details
            ProcessResult = new SimpleMessage();

            //Inilatise the process progress details
            _totalTasksCount = SOPReorganiseTaskNames.GetTotalTaskCount();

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
        /// Determines some of the valid data
        /// </summary>
        protected virtual void InitialiseData()
        {
            LogTrace("Starting InitialiseData()");
            SetupDipCoreBase();
            SetTargetCompanyContext();
            SetExclusiveCompanyTablesList();
            // Locks are taken before any reads so the lists built below stay consistent with the
            // data while the bulk updates run.
            SetCompanyExclusiveLocks(TargetCompanyContext, ExclusiveLocksTargetCompanyTablesList);

            var sopParmRecord = TargetCompanyContext.SOPOptions.AsNoTracking().FirstOrDefault();
            if (sopParmRecord == null)
            {
                throw new Exception("SOPOption is not set");
            }

            WhenToUpdateStock = sopParmRecord.UpdateStock;
            AllowPurchaseOrders = sopParmRecord.AllowPurchaseOrders;

            // This throws if there is no system preference row.
            IsForeignUnitDecimal = SystemContext.SystemPreferences.AsNoTracking().FirstOrDefault().ForeignUnitDecimal;

            ProcessProgressMessage.MessageText2 = $"Initialise Data";
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            LogTrace("Finished InitialiseData().");
        }

        /// <summary>
        /// Performs the delete of all the SOP transactions of the documents passed in as an argument
        /// </summary>
        /// <param name="documentNumbers">List of document numbers whose transactions are deleted</param>
        private void DeleteSOPTransactions(List<string> documentNumbers)
        {
            if (documentNumbers.Count > 0)
            {
                if (TargetCompanyContext == null)
                {
                    throw new Exception("TargetCompanyContext must not be null");
                }

                if (BulkUpdateUtil == null)
                {
                    throw new Exception("BulkUpdateUtil must not be null");
                }

                var recodIdsToDelete = TargetCompanyContext.SOPTransactions.Where(x => documentNumbers.Contains(x.DocumentNumber)).Select(x => x.RecordId).ToList();
                LogTrace($"Document list {string.Join(",", documentNumbers.ToArray())} were found in {string.Join(",", recodIdsToDelete.ToArray())}.");

                if (recodIdsToDelete.Count > 0)
                {
                    BulkUpdateUtil.DeleteRecords<SOPTransaction>(TargetCompanyContext, recodIdsToDelete, $"Delete itran", false);
                }
            }
        }

        /// <summary>
        /// Performs the delete of all the SOP header records passed in as an argument
        /// </summary>
        /// <param name="recordIds">List of header record ids to delete</param>
        private void DeleteSOPHeaders(List<int> recordIds)
        {
            if (recordIds.Count > 0)
            {
                if (TargetCompanyContext == null)
                {
                    throw new Exception("TargetCompanyContext must not be null");
                }

                if (BulkUpdateUtil == null)
                {
                    throw new Exception("BulkUpdateUtil must not be null");
                }

                LogTrace($"Deleting ihead records {string.Join(",", recordIds.ToArray())}");
                BulkUpdateUtil.DeleteRecords<SOPHeader>(TargetCompanyContext, recordIds, $"Delete ihead", false);
            }
        }

        /// <summary>
        /// Checks the status of the sop document record passed in as an argument
        /// </summary>
        /// <param name="iheadToPurgeModel">SOP header record to check the status of</param>
        /// <param name="filteredItranList">List of transactions with which to determine the status of the header record</param>
        /// <returns>Updated status to set on the header record</returns>
        private string CheckStat(SOPHeaderForInvoicePurgeModel iheadToPurgeModel, List<SOPTransactionForInvoicePurgeModel> filteredItranList)
        {
            var result = iheadToPurgeModel.Status;

            // Headers already marked U, Q, P or C keep their status; only the other statuses are
            // recalculated from their lines.
            if (!"UQPC".Contains(iheadToPurgeModel.Status))
            {
                if (!string.IsNullOrEmpty(iheadToPurgeModel.SalesOrder) || !string.IsNullOrEmpty(iheadToPurgeModel.Delivery) || !string.IsNullOrEmpty(iheadToPurgeModel.Invoice))
                {
                    int documentDescriptiveLines = 0;
                    int documentNonStockItems = 0;

                    if (!CompleteDescOnlyDocuments)
                    {
                        // Description-only lines are counted only when CompleteDescOnlyDocuments
                        // is false. Uninvoiced lines without an analysis code and without a
                        // delivery note count as descriptive, and those with a delivery note count
                        // as non-stock. Any of these keeps a document from reaching 'I', and
                        // descriptive lines also keep it from reaching 'D'.
                        foreach (var trans in filteredItranList.Where(x => string.IsNullOrEmpty(x.AnalysisCode)))
                        {
                            if (string.IsNullOrEmpty(trans.InvoiceNumber))
                            {
                                if (string.IsNullOrEmpty(trans.DeliveryNote))
                                {
                                    documentDescriptiveLines++;
                                }
                                else
                                {
                                    documentNonStockItems++;
                                }
                            }
                        }
                    }

                    //work out number of items per document
                    decimal documentLines = 0;
                    decimal documentDeliveries = 0;
                    decimal documentInvoices = 0;

                    // Cancelled ('X') lines are left out of the quantity totals.
                    foreach (var trans in filteredItranList.Where(x => x.Status != "X"))
                    {
                        documentLines += trans.LineQuantity;
                        documentDeliveries += trans.QuantityDelivrd;
                        documentInvoices += trans.QuantityInvcd;
                    }

                    // When no quantities are left, the status comes from the header invoice field
                    // alone: 'I' if it has an invoice, otherwise 'O'.
                    if (documentLines == 0.0M && (documentDescriptiveLines + documentNonStockItems == 0))
                    {
                        result = !string.IsNullOrEmpty(iheadToPurgeModel.Invoice) ? "I" : "O";
                    }
                    else if (documentLines == documentInvoices && (documentDescriptiveLines + documentNonStockItems) == 0)
                    {
                        result = "I";
                    }
                    else if ((documentDeliveries + documentInvoices == documentLines && (documentDescriptiveLines == 0)))
                    {
                        result = "D";
                    }
                    else
                    {
                        result = "O";
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes any records where no valid customer account can be found or when all transacions for a customer 
        /// or a customer document cannot be found or an ihead record with isprospect true is a candidate for deletion
        /// </summary>
        private void DeleteOrphanRecords()
        {
            LogTrace("Starting DeleteOrphanRecords");

            //Delete the ihead records that do not have a corresponding record in sname
            TargetCompanyContext.Database.ExecuteSqlCommand("delete from ihead where ih_prospec = 0 And ih_account not in (select sn_account from sname)");

            TargetCompanyContext.Database.ExecuteSqlCommand("delete from itran where it_doc not in (select ih_doc from ihead)");

            LogTrace("Finished DeleteOrphanRecords");
        }

        /// <summary>
        /// Recalculates the balance on the snames table (Account balance), SOP Headers (Document balance), SOP Transactions (Delivery, Invoice qtys) 
        /// </summary>
        private void RecalculateBalances()
        {
            string taskName = SOPReorganiseTaskNames.RecalculateBalances;

            LogDebug($"Starting {taskName}.");

            ProcessProgressMessage.Bar1Current++;
            ProcessProgressMessage.MessageText2 = taskName;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
            //STEP #4  RECALCULATE BALANCES
            //To do this first update the record in sname and cswth to 0 for the SalesOrderQuantity and the appropriate value in sname.OrderBalance
            //Get O or D ihead records which are sales orders
            //Adjust balances
            // --multiply the itran quantity by the price and adjust for any discount in the itran
            // --Adjust account balance using the Home order value
            // --Adjust stockfile in use quantity

            if (RecalculateOrderBalances)
            {
                LogTrace($"Updating balances in sname, cname, cswth to 0");

                //Step 1 - Reset all the records in sname, cstwh, cname by setting the OrderBalance, SalesOrderQty respectively to zero
                TargetCompanyContext.SalesAccounts.Update(x => new SalesAccount
                {
                    OrderBalance = 0.0M
                });

                TargetCompanyContext.StockItems.Update(x => new StockItem
                {
                    SalesOrderQuantity = 0.0M
                });

                TargetCompanyContext.StockPerWarehouses.Update(x => new StockPerWarehouse
                {
                    SalesOrderQuantity = 0.0M
                });

                // Step 2: Get the relevant debtors orders...
                // S.1.1 get debtors orders, deliveries and invoices that have current order statuses and have been set to
                // delivered or invoiced. Gross off the total itran detail for each document...

                _sopStockItemUpdateModel.Clear();
                _sopStockPerWarehouseUpdateModel.Clear();
                _sopStockPerWarehouseInsertModel.Clear();
                _sopStockPerWarehouseLookUpModel.Clear();

                _sopStockPerWarehouseLookUpModel = TargetCompanyContext.StockPerWarehouses.Select(x => new SOPStockPerWarehouseModel
                {
                    RecordId = x.RecordId,
                    SalesOrderQuantity = x.SalesOrderQuantity,
                    StockReference = x.StockReference,
                    WarehouseReference = x.WarehouseReference
                }).ToList();

                _sopStockItemUpdateModel = TargetCompanyContext.StockItems.Select(x => new SOPStockItemModel
                {
                    RecordId = x.RecordId,
                    StockReference = x.StockReference,
                    SalesOrderQuantity = x.SalesOrderQuantity
                }).ToList();

                _sopStockProfileList = TargetCompanyContext.StockProfiles.AsNoTracking().ToList();

                // Only live (RecordStatus 1) sales orders with status O or D are counted toward
                // outstanding balances.
                List<SOPHeaderForBalances> sopHeaderList = TargetCompanyContext.SOPHeaders.AsNoTracking()
                     .Where(x => "OD".Contains(x.Status) && x.RecordStatus == 1 && !string.IsNullOrEmpty(x.SalesOrder))
                     .Select(x => new SOPHeaderForBalances
                     {
                         CurrencyCode = x.CurrencyCode,
                         DocumentNumber = x.DocumentNumber,
                         ForeignExchangeRate = x.ForeignExchangeRate,
                         RecordId = x.RecordId,
                         SalesAccountCode = x.SalesAccountCode,
                         SalesOrder = x.SalesOrder,
                         Status = x.Status
                     }).ToList();
                LogTrace($"Retreived sopHeaderList.Count = {sopHeaderList.Count}. sopHeaderList.Ids = {string.Join(",", sopHeaderList.Select(x => x.RecordId).ToArray())}");

                List<string> sopHeaderDocumentNumbers = new List<string>();

                sopHeaderList.ForEach(x => sopHeaderDocumentNumbers.Add(x.DocumentNumber));

                List<SOPTransactionsForBalances> sopTransactionList = TargetCompanyContext.SOPTransactions.AsNoTracking()
                    .Where(x => x.Status != "X" && sopHeaderDocumentNumbers.Contains(x.DocumentNumber))
                    .Select(x => new SOPTransactionsForBalances
                    {
                        AnalysisCode = x.AnalysisCode,
                        CurrencyCode = x.CurrencyCode == null ? string.Empty : x.CurrencyCode.Trim(),
                        Discount = x.Discount,
                        DocumentNumber = x.DocumentNumber,
                        ForeignDecimalPlaces = x.ForeignDecimalPlaces,
                        ForeignUnitDecimal = x.ForeignUnitDecimal,
                        InvoiceNumber = x.InvoiceNumber,
                        ItemPrice = x.ItemPrice,
                        LineQuantity = x.LineQuantity,
                        LineWarehouseReference = x.LineWarehouseReference,
                        PurchaseOrders = x.PurchaseOrders,
                        QuantityDelivrd = x.QuantityDelivrd,
                        QuantityInvcd = x.QuantityInvcd,
                        RecordId = x.RecordId,
                        Status = x.Status,
                        StockReference = x.StockReference,
                        VatCode = x.VatCode
                    }).ToList();

                List<string> docRefList = sopTransactionList.Select(x => x.StockReference).Distinct().ToList();
                List<StockItem> stockItems = TargetCompanyContext.StockItems
                    .Include(x => x.StockProfile).AsNoTracking()
                    .Where(x => docRefList.Contains(x.StockReference)).ToList();

                //Step 2 - Define a dictionary of the account code to account balance
                Dictionary<string, decimal> accountBalanceDictionary = new Dictionary<string, decimal>();
                // This read comes after every OrderBalance was set to 0 above, so the dictionary
                // starts at zero and ends holding only the sums of outstanding orders.
                accountBalanceDictionary = TargetCompanyContext.SalesAccounts.Select(t => new { t.SalesAccountCode, t.OrderBalance }).ToDictionary(t => t.SalesAccountCode, t => t.OrderBalance);

                // Step 3: mulitply up the incomplete orders and adjust the debtors balances with the results.
                foreach (var ihead in sopHeaderList)
                {
                    // Recalculate the document's remaining balance...
                    decimal documentTotal = RecalculateDocumentBalance(ihead.SalesAccountCode, ihead.DocumentNumber, sopTransactionList, stockItems);
                    // Despite its name, this value is the document total converted by
                    // HomeOrderValue to the home currency and rounded to 2 places.
                    decimal foreignTotal = (decimal)HomeOrderValue(TargetCompanyContext, documentTotal, ihead.CurrencyCode, ihead.ForeignExchangeRate);

                    var accountRemainingBalanceRecord = accountBalanceDictionary.Where(x => x.Key == ihead.SalesAccountCode).FirstOrDefault();
                    // The header's account code must exist in the dictionary. If it does not,
                    // FirstOrDefault returns a default pair with a null key and this indexer
                    // throws.
                    accountBalanceDictionary[accountRemainingBalanceRecord.Key] += foreignTotal;
                }

                foreach (var accountBalance in accountBalanceDictionary)
                {
                    TargetCompanyContext.SalesAccounts
                    .Where(x => x.SalesAccountCode == accountBalance.Key)
                    .Update(x => new SalesAccount
                    {
                        OrderBalance = accountBalance.Value
                    });
                }

                // Step 4: Create or update SalesOrderQuantity balances for StockPerWarehouse and StockItem
                foreach (var model in _sopStockPerWarehouseUpdateModel)
                {
                    TargetCompanyContext.StockPerWarehouses
                    .Where(x => x.RecordId == model.RecordId)
                    .Update(x => new StockPerWarehouse
                    {
                        SalesOrderQuantity = model.SalesOrderQuantity
                    });
                }
                _sopStockPerWarehouseUpdateModel.Clear();

                //Insert each new record to StockPerWarehouse
                foreach (var model in _sopStockPerWarehouseInsertModel)
                {
                    // Each insert is saved on its own, so a failure partway through leaves the
                    // earlier warehouse rows already written.
                    StockPerWarehouse newStockPerWarehouse = TargetCompanyContext.GetNewStockPerWarehouse(true, true);
                    newStockPerWarehouse.SalesOrderQuantity = model.SalesOrderQuantity;
                    newStockPerWarehouse.StockReference = model.StockReference;
                    newStockPerWarehouse.WarehouseReference = model.WarehouseReference;
                    newStockPerWarehouse.RecordLastModifiedDate = DateTime.Now;
                    TargetCompanyContext.StockPerWarehouses.Add(newStockPerWarehouse);
                    DipUtil.SaveChanges(TargetCompanyContext);
                }
                _sopStockPerWarehouseInsertModel.Clear();

                foreach (var model in _sopStockItemUpdateModel)
                {
                    TargetCompanyContext.StockItems
                    .Where(x => x.RecordId == model.RecordId)
                    .Update(x => new StockItem
                    {
                        SalesOrderQuantity = model.SalesOrderQuantity
                    });
                }
                _sopStockItemUpdateModel.Clear();
            }

            LogDebug($"Finished {taskName}.");
        }

        /// <summary>
        /// Performs the calculations on the header balances for salesorder and account values by looping through the related transactions 
        /// </summary>
        private decimal RecalculateDocumentBalance(string accountCode, string documentNumber, List<SOPTransactionsForBalances> sopTransactionList, List<StockItem> stockItems)
        {
            decimal documentTotal = 0;

            foreach (var trans in sopTransactionList.Where(x => x.DocumentNumber == documentNumber && x.Status != "X"))
            {
                decimal lineValue = ReCalculateDocumentTransactionValue(trans, stockItems);

                documentTotal = documentTotal + lineValue;
            }

            return documentTotal;
        }

        /// <summary>
        /// Performs the calculations on the transacions by multiplying the relevic quantities and values and adjust values for stockitem quantities etc.
        /// </summary>
        private decimal ReCalculateDocumentTransactionValue(SOPTransactionsForBalances sopTransaction, List<StockItem> stockItems)
        {
            decimal lineValue = 0;
            decimal qtyDelivrd = 0;

            //Calculate current allocated stock...
            if (WhenToUpdateStock == "D")
            {
                // With stock updated at delivery ('D'), the outstanding quantity excludes both
                // delivered and invoiced units, e.g. line 10, delivered 3, invoiced 2 gives 5.
                // Otherwise only invoiced units are taken off, giving 8.
                qtyDelivrd = sopTransaction.LineQuantity - (sopTransaction.QuantityDelivrd + sopTransaction.QuantityInvcd);
            }
            else
            {
                qtyDelivrd = sopTransaction.LineQuantity - sopTransaction.QuantityInvcd;
            }

            // Lines without a stock reference are always valued, even when nothing is outstanding.
            // Stock lines are valued only while their outstanding quantity is positive.
            if (qtyDelivrd > 0.0M || string.IsNullOrEmpty(sopTransaction.StockReference))
            {
                //Product not yet delivered/invoiced...
                var stockItem = stockItems.Where(x => x.StockReference == sopTransaction.StockReference).FirstOrDefault();

                //Update In Use...
                if (stockItem != null && stockItem.StockProfile != null && qtyDelivrd != 0.0M && !string.IsNullOrEmpty(sopTransaction.AnalysisCode) &&
                    stockItem.StockProfile.StockItem == true && !string.IsNullOrEmpty(sopTransaction.StockReference))
                {
                    //If the line has not yet been allocated then allocate full stock...
                    SOPStockPerWarehouseModel stockPerWarehouseModel = _sopStockPerWarehouseLookUpModel.Where(x => x.StockReference == sopTransaction.StockReference && x.WarehouseReference == sopTransaction.LineWarehouseReference).FirstOrDefault();

                    //Product has in use quantity...
                    if (stockPerWarehouseModel != null)
                    {
                        // The lookup entry is changed in place and added to the update list once
                        // per matching line. Several lines for the same stock and warehouse
                        // therefore repeat the same entry, which carries the running total.
                        stockPerWarehouseModel.SalesOrderQuantity += qtyDelivrd;
                        _sopStockPerWarehouseUpdateModel.Add(stockPerWarehouseModel);
                    }
                    else
                    {
                        //Product has no SOQ...
                        stockPerWarehouseModel = new SOPStockPerWarehouseModel();
                        // The new entry joins the lookup list too, so a later line for the same
                        // stock/warehouse pair adds to it and one row is inserted with the total.
                        stockPerWarehouseModel.SalesOrderQuantity = qtyDelivrd;
                        stockPerWarehouseModel.StockReference = sopTransaction.StockReference;
                        stockPerWarehouseModel.WarehouseReference = sopTransaction.LineWarehouseReference;
                        _sopStockPerWarehouseInsertModel.Add(stockPerWarehouseModel);
                        _sopStockPerWarehouseLookUpModel.Add(stockPerWarehouseModel);
                    }

                    // The stock item totals start from the values just reset to zero, so they hold
                    // only the outstanding quantities counted in this run.
                    SOPStockItemModel stockItemModel = _sopStockItemUpdateModel.Where(x => x.StockReference == sopTransaction.StockReference).FirstOrDefault();
                    if (stockItemModel != null)
                    {
                        stockItemModel.SalesOrderQuantity += qtyDelivrd;
                    }
                    else
                    {
                        LogError($"Could not find SopStockItemModel for {sopTransaction.StockReference}. SOPTransactionId={sopTransaction.RecordId}.", null);
                    }
                }

                //[Re]Calculate the current Net Value...
                if (!string.IsNullOrEmpty(sopTransaction.VatCode))
                {
                    decimal decimalPlaces = 0.0M;
                    decimal unitsOfCurrency = 0.0M;

                    string stockProfileCode = string.Empty;
                    decimal decimalsQuantity = 0.0M;
                    decimal rateFactor = 0.0M;
                    string foreignDecimalOrFactor = string.Empty;
                    decimal splitPackSurcharge = 0.0M;

                    if (stockItem != null && stockItem.StockProfile != null)
                    {
                        stockProfileCode = string.IsNullOrEmpty(stockItem.StockProfileCode) ? string.Empty : stockItem.StockProfileCode;
                        decimalsQuantity = stockItem.StockProfile.QDecimalPlaces;
                        rateFactor = stockItem.StockProfile.Factor;
                        foreignDecimalOrFactor = stockItem.StockProfile.ForeignDecimalOrFactor;
                        splitPackSurcharge = stockItem.StockProfile.SplitPackSurcharge;
                    }

                    string strQuantity = DipUtil.ApplyFactorToQuantity(qtyDelivrd, stockProfileCode, decimalsQuantity, foreignDecimalOrFactor, rateFactor);

                    unitsOfCurrency = DocumentLineItemPrice(sopTransaction.StockReference, sopTransaction.ItemPrice, stockProfileCode, sopTransaction.CurrencyCode, sopTransaction.ForeignDecimalPlaces, IsForeignUnitDecimal, sopTransaction.ForeignUnitDecimal, out decimalPlaces);

                    decimal amount = CalculateQuantityPrice(strQuantity.Trim(), unitsOfCurrency, stockProfileCode, rateFactor, foreignDecimalOrFactor, splitPackSurcharge);
                    // The discount is a percentage rounded to 2 places; the 0.0001 is taken off
                    // before multiplying. For example, amount 100.005 and discount 10 gives
                    // round(10.0004, 2) = 10.00.
                    decimal discountAmount = Math.Round((amount - 0.0001M) * (sopTransaction.Discount / 100), 2);

                    // A home-currency line always rounds to 2 places, whatever
                    // DocumentLineItemPrice returned.
                    if (string.IsNullOrEmpty(sopTransaction.CurrencyCode))
                    {
                        decimalPlaces = 2;
                    }

                    lineValue = Math.Round(amount - discountAmount, (int)decimalPlaces);
                }
            }

            return lineValue;
        }

        /// <summary>
        /// Sets the values from the arguments on the class instance
        /// </summary>
        private void SetParameters()
        {
            // Parameter names are matched case-insensitively. A missing required value throws, and
            // malformed numbers, dates or booleans throw from Parse.
            string targetSystemIdString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "TargetSystemId".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(targetSystemIdString))
            {
                throw new Exception("TargetSystemId was not provided.");
            }
            else
            {
                TargetSystemId = int.Parse(targetSystemIdString);
            }

            string targetCompanyIdString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "TargetCompanyId".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(targetCompanyIdString))
            {
                throw new Exception("TargetCompanyId was not provided.");
            }
            else
            {
                TargetCompanyId = targetCompanyIdString;
            }

            string systemDateString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "SystemDate".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (!string.IsNullOrEmpty(systemDateString))
            {
                // SystemDate defaults to the time the instance was created; an optional parameter
                // replaces it for every date comparison.
                SystemDate = DateTime.Parse(systemDateString);
            }
            
            string inputByString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "InputBy".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(inputByString))
            {
                throw new Exception("InputBy was not provided.");
            }
            else
            {
                InputBy = inputByString;
            }

            string sequenceTypeString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "SequenceType".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(sequenceTypeString))
            {
                throw new Exception("SequenceType was not provided.");
            }
            else
            {
                SequenceType = sequenceTypeString;
            }

            string sequenceFromString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "SequenceFrom".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(sequenceFromString))
            {
                throw new Exception("SequenceFrom was not provided.");
            }
            else
            {
                SequenceFrom = sequenceFromString;
            }

            string sequenceToString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "SequenceTo".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(sequenceToString))
            {
                throw new Exception("SequenceTo was not provided.");
            }
            else
            {
                SequenceTo = sequenceToString;
            }

            string deleteTransactionUptoDateString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "DeleteTransactionUptoDate".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(deleteTransactionUptoDateString))
            {
                throw new Exception("DeleteTransactionUptoDate was not provided.");
            }
            else
            {
                DeleteTransactionUptoDate = DateTime.Parse(deleteTransactionUptoDateString);
            }

            string recalculateOrderBalancesString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "RecalculateOrderBalances".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(recalculateOrderBalancesString))
            {
                throw new Exception("RecalculateOrderBalances was not provided.");
            }
            else
            {
                RecalculateOrderBalances = bool.Parse(recalculateOrderBalancesString);
            }

            string completeDescOnlyDocumentsString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "CompleteDescOnlyDocuments".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(completeDescOnlyDocumentsString))
            {
                throw new Exception("CompleteDescOnlyDocuments was not provided.");
            }
            else
            {
                CompleteDescOnlyDocuments = bool.Parse(completeDescOnlyDocumentsString);
            }

            string cancelUnPostedPORequestString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "CancelUnPostedPORequest".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(cancelUnPostedPORequestString))
            {
                throw new Exception("CancelUnPostedPORequest was not provided.");
            }
            else
            {
                CancelUnPostedPORequest = bool.Parse(cancelUnPostedPORequestString);
            }

            string clearStockQuantitiesString = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "ClearStockQuantities".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(clearStockQuantitiesString))
            {
                throw new Exception("ClearStockQuantities was not provided.");
            }
            else
            {
                ClearStockQuantities = bool.Parse(clearStockQuantitiesString);
            }

            //Logging Initialisation Parameters
            LogInfo($"Initialised {ProcessName} with parameters SystemDate = {SystemDate.ToShortDateString()}, TargetCompanyId = {TargetCompanyId}, TargetSystemId = {TargetSystemId}, SequenceType = {SequenceType}, SequenceFrom = {SequenceFrom}, SequenceTo = {SequenceTo}, DeleteTransactionUptoDate = {DeleteTransactionUptoDate}, CompleteDescOnlyDocuments = {CompleteDescOnlyDocuments}, CancelUnPostedPORequest = {CancelUnPostedPORequest}, ClearStockQuantities = {ClearStockQuantities}, RecalculateOrderBalances = {RecalculateOrderBalances}, InputBy = {InputBy}.");
        }

        /// <summary>
        /// Sets the value of the the target company context 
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

                TargetCompanyContext = DipUtil.GetCompanyContext(
                    CoreObjects,
                    TargetSystemId,
                    TargetCompanyId,
                    RequestHeader.UserSessionId,
                    RequestHeader.CorrelationId,
                    ProcessName);

                // A 600-second command timeout allows for the bulk statements on large tables.
                TargetCompanyContext.Database.CommandTimeout = 600;
            }

            LogTrace("Finished SetTargetCompanyContext().");
        }

        /// <summary>
        /// Unlocks all table that were locked via the datacontext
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
        /// Performs some validations on the report setup
        /// </summary>
        private void DoValidations()
        {
            LogTrace("Starting DoValidations().");
            var sparm = TargetCompanyContext.SalesOptions.AsNoTracking().FirstOrDefault();
            if (sparm == null)
            {
                throw new Exception("sparm must not be null or empty");
            }

            // The cut-off is compared with the clock rather than with SystemDate.
            if (DeleteTransactionUptoDate > DateTime.Now)
            {
                throw new DipValidationException("The date that transactions can be deleted up to cannot be in the future.");
            }

            if (!string.IsNullOrEmpty(sparm.SalesNominalLink) && sparm.SalesNominalLink != TargetCompanyId)
            {
                // The system id is padded with a leading space below 10 to match how the company
                // control table stores it, e.g. 5 becomes " 5".
                var seqcoSafeSystemId = TargetSystemId < 10 ? $" {TargetSystemId}" : TargetSystemId.ToString();
                //confirm the seqcom connection exists
                if (SystemContext.SystemCompanyControls.AsNoTracking().FirstOrDefault(x => x.SystemId == seqcoSafeSystemId && x.CompanyId == sparm.SalesNominalLink) == null)
                {
                    throw new DipValidationException("There are links to company " + sparm.SalesNominalLink + ". Please ensure company " + sparm.SalesNominalLink + " exists.");
                }
            }

            LogTrace("Finished DoValidations().");
        }

        /// <summary>
        /// Converts the value to the place in the currency as based on the account (stock) currency code 
        /// </summary>
        private decimal HomeOrderValue(Data.OperaORM.Company.Context.CompanyDatabase context, decimal documentTotal, string iheadForeignCurrency, decimal iheadForeignRate)
        {
            decimal homeOrderValue = 0;

            // Trim is called before the empty check, so a null currency code throws here. Callers
            // pass the header's currency code as it was read.
            if (string.IsNullOrEmpty(iheadForeignCurrency.Trim()))
            {
                //No Foreign Currency...
                homeOrderValue = Math.Round(documentTotal, 2);
            }
            else
            {
                //Convert to Foreign Currency...
                homeOrderValue = CurrencyHandler.sqg_emufunc_n
                    (
                        context,
                        CurrencyHandlerAction.FH,
                        documentTotal,
                        iheadForeignRate,
                        iheadForeignCurrency,
                        string.Empty,
                        SystemDate,
                        "S",
                        false,
                        2
                    );
            }
            return homeOrderValue;
        }

        /// <summary>
        /// Calculates the value of the transaction rounded by the priceDecimalPlaces
        /// </summary>
        private decimal CalculateQuantityPrice(string quantity, decimal price, string stockProfileCode, decimal cfactFactor, string foreignDecimalOrFactor, decimal splitSurcharge)
        {
            decimal result = 0;

            if (string.IsNullOrEmpty(quantity))
            {
                return result;
            }

            if ((foreignDecimalOrFactor == "D") || string.IsNullOrEmpty(stockProfileCode))
            {
                if (DipUtil.Val(quantity)!= 0)
                {
                    result = (decimal)DipUtil.Val(quantity) * price;
                }
            }
            else
            {
                int pos = quantity.IndexOf('/');
                if (pos < 1)
                {
                    LogTrace("Could not find / in the quantity or quanity passed is invalid. quantity=" + quantity);
                }
                // When the quantity has no '/', pos is -1 and Substring throws, so a factored
                // profile must always produce a "primary/secondary" string here; the trace above
                // only records the case before it fails.
                int primary = int.Parse(quantity.Substring(0, pos));
                int secondary = int.Parse(quantity.Substring(pos + 1, quantity.Length - (pos + 1)));
                result = primary * price;
                if (cfactFactor != 0.0M)
                {
                    // The secondary part is priced as a fraction of the primary unit plus the
                    // split-pack surcharge percentage, e.g. "3/4" at price 12, factor 6 and
                    // surcharge 10 gives 3*12 + 4*(12/6)*1.10 = 36 + 8.8 = 44.8. A zero factor
                    // leaves only the primary part.
                    result = result + (secondary * (price / cfactFactor) * (1.0M + splitSurcharge / 100));
                }
            }
            return result;
        }

        /// <summary>
        /// Calculates the unit price based on the currency if passed or from the StockProfile
        /// </summary>
        private decimal DocumentLineItemPrice(string stockReference, decimal itemPrice, string stockProfileCode, string currencyCode, decimal foreignDecimalPlaces, bool isForeignUnitDecimal, decimal foreignUnitDecimal, out decimal decimalPlaces)
        {
            decimal unitPrice = itemPrice;
            decimalPlaces = 0.0M;

            // The precedence is: a per-line foreign unit decimal when the system preference is on
            // and the line has a currency, then the line's foreign decimal places, then the stock
            // profile's price decimal places, and 2 as the fallback.
            if (isForeignUnitDecimal && !string.IsNullOrEmpty(currencyCode))
            {
                decimalPlaces = foreignUnitDecimal;
            }
            else if (!string.IsNullOrEmpty(currencyCode))
            {
                decimalPlaces = foreignDecimalPlaces;
            }
            else if (decimalPlaces == 0.0M)
            {
                if (string.IsNullOrEmpty(stockReference))
                {
                    decimalPlaces = 2;
                }
                else
                {
                    // This looks the reference up in the list filled by PurgeStockOrders, so that
                    // step must run first. Otherwise every stock line falls back to 2 places.
                    if (_sopStockItemPurgeList.Any(x => x.StockReference == stockReference))
                    {
                        //We need the price decimal places to calculate the correct answer.
                        var stockProfile = _sopStockProfileList.Where(x => stockProfileCode == x.StockProfileCode).FirstOrDefault();
                        if (stockProfile == null)
                        {
                            decimalPlaces = 2;
                        }
                        else
                        {
                            decimalPlaces = stockProfile.PDecimalPlaces;
                        }
                    }
                    else
                    {
                        decimalPlaces = 2;
                    }
                }
            }
            if (decimalPlaces != 0.0M)
            {
                // ItemPrice is held as an integer count of the smallest unit, so dividing by
                // 10^decimalPlaces gives the unit price, e.g. 1999 with 2 places gives 19.99. When
                // decimalPlaces stays 0 the price is already in whole units and comes back as it is.
                unitPrice = itemPrice / (decimal)Math.Pow(10, (double)(int)decimalPlaces);
            }

            return unitPrice;
        }

        private void PackTables()
        {
            if (!IsStockActivated())
            {
                TargetCompanyContext.StockProfiles
                    .Where(x => x.RecordStatus == 2)
                    .Delete();

                TargetCompanyContext.StockCategories
                    .Where(x => x.RecordStatus == 2)
                    .Delete();
            }
        }
    }
}
