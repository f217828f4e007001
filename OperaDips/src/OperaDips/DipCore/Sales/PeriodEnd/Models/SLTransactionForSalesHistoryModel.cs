/*
 * Holds the sales ledger transaction fields used for sales history: record id, nullable creation,
 * transaction and period end dates, type and advanced flag as strings, value, VAT, balance, amount
 * allocated in advance, and account code.
 */
using System;

namespace OperaDips.DipCore.Sales.PeriodEnd.Models
{
    public class SLTransactionForSalesHistoryModel
    {
        public int RecordId { get; set; }
        public DateTime? CreationDate { get; set; }
        public string Advanced { get; set; }
        public string Type { get; set; }
        public decimal Value { get; set; }
        public decimal VatValue { get; set; }
        public decimal Balance { get; set; }
        public DateTime? Date { get; set; } //TransactionDate
        public decimal AllocatedInAdvance { get; set; }
        public DateTime? PeriodEndDate { get; set; }
        public string SalesAccountCode { get; set; }
    }
}
