/*
 * Holds VAT tidy task display names, and counts the tasks by reflecting over the class's public
 * properties.
 */
using System.Reflection;

namespace Pegasus.Opera3SE.OperaDips.DipCore.VAT
{
    public static class VATTidyTaskNames
    {
        public static string TidyZVTRAN => "Tidy ZVTRAN";
        public static string PackTables => "Pack Tables";

        public static int GetTotalTaskCount()
        {
            var count = 0;

            // Each public property adds one, giving two here, so any new public property is
            // counted as a task.
            foreach (var prop in typeof(VATTidyTaskNames).GetProperties()) count++;

            return count;
        }
    }
}
