namespace Pegasus.Opera3SE.OperaMigrator.Constants
{
    /// <summary>
    /// The seqfaves table definition.
    /// </summary>
    public static class Seqfaves
    {
        /// <summary>
        /// The username for the user the record applies to.
        /// </summary>
        public const string Username = "fav_user";

        /// <summary>
        /// The system id the record applies to.
        /// </summary>
        public const string SystemId = "sysid";
    }
}
