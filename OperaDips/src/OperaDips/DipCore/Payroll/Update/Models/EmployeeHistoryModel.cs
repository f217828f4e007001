/*
 * Carries one employee history row for the payroll update: payroll group, employee, record id, tax
 * year, period, pay frequency, memo and payslip image file name.
 */
namespace OperaDips.DipCore.Payroll.Update.Models
{
    public class EmployeeHistoryModel
    {
        public string PayrollGroupCode { get; set; }   //paygrpcode
        public string EmployeeReference { get; set; }   //recnum
        public int RecordId { get; set; }            //otherid
        public string TaxYear { get; set; }           //taxyear
        public string Period { get; set; }        //taxper
        public string PayFrequency { get; set; }           //frequency 
        public string Memo { get; set; }           //memo
        public string PssPayslipImageFileName { get; set; }           //PssSsoPayslipImageFilename
    }
}
