/*
 * Links one return line, by reference and line number, to a goods received note line and that
 * line's satisfied flag.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models
{
    public class StockRTVModel
    {
        public int RecordId { get; set; }
        public string RtvReference { get; set; }
        public decimal RtvLineNo { get; set; }
        public string GrnReference { get; set; }
        public decimal GrnLineNo { get; set; }
        public bool GrnSatisfied { get; set; }
    }
}
