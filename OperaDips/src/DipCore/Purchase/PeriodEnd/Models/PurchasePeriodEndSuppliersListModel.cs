/*
 * Carries one supplier account's identifiers, status and balances, with no logic. Turnover and
 * TurnOver are two separate properties holding separate values, so code must read the one that was
 * filled.
 */
using System;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Purchase.PeriodEnd.Models
{
    public class PurchasePeriodEndSuppliersListModel
    {
        public string AccountCode { get; set; }
        public int RecordId { get; set; }
        public decimal Turnover { get; set; }
        public decimal CurrentBalance { get; set; }
        public bool ModelIndicator { get; set; }
        public Int16 RecordStatus { get; set; }
        public decimal OrderBalance { get; set; }
        public string AccountName { get; set; }
        public decimal TurnOver { get; set; }
    }
}
