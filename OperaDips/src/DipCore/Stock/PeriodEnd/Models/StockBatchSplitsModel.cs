/*
 * Describes one batch split of a stock item in a warehouse, keeping the batch part quantity beside
 * the quantity issued from it.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models
{
    public class StockBatchSplitsModel
    {
        public int RecordId { get; set; }
        public string StockReference { get; set; }
        public string Warehouse { get; set; }
        public string BatchNumber { get; set; }
        public decimal BatchPartQuantity { get; set; }
        public decimal IssuedQuantity { get; set; }
    }
}
