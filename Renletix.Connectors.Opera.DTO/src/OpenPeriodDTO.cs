/*
 * Cache item giving an optional period start date, with the year and the period number held as
 * decimals.
 */
using System;

namespace Renletix.Connectors.Opera.DTO
{
    public class OpenPeriodDTO : CacheItemDTO
    {
        public DateTime? PeriodStartDate { get; set; }

        public decimal Year { get; set; }

        public decimal PeriodNumber { get; set; }
    }
}
