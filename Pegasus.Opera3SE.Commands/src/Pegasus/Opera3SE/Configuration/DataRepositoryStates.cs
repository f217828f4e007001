namespace Pegasus.Opera3SE.Configuration
{
    /// <summary>
    /// Generic data repository states   
    /// </summary>
    public struct DataRepositoryStates
    {
        /// <summary>
        /// Normal status available
        /// </summary>
        public const string Open = "Open";

        /// <summary>
        /// Opera 3 PreUpdate Program is active
        /// </summary>
        public const string PreUpdate = "PreUpdate";

        /// <summary>
        /// Pegasus update service is active
        /// </summary>
        public const string Updating = "Updating";

        /// <summary>
        /// Migration Uplift
        /// </summary>
        public const string MigrationUpdate = "MigrationUpdate";

        /// <summary>
        /// Backup in progress
        /// </summary>
        public const string Backup = "Backup";

        /// <summary>
        /// Restore in progress
        /// </summary>
        public const string Restore = "Restore";

        /// <summary>
        /// Locked by Opera 3 Support
        /// </summary>
        public const string ManualLock = "Manual";

        /// <summary>
        /// Locked by Opera 3 Support - no uplift
        /// </summary>
        public const string ManualLockNoUplift = "ManualNoUplift";

        /// <summary>
        /// Not Found
        /// </summary>
        public const string NotFound = "NotFound";

        /// <summary>
        /// Still being created
        /// </summary>
        public const string Creating = "Creating";

        /// <summary>
        /// Database reports as having an error
        /// </summary>
        public const string Suspect = "Suspect";

        /// <summary>
        /// Company not available unless by developer
        /// </summary>
        public const string Private = "Private";

        /// <summary>
        /// Company being deleted
        /// </summary>
        public const string Delete = "Delete";
    }
}
