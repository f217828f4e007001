/*
 * Has the same note line shape as StockGRNModel1 but adds an assigned quantity and drops the
 * batch, serial, stock-item and satisfied flags.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models
{
    public class StockGRNModel2
    {
        public int RecordId { get; set; }
        public string GrnReference { get; set; }
        public decimal GrnlineNumber { get; set; }
        public decimal GrnQuantityReceive { get; set; }
        public decimal GrnQuantityReturn { get; set; }
        public decimal GrnQuantityRelease { get; set; }
        public decimal GrnQuantityAssigned { get; set; }
        public decimal GrnQuantityMatch { get; set; }
        public string StockReference { get; set; }
    }
}
