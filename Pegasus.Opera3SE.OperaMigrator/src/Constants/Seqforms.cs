namespace Pegasus.Opera3SE.OperaMigrator.Constants
{
    /// <summary>
    /// The seqforms table definition.
    /// </summary>
    public static class Seqforms
    {
        /// <summary>
        /// The username for the user the record applies to.
        /// </summary>
        public const string Username = "per_user";

        /// <summary>
        /// The system id the record applies to.
        /// </summary>
        public const string SystemId = "sysid";
    }
}
