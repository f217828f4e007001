/*
 * Three settable properties: an integer record id, a reference string and a posted flag.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.SCM.POP.Reorganise.Models
{
    public class PurchasePirHeadersLookupModel
    {
        public int RecordId { get; set; }
        public string OurReference { get; set; }
        public bool PostedToPurchaseLedger { get; set; }
    }
}
