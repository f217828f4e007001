/*
 * Holds ledger year settings as plain settable properties. These are a decimal period number,
 * period count and year, a nullable year-end date, and 24 nullable dates named Period01 to
 * Period24.
 */
using System;

namespace RENLETIX.Shared.QueryModels
{
    /// <summary>
    /// Property aliases are currently required as the DTO and Opera model properties do not match.
    /// </summary>
    public class LedgerDefinitionQuery
    {
        /// <summary>
        /// The numeric fields are decimal rather than int, so integer uses such as indexing need an
        /// explicit conversion.
        /// </summary>
        public decimal PeriodNumber { get; set; }
        public decimal Periods { get; set; }
        public decimal Year { get; set; }
        public DateTime? EndOfYear { get; set; }

        /// <summary>
        /// All 24 slots are nullable, and nothing here ties how many of them are filled to Periods.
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
    }
}
