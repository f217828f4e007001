/*
 * Plain settable holder for a header's id, document number, status, date, account and its order,
 * delivery and invoice references.
 */
using System;

namespace Pegasus.Opera3SE.OperaDips.DipCore.SCM.SOP.Reorganise.Models
{
    public class SOPHeaderForInvoicePurgeModel
    {
        public int RecordId { get; set; }
        public string DocumentNumber { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Nullable, so a header without a date holds null.
        /// </summary>
        public DateTime? Date { get; set; }
        public string SalesAccountCode { get; set; }
        public string SalesOrder { get; set; }
        public string Delivery { get; set; }
        public string Invoice { get; set; }
    }
}
