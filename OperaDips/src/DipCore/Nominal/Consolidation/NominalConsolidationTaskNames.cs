/*
 * Exposes the nominal consolidation task names as static read-only properties and counts them by
 * reflection, so the count always follows the property list.
 */
using System.Reflection;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Consolidation
{
    public class NominalConsolidationTaskNames
    {
        public static string TransactionProcessingStep1 { get { return "Transaction Processing - Copy"; } }
        public static string TidyNominalTransactions { get { return "Tidy Nominal - Transactions"; } }
        public static string RebuildHistory { get { return "Rebuild History"; } }        
        public static string TidyNominalPostingResetTypeSubTypes { get { return "Tidy Nominal - Reset Type & Sub Types"; } }
        public static string NominalAccountBalanceProcessing { get { return "Nominal Account Balance Processing"; } }

        /// <summary>
        /// GetProperties() with no arguments returns every public property, static or instance, so
        /// the five names here give 5, and any public property added changes the result.
        /// </summary>
        public static int GetTotalTaskCount()
        {
            int total = 0;
            foreach (PropertyInfo property in typeof(NominalConsolidationTaskNames).GetProperties())
            {
                total++;
            }
            return total;
        }

    }
}
