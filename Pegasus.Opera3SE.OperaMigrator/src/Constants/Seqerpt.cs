namespace Pegasus.Opera3SE.OperaMigrator.Constants
{
    /// <summary>
    /// Defines the seqerpt table structure.
    /// </summary>
    public static class Seqerpt
    {
        /// <summary>
        /// The id of the report.
        /// </summary>
        public const string ReportId = "er_reptid";


    }
}
