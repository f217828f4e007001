/*
 * Tidies the stock-per-warehouse rows of the target company database at period end through a
 * series of set-based bulk updates and deletes, each run in its own TransactionScope and each
 * rethrowing failures wrapped with a message naming the step. Prices are zeroed when the company
 * has warehouses turned off. Issue history is optionally zeroed over a period range and then
 * rolled down one period. Rows with no stock activity and no stock transactions are deleted in
 * batches.
 */
#region Directives
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using EntityFramework.Extensions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models;

#endregion


namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd
{
	// ReSharper disable once InconsistentNaming
	public partial class StockPeriodEndProcess : DipCoreBase, IServerCommand
	{
		protected virtual void TidyStockPerWarehouses()
		{
			var ProcessName = StockPeriodEndTaskNames.TidyStockPerWarehouses;
			Progressbar(ProcessName);
			LogDebug($"Starting {ProcessName}.");

			var SQL = string.Empty;
			var rowsIdsProcessed = new List<int>();
			var stockPerWarehouses = new List<StockPerWarehouse>();


			// The loaded list is read only by the row-count check before zeroising issue history.
			stockPerWarehouses = TargetCompanyContext.StockPerWarehouses.OrderBy(c => c.StockReference).ThenBy(c => c.WarehouseReference).ToList();

			// With stock warehouses off in the company control record, prices on every non-deleted
			// row are reset to zero.
			if (!_sysCompanyControlRecord.StockWarehouses)
			{
				using (TransactionScope tran = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
				{
					try
					{
						// The EntityFramework.Extensions Update sends a single UPDATE to the
						// database without loading entities, so the context holds no tracked
						// copies of the changed rows.
						TargetCompanyContext.StockPerWarehouses
							.Where(c => c.RecordStatus != Deleted).Update(
								c => new StockPerWarehouse() { StockSellingPrice = 0, StockCostPrice = 0, LastCostPrice = 0, RecordLastModifiedDate = DateTime.Now });

						tran.Complete();
					}
					catch (Exception ex)
					{
						throw new Exception($"Error occured while updating Prices : {ex.Message}", ex);
					}
				}
			}

			if (UpdateIssuesHistory)
			{
				// Zeroising runs only when it is requested and the table held at least one row
				// when it was read above.
				if (ZeroiseIssuesHistory && stockPerWarehouses.Count > 0)
				{
					using (TransactionScope tran = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
					{
						try
						{
							// The range is inclusive, so From 3 and To 5 zero periods 3, 4 and 5
							// on every row, deleted ones included. Period numbers outside 1 to 12
							// match no case and change nothing.
							for (int period = ZeroiseIssuesHistoryFrom; period <= ZeroiseIssuesHistoryTo; period++)
							{
								switch (period)
								{
									case 1:
										TargetCompanyContext.StockPerWarehouses.Update( c => new StockPerWarehouse { Period1IssueTotal = 0 });
										break;
									case 2:
										TargetCompanyContext.StockPerWarehouses.Update(
											c => new StockPerWarehouse { Period2IssueTotal = 0 });
										break;
									case 3:
										TargetCompanyContext.StockPerWarehouses.Update(
											c => new StockPerWarehouse { Period3IssueTotal = 0 });
										break;
									case 4:
										TargetCompanyContext.StockPerWarehouses.Update(
											c => new StockPerWarehouse { Period4IssueTotal = 0 });
										break;
									case 5:
										TargetCompanyContext.StockPerWarehouses.Update(
											c => new StockPerWarehouse { Period5IssueTotal = 0 });
										break;
									case 6:
										TargetCompanyContext.StockPerWarehouses.Update(
											c => new StockPerWarehouse { Period6IssueTotal = 0 });
										break;
									case 7:
										TargetCompanyContext.StockPerWarehouses.Update(
											c => new StockPerWarehouse { Period7IssueTotal = 0 });
										break;
									case 8:
										TargetCompanyContext.StockPerWarehouses.Update(
											c => new StockPerWarehouse { Period8IssueTotal = 0 });
										break;
									case 9:
										TargetCompanyContext.StockPerWarehouses.Update(
											c => new StockPerWarehouse { Period9IssueTotal = 0 });
										break;
									case 10:
										TargetCompanyContext.StockPerWarehouses.Update(
											c => new StockPerWarehouse { Period10IssueTotal = 0 });
										break;
									case 11:
										TargetCompanyContext.StockPerWarehouses.Update(
											c => new StockPerWarehouse { Period11IssueTotal = 0 });
										break;
									case 12: 
										TargetCompanyContext.StockPerWarehouses.Update(
											c => new StockPerWarehouse { Period12IssueTotal = 0 });
										break;
								}
							}
							tran.Complete();
						}
						catch (Exception ex)
						{
							throw new Exception($"Error occured while Zeroise Issues History: {ex.Message}", ex);
						}
					}
				}

				// The roll-down runs after any zeroising, so a zeroed period carries its zero one
				// slot on. For example, zeroing period 11 leaves period 12 at zero after this
				// step. The old period 12 value is discarded.
				using (TransactionScope tran = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
				{
					try
					{
						// Right-hand values in a SQL UPDATE are read from the row before the
						// change, so the order of these assignments does not affect the result.
						TargetCompanyContext.StockPerWarehouses.Update(c => new StockPerWarehouse {
							Period12IssueTotal = c.Period11IssueTotal,
							Period11IssueTotal = c.Period10IssueTotal,
							Period10IssueTotal = c.Period9IssueTotal,
							Period9IssueTotal = c.Period8IssueTotal,
							Period8IssueTotal = c.Period7IssueTotal,
							Period7IssueTotal = c.Period6IssueTotal,
							Period6IssueTotal = c.Period5IssueTotal,
							Period5IssueTotal = c.Period4IssueTotal,
							Period4IssueTotal = c.Period3IssueTotal,
							Period3IssueTotal = c.Period2IssueTotal,
							Period2IssueTotal = c.Period1IssueTotal,
							Period1IssueTotal = c.PeriodCurrentIssueTotal,
							PeriodCurrentIssueTotal = 0.00m,
							RecordLastModifiedDate = DateTime.Now
						});
						tran.Complete();
					}
					catch (Exception ex)
					{
						throw new Exception($"Error occured while updating Period Issue Total : {ex.Message}", ex);
					}
				}
			}

			if (RemoveInactiveStockFromWarehouse)
			{
				var stockPerWarehousesQueryable = TargetCompanyContext.StockPerWarehouses.AsQueryable();

				// A row counts as inactive only when the stock, free, on-order and sales-order
				// quantities are all zero.
				var inactiveStockPerWarehouses = stockPerWarehousesQueryable.Where(c => c.QuantityInStock == 0 && c.FreeStock == 0 && c.QuantityOnOrder == 0 && c.SalesOrderQuantity == 0).Select(c => new InactiveStockPerWarehouseModel { RecordId = c.RecordId, StockReference = c.StockReference, Warehouse = c.WarehouseReference }).OrderBy(c => c.StockReference + c.Warehouse).ToList();

				foreach (var stockWarehouse in inactiveStockPerWarehouses)
				{
					// One query is issued per candidate. A row is kept for deletion only when no
					// stock transaction exists for its stock and warehouse pair.
					if (!TargetCompanyContext.StockTransactions.Any(t => t.StockReference == stockWarehouse.StockReference && t.WarehouseReference == stockWarehouse.Warehouse))
						rowsIdsProcessed.Add(stockWarehouse.RecordId);
				}

				if (rowsIdsProcessed.Count > 0)
				{
					// j and k are the start offset of the current batch, t is its length, and r is
					// a running count of deleted rows. With 250 ids and a batch size of 100, the
					// batches are offsets 0, 100 and 200 with lengths 100, 100 and 50.
					int j = 0, k = 0, t = rowsIdsProcessed.Count > BulkBatchSize ? BulkBatchSize : rowsIdsProcessed.Count, r = 0;

					do
					{
						// This value is refreshed once per batch and cleared once all batches are
						// done.
						ProcessedTime = DateTime.Now.ToString("h:mm:ss tt");
						var idsProcessed = rowsIdsProcessed.GetRange(k, t);

						using (TransactionScope tran = new TransactionScope(TransactionScopeOption.Required, _transactionOptions))
						{
							try
							{
								// Each batch is deleted and committed in its own transaction, so
								// batches that finished before a failure are not rolled back by
								// this scope.
								r += TargetCompanyContext.StockPerWarehouses
									.Where(c => idsProcessed.Contains(c.RecordId)).Delete();
								tran.Complete();
								idsProcessed.Clear();
							}
							catch (Exception ex)
							{
								throw new Exception($"Error occured while processing Remove Inactive Stock from Warehouse : {ex.Message}", ex);
							}
						}
						// The loop exits once the batch just deleted reaches the end of the list.
						// In the 250-id example, the third batch ends at 200 + 50.
						if ((j + t) >= rowsIdsProcessed.Count)
							break;

						k += BulkBatchSize;
						// A shortened final batch stops GetRange from reading past the end of the
						// list.
						if (rowsIdsProcessed.Count - k < BulkBatchSize)
							t = rowsIdsProcessed.Count - k;

						j += BulkBatchSize;
					} while (j < rowsIdsProcessed.Count());
				}
				inactiveStockPerWarehouses.Clear();
				ProcessedTime = string.Empty;
			}

			LogDebug($"Finished {ProcessName}.");

		}


	}
}
