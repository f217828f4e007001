/*
 * Pairs a year-period string with the pay and hours used for holiday pay averaging.
 */
namespace OperaDips.DipCore.Payroll.Update.Models
{
    public class EmployeeHolidayAveragingHistoriesModel
    {
        public string YearPeriod { get; set; }
        public decimal PayForHolPayAv { get; set; }
        public decimal HrsForHolPayAv { get; set; }
    }
}
