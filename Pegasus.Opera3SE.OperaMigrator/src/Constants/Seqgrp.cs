namespace Pegasus.Opera3SE.OperaMigrator.Constants
{
    /// <summary>
    /// The seqgrp table definition.
    /// </summary>
    public static class Seqgrp
    {
        /// <summary>
        /// The unique id for the group.
        /// </summary>
        public const string GroupId = "gp_grpid";

        /// <summary>
        /// The system id the record applies to.
        /// </summary>
        public const string SystemId = "gp_sysid";
    }
}
