/*
 * Exposes stock transfer task names as public properties and counts them by reflection.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Stock
{
    public class StockTransferTaskNames
    {
        public static string TransferStock { get { return "Transfer Stock"; } }

        public static int GetTotalTaskCount()
        {
            var iCount = 0;
            // Counts every public property, static or instance, so with only TransferStock this
            // returns 1.
            foreach (var obj in typeof(StockTransferTaskNames).GetProperties())
            {
                iCount++;
            }
            return iCount;
        }
    }
}
