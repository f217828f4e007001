/*
 * Holds one employee's holiday pay value and hours against a history record id.
 */
namespace OperaDips.DipCore.Payroll.Update.Models
{
    public class EmployeeHistoryHolidayPayModel
    {
        public int EmpId { get; set; }
        public int HistRecordId { get; set; }
        public decimal HolidayPayValue { get; set; }
        public decimal HolidayHrs { get; set; }
    }
}
