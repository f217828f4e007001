/*
 * Carries a payroll group's control values: the calculation flag, counts of BACS runs and nominal
 * ledger transfers held as decimals, and the cashbook transfer flag.
 */
namespace OperaDips.DipCore.Payroll.Update.Models
{
    public class PayrollControlModel
    {
        public bool CalculationFlag { get; set; }        //calcflag
        public decimal NumberOfBacsRuns { get; set; }     //numbacsru
        public decimal NumberOfNominalLedgerTransfers { get; set; }   //numnomtran
        public string PayrollGroupCode { get; set; }     //paygrpcode
        public bool CashbookTransfer { get; set; }    //cashtran
    }
}
