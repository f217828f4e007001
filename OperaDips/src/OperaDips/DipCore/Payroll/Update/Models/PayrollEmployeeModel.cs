/*
 * Identifies an employee within a payroll group, with the last holiday period and leaver status
 * held as strings.
 */
namespace OperaDips.DipCore.Payroll.Update.Models
{
    public class PayrollEmployeeModel
    {
        public string PayrollGroupCode { get; set; } //PayrollGroup
        public string EmployeeReference { get; set; } //EmpCode
        public string HolLastPeriod { get; set; } //HolLastPeri
        public string LvrStatus { get; set; } //LvrStatus
    }
}
