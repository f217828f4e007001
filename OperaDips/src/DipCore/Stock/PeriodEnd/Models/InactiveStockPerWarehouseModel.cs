/*
 * Identifies one stock-per-warehouse row by record id, stock reference and warehouse.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models
{
    public class InactiveStockPerWarehouseModel
    {
        public int RecordId { get; set; }
        public string StockReference { get; set; }
        public string Warehouse { get; set; }
    }
}
