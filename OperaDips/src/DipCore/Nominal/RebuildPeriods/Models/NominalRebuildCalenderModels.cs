using System;

// Written here: the calendar rows NominalRebuildPeriodsProcess gathers (no file held them).
namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.RebuildPeriods.Models
{
    /// <summary>
    /// One year to rebuild: its first and last dates and how many periods it has.
    /// </summary>
    public class NominalRebuildCalenderHeaderModel
    {
        public decimal ProcessYear { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public decimal PeriodsInYear { get; set; }
    }

    /// <summary>
    /// One period of a year to rebuild, with its dates.
    /// </summary>
    public class NominalRebuildCalenderDetailModel
    {
        public decimal ProcessYear { get; set; }

        public decimal Period { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }
    }

    /// <summary>
    /// One row of the company's calendar detail table, as read for a year.
    /// </summary>
    public class TmpListCalenderModel
    {
        public decimal Year { get; set; }

        public decimal Period { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }
    }
}
