/*
 * Exposes each reorganise task's display text as a static read-only property and counts those
 * properties by reflection.
 */
using System.Reflection;

namespace Pegasus.Opera3SE.OperaDips.DipCore.SCM.SOP.Reorganise
{
    public static class SOPReorganiseTaskNames
    {
        public static string PurgeInvoices { get { return "Purge Invoices"; } }
        public static string PurgeStockItems { get { return "Purge Stock Items"; } }
        public static string RecalculateBalances { get { return "Recalculate Balances"; } }
        public static string CancelUnpostedInvoices { get { return "Cancel Unposted Invoices"; } }
        public static string ClearStockQuantities { get { return "Clear Stock Quantities"; } }
        /// <summary>
        /// Counts all public properties, static or instance, so the five shown give 5; any public
        /// property added to this class, task name or not, raises the count.
        /// </summary>
        public static int GetTotalTaskCount()
        {
            var cnt = 0;
            foreach (PropertyInfo pi in typeof(SOPReorganiseTaskNames).GetProperties())
                cnt++;

            return cnt;
        }
    }
}
