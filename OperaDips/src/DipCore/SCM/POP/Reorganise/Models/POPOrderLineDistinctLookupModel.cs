/*
 * Carries two reference strings, two completion flags and two decimal quantities as plain settable
 * auto-properties, with no validation or behaviour.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.SCM.POP.Reorganise.Models
{
    public class POPOrderLineDistinctLookupModel
    {
        public string CommittedPurchaseOrderReference
        {
            get;
            set;
        }
        public string RequisitionDocumentReference
        {
            get;
            set;
        }
        public bool OrderCompleted
        {
            get;
            set;
        }
        public bool InvoiceCompleted
        {
            get;
            set;
        }
        /// <summary>
        /// Held as decimal, so fractional quantities are exact; nothing here ties it to
        /// QuantityRequired.
        /// </summary>
        public decimal QuantityInvoiced
        {
            get;
            set;
        }
        public decimal QuantityRequired
        {
            get;
            set;
        }

    }
}
