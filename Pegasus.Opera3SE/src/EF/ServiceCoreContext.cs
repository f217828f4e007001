using System.Data.Common;
using System.Data.Entity;

namespace Pegasus.Opera3SE.EF
{
    /// <summary>
    /// EntityFramework context class (database access) which represents the 'ServiceCore' database (Core.bak) for 
    /// configuration settings, command planner, and other service-level storage.
    /// </summary>
    public class ServiceCoreContext : DbContext
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ServiceCoreContext(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// Constructor
        /// If no credentials are configured then we will assume integrated security
        /// </summary>
        public ServiceCoreContext()
            : base(EFManager.GetServiceCoreConnectionString())
        {
           
        }

        /// <summary>
        /// Provides access to the entity collection for the Setting
        /// </summary>
        public DbSet<Setting> Settings { get; set; }

        /// <summary>
        /// Provides access to the entity collection for the DataRepository
        /// </summary>
        public DbSet<DataRepository> DataRepositories { get; set; }

        /// <summary>
        /// Provides access to the entity collection for GuaranteedMessage
        /// </summary>
        public DbSet<GuaranteedMessage> GuaranteedMessages { get; set; }

        /// <summary>
        /// Provides access to the entity collection for GuaranteedCommand
        /// </summary>
        public DbSet<GuaranteedCommand> GuaranteedCommands { get; set; }

        /// <summary>
        /// Provides access to the entity collection for PlannedCommand
        /// </summary>
        public DbSet<PlannedCommand> PlannedCommands { get; set; }

        /// <summary>
        /// Provides access to the entity collection for CommandHistory
        /// </summary>
        public DbSet<CommandHistory> CommandHistory { get; set; }

        /// <summary>
        /// Provides access to the entity collection for PrimarySessionToken
        /// </summary>
        public DbSet<PrimarySessionToken> PrimarySessionTokens { get; set; }

        // 2.0.0 schema db changes

        /// <summary>
        /// Provides access to the entity collection for BespokeProject
        /// </summary>
        public DbSet<BespokeProject> BespokeProjects { get; set; }

        /// <summary>
        /// Provides access to the entity collection for AdditionalLogEntry
        /// </summary>
        public DbSet<AdditionalLogEntry> AdditionalLogEntries { get; set; }

        /// <summary>
        /// Provides access to the entity collection for AuthToken
        /// </summary>
        public DbSet<AuthToken> AuthTokens { get; set; }

        /// <summary>
        /// Provides access to the entity collection for SAMUser
        /// </summary>
        public DbSet<SAMUser> SAMUsers { get; set; }

        // 4.0.0 schema db changes

        /// <summary>
        /// Provides access to the entity collection for MessageBatch
        /// </summary>
        public DbSet<MessageBatch> MessageBatches { get; set; }

        /// <summary>
        /// Provides access to the entity collection for MessageBatchContent
        /// </summary>
        public DbSet<MessageBatchContent> MessageBatchContents { get; set; }

        /// <summary>
        /// Provides access to the entity collection for MessageItem
        /// </summary>
        public DbSet<MessageItem> MessageItems { get; set; }

        /// <summary>
        /// Provides access to the entity collection for MessageContent
        /// </summary>
        public DbSet<MessageContent> MessageContents { get; set; }

        /// <summary>
        /// Provides access to the entity collection for LogEntry
        /// </summary>
        public DbSet<LogEntry> LogEntries { get; set; }
    }
}
