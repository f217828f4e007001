/*
 * Prepares a stock period end run before its main work. Initialise stamps the start time and
 * correlation id, builds and sends the first progress message, sets run mode and parameters, and
 * stores the transaction options and the request context for BulkUpdateUtil. InitialiseData then
 * sets up the target company context and its exclusive locks, and reads the company's stock flags.
 * When completed movements are to be removed, it also checks that the date ranges are filled in.
 * It loads stock profiles, items, per-warehouse stock, transactions and GRN lines into in-memory
 * lists, then calls PrepareStockGrnLine and PrepareReturnToVendor. InitialiseData writes to
 * ProcessProgressMessage, so SetupProcessProgressMessage must have created it first.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using System.Xml.Schema;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd
{
    public partial class StockPeriodEndProcess : DipCoreBase, IServerCommand
    {
        protected virtual void InitialiseData()
        {
            LogDebug("Starting InitialiseData()");

            // The order matters here: the company context and the exclusive table list must exist
            // before SetCompanyExclusiveLocks, which is handed both of them.
            SetupDipCoreBase();
            SetTargetCompanyContext();
            SetExclusiveCompanyTablesList();
            SetLockOnSeqCoTargetCompanyRecord();
            SetCompanyExclusiveLocks(TargetCompanyContext, ExclusiveLocksTargetCompanyTablesList);

            // Only the second text line changes; the bar values set in SetupProcessProgressMessage
            // stay as they are.
            ProcessProgressMessage.MessageText2 = "Initialise Data";
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            // FirstOrDefault gives the column type's default when no control row matches
            // TargetCompanyId.
            _useTraceability = SystemContext.SystemCompanyControls.Where(s => s.CompanyId == TargetCompanyId).Select(s => s.StockTraceability).FirstOrDefault();
            // The first preference row is read without any ordering, so nothing in the query picks
            // which row is used if there are several.
            _useUpdateBalance = SystemContext.SystemPreferences.Select(s => s.UpdateBalances).FirstOrDefault();

            // Only three columns are projected; FirstOrDefault returns null when StockParameters
            // is empty, which the check below turns into an exception.
            var stockParameters = (from c in TargetCompanyContext.StockParameters
                                   select new
                                   {
                                       c.TrackStockHistory,
                                       c.UseMultiWarehouse,
                                       c.KeepTraceItems
                                   }).FirstOrDefault();

            if (stockParameters == null)
            {
                throw new Exception("Stock Options not initialised.");
            }

            // Each range is required only when its table holds rows, and Count() includes deleted
            // rows. For example, with no GRN headers a null GrnTransactionFrom passes, but with
            // one GRN header it throws.
            if (RemoveCompletedMovement)
            {
                if (TargetCompanyContext.StockTransactions.Count() > 0)
                {
                    if (!StockTransactionFrom.HasValue)
                    {
                        throw new DipValidationException("Stock Transaction Range From Date cannot be left blank.");
                    }
                    if (!StockTransactionTo.HasValue)
                    {
                        throw new DipValidationException("Stock Transaction Range To Date cannot be left blank.");
                    }
                }
                if (TargetCompanyContext.StockGRNHeaders.Count() > 0)
                {
                    if (!GrnTransactionFrom.HasValue)
                    {
                        throw new DipValidationException("GRN Transaction Range From Date cannot be left blank.");
                    }
                    if (!GrnTransactionTo.HasValue)
                    {
                        throw new DipValidationException("GRN Transaction Range To Date cannot be left blank.");
                    }
                }
                if (TargetCompanyContext.StockRTVHeaders.Count() > 0)
                {
                    if (!RtvTransactionFrom.HasValue)
                    {
                        throw new DipValidationException("RTV Transaction Range From Date cannot be left blank.");
                    }
                    if (!RtvTransactionTo.HasValue)
                    {
                        throw new DipValidationException("RTV Transaction Range To Date cannot be left blank.");
                    }
                }
            }

            // These flags are assigned only after every validation has passed, so a failed check
            // leaves them unchanged.
            KeepTraceItems = stockParameters.KeepTraceItems;
            TrackStockHistory = stockParameters.TrackStockHistory;
            UseMultiWarehouse = stockParameters.UseMultiWarehouse;

            // Deleted profiles are left out, and the rest are sorted by profile code.
            _listStockProfile = TargetCompanyContext.StockProfiles.Where(p => p.RecordStatus != Deleted)
                                       .OrderBy(p => p.StockProfileCode).ToList();

            // Non-deleted items are projected into StockReferenceModel and sorted by
            // StockReference; Factor holds the item's StockProfileCode.
            _listStockReferenceModel = TargetCompanyContext.StockItems.Where(s => s.RecordStatus != Deleted)
                 .Select(s => new StockReferenceModel
                 {
                     RecordId = s.RecordId,
                     StockReference = s.StockReference,
                     Description = s.Description,
                     Key1Field = s.Key1Field,
                     Key2Field = s.Key2Field,
                     Key3Field = s.Key3Field,
                     Key4Field = s.Key4Field,
                     Factor = s.StockProfileCode,
                     CostPrice = s.CostPrice,
                     SellingPrice = s.SellingPrice,
                     NextPrice = s.NextPrice,
                     NextPriceStart = s.NextPriceStart,
                     SalePrice = s.SalePrice,
                     SaleStartDate = s.SaleStartDate,
                     SaleEndDate = s.SaleEndDate,
                     QuantityInStock = s.QuantityInStock
                 })
                .OrderBy(s => s.StockReference).ToList();

            // Every row is loaded with no status filter, ordered by stock reference and then
            // warehouse, so all rows for one item sit together.
            _listStockPerWarehouses = TargetCompanyContext.StockPerWarehouses
                .OrderBy(c => c.StockReference).ThenBy(c => c.WarehouseReference).ToList();
                        
            // Deleted transactions are excluded; RecordId order keeps the rows in the order they
            // were stored.
            _listStockTransactionModel = TargetCompanyContext.StockTransactions
                .Where(c => c.RecordStatus != (int)RecordStatusEnum.Deleted)
                .Select(c => new StockTransactionModel
                {
                    RecordId = c.RecordId,
                    StockReference = c.StockReference,
                    TranType = c.TransType,
                    TransactionDate = c.Date,
                    StockTransactionCosts = c.CostPrice,
                    TransactionQuantity = c.Quantity,
                    QuantityMoved = c.QuantityMoved,
                    GrnReference = c.GrnReference,
                    GrnlineNumber = c.LineNumber,
                    Warehouse = c.WarehouseReference
                })
                .OrderBy(c => c.RecordId).ToList();
            
            // GRN lines are loaded without any ordering, keyed by GrnReference and GrnlineNumber,
            // the same pair carried on each transaction model.
            _listStockGRNModel2 = TargetCompanyContext.StockGRNLines.Where(c => c.RecordStatus != (int)RecordStatusEnum.Deleted)
                .Select(g => new StockGRNModel2
                {
                    RecordId = g.RecordId,
                    StockReference = g.StockReference,
                    GrnReference = g.GrnReference,
                    GrnlineNumber = g.LineNumber,
                    GrnQuantityReceive = g.QuantityReceived,
                    GrnQuantityReturn = g.QuantityRtvd,
                    GrnQuantityRelease = g.QuantityReleased,
                    GrnQuantityMatch = g.QuantityMatched,   
                    GrnQuantityAssigned = g.QuantityAssigned
                }).ToList();
         
            // These run last, after every list above has been filled.
            PrepareStockGrnLine();
            PrepareReturnToVendor();

            LogDebug("Finished InitialiseData().");
        }
        
        /// <summary>
        /// Creates a fresh result and progress message: bar 1 counts up from 0 to the total task
        /// count, bar 2 is zeroed, and the state is ongoing and not yet successful. It then sends
        /// the message.
        /// </summary>
        protected virtual void SetupProcessProgressMessage()
        {
            ProcessResult = new SimpleMessage();

            _totalTasksCount = StockPeriodEndTaskNames.GetTotalTaskCount();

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
        /// Sends through CoreObjects.InternalMessaging using the instance RequestHeader; guaranteed
        /// is passed on as given.
        /// </summary>
        private void SendProgressUpdate(CommonRequestHeader inRequestHeader, ProgressMessage stockPeriodEndProgress, bool guaranteed)
        {
            CoreObjects.InternalMessaging.SendProgress(RequestHeader, stockPeriodEndProgress, guaranteed);
        }

        /// <summary>
        /// Runs first for a request. It sets the timing and identity fields before the progress
        /// message is built and sent.
        /// </summary>
        protected void Initialise()
        {
            LogTrace("Starting Initialise.");

            ProcessStartDateTime = DateTime.Now;
            CorrelationId = RequestHeader.CorrelationId;

            _totalTasksCount = StockPeriodEndTaskNames.GetTotalTaskCount();
            // Records whether the requesting user's session exists at the start of the run.
            IsUserConnected = CoreObjects.Sessions.UserSessionExists(RequestHeader.UserSessionId);

            SetupProcessProgressMessage();
            // Run mode and parameters are set after the progress message exists, so any progress
            // sent while they are being set has a message to update.
            SetDipRunMode();
            SetParameters();

            // Stored for later transaction scopes: read-committed isolation, with the longest
            // timeout TimeSpan allows.
            _transactionOptions = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = TimeSpan.MaxValue,
            };

            // BulkUpdateUtil gets the request header and core objects here, so this must happen
            // before any bulk update runs.
            BulkUpdateUtil.CommonRequestHeader = RequestHeader;
            BulkUpdateUtil.CoreObjects = CoreObjects;

            // The audit entry records which company the process is starting for.
            LogAudit($"Starting {ProcessName} for CompanyId {TargetCompanyId}."); ;

            LogDebug($"Finished Initialise {ProcessName}.");
        }
    }
}
