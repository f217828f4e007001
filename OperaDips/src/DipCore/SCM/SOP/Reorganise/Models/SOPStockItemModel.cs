/*
 * Minimal settable holder linking a record id and stock reference to a sales order quantity.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.SCM.SOP.Reorganise.Models
{
    public class SOPStockItemModel
    {
        public int RecordId { get; set; }
        public decimal SalesOrderQuantity { get; set; }
        public string StockReference { get; set; }
    }
}
