namespace Pegasus.Opera3SE.OperaMigrator.Constants
{
    /// <summary>
    /// The printer spool control table.
    /// </summary>
    public static class SpoolControlTable
    {
        /// <summary>
        /// The control table filename.
        /// </summary>
        public const string TableName = "zpool";

        /// <summary>
        /// The printer spool name.
        /// </summary>
        public const string PrinterField = "sp_printer";
    }
}
