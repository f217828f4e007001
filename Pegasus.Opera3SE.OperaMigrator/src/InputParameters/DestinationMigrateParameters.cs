/*
 * Holds the destination settings for a migration: the SQL Server instance and credentials, the
 * Opera repository, common and fixed data folders, the system database connection string and a log
 * file name. Callers fill it through the three Set methods. Validate then checks the required
 * parts, logging each problem through FeedbackHandler and continuing, so every error is reported
 * in one pass.
 */
using Pegasus.Opera3SE.OperaMigrator.Feedback.CoreFeedback;
using System.IO;

namespace Pegasus.Opera3SE.OperaMigrator.InputParameters
{
    public class DestinationMigrateParameters
    {
        // Methods
        public void SetCompanyDatabase(string sqlServerInstanceName, bool useSqlAuthentication, string userName, string password)
        {
            this.SqlServerName = sqlServerInstanceName;
            this.UseSqlServerAuthentication = useSqlAuthentication;
            this.SqlServerUserName = userName;
            this.SqlServerPassword = password;
        }

        public void SetOperaEnvironment(string repositoryFolder, string commonFolder, string operaSystemDatabaseConnectionString, string fixedDataFolder)
        {
            this.OperaRepositoryFilePath = repositoryFolder;
            this.OperaCommonFilePath = commonFolder;
            this.SystemDatabaseConnectionString = operaSystemDatabaseConnectionString;
            this.FixedDataFilePath = fixedDataFolder;
        }

        public void SetMigrateLogFilename(string logFilename)
        {
            this.MigrateLogFilename = logFilename;
        }

        internal bool Validate()
        {
            bool success = true;

            if (string.IsNullOrEmpty(this.SqlServerName))
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, "Sql Server instance name has not been specified");
                success = false;
            }

            // A user name is only required when SQL Server authentication is chosen, and the
            // password is not checked here.
            if (this.UseSqlServerAuthentication && string.IsNullOrEmpty(this.SqlServerUserName))
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, "Sql Server user name has not been specified");
                success = false;
            }


            if (string.IsNullOrEmpty(this.OperaRepositoryFilePath))
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, "Opera Repository folder has not been specified");
                success = false;
            }
            else if (!Directory.Exists(this.OperaRepositoryFilePath.Replace("\\Repository", string.Empty)))
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, $"Opera Repository folder '{this.OperaRepositoryFilePath}' cannot be found");
                success = false;
            }

            if (string.IsNullOrEmpty(this.OperaCommonFilePath))
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, "Opera common folder has not been specified");
                success = false;
            }
            else if (!Directory.Exists(this.OperaCommonFilePath))
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, $"Opera common folder '{this.OperaCommonFilePath}' cannot be found");
                success = false;
            }

            return success;
        }

        // Properties
        internal string SqlServerName { get; private set; }
        internal bool UseSqlServerAuthentication { get; private set; }
        internal string SqlServerUserName { get; private set; }
        internal string SqlServerPassword { get; private set; }
        internal string MigrateLogFilename { get; private set; }
        internal string OperaRepositoryFilePath { get; private set; }
        internal string OperaCommonFilePath { get; private set; }
        internal string FixedDataFilePath { get; private set; }
        /// <summary>
        /// Derived from the common folder: "C:\Common" gives "C:\Common\Migration". Path.Combine
        /// throws when no common folder has been set.
        /// </summary>
        internal string OperaMigrationFolder { get
            {
                return Path.Combine(this.OperaCommonFilePath, "Migration");
            } }
        internal string SystemDatabaseConnectionString { get; private set; }
    }
}
