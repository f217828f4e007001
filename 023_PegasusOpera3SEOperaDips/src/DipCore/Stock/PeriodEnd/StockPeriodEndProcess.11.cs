namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd
{
  using Commands;
  using EntityFramework.Extensions;
  using Midas.Core.Attachments.TransferServer;
  using Midas.Sales.LedgerTransfers.TransferServer;
  using Midas.Sales.InvoicesAndCreditNotes.TransferServer;
  using MessageCameraTransferServer;
  using Midas.Domain.BankManagement;
  using Midas.Purchase.LedgerTransfers.TransferServer;
  using Midas.Stock.Rtv.TransferServer;
  using Midas.Stock.Transfer.TransferServer;
  using Pegasus.Opera3SE.Data.AccountsAPI;
  using Pegasus.Opera3SE.Data.OperaCache;
  using Pegasus.Opera3SE.Data.OperaORM.CommonModels;
  using Pegasus.Opera3SE.Data.OperaORM.Company;
  using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
  using Pegasus.Opera3SE.Data.SqlDb;
  using Pegasus.Opera3SE.Data.SqlDB;
  using Pegasus.Opera3SE.Data.UnitTest.OperaORM;
  using Pegasus.Opera3SE.OperaDips.Definitions.ConsoleFileLogging;
  using Pegasus.Opera3SE.OperaDips.DipCore.Cashbook.CashBookProcessing.Models;
  using Pegasus.Opera3SE.OperaDips.DipCore.CashbookProcessing;
  using Pegasus.Opera3SE.OperaDips.DipCore.Matching;
  using Pegasus.Opera3SE.OperaDips.DipCore.Nominal;
  using Pegasus.Opera3SE.OperaDips.DipCore.Sales.MainDipClasses.PostTransferSalesSiC;
  using Pegasus.Opera3SE.OperaDips.DipCore.Sales.MainDipClasses.PreTransferSalesSiC;
  using Pegasus.Opera3SE.OperaDips.DipCore.Sales.MainDipClasses.SiC;
  using Pegasus.Opera3SE.OperaDips.DipCore.SalesLedger.MainDipClasses.PostTransferSalesLedger;
  using Pegasus.Opera3SE.OperaDips.DipCore.SalesLedger.MainDipClasses.PreTransferSalesLedger;
  using Pegasus.Opera3SE.OperaDips.DipCore.Stock;
  using Pegasus.Opera3SE.OperaDips.DipCore.Stock.CashbookTransfers;
  using Pegasus.Opera3SE.OperaDips.DipCore.Stock.CashbookTransfers.MainDipClasses.PostTransferStockCashbook;
  using Pegasus.Opera3SE.OperaDips.DipCore.Stock.CashbookTransfers.MainDipClasses.PreTransferStockCashbook;
  using Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.MainDipClasses.PreTransferStockPe;
  using Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models;
  using Pegasus.Opera3SE.OperaDips.DipCore.Stock.ReceiptReturn;
  using Pegasus.Opera3SE.OperaDips.DipCore.StockBC.MainDipClasses.PostTransferStockBC;
  using Pegasus.Opera3SE.OperaDips.DipCore.StockBC.MainDipClasses.PreTransferStockBC;
  using Pegasus.Opera3SE.OperaDips.DipCore.StockBC.Models;
  using Pegasus.Opera3SE.OperaDips.DipCore.Sundry.NominalReport.Models;
  using Pegasus.Opera3SE.OperaDips.Service.SqlDatabase.Company.Repositories;
  using Pegasus.Opera3SE.OperaDips.Service.SqlDatabase.Enterprise.Repositories;
  using Pegasus.Opera3SE.OperaDips.Service.SqlDatabase.System.Repositories;
  using Pegasus.Opera3SE.Reporting;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel.Composition;
  using System.Data;
  using System.Data.Entity;
  using System.Data.SqlClient;
  using System.Diagnostics;
  using System.Linq;
  using System.Text;
  using Definitions;
  using Definitions.Data.HelperFunctions;
  using OperaIMS.Shared;
  using Pegasus.Opera3SE.Data.OperaORM.Company.HelperFunctions;
  using Pegasus.Opera3SE.Data.OperaORM.Company.Transactions;
  using Pegasus.Opera3SE.OperaDips.DipCore.Sales.MainDipClasses.PreTransferSales;
  using Pegasus.Opera3SE.OperaDips.DipServices.EmailDispatch.Models;
  using Pegasus.Opera3SE.OperaDips.DipServices.MessageRouter;
  using Pegasus.Opera3SE.OperaDips.Service.SqlDatabase.Company.Repositories.Setup.CompanyDefaults;
  using Pegasus.Opera3SE.OperaDips.Service.SqlDatabase.DipCore.Sales;
  using Pegasus.Opera3SE.OperaDips.Service.SqlDatabase.DipCore.Sales.SharedSalesProcessing;
  using Pegasus.Opera3SE.OperaDips.Service.SqlDatabase.DipCore.Sales.SharedSalesProcessing.Repositories;
  using Pegasus.Opera3SE.OperaDips.Service.SqlDatabase.DipCore.Sales.SignOff.Repositories;
  using Pegasus.Opera3SE.OperaDips.Service.SqlDatabase.DipCore.Sales.SignOff.Repositories.Interfaces;
  using Pegasus.Opera3SE.OperaDips.Service.SqlDatabase.DipCore.Services;
  using Pegasus.Opera3SE.OperaDips.Service.SqlDatabase.DipCore.Services.Enums;
  using Pegasus.Opera3SE.OperaDips.Service.SqlDatabase.DipCore.Stock;
  using Pegasus.Opera3SE.OperaDips.Service.SqlDatabase.DipCore.Stock.Models;
  using Pegasus.Opera3SE.OperaDips.Service.SqlDatabase.DipCore.Stock.SharedStockProcessing.Repositories;
  using Pegasus.Opera3SE.OperaDips.Service.SqlDatabase.DipCore.StockBC;
  using Pegasus.Opera3SE.OperaDips.Service.SqlDatabase.DipCore.StockBC.Models;
  using Pegasus.Opera3SE.OperaDips.Service.SqlDatabase.DipCore.StockBC.Repositories;
  using Pegasus.Opera3SE.OperaDips.Service.SqlDatabase.DipCore.StockBC.Repositories.Models;
  using QueryToolTransferServer;
  using ExcelReport;

  [Export(typeof(IServerCommand))]
  [ServerCommand(
      Name = "StockPeriodEndProcess",
         Description = "Data Intensive Process - Stock Period End",
         Author = "Pegasus",
         AllowCallerRoles = CallerRoles.ClientDLL,
         AllowUserTypes = "Opera",
         AllowRunModes =
                CommandRunMode.Async + "," +
                CommandRunMode.Planned,
  AllowDetailTypes = CommandDetailType.NamedStringsMessage,
  AllowOverride = true,
  AllowWhenNotActivated = false
  )]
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
    /// Adds to the running count passed in and returns it. Per-warehouse records are written first,
    /// then item records, both from one set of totals.
    /// </summary>
    private int UpdateQuantityWipNumbers(int totalRowsUpdated)
    {
      var bomworkorders = TargetCompanyContext.BOMWorkOrders;
      var bomworkorderlines = TargetCompanyContext.BOMWOrderLines;
      // Inner join: a works order line whose works order reference matches no works order adds
      // nothing. Work in progress is grouped under the order's intended warehouse, not any
      // warehouse on the line. ToList runs the query once, so both update passes use the same
      // totals.
      List<BOMQuantityWipModel> bomWorkOrderLines = (from wol in bomworkorderlines
                                                     join wo in bomworkorders on wol.WorksOrderReference equals wo.WorksOrderReference
                                                     group new { wol, wo } by new
                                                     {
                                                       wol.StockReference,
                                                       wo.IntendedWarehouseReference,
                                                     } into q
                                                     select new BOMQuantityWipModel
                                                     {
                                                       // WorkOrderLineRef holds the component's stock
                                                       // reference and WorkOrderCode holds the warehouse
                                                       // reference, whatever the names suggest.
                                                       WorkOrderLineRef = q.Key.StockReference,
                                                       WorkOrderCode = q.Key.IntendedWarehouseReference,
                                                       QuantityWipSum = q.Sum(w => w.wol.QuantityWip)
                                                     }).ToList();

      // One set-based UPDATE per stock and warehouse pair, so a large order book means many round
      // trips.
      foreach (var qtyWip in bomWorkOrderLines)
      {
        // Update runs straight against the database through EntityFramework.Extended, skipping the
        // change tracker, and returns the number of rows it changed. Only existing records for the
        // pair are written: a pair with no per-warehouse record is not created. Records for items
        // that no longer appear on any works order line keep their previous ComponentWip.
        totalRowsUpdated += TargetCompanyContext.StockPerWarehouses.Where(sp => sp.WarehouseReference == qtyWip.WorkOrderCode &&
                   sp.StockReference == qtyWip.WorkOrderLineRef)
                   .Update(s => new StockPerWarehouse
                   {
                     ComponentWip = qtyWip.QuantityWipSum,
                     RecordLastModifiedDate = DateTime.Now
                   }
                   );
      }

      // Regroups the per-warehouse totals in memory by stock reference, so the item record holds
      // the sum across all warehouses. For example, an item with 3 in progress in one warehouse
      // and 2 in another gets 3 and 2 on its warehouse records and 5 on its item record. A total
      // whose warehouse has no per-warehouse record still counts here.
      var qtyWipGroups = bomWorkOrderLines.GroupBy(q => new { q.WorkOrderLineRef })
                             .Select(w => new BOMQuantityWipGroupModel
                             {
                               WOLineRef = w.Key.WorkOrderLineRef,
                                 QtyWipSum = w.Sum(x => x.QuantityWipSum)


                               });
      // qtyWipGroups is deferred, but it is enumerated only once and works on the in-memory list,
      // so the grouping adds no query.
      foreach (var qtyWipGroup in qtyWipGroups)
      {
        // Items not on any works order line are left untouched, the same as in the per-warehouse
        // pass.
        totalRowsUpdated += TargetCompanyContext.StockItems.Where(si => si.StockReference == qtyWipGroup.WOLineRef)
                         .Update(s => new StockItem
                         {
                           ComponentWip = qtyWipGroup.QtyWipSum,
                           RecordLastModifiedDate = DateTime.Now
                         }
                          );
      }
      // The count includes both per-warehouse rows and item rows, so one stock item adds at least
      // two when it has a warehouse record.
      return totalRowsUpdated;
    }
  }
}
