/*
 * Describes one brought-forward nominal transaction. TransactionType always returns "B" and
 * Consolidated always returns true; both are get-only, so they cannot be set.
 */
using System;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models
{
    public class NominalTransactionBroughtForwardModel
    {
        public string AccountCode { get; set; }
        public string CostCentreCode { get; set; }
        public string TypeCode { get; set; }
        public string SubTypeCode { get; set; }
        public string TransactionType { get { return "B"; } }
        /// <summary>
        /// EntryDate is not nullable, so an unset value is DateTime.MinValue rather than null;
        /// Period is an int while Year is a decimal.
        /// </summary>
        public DateTime EntryDate { get; set; }
        public decimal Value { get; set; }
        public decimal Year { get; set; }
        public int Period { get; set; }
        public bool Consolidated { get { return true; } }
        public decimal ForeignValue { get; set; }
        public string CurrencyCode { get; set; }
        public decimal ExchangeRate { get; set; }
        public bool ForeignCurrencyMultiply { get; set; }
        public decimal ForeignCurrencyDecimals { get; set; }
    }
}
