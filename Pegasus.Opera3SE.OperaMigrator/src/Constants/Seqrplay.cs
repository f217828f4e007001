namespace Pegasus.Opera3SE.OperaMigrator.Constants
{
    /// <summary>
    /// The seqrplay table definition.
    /// </summary>
    public static class Seqrplay
    {
        /// <summary>
        /// Auto incrementing identity field.
        /// </summary>
        public const string RecordId = "id";

        /// <summary>
        /// Number identifying whether data is for live or test system.
        /// </summary>
        public const string SystemId = "sysid";

        /// <summary>
        /// Report Id the recent selection relates to.
        /// </summary>
        public const string Report = "do_reptid";

        /// <summary>
        /// The document code the report relates to.
        /// </summary>
        public const string DocId = "do_docid";
    }
}
