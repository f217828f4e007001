/*
 * Builds the working data for the stock period end and removes completed stock movements.
 * ReorganisingTransactions walks the in-memory stock transactions and matches each one to its
 * stock record, profile and warehouse row. From the transaction type, the FIFO setting and the
 * StockTransactionFrom to StockTransactionTo window it chooses record ids to delete, reprices some
 * N transactions in place, and then deletes the chosen ids in batches. It needs
 * _listStockTransactionModel, _listStockReferenceModel, _listStockProfile and
 * _listStockPerWarehouses to be filled before it runs. Each Prepare method runs one raw SQL query
 * against the company database, fills a list field and adds a fetched count to resultBuilder. All
 * of them except PrepareHistoricalStockValuation do nothing unless RemoveCompletedMovement is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using EntityFramework.Extensions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models;
using Pegasus.Opera3SE.OperaDips.DipExtensions;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using StockReferenceModel = Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models.StockReferenceModel;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd
{
    public partial class StockPeriodEndProcess : DipCoreBase, IServerCommand
    {
        #region Protected Methods for Support Logic

        /// <summary>
        /// Only logs when RemoveCompletedMovement is false. Otherwise it collects ids in one pass
        /// and touches the database only afterwards, except for the N-type cost price updates,
        /// which are written at once inside the loop.
        /// </summary>
        protected virtual void ReorganisingTransactions()
        {
            var taskName = StockPeriodEndTaskNames.ReorganisingTransactions;

            Progressbar(taskName);

            LogDebug($"Starting {taskName}.");

            if (RemoveCompletedMovement)
            {
                var deleteStkTransactionList = new List<int>();

                var isUserStillConnected = false;

                int count = 0;
                decimal totalCountBy5Percent = 0;

                // The connection is checked once, here. The result decides whether the progress
                // message is set up and whether the per-item updates below are sent.
                isUserStillConnected = IsUserStillConnected();
                if (isUserStillConnected)
                {
                    ProcessProgressMessage.MessageText2 = taskName;
                    ProcessProgressMessage.Bar2Current = 0;
                    ProcessProgressMessage.Bar2Max = _listStockTransactionModel.Count;
                }

                if (_listStockTransactionModel.Count > UpdateProgressMinCount)
                {
                    // Below UpdateProgressMinCount the step stays 0, so no per-item updates are
                    // sent. For 1000 transactions the step is 0.05 × 1000 = 50, and updates go out
                    // at counts 50, 100 and so on up to 1000. Math.Round on a decimal rounds
                    // halves to even, so 250 transactions give 12.5, which becomes 12.
                    totalCountBy5Percent = Math.Round((decimal)0.05 * _listStockTransactionModel.Count);//OP-295

                    //Progress update at 0%
                    ProcessProgressMessage.Bar2Current = 1;
                    // The 0% update is sent whenever the list is large enough, without the
                    // connection check that gates the later updates.
                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                }

                foreach (var stockTransaction in _listStockTransactionModel)
                {
                    {
                        count++;

                        ProcessProgressMessage.Bar2Current = count;

                        // A transaction whose stock reference has no matching stock record is
                        // skipped entirely and never deleted. If references repeat, the first
                        // match is used.
                        var stockDetails = _listStockReferenceModel.Where(s => s.StockReference == stockTransaction.StockReference).FirstOrDefault();

                        if (stockDetails != null)
                        {
                            // The profile is found by the stock record's Factor. It may be null
                            // here, and ValidateTransaction receives it as it is.
                            var stockProfile = _listStockProfile.Where(p => p.StockProfileCode == stockDetails.Factor).FirstOrDefault();

                            if (ValidateTransaction(stockTransaction, stockProfile))
                            {
                                // An exception while handling one transaction, including the
                                // wrapped cost update failure below, is logged by the matching
                                // catch, and the loop goes on to the next transaction.
                                try
                                {
                                    // Delete of W , no issue with Cost value update as it will get removed //Start
                                    if (stockTransaction.TranType == Discarded && (stockTransaction.TransactionDate >= this.StockTransactionFrom) &&
                                            (stockTransaction.TransactionDate <= this.StockTransactionTo))
                                    {
                                        // Every deletion rule checks the same inclusive window
                                        // from StockTransactionFrom to StockTransactionTo, so
                                        // transactions outside it are never queued. One id may be
                                        // queued by several rules. The batched delete matches ids
                                        // with Contains, so a repeated id removes no extra row.
                                        deleteStkTransactionList.Add(stockTransaction.RecordId);
                                    }
                                    // Delete of W , no issue with Cost value update as it will get removed //End

                                    if (stockProfile.Fifo)
                                    {
                                        // For FIFO stock the row for this item at the
                                        // transaction's warehouse is needed, because the X and N
                                        // rules below read its QuantityInStock.
                                        var stockPerWarehouse = _listStockPerWarehouses.Where(s => s.StockReference == stockTransaction.StockReference && s.WarehouseReference == stockTransaction.Warehouse).FirstOrDefault();

                                        // Delete of Fulfilled  Transaction for R or T , no issue with Cost value update as it will get removed //Start
                                        if (stockTransaction.TranType.In("R", "T") || (stockTransaction.TranType.In("X", "J")) && stockTransaction.TransactionQuantity > 0)
                                        {
                                            // && binds tighter than ||, so the outer test passes
                                            // for R or T with any quantity, or for X or J with a
                                            // positive quantity. Such transactions are queued only
                                            // when fully moved, that is when TransactionQuantity
                                            // equals QuantityMoved.
                                            if (stockTransaction.TransactionQuantity == stockTransaction.QuantityMoved &&
                                            (stockTransaction.TransactionDate >= this.StockTransactionFrom) && (stockTransaction.TransactionDate <= this.StockTransactionTo))
                                            {
                                                deleteStkTransactionList.Add(stockTransaction.RecordId);
                                            }
                                        }

                                        // A positive X is also queued, moved or not, once the
                                        // warehouse holds zero stock.
                                        if (stockTransaction.TranType == "X" && stockTransaction.TransactionQuantity > 0 && stockPerWarehouse.QuantityInStock == 0 &&
                                            (stockTransaction.TransactionDate >= this.StockTransactionFrom) && (stockTransaction.TransactionDate <= this.StockTransactionTo))
                                        {
                                            deleteStkTransactionList.Add(stockTransaction.RecordId);
                                        }
                                        // Delete of Fulfilled  Transaction for R   , no issue with Cost value update as it will get removed //End

                                        // Delete of Return for D , no issue with Cost value update as it will get removed //Start
                                        if (stockTransaction.TranType.In("D", "I", "A") || (stockTransaction.TranType.In("X", "J")) && stockTransaction.TransactionQuantity <= 0)
                                        {
                                            if ((stockTransaction.TransactionDate >= this.StockTransactionFrom) && (stockTransaction.TransactionDate <= this.StockTransactionTo))
                                            {
                                                deleteStkTransactionList.Add(stockTransaction.RecordId);
                                            }
                                        }
                                        // Delete of Return for D , no issue with Cost value update as it will get removed //End

                                        // Delete of Actioned Delivery Note or negative Issue Credit Note//

                                        if (stockTransaction.TranType == "N")
                                        {
                                            // An N is queued when it is fully moved or when the
                                            // warehouse stock is not negative.
                                            if (stockTransaction.TransactionQuantity == stockTransaction.QuantityMoved || stockPerWarehouse.QuantityInStock >= 0)
                                            {
                                                if ((stockTransaction.TransactionDate >= this.StockTransactionFrom) && (stockTransaction.TransactionDate <= this.StockTransactionTo))
                                                {
                                                    deleteStkTransactionList.Add(stockTransaction.RecordId);
                                                }
                                            }

                                            // An N with zero quantity is queued whatever the stock
                                            // level.
                                            if (stockTransaction.TranType == "N" && stockTransaction.TransactionQuantity == 0)//OP-429
                                            {
                                                if ((stockTransaction.TransactionDate >= this.StockTransactionFrom) && (stockTransaction.TransactionDate <= this.StockTransactionTo))
                                                {
                                                    deleteStkTransactionList.Add(stockTransaction.RecordId);
                                                }
                                            }
                                            //CHangeCostValue
                                            if (stockTransaction.TranType == "N")
                                            {
                                                // This test is the union of the two above, so any id
                                                // it queues is already in the list. The else branch
                                                // is reached only by an N with nonzero quantity that
                                                // is not fully moved while warehouse stock is
                                                // negative. That row is kept and repriced instead of
                                                // deleted.
                                                if (stockTransaction.TransactionQuantity == stockTransaction.QuantityMoved || stockPerWarehouse.QuantityInStock >= 0 || stockTransaction.TransactionQuantity == 0)
                                                {
                                                    if ((stockTransaction.TransactionDate >= this.StockTransactionFrom) && (stockTransaction.TransactionDate <= this.StockTransactionTo))
                                                    {
                                                        deleteStkTransactionList.Add(stockTransaction.RecordId);
                                                    }
                                                }
                                                else if (stockTransaction.TransactionQuantity != 0)
                                                {

                                                    using (var scope = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
                                                    {
                                                        try
                                                        {
                                                            // Overwrites the kept transaction's CostPrice with
                                                            // the stock record's CostPrice and stamps the
                                                            // modified date. It is a set-based update through
                                                            // EntityFramework.Extensions, committed in its own
                                                            // scope before any batched delete runs.
                                                            TargetCompanyContext.StockTransactions.Where(s => s.RecordId == stockTransaction.RecordId).Update(s => new StockTransaction()
                                                            {
                                                                CostPrice = stockDetails.CostPrice,
                                                                RecordLastModifiedDate = DateTime.Now

                                                            });

                                                            scope.Complete();
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            // The original exception is kept as the inner
                                                            // exception. The enclosing per-transaction catch
                                                            // logs it, and processing continues.
                                                            throw new Exception("Error occured Updating Prices : " + ex.Message, ex);
                                                        }

                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // For non-FIFO stock, every transaction in the window is
                                        // queued except an N with nonzero quantity, which is kept.
                                        if (!(stockTransaction.TranType == "N" && stockTransaction.TransactionQuantity != 0))
                                        {
                                            if ((stockTransaction.TransactionDate >= this.StockTransactionFrom) && (stockTransaction.TransactionDate <= this.StockTransactionTo))
                                            {
                                                deleteStkTransactionList.Add(stockTransaction.RecordId);
                                            }
                                        }

                                        // Delete of Actioned Delivery Note or negative Issue Credit Note//
                                        // Delete of Positive Issue Credit Note (future) // NOT can not have negative issues in the future as Cost value has to be updated at that moment

                                        if (stockTransaction.TranType.In("A"))
                                        {
                                            // An A is not an N, so the rule above has already
                                            // queued it; this adds the same id again.
                                            if ((stockTransaction.TransactionDate >= this.StockTransactionFrom) && (stockTransaction.TransactionDate <= this.StockTransactionTo))
                                            {
                                                deleteStkTransactionList.Add(stockTransaction.RecordId);
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogError("Error occured  while processing Stock Transaction: " + ex.Message);
                                }
                            }
                        }
                    }

                    //Progress update for every 5%
                    if (isUserStillConnected && totalCountBy5Percent > 0)
                    {
                        // Fires when count is a multiple of the 5% step, and always on the last
                        // item so the bar reaches its maximum.
                        if ((((decimal)count % totalCountBy5Percent) == 0) || count == _listStockTransactionModel.Count)
                        {
                            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
                        }
                    }
                }
                //Disable AutoDetectChanges For Faster Performance..
                TargetCompanyContext.Configuration.AutoDetectChangesEnabled = false;

                //Batch Delete
                if (deleteStkTransactionList != null && deleteStkTransactionList.Count > 0)
                {
                    int itemsProcessed = 0;

                    int skipElements = 0;
                    // The batch size is BulkBatchSize capped at the list length. BulkBatchSize is
                    // assumed to be greater than zero, so the window moves forward on each pass.
                    int itemsToBeProcess = deleteStkTransactionList.Count > BulkBatchSize ? BulkBatchSize : deleteStkTransactionList.Count;

                    do
                    {
                        // GetRange takes the ids from skipElements on for the current batch size.
                        // Each batch is deleted and committed in its own scope, so if a later
                        // batch fails, the earlier batches stay deleted and the wrapped exception
                        // leaves the method.
                        var idsProcessed = deleteStkTransactionList.GetRange(skipElements, itemsToBeProcess);

                        using (var scope = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
                        {
                            try
                            {
                                TargetCompanyContext.StockTransactions.Where(c => idsProcessed.Contains(c.RecordId)).Delete();
                                scope.Complete();
                                idsProcessed.Clear();
                            }
                            catch (Exception ex)
                            {
                                throw new Exception("Error occured  while deleting Stock Transaction in Batches: " + ex.Message, ex);
                            }
                        }

                        // Skip completed elements from the collection
                        if ((itemsProcessed + itemsToBeProcess) >= deleteStkTransactionList.Count)
                        {
                            // For example, with 2500 ids and a BulkBatchSize of 1000, the ranges
                            // are 0 to 999 and 1000 to 1999. itemsToBeProcess then drops to 500
                            // for 2000 to 2499, and 2000 + 500 ≥ 2500 ends the loop here.
                            break;
                        }
                        skipElements += BulkBatchSize;

                        // Get item count to process
                        if (deleteStkTransactionList.Count - skipElements < BulkBatchSize)
                        {
                            itemsToBeProcess = deleteStkTransactionList.Count - skipElements;
                        }

                        itemsProcessed += BulkBatchSize;
                    } while (itemsProcessed < deleteStkTransactionList.Count());

                    // Reached only after every batch has committed.
                    deleteStkTransactionList.Clear();
                }
            }
            LogDebug($"Finished {taskName}.");

        }

        /// <summary>
        /// Loads every GRN line into _listStockGrnModel1, with its stock reference, the batch,
        /// serial and stock flags from cfact, and the received, returned, released and matched
        /// quantities. The outer joins keep lines that have no cname, cfact or cghead match, and
        /// isnull turns their missing values into empty strings or zero.
        /// </summary>
        protected virtual void PrepareStockGrnLine()
        {
            LogTrace("Starting PrepareStockGrnLine()");

            if (RemoveCompletedMovement)
            {
                // The connection's database name is put into the SQL text so that every table name
                // is fully qualified.
                var database = TargetCompanyContext.Database.Connection.Database;

                var selectSql = $@"select cgline.id as RecordID, isnull(cn_ref,'') as StockReference,
                                     isnull(cf_batch,'') as Batch,isnull(cf_serial,'') as Serial,isnull(cf_stock,0) as StockItem,
                                     isNull(ci_chref,'') as GrnReference,isNull(ci_line,0) as GrnlineNumber,isNull(ci_qtyrcv,0) as GrnQuantityReceive,
                                     isNull(ci_qtyret,0) as GrnQuantityReturn,isNull(ci_qtyrel,0) as GrnQuantityRelease,isNull(ci_qtymat,0) as GrnQuantityMatch,
                                     ci_sfied as Satisfied
                                     from {database}.dbo.cgline 
                                     LEFT OUTER JOIN {database}.dbo.cname on ci_cnref = cn_ref 
                                     LEFT OUTER JOIN {database}.dbo.cfact on cn_fact = cf_code
                                     LEFT OUTER JOIN {database}.dbo.cghead on ci_chref= ch_ref";

                try
                {
                    // SqlQuery maps each column to the model property named like its alias. On
                    // failure the error is only logged, the field keeps whatever it held before,
                    // and the count line below is still written.
                    _listStockGrnModel1 = TargetCompanyContext.Database.SqlQuery<StockGRNModel1>(selectSql).ToList();
                }
                catch (Exception e)
                {
                    LogError("Error occured PrepareStockGrnLine() : " + e.Message);
                }

                resultBuilder.AppendLine($"Prepare CGLINE (Total records fetched {_listStockGrnModel1.Count()})");
            }


            LogTrace("Finished PrepareStockGrnLine()");
        }

        /// <summary>
        /// Loads every return-to-vendor line into _listStockRtvModel, with the GRN reference and
        /// line it points to and that GRN line's satisfied flag, which defaults to 0 when no GRN
        /// line matches.
        /// </summary>
        protected void PrepareReturnToVendor()
        {
            LogTrace("Starting PrepareReturnToVendor()");
            if (RemoveCompletedMovement)
            {
                var database = TargetCompanyContext.Database.Connection.Database;

                var selectSql = $@"select crline.id as recordId,ri_rhref as RtvReference,ri_line as RtvLineNo,isnull(ri_cgref,'') as GrnReference,
                                    isnull(ri_cgline,0) as GrnLineNo,isnull(ci_sfied,0) as GrnSatisfied
                                     from {database}.dbo.crline
                                     LEFT OUTER JOIN {database}.dbo.cgline on ri_cgref= ci_chref and ri_cgline= ci_line";

                try
                {
                    // As in the GRN query, a failure is only logged and the field is left
                    // unchanged before its count is written.
                    _listStockRtvModel = TargetCompanyContext.Database.SqlQuery<StockRTVModel>(selectSql).ToList();
                }
                catch (Exception e)
                {
                    LogError("Error occured  PrepareReturnToVendor(): " + e.Message);
                }

                resultBuilder.AppendLine($"Prepare CRLINE (Total records fetched {_listStockRtvModel.Count()})");
            }


            LogTrace("Finished PrepareReturnToVendor()");
        }

        /// <summary>
        /// Fills two lists. The first holds serial records that are issued, returned or discarded.
        /// The second holds batch records whose quantity equals the quantity moved. Each record
        /// carries its GRN line's state as DeleteStatusOfGrn, which is 0 when no GRN line matches.
        /// </summary>
        protected virtual void PrepareTraceability()
        {
            LogTrace("Starting PrepareTraceability()");

            if (RemoveCompletedMovement)
            {
                var selectSql = string.Empty;
                var database = TargetCompanyContext.Database.Connection.Database;

                selectSql = $@"select cserno.id as RecordId,ce_cnref as StockReference,ce_cusref as SerialNumber,isnull(ci_chref,'') as GrnReference,
                                    isnull(ci_line,0) as GrnLineNo,isnull(ce_issued,0) as Issued,isnull(ce_return,0) as Returned,isnull(ce_discard,0) as Discarded,
                                    isnull(cgline.state,0) as DeleteStatusOfGrn    
                                    from {database}.dbo.cserno
                                    LEFT OUTER JOIN {database}.dbo.cgline on ce_chref= ci_chref and ce_cgline = ci_line
                                    where ce_issued=1 or ce_return=1 or ce_discard=1";

                try
                {
                    // Serial records come only from rows where at least one of the issued,
                    // returned or discarded flags is 1.
                    _listStockTraceablitySerialModel = TargetCompanyContext.Database.SqlQuery<StockTraceablitySerialModel>(selectSql).ToList();
                }
                catch (Exception e)
                {
                    LogError("Error occured  while preparing Serial Tracebility data: " + e.Message);
                }
                resultBuilder.AppendLine($"Prepare CSERNO (Total records fetched {_listStockTraceablitySerialModel.Count()})");

                selectSql = string.Empty;

                selectSql = $@"select cbatch.id as RecordId,cb_cnref as StockReference,cb_cubref as BatchNumber,isnull(ci_chref,'') as GrnReference,
                                    isnull(ci_line,0) as GrnLineNo,isnull(cb_qty,0) as BatchQuantity,isnull(cb_moved,0) as BatchQuantity,
                                    isnull(cgline.state,0) as DeleteStatusOfGrn
                                    from {database}.dbo.cbatch
                                    LEFT OUTER JOIN {database}.dbo.cgline on cb_chref= ci_chref and cb_cgline = ci_line
                                    where cb_qty=cb_moved";

                try
                {
                    // The batch query reuses the same database name and the same outer join on GRN
                    // reference and line as the serial query.
                    _listStockTraceablityBatchModel = TargetCompanyContext.Database.SqlQuery<StockTraceabilityBatchModel>(selectSql).ToList();
                }
                catch (Exception e)
                {
                    LogError("Error occured  while preparing Batch Traceability data: " + e.Message);
                }

                resultBuilder.AppendLine($"Prepare CBATCH (Total records fetched {_listStockTraceablityBatchModel.Count()})");
            }

            LogTrace("Finished PrepareTraceability()");
        }

        /// <summary>
        /// Unlike the other Prepare methods, this one runs whether or not RemoveCompletedMovement
        /// is set. It reads historical valuation rows into _listHistoricalStockValuationModel,
        /// together with their stock's FIFO, batch and serial flags, selling price and cost.
        /// </summary>
        protected virtual void PrepareHistoricalStockValuation()
        {
            LogTrace("Started PrepareHistoricalStockValuation()");

            var selectSql = string.Empty;
            var database = TargetCompanyContext.Database.Connection.Database;
            selectSql = $@"select cj_ref as StockReference,cj_loc as Warehouse,
                       cf_fifo as Fifo,cf_batch as Batch,cf_serial as Serial,
                       cn_sell as StockSellingPrice,
                       cn_cost as StockCost,
                       cj_quan as Quantity,cj_costval as CostValue,cj_lc as LandedCost,
                       cj_wipqty as WipQuantity, cj_wipval as WipValue,
                       isnull(cj_date,null) as HistoricalDate 
                       from {database}.dbo.chval
                       LEFT OUTER JOIN {database}.dbo.cname on cj_ref= cn_ref
                       LEFT OUTER JOIN {database}.dbo.cfact on cn_fact = cf_code
                       where chval.state = 1 ";//excluding deleted record eariler chval.state = 0 or 1

            var parameters = new List<object>();
            // The optional cutoff is passed as a SQL parameter and cut down to its date part.
            // Whatever its time of day, only rows dated before the start of that day are read.
            // With no cutoff, every row with state 1 is read.
            if (KeepHistoricalStkValuationAfter != null)
            {
                selectSql += " and cj_date < @keepHistoricalAfter";
                parameters.Add(new SqlParameter("@keepHistoricalAfter", KeepHistoricalStkValuationAfter.Value.Date));
            }

            try
            {
                // The parameter array is empty when no cutoff is set. As in the other Prepare
                // methods, errors are only logged and the count line is still written.
                _listHistoricalStockValuationModel = TargetCompanyContext.Database.SqlQuery<HistoricalStockValuationModel>(selectSql, parameters.ToArray()).ToList();
            }
            catch (Exception e)
            {
                LogError("Error occured  while preparing Historical Stock Valuation data: " + e.Message);
            }
            resultBuilder.AppendLine($"Prepare CHVAL (Total records fetched {_listHistoricalStockValuationModel.Count()})");

            LogTrace("Finished PrepareHistoricalStockValuation()");

        }
        #endregion


    }
}
