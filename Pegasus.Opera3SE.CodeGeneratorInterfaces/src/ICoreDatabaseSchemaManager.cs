using System;

namespace Pegasus.Opera3SE.CodeGeneratorInterfaces
{
    /// <summary>
    /// Contract for bringing a core database schema up to date with the code repository at
    /// AssemblyLocation.
    /// </summary>
    public interface ICoreDatabaseSchemaManager
    {
        /// <summary>
        /// The connection string to use for database connection
        /// </summary>
        string ConnectionString { get; set; }

        /// <summary>
        /// Directory path to code repository containing views and procedures to deploy to database
        /// </summary>
        string AssemblyLocation { get; set; }

        /// <summary>
        /// Raised to report progress feedback while the schema is being processed
        /// so that the user interface can be updated with real-time feedback
        /// </summary>
        event FeedbackDelegate ProcessFeedback;

        /// <summary>
        /// Main function - call this function when you are ready to begin processing the database schema differences
        /// </summary>
        UpdateDatabaseSchemaResult UpdateDatabaseSchema(bool previewOnly = false, bool forceUpdates = false, bool performPartialUpdate = false, bool demoDatabase = false);

        /// <summary>
        /// Checks to see if the core schema is out-of-date with the code repository
        /// </summary>
        bool SchemaIsOutOfDate();

        /// <summary>
        /// Last update date stored in the VERSION_INFO table
        /// </summary>
        DateTime? LastSchemaUpdate();
    }
}
