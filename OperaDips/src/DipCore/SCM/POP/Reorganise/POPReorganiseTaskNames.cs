/*
 * Exposes fixed display names for reorganise steps as static read-only properties, and counts
 * those properties by reflection so the total follows the list without a hard-coded number.
 */
using System.Reflection;
using System.Data.Entity;
using System.Data.SqlClient;


namespace Pegasus.Opera3SE.OperaDips.DipCore.SCM.POP.Reorganise
{
    public static class POPReorganiseTaskNames
    {

        /// <summary>
        /// Each getter returns a literal, so callers matching tasks by text must use these exact
        /// strings.
        /// </summary>
        public static string RemoveOrderHeaders { get { return "Remove order headers"; } }
        public static string RemoveDocumentHeaders { get { return "Remove document headers"; } }
        public static string RemoveOrderDetailLines { get { return "Remove order detail lines"; } }   

        public static string PackTables { get { return "Pack Tables"; } }

        public static string RecalculateBalances { get { return "Recalculate order balances"; } }
        public static string ClearStockQuantities { get { return "Clear stock quantities"; } }

        public static string RemoveAPADeniedOrders { get { return "Remove APA Denied Orders"; } }

        public static string RemoveAPAOrdersWithError { get { return "Remove APA Orders with status Error"; } }

        /// <summary>
        /// Counts the public static properties via reflection; with the eight names shown it
        /// returns 8. Any new public property raises the count, while fields or constants are not
        /// counted.
        /// </summary>
        public static int GetTotalTaskCount()
        {
            int count = 0;

            PropertyInfo[] propertyInfos;
            propertyInfos = typeof(POPReorganiseTaskNames).GetProperties();

            // The loop only tallies entries, giving the same value as propertyInfos.Length.
            foreach (var prop in propertyInfos)
            {
                count++;
            }

            return count;
        }

    }
}
