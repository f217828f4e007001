namespace Pegasus.Opera3SE.OperaMigrator.Constants
{
    /// <summary>
    /// The sequrmap table definition.
    /// </summary>
    public static class Sequrmap
    {
        /// <summary>
        /// Id of the user.
        /// </summary>
        public const string UserId = "userid";

        /// <summary>
        /// The role the user has been assigned to.
        /// </summary>
        public const string RoleName = "rolename";
    }
}
