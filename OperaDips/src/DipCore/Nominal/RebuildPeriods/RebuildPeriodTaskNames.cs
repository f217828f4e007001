using System.Reflection;

// Written here from NominalRebuildPeriodsProcess, its caller (no file held it), after the other task name classes.
namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.RebuildPeriods
{
    public static class RebuildPeriodTaskNames
    {
        public static string RebuildPeriods => "Rebuild Periods";
        public static string RebuildHistory => "Rebuild History";

        public static int GetTotalTaskCount()
        {
            var count = 0;

            foreach (var prop in typeof(RebuildPeriodTaskNames).GetProperties()) count++;

            return count;
        }
    }
}
