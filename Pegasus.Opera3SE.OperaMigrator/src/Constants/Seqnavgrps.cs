namespace Pegasus.Opera3SE.OperaMigrator.Constants
{
    /// <summary>
    /// The seqnavgrps table definition.
    /// </summary>
    public static class Seqnavgrps
    {
        /// <summary>
        /// The username for the user the record applies to.
        /// </summary>
        public const string Username = "user";

        /// <summary>
        /// The system id the record applies to.
        /// </summary>
        public const string SystemId = "sysid";
    }
}
