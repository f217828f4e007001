/*
 * Holds a payroll group's FPS online filing status as a decimal.
 */
namespace OperaDips.DipCore.Payroll.Update.Models
{
    public class PayrollGroupOnlineFilingModel
    {
        public decimal FPSStatus { get; set; }
    }
}
