namespace Pegasus.Opera3SE.OperaMigrator.Constants
{
    /// <summary>
    /// Column names in the sequser table. Username maps to "user", which is a reserved word in SQL
    /// Server and needs bracket quoting in queries.
    /// </summary>
    public static class Sequser
    {
        /// <summary>
        /// Username of the user.
        /// </summary>
        public const string Username = "user";

        /// <summary>
        /// The list of the current companies.
        /// </summary>
        public const string Companies = "cos";

        /// <summary>
        /// The preferred company.
        /// </summary>
        public const string PreferredCompany = "prefcomp";

        /// <summary>
        /// The first checksum value.
        /// </summary>
        public const string Checksum1 = "count1";

        /// <summary>
        /// The second checksum value.
        /// </summary>
        public const string Checksum2 = "count2";

        /// <summary>
        /// The system Id.
        /// </summary>
        public const string SystemId = "sysid";

        /// <summary>
        /// The access permissions for the user.
        /// </summary>
        public const string Access = "access";

        /// <summary>
        /// The identity field.
        /// </summary>
        public const string Id = "id";
    }
}
