/*
 * Settable holder giving a sales order quantity for one pairing of stock reference and warehouse
 * reference, keyed by record id.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.SCM.SOP.Reorganise.Models
{
    public class SOPStockPerWarehouseModel
    {
        public int RecordId { get; set; }
        public string StockReference { get; set; }
        public string WarehouseReference { get; set; }
        public decimal SalesOrderQuantity { get; set; }
    }
}
