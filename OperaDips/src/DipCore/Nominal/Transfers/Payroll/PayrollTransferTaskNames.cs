/*
 * Holds the display names of payroll transfer tasks as static string properties, and counts them
 * by reflection.
 */
using System.Reflection;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Payroll
{
    public static class PayrollTransferTaskNames
    {
        public static string ProcessPayrollTransfer => "Process Payroll Transfer";
        public static string ProcessOpaEnabled => "Process Opa Enabled";
        public static string ProcessOpaDisabled => "Process Opa Disabled";
        public static string UpdateNominalJournalMemo => "Update Nominal Journal Memo";
        public static string HandleSummaryAccounts => "Handle Summary Accounts";

        public static int GetTotalTaskCount()
        {
            var count = 0;

            // GetProperties() returns every public property, static ones included, so the five
            // names give a count of 5; adding or removing a public property changes the result.
            foreach (var property in typeof(PayrollTransferTaskNames).GetProperties())
            {
                count++;
            }

            return count;
        }
    }
}
