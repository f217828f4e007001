/*
 * Holds the nominal ledger options as plain settable properties: the current year and period,
 * control and suspense account codes, consolidation settings, the period dates and retention
 * values. It has no logic, so nothing here checks that the codes exist or that the dates are in
 * order.
 */
using System;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models
{
    public class NominalOptionsModel
    {
        /// <summary>
        /// Year, PeriodNumber and Periods are decimal rather than integer, so comparing them with
        /// int values relies on the implicit int-to-decimal conversion.
        /// </summary>
        public decimal Year { get; set; }

        public decimal PeriodNumber { get; set; }

        public string CreditorSuspenceAccountCode { get; set; }

        public string CreditorControlAccountCode { get; set; }

        public string DebtorSuspenceAccountCode { get; set; }

        public string DebtorControlAccountCode { get; set; }

        public string StockSuspenseProfitLossAccountCode { get; set; }

        public string StockSuspenseBalSheetAccountCode { get; set; }

        public string StockSuspenceLandedCostProfitLossAccountCode { get; set; }

        public string StockSuspenceLandedCostBalSheetAccountCode { get; set; }

        public string ConsolidationSuspenseAccountCode { get; set; }

        public string ConsolidationCompany { get; set; }

        public decimal Periods { get; set; }

        /// <summary>
        /// Period01 to Period24 are separate nullable slots rather than a collection, so code that
        /// looks up a date by period number must map that number to the matching property. Any slot
        /// left unset stays null.
        /// </summary>
        public DateTime? Period01 { get; set; }

        public DateTime? Period02 { get; set; }

        public DateTime? Period03 { get; set; }

        public DateTime? Period04 { get; set; }

        public DateTime? Period05 { get; set; }

        public DateTime? Period06 { get; set; }

        public DateTime? Period07 { get; set; }

        public DateTime? Period08 { get; set; }

        public DateTime? Period09 { get; set; }

        public DateTime? Period10 { get; set; }

        public DateTime? Period11 { get; set; }

        public DateTime? Period12 { get; set; }

        public DateTime? Period13 { get; set; }

        public DateTime? Period14 { get; set; }

        public DateTime? Period15 { get; set; }

        public DateTime? Period16 { get; set; }

        public DateTime? Period17 { get; set; }

        public DateTime? Period18 { get; set; }

        public DateTime? Period19 { get; set; }

        public DateTime? Period20 { get; set; }

        public DateTime? Period21 { get; set; }

        public DateTime? Period22 { get; set; }

        public DateTime? Period23 { get; set; }

        public DateTime? Period24 { get; set; }

        /// <summary>
        /// EndOfYear is nullable like the period dates and stays null unless assigned.
        /// </summary>
        public DateTime? EndOfYear { get; set; }

        public decimal PeriodEndTransactionId { get; set; }

        public string ProfitAndLossAccountCode { get; set; }

        public decimal RetentionYears { get; set; }

        public decimal JournalImageRetain { get; set; }

        public bool TransferImageSummary { get; set; }
    }
}
