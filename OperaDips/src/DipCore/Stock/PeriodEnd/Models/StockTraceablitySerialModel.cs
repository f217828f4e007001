/*
 * Describes one serial-numbered unit: its stock item, goods received note line, issued, Rerturned
 * and discarded flags, and the note's delete status.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models
{
    public class StockTraceablitySerialModel
    {
        public int RecordId { get; set; }
        public string StockReference { get; set; }
        public string SerialNumber { get; set; }
        public string GrnReference { get; set; }
        public decimal GrnLineNo { get; set; }
        public bool Issued { get; set; }
        public bool Rerturned { get; set; }
        public bool Discarded { get; set; }
        public short DeleteStatusOfGrn { get; set; }    
    }
}
