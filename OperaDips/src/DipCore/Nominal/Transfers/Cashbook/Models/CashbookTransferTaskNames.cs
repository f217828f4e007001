/*
 * Holds cashbook transfer task names as static properties and counts them through reflection.
 */
using System.Reflection;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Cashbook.Models
{
    public class CashbookTransferTaskNames
    {
        public static string TransferCashbook => "Transfer Cashbook";

        public static int GetTotalTaskCount()
        {
            // Both public static and public instance properties are returned, so any public
            // property added here raises the count; it is currently 1.
            var properties = typeof(CashbookTransferTaskNames).GetProperties();

            int total = 0;

            foreach (PropertyInfo property in properties)
            {
                total++;
            }

            return total;
        }
    }
}
