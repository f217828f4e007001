/*
 * Describes one traceable batch of a stock item with its quantity, quantity moved, goods received
 * note line and that note's delete status.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models
{
    public class StockTraceabilityBatchModel
    {
        public int RecordId { get; set; }
        public string StockReference { get; set; }
        public string BatchNumber { get; set; }
        public decimal BatchQuantity { get; set; }
        public decimal QuantityMoved { get; set; }
        public string GrnReference { get; set; }
        public decimal GrnLineNo { get; set; }
        /// <summary>
        /// Delete status is a short rather than a flag, so it can hold more than two values.
        /// </summary>
        public short DeleteStatusOfGrn { get; set; }
    }
}
