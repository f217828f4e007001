/*
 * Holds the shared state of the stock period-end process and rolls up work-in-progress quantities
 * from works order lines into stock records. UpdateQuantityWipNumbers reads BOM works order lines
 * joined to their works orders and totals QuantityWip per stock reference and intended warehouse.
 * It writes each total to the matching per-warehouse stock row. It then adds those totals across
 * warehouses for each stock reference and writes the result to the stock item, so both passes come
 * from one in-memory list. A running count of updated rows is passed in, added to and returned.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd
{
  using Commands;
  using EntityFramework.Extensions;
  using Pegasus.Opera3SE.Data.OperaORM.Company;
  using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
  using Pegasus.Opera3SE.OperaDips.DipCore.Nominal;
  using Pegasus.Opera3SE.OperaDips.DipCore.Stock;
  using Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel.Composition;
  using System.Data;
  using System.Data.Entity;
  using System.Data.SqlClient;
  using System.Diagnostics;
  using System.Linq;
  using System.Text;

  public partial class StockPeriodEndProcess : DipCoreBase, IServerCommand
  {
    private Dictionary<int, string> stockKeySearchFields = new Dictionary<int, string>();

    StringBuilder _resultBuilder = new StringBuilder();
    private int _totalTasksCount = 1;

    //DIP Action -> PStock.cs -> UpdateStock()
    private List<StockItem> _stockReferenceModel = new List<StockItem>();

    //DIP Action -> PStock.cs -> CheckStockReference()
    private List<StockReferenceModel> _listStockReferenceModel = new List<StockReferenceModel>();

    //DIP Action -> PStock.cs -> CheckStockRelationship()
    private List<StockTransactionModel> _listStockTransactionModel = new List<StockTransactionModel>();

    //DIP Action -> PStock.cs -> StockReceipts()
    private List<StockGRNModel2> _listStockGRNModel2 = new List<StockGRNModel2>();
    private List<StockGRNModel1> _listStockGrnModel1 = new List<StockGRNModel1>();

    //DIP Action -> PStock.cs -> StockReturns()
    private List<StockRTVModel> _listStockRtvModel = new List<StockRTVModel>();

    //DIP Action -> PStock.cs -> RecalcSerialsUsed()
    private List<StockTraceablitySerialModel> _listStockTraceablitySerialModel = new List<StockTraceablitySerialModel>();

    //DIP Action -> PStock.cs -> RecalcBatchUsed()
    private List<StockTraceabilityBatchModel> _listStockTraceablityBatchModel = new List<StockTraceabilityBatchModel>();

    //DIP Action -> PStock.cs -> RecalcHistStockValue()
    private List<HistoricalStockValuationModel> _listHistoricalStockValuationModel = new List<HistoricalStockValuationModel>();

    private List<StockProfile> _listStockProfile = new List<StockProfile>();
    private List<StockPerWarehouse> _listStockPerWarehouses = new List<StockPerWarehouse>();
    private List<StockParameter> _stockParameterFile = new List<StockParameter>();
    private List<StockHistoricalStock> _bulkChval = new List<StockHistoricalStock>();

    public StockPeriodEndProcess()
    {

    }
    StringBuilder resultBuilder = new StringBuilder();
    protected static readonly decimal UpdateProgressPercent = 5;
    /// <summary>
    /// Adds the rows changed by both bulk update passes to totalRowsUpdated and returns the new
    /// total; the caller's variable is untouched because the int is passed by value.
    /// </summary>
    private int UpdateQuantityWipNumbers(int totalRowsUpdated)
    {
      var bomworkorders = TargetCompanyContext.BOMWorkOrders;
      var bomworkorderlines = TargetCompanyContext.BOMWOrderLines;
      // Runs as one grouped SQL query, and ToList materialises it so the loops below work from
      // memory; a works order line with no matching works order is dropped by the inner join.
      // Example: stock A with QuantityWip 3 and 4 on works orders for warehouse W1 and 5 for W2
      // gives (A, W1, 7) and (A, W2, 5).
      List<BOMQuantityWipModel> bomWorkOrderLines = (from wol in bomworkorderlines
                                                     join wo in bomworkorders on wol.WorksOrderReference equals wo.WorksOrderReference
                                                     group new { wol, wo } by new
                                                     {
                                                       wol.StockReference,
                                                       wo.IntendedWarehouseReference,
                                                     } into q
                                                     select new BOMQuantityWipModel
                                                     {
                                                       // WorkOrderLineRef carries the stock reference and
                                                       // WorkOrderCode carries the warehouse reference.
                                                       WorkOrderLineRef = q.Key.StockReference,
                                                       WorkOrderCode = q.Key.IntendedWarehouseReference,
                                                       QuantityWipSum = q.Sum(w => w.wol.QuantityWip)
                                                     }).ToList();

      foreach (var qtyWip in bomWorkOrderLines)
      {
        // Update issues a bulk UPDATE straight to the database through EntityFramework.Extensions,
        // without change tracking, and returns the affected row count; a stock and warehouse pair
        // with no StockPerWarehouse row adds zero.
        totalRowsUpdated += TargetCompanyContext.StockPerWarehouses.Where(sp => sp.WarehouseReference == qtyWip.WorkOrderCode &&
                   sp.StockReference == qtyWip.WorkOrderLineRef)
                   .Update(s => new StockPerWarehouse
                   {
                     ComponentWip = qtyWip.QuantityWipSum,
                     RecordLastModifiedDate = DateTime.Now
                   }
                   );
      }

      // Continuing the example, (A, W1, 7) and (A, W2, 5) collapse to A with 12, the total across
      // all warehouses; this LINQ-to-objects query is deferred until the loop below.
      var qtyWipGroups = bomWorkOrderLines.GroupBy(q => new { q.WorkOrderLineRef })
                             .Select(w => new BOMQuantityWipGroupModel
                             {
                               WOLineRef = w.Key.WorkOrderLineRef,
                                 QtyWipSum = w.Sum(x => x.QuantityWipSum)


                               });
      foreach (var qtyWipGroup in qtyWipGroups)
      {
        // Sets the stock item's ComponentWip to that cross-warehouse total, stamping the same
        // local-time modified date as the warehouse pass.
        totalRowsUpdated += TargetCompanyContext.StockItems.Where(si => si.StockReference == qtyWipGroup.WOLineRef)
                         .Update(s => new StockItem
                         {
                           ComponentWip = qtyWipGroup.QtyWipSum,
                           RecordLastModifiedDate = DateTime.Now
                         }
                          );
      }
      return totalRowsUpdated;
    }
  }
}
