/*
 * Settable holder for one transaction line, with ordered, delivered and invoiced quantities,
 * stock, warehouse and VAT references, and price, currency and discount values.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.SCM.SOP.Reorganise.Models
{
    public class SOPTransactionsForBalances
    {
        public int RecordId { get; set; }
        public string DocumentNumber { get; set; }
        public decimal LineQuantity { get; set; }
        public decimal QuantityDelivrd { get; set; }
        public decimal QuantityInvcd { get; set; }
        public string StockReference { get; set; }
        public string AnalysisCode { get; set; }
        public string LineWarehouseReference { get; set; }
        public string VatCode { get; set; }
        public decimal ItemPrice { get; set; }
        public string CurrencyCode { get; set; }
        /// <summary>
        /// Both decimal-place counts are typed decimal, not integer.
        /// </summary>
        public decimal ForeignDecimalPlaces { get; set; }
        public decimal ForeignUnitDecimal { get; set; }
        public decimal Discount { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// A flag, unlike the string reference fields around it.
        /// </summary>
        public bool PurchaseOrders { get; set; }
        public string InvoiceNumber { get; set; }
    }
}
