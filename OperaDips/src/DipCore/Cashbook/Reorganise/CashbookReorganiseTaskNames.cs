/*
 * Lists the cashbook reorganise step names as static properties and counts them by reflection, so
 * the total follows whatever properties are declared.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Cashbook.Reorganise
{
    public static class CashbookReorganiseTaskNames
    {
        public static string ReorganiseEntries { get => "Reorganise Entries"; }
        public static string ReorganiseTransactions { get => "Reorganise transactions"; }
        public static string ReorganiseRecurEntries { get => "Reorganise recurring Entries"; }
        public static string ReorganiseNLTransfers { get => "Reorganise nominal transfers"; }
        public static string PackTables { get => "Pack Tables"; }

        /// <summary>
        /// GetProperties returns public properties, so the five names give 5; adding any public
        /// property, whether it is a name or not, raises the count.
        /// </summary>
        public static int GetTotalTaskCount()
        {
            int i = 0;
            foreach (var property in typeof(CashbookReorganiseTaskNames).GetProperties())
            {
                i++;
            }

            return i;
        }
    }
}
