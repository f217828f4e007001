/*
 * Plain settable holder for an account code, a decimal balance and a transaction time and date,
 * with no behaviour.
 */
using System;

namespace Pegasus.Opera3SE.OperaDips.DipCore.SCM.SOP.Reorganise.Models
{
    public class SOPAccountsForInvoicePurgeModel
    {
        public string SalesAccountCode { get; set; }
        public decimal OrderBalance { get; set; }
        /// <summary>
        /// Time is kept as text, apart from the nullable date.
        /// </summary>
        public string TransactionTime { get; set; }
        public DateTime? TransactionDate { get; set; }
    }
}
