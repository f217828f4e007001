/*
 * Plain settable record keyed by an integer RecordId, adding an invoice reference string and a
 * nullable creation date to the same completion flags and quantities; it holds no logic.
 */
using System;

namespace Pegasus.Opera3SE.OperaDips.DipCore.SCM.POP.Reorganise.Models
{
    public class POPOrderLineLookupModel
    {
        public int RecordId
        {
            get;
            set;
        }
        public string InvoiceReferenceSet
        {
            get;
            set;
        }
        public string CommittedPurchaseOrderReference
        {
            get;
            set;
        }

        /// <summary>
        /// The only explicit backing field here; DateCreated reads and writes it directly, so the
        /// two always match.
        /// </summary>
        private DateTime? dateCreated;
        /// <summary>
        /// Nullable, so an unset creation date stays null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? DateCreated { get => dateCreated; set => dateCreated = value; }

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
