/*
 * Holds one calendar entry for a year and period, with optional start and end dates and a memo.
 */
using System;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models
{
    public class YearCalendarModel
    {
        public decimal Year { get; set; }

        public decimal Period { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public string Memo { get; set; }

    }
}
