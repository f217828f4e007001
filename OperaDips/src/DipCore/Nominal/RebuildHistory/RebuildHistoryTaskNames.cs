using System.Reflection;

// Written here from NominalRebuildHistoryProcess, its caller (no file held it), after the other task name classes.
namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.RebuildHistory
{
    public static class RebuildHistoryTaskNames
    {
        public static string ClearHistory => "Clear History";
        public static string RebuildHistory => "Rebuild History";
        public static string RebuildBudgets => "Rebuild Budgets";

        public static int GetTotalTaskCount()
        {
            var count = 0;

            foreach (var prop in typeof(RebuildHistoryTaskNames).GetProperties()) count++;

            return count;
        }
    }
}
