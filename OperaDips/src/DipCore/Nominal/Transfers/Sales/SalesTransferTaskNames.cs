/*
 * Names the sales transfer steps and counts them by reflecting over this class's public
 * properties.
 */
using System.Reflection;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Sales
{
    public class SalesTransferTaskNames
    {

        public static string TransferSales => "Transfer Sales";

        public static int GetTotalTaskCount()
        {
            int count = 0;
            // GetProperties with no flags returns public static and instance properties, so with
            // only TransferSales the count is 1.
            foreach (var field in typeof(SalesTransferTaskNames).GetProperties())
            {
                count++;
            }

            return count;
        }

    }
}
