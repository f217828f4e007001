/*
 * Holds helper members of the stock period-end process. They check whether a stock transaction is
 * fully settled against its goods received line, and reset or release the progress, lock and
 * context state. They also add movement values to historical stock valuation rows, report the end
 * of the run, and copy a transaction into a new type "D" record for its unmoved remainder. The
 * methods share instance state with the rest of the class, notably ProcessProgressMessage, the
 * target company and system contexts, the exclusive lock lists, _listStockGRNModel2 and
 * _bulkChval. Clean sets the first progress bar maximum, Progressbar advances it one step per
 * task, and SendFinalProgress closes the run. Existing historical valuation rows are updated in
 * the database at once, while new ones are only queued in _bulkChval.
 */
#region Imported Namespaces 

using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses.Enums;
using Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using EntityFramework.Extensions;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using Pegasus.Opera3SE.OperaDips.DipNotifications;

#endregion

namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd
{
    /// <summary>
    /// Data Intensive Process - Stock Period End
    /// </summary>
    public partial class StockPeriodEndProcess : DipCoreBase, IServerCommand
    {
        #region Helper Method
        /// <summary>
        /// Returns false when the transaction is not yet settled: its GRN line still has quantity
        /// not released, or, for batch or serial traceable stock, quantity not returned or
        /// assigned; an A or O transaction that has not moved its full quantity also fails.
        /// Otherwise it returns true.
        /// </summary>
        private bool ValidateTransaction(StockTransactionModel ct, StockProfile profile)
        {
            if (ct.GrnReference.Trim() != string.Empty)
            {
                // Matches the GRN line on reference and line number; when none is found the GRN
                // checks are skipped and only the transaction type check applies.
                var grnLine = _listStockGRNModel2.Where(g => g.GrnReference == ct.GrnReference && g.GrnlineNumber == ct.GrnlineNumber).Select(g => new { g.GrnQuantityReceive, g.GrnQuantityReturn, g.GrnQuantityAssigned, g.GrnQuantityRelease }).FirstOrDefault();

                if (grnLine != null)
                {
                    if (profile.BatchTraceable || profile.SerialTraceable)
                    {
                        // For example, received 10, returned 2 and assigned 8 leaves 0, so this
                        // check passes; assigned 7 leaves 1 and the transaction is rejected.
                        if (grnLine.GrnQuantityReceive - grnLine.GrnQuantityReturn - grnLine.GrnQuantityAssigned > 0)
                            return false;
                    }
                    // Applies to every stock item, traceable or not: the whole received quantity
                    // must have been released.
                    if (grnLine.GrnQuantityReceive - grnLine.GrnQuantityRelease > 0)
                        return false;
                }
            }

            if ((ct.TranType == "A" || ct.TranType == "O"))
            {
                // For A and O transactions a partial move, such as 4 moved of 10, fails
                // validation.
                if (ct.QuantityMoved != ct.TransactionQuantity)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns progress to its starting state and releases the lock lists and database
        /// contexts; the first bar is sized to _totalTasksCount so later Progressbar calls count up
        /// to it.
        /// </summary>
        protected void Clean()
        {
            LogTrace("Starting Clean().");

            ProcessProgressMessage.Bar1Current = 0;
            ProcessProgressMessage.Bar1Max = _totalTasksCount;
            ProcessProgressMessage.Failed = false;
            ProcessProgressMessage.MessageText1 = ProcessName;
            ProcessProgressMessage.MessageText2 = string.Empty;
            ProcessProgressMessage.Ongoing = true;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            ProcessProgressMessage.Success = false;

            // Null-conditional calls let this run even when the lists or contexts were never
            // created. The contexts are disposed but not set to null.
            ExclusiveLocksTargetCompanyTablesList?.Clear();
            ExclusiveLocksSystemTablesList?.Clear();
            TargetCompanyContext?.Dispose();
            SystemContext?.Dispose();
            LogTrace("Finished Clean().");
        }

        /// <summary>
        /// Adds the given movement values into the historical stock row for the stock item,
        /// warehouse and chosen valuation date. A stored row is updated in place; otherwise a new
        /// row is queued in _bulkChval.
        /// </summary>
        private void UpdateHistoricalStockValuaion(CompanyDatabase companyContext, string stockReference, string warehouse, decimal stockCost, decimal warehouseCost, decimal stockSellingPrice, decimal warehouseSellingPrice, bool fifo, bool batch, bool serial, decimal quantity, decimal costValue, decimal landedCost, decimal wipQuantity, decimal wipValue,  string binNumber)
        {
            DateTime? historicalStockDate = null;
            decimal sellingValue = 0;

            //determine is date for historical values
            DateTime? dateStockHistoricalStockMin = companyContext.StockHistoricalStocks.Select(h => h.Date).Min();
            // Uses the later of KeepHistoricalStkValuationAfter and the earliest stored history
            // date. If the table is empty the minimum is null, the comparison is false and the
            // date stays null.
            if (KeepHistoricalStkValuationAfter > dateStockHistoricalStockMin)
            {
                historicalStockDate = KeepHistoricalStkValuationAfter;
            }
            else
            {
                historicalStockDate = dateStockHistoricalStockMin;
            }

            quantity = quantity > 0 ? Math.Abs(quantity) : quantity;
            // With a positive quantity, cost, landed cost and selling value are made non-negative;
            // with zero or negative quantity they keep their sign.
            costValue = quantity > 0 ? Math.Abs(costValue) : costValue;
            landedCost = quantity > 0 ? Math.Abs(landedCost) : landedCost;
            // The warehouse selling price wins unless it is zero; for example, warehouse price 0,
            // stock price 5 and quantity 3 give a selling value of 15.
            sellingValue = (warehouseSellingPrice == 0 ? stockSellingPrice : warehouseSellingPrice) * quantity;
            sellingValue = quantity > 0 ? Math.Abs(sellingValue) : sellingValue;

            // The check and the update query stored rows only, so a row queued in _bulkChval by an
            // earlier call is not found here.
            if (companyContext.StockHistoricalStocks.Any(d => d.StockReference == stockReference && d.WarehouseReference == warehouse && d.Date == historicalStockDate))
            {
                //Historical Stock already exists - Add values and Selling price if not new
                companyContext.StockHistoricalStocks.Where(h => h.StockReference == stockReference && h.WarehouseReference == warehouse && h.Date == historicalStockDate).Update(h =>
                    new StockHistoricalStock()
                    {
                        Quantity = h.Quantity + quantity,
                        CostValue = h.CostValue + costValue,
                        LandedCost = h.LandedCost + landedCost,
                        SellingValue = h.SellingValue + sellingValue,
                        CompWipQuantity = h.CompWipQuantity + wipQuantity,
                        CompWipValue = h.CompWipValue + wipValue,
                        CostPrice = warehouseCost != 0 ? warehouseCost : stockCost,
                        SellingPrice = warehouseSellingPrice != 0 ? warehouseSellingPrice : stockSellingPrice,
                        RecordLastModifiedDate = DateTime.Now,
                    });
            }
            else
            {
                string tableName;
                int newId;
                tableName = StockHistoricalStock.GetDatabaseTableName();
                // A block of one record id is taken for the historical stock table so the queued
                // row carries its RecordId.
                newId = companyContext.GetNewRecordIdBatch(tableName, 1);

                StockHistoricalStock chval = companyContext.GetNewStockHistoricalStock(false, true);
                chval.RecordId = newId;
                chval.StockReference = stockReference;
                chval.WarehouseReference = warehouse;
                chval.Date = historicalStockDate;
                chval.BinNumber = binNumber;
                chval.Quantity = quantity;
                chval.CostValue = costValue;
                chval.LandedCost = landedCost;
                chval.SellingValue = sellingValue;
                chval.CompWipQuantity = wipQuantity;
                chval.CompWipValue = wipValue;
                // Prices follow the same rule as the update branch: the warehouse value if
                // non-zero, else the stock item's value.
                chval.CostPrice = warehouseCost != 0 ? warehouseCost : stockCost;
                chval.SellingPrice = warehouseSellingPrice != 0 ? warehouseSellingPrice : stockSellingPrice;
                // The row is only added to _bulkChval; nothing in this method saves it.
                _bulkChval.Add(chval);
            }
        }

        /// <summary>
        /// Reports the end of the run. An interactive (Now) run gets a last progress update; other
        /// run modes get a notification to InputBy with the start and end times.
        /// </summary>
        protected void SendFinalProgress(bool success, string message)
        {
            // Set before the try so the end time is recorded and used in the message even if
            // sending fails.
            ProcessEndDateTime = DateTime.Now;

            LogTrace("Starting SendFinalProgress().");

            try
            {
                if (this.DipCurrentRunMode == DipRunMode.Now)
                {
                    LogTrace("Sending Final Progress update to client.");

                    ProcessProgressMessage.MessageText1 = message;
                    ProcessProgressMessage.Success = success;
                    ProcessProgressMessage.Failed = !success;
                    // Ongoing false, together with Success and Failed, tells the client the
                    // process has ended and how.
                    ProcessProgressMessage.Ongoing = false;
                    ProcessProgressMessage.Bar2Current = 0;
                    ProcessProgressMessage.Bar2Max = 0;
                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
                }
                else
                {
                    LogTrace("Sending Final Progress notification to client.");
                    string finalMessage = string.Empty;
                    string noticeSubject = "Stock End of Period";

                    // Example subject: "Stock End of Period completed". On failure the passed
                    // message is placed above the company and the times.
                    if (success)
                    {
                        noticeSubject += " completed";
                        finalMessage = $"Company: {TargetCompanyId} {Environment.NewLine}{Environment.NewLine}" +
                            $"Process started: {ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm")} {Environment.NewLine}" +
                            $"Process finished: {ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm")}";
                    }
                    else
                    {
                        noticeSubject += " failed";
                        finalMessage = $"{message} {Environment.NewLine}" +
                            $"Company: {TargetCompanyId}{Environment.NewLine}{Environment.NewLine}" +
                            $"Process started: {ProcessStartDateTime.ToString("dd/MM/yyyy HH:mm")} {Environment.NewLine}" +
                            $"Process finished: {ProcessEndDateTime.ToString("dd/MM/yyyy HH:mm")}";
                    }

                    NotificationModel notice = new NotificationModel();
                    notice.Subject = noticeSubject;
                    notice.Message = finalMessage;
                    notice.To = InputBy;
                    NotificationManager notificationManager = new NotificationManager();
                    notificationManager.CoreObjects = this.CoreObjects;
                    notificationManager.TargetCompanyId = this.TargetCompanyId;
                    notificationManager.TargetSystemId = this.TargetSystemId;
                    notificationManager.SystemContext = this.SystemContext;
                    // Delivery goes to the notification types registered for this process name.
                    notificationManager.SendNotifications(notice, notificationManager.GetDipNotificationTypes(this.ProcessName));

                }

            }
            catch (Exception ex)
            {
                // Errors in reporting are logged and not rethrown, so they do not change the
                // outcome of the process itself.
                LogError("SendFinalProgress failed.", ex);
            }

            LogTrace("Finished SendFinalProgress().");
        }

        /// <summary>
        /// True while the requesting user's session still exists; Progressbar uses it to skip
        /// updates nobody can receive.
        /// </summary>
        private bool IsUserStillConnected()
        {
            return CoreObjects.Sessions.UserSessionExists(RequestHeader.UserSessionId);
        }

        private void Progressbar(string taskName)
        {
            if (IsUserStillConnected())
            {
                ProcessProgressMessage.MessageText2 = taskName;
                // The first bar is only advanced while the user is connected, so after a
                // disconnect the count stops.
                ProcessProgressMessage.Bar1Current += 1;
                SendProgressUpdate(RequestHeader, ProcessProgressMessage, false);
            }
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// Loads the system company control record for the target company into
        /// _sysCompanyControlRecord and locks it. SystemContext must already be set, and a missing
        /// record stops the run with a validation error.
        /// </summary>
        private void SetLockOnSeqCoTargetCompanyRecord()
        {
            LogTrace("Starting SetLockOnSeqCoTargetCompanyRecord().");

            _sysCompanyControlRecord = SystemContext.SystemCompanyControls.Where(r => r.CompanyId == TargetCompanyId).FirstOrDefault();
            if (_sysCompanyControlRecord == null)
                throw new DipValidationException("Could not find seqco record for target company " + TargetCompanyId + ".");
            _sysCompanyControlRecord.LockRecord();

            LogTrace("Finished SetLockOnSeqCoTargetCompanyRecord().");
        }

        private void UnlockAllTables()
        {
            LogTrace("Starting UnlockAllTables().");

            // Each context releases its own locks; a context that was never created is skipped.
            TargetCompanyContext?.UnlockAllTables();
            SystemContext?.UnlockAllTables();

            LogTrace("Finished UnlockAllTables().");
        }

        /// <summary>
        /// Creates the target company context once and keeps any existing one; TargetCompanyId must
        /// be set before the first call.
        /// </summary>
        private void SetTargetCompanyContext()
        {
            LogTrace("Starting SetTargetCompanyContext().");

            if (TargetCompanyContext == null)
            {
                if (string.IsNullOrEmpty(TargetCompanyId))
                    throw new DipValidationException("TargetCompanyId must not be null or empty.");

                //Init Target Company Context as current context and apply global filters
                TargetCompanyContext = DipUtil.GetCompanyContext(CoreObjects, TargetSystemId, TargetCompanyId, RequestHeader.UserSessionId, RequestHeader.CorrelationId, ProcessName);
            }
            LogTrace("Finished SetTargetCompanyContext().");
        }

        /// <summary>
        /// Builds a copy of tran as a type "D" transaction for the part not yet moved. For example,
        /// Quantity 10 with QuantityMoved 4 gives a new Quantity of 6 and QuantityMoved 0. Most
        /// other fields are copied, and TimeStamp is the current time.
        /// </summary>
        private StockTransaction GetNewStockTransaction(StockTransaction tran)
        {
            StockTransaction newTran = new StockTransaction()
            {
                AccountCode = tran.AccountCode,
                BatchSerialNos = tran.BatchSerialNos,
                Comment = tran.Comment,
                CostPrice = tran.CostPrice,
                CreationDate = tran.CreationDate,
                RtvLineNumber = tran.RtvLineNumber,
                RtvReference = tran.RtvReference,
                Date = tran.Date,
                DueDatePurchaseOrders = tran.DueDatePurchaseOrders,
                GrnReference = tran.GrnReference,
                CostCode = tran.CostCode,
                JobNumber = tran.JobNumber,
                JobLineNumber = tran.JobLineNumber,
                Phase = tran.Phase,
                TotalLandedCost = tran.TotalLandedCost,
                LineNumber = tran.LineNumber,
                WarehouseReference = tran.WarehouseReference,
                QuantityMoved = 0,
                PdfImageFile = tran.PdfImageFile,
                PurchaseOrderReference = tran.PurchaseOrderReference,
                Quantity = tran.Quantity - tran.QuantityMoved,
                StockReference = tran.StockReference,
                SecondStockReference = tran.SecondStockReference,
                Reference = tran.Reference,
                SellingValue = tran.SellingValue,
                ShippingReference = tran.ShippingReference,
                TimeStamp = DateTime.Now.ToString("HH:mm:ss"),
                TransType = "D",
                UniqueTranId = tran.UniqueTranId,
                WorksOrderReference = tran.WorksOrderReference,
                RecordCreationDate = tran.RecordCreationDate,
                RecordLastModifiedDate = tran.RecordLastModifiedDate,
                RecordStatus = tran.RecordStatus
            };
            return newTran;
        }
        #endregion
    }
}
