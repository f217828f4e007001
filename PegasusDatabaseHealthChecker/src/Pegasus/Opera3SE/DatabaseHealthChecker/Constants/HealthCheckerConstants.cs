// Written for this build: the table names, field names and timing label the checkers name
// through these classes and no file of the project holds. Values are the Opera table and
// column names (see the company ORM models in part 028).
namespace Pegasus.Opera3SE.DatabaseHealthChecker.Constants
{
    internal static class HealthCheckerTableNames
    {
        public const string abfuncFoxproTableName = "abfunc";
        public const string abprmsFoxproTableName = "abprms";
        public const string seqlock = "seqlock";
        public const string seqmsgdist = "seqmsgdist";
        public const string wctrl = "wctrl";
        public const string wgrup = "wgrup";
        public const string wparm = "wparm";
    }

    internal static class HealthCheckerTableFieldsDefinitions
    {
        internal static class abfuncFoxproTableFieldsDefinitions
        {
            public const string IdField = "id";
            public const string DatecreatedField = "datecreated";
            public const string DatemodifiedField = "datemodified";
            public const string StateField = "state";
        }

        internal static class abprmsFoxproTableFieldsDefinitions
        {
            public const string IdField = "id";
            public const string AmParmField = "am_parm";
            public const string DatecreatedField = "datecreated";
            public const string DatemodifiedField = "datemodified";
            public const string StateField = "state";
        }
    }

    /// <summary>
    /// Prefixes of the task names given to HealthCheckerFeedback.LogStartTime/LogEndTime.
    /// </summary>
    internal static class HealthCheckerTimings
    {
        public const string Table = "DHC.Table.";
    }
}
