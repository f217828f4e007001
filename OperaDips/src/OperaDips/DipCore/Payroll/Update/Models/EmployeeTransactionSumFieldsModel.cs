/*
 * Holds the units worked and their pay value for one employee reference.
 */
namespace OperaDips.DipCore.Payroll.Update.Models
{
    public class EmployeeTransactionSumFieldsModel
    {
        public string EmployeeReference { get; set; }  //EmpRecNum
        public decimal Units { get; set; }           //UnitsWked
        public decimal PayValue { get; set; }          //WkedValue
    }
}
