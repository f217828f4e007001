/*
 * Settable data holder pairing a header's record id and document number with its account, status,
 * order, currency code and decimal exchange rate.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.SCM.SOP.Reorganise.Models
{
    public class SOPHeaderForBalances
    {
        public int RecordId { get; set; }
        public string DocumentNumber { get; set; }
        public string SalesAccountCode { get; set; }
        public string Status { get; set; }
        public string SalesOrder { get; set; }
        public string CurrencyCode { get; set; }
        public decimal ForeignExchangeRate { get; set; }
    }
}
