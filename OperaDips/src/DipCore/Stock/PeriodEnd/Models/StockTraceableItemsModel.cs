/*
 * Names one traceable item by stock reference, batch number and serial number.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models
{
    public class StockTraceableItemsModel
    {
        public int RecordId { get; set; }
        public string StockReference { get; set; }
        public string BatchNumber { get; set; }
        public string SerialNumber { get; set; }
    }
}
