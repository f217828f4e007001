namespace Pegasus.Opera3SE.OperaMigrator.Constants
{
    /// <summary>
    /// The next id table.
    /// </summary>
    public static class NextIdTable
    {
        /// <summary>
        /// The name of the table.
        /// </summary>
        public const string TableName = "nextid";

        /// <summary>
        /// The id field name.
        /// </summary>
        public const string IdField = "id";

        /// <summary>
        /// The table name field.
        /// </summary>
        public const string TableNameField = "tablename";

        /// <summary>
        /// The next id field name.
        /// </summary>
        public const string NextIdField = "nextid";
    }
}
