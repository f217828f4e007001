namespace Pegasus.Opera3SE.OperaMigrator.Constants
{
    /// <summary>
    /// The sequsrgrp table definition.
    /// </summary>
    public static class Sequsrgrp
    {
        /// <summary>
        /// The group id associated to the user.
        /// </summary>
        public const string GroupId = "ug_grpid";

        /// <summary>
        /// The username for the user the record applies to.
        /// </summary>
        public const string Username = "ug_user";

        /// <summary>
        /// The system id the record applies to.
        /// </summary>
        public const string SystemId = "ug_sysid";
    }
}
