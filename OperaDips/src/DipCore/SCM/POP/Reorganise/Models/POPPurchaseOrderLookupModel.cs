/*
 * Carries only an account code and a decimal exchange rate, with no logic.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.SCM.POP.Reorganise.Models
{
    public class POPPurchaseOrderLookupModel
    {        
        public string AccountCode { get; set; }
        public decimal ExchangeRate { get; set; }
    }
}
