/*
 * Settable holder for one transaction line, with its document, status, quantities and the delivery
 * and invoice references.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.SCM.SOP.Reorganise.Models
{
    public class SOPTransactionForInvoicePurgeModel
    {
        public string DocumentNumber { get; set; }
        public string AnalysisCode { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Typed decimal rather than an integer like the other record ids.
        /// </summary>
        public decimal RecordNumber { get; set; }
        public decimal LineQuantity { get; set; }
        public decimal QuantityDelivrd { get; set; }
        public decimal QuantityInvcd { get; set; }
        public string DeliveryNote { get; set; }
        public string InvoiceNumber { get; set; }
        /// <summary>
        /// Short, unlike the int RecordStatus in the stock item model.
        /// </summary>
        public short RecordStatus { get; set; }
    }
}
