/*
 * Carries one goods received note line with its receive, return, release and match quantities, its
 * stock reference, and batch, serial, stock-item and satisfied flags.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models
{
    public class StockGRNModel1
    {
        public int RecordId { get; set; }
        public string GrnReference { get; set; }
        /// <summary>
        /// The line number is a decimal, as are the note line numbers in the return and transaction
        /// models.
        /// </summary>
        public decimal GrnlineNumber { get; set; }
        public decimal GrnQuantityReceive { get; set; }
        public decimal GrnQuantityReturn { get; set; }
        public decimal GrnQuantityRelease { get; set; }
        public decimal GrnQuantityMatch { get; set; }
        public string StockReference { get; set; }
        public bool Batch { get; set; }
        public bool Serial { get; set; }
        public bool StockItem { get; set; }
        public bool Satisfied { get; set; }
    }
}
