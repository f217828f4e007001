/*
 * Lists the display text of each stock period end task as static read-only properties and counts
 * them by reflection. The empty partial declaration of StockPeriodEndProcess adds no members, only
 * naming its base class and interface. The task-name class is internal, so only this assembly can
 * read its labels or call its count.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd.Models;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM;
using System.Transactions;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.IMS.Messages;
using System.Data.Entity;
using System.Reflection;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Stock.PeriodEnd
{
    public partial class StockPeriodEndProcess : DipCoreBase, IServerCommand
    {
    }

    /// <summary>
    /// Not declared static, unlike SOPReorganiseTaskNames, so it can be instantiated, though every
    /// member shown is static.
    /// </summary>
    internal class StockPeriodEndTaskNames
    {
        public static string ReorganisingStockFile { get { return "Reorganising Stock File"; } }
        public static string ReorganisingTransactions { get { return "Reorganising Transactions"; } }
        public static string UpdateTransactionsCreationDate { get { return "Update Transactions Creation Date"; } }
        /// <summary>
        /// The label text need not echo the property name, as with this property and
        /// TidyTraceablity.
        /// </summary>
        public static string TidyGoodsReceivedNotes { get { return "Updating G.R.N.'s"; } }
        public static string TidyReturnToVendor { get { return "Updating R.T.V's"; } }
        public static string TidyBillOfMaterial { get { return "Tidying Bill of Material"; } }
        public static string TidyTraceablity { get { return "Updating Traceable"; } }
        public static string TidyStockPerWarehouses { get { return "Tidying Stock Per Warehouses"; } }
        public static string TidyStockNominalTransfer { get { return "Tidying Nominal Transfer"; } }
        public static string TidyStockTransactionExtra { get { return "Tidying Stock Transactions Extra Information"; } }
        public static string TidyHistoricalStockValuation { get { return "Tidying Historical Stock Valuation"; } }
        public static string PackFiles { get { return "Packing Tables"; } }
        /// <summary>
        /// Counts public properties by reflection, static or instance, so the twelve shown give 12;
        /// adding any public property to this class, label or not, changes the result.
        /// </summary>
        public static int GetTotalTaskCount()
        {
            var cnt = 0;
            foreach (PropertyInfo pi in typeof(StockPeriodEndTaskNames).GetProperties())
                cnt++;

            return cnt;
        }
    }
}
