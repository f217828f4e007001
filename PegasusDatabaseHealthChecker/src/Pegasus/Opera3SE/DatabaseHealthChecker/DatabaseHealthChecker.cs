/*
 * Exported through MEF as an IHealthChecker, this class gathers connection details, database type
 * and module and rule filters into a private DatabaseConnection through the Set methods.
 * CheckDatabase then builds the matching Foxpro or SQL Server, company or system checker from
 * those values and runs it. Results live in the shared HealthCheckerFeedback.Result, which
 * SaveResultsToFile writes and OpenResultsFile replaces. The Set calls must come before
 * CheckDatabase, because the variant is chosen from their values at that point.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.IMS.Messages;
using System.ComponentModel;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.DatabaseHealthChecker
{
    [Export(typeof(IHealthChecker))]
    public class DatabaseHealthChecker : IHealthChecker
    {
        public event HealthCheckerFeedbackDelegate HealthCheckerProgress;

        private DatabaseConnection Database { get; set; } = new DatabaseConnection();

        public bool IsPreMigrationHealthCheck { get; set; }

        public HealthCheckerResult CheckDatabase()
        {
            HealthCheckerFeedback.Clear();
            // Attaches a no-op handler so that HealthCheckerProgress is never null when the relay
            // handler invokes it, even when there is no outside subscriber.
            HealthCheckerProgress += DatabaseHealthChecker_HealthCheckerProgress;
            CoreHealthChecker healthChecker = GetDatabaseHealthCheckerVariant();

            // Null means the type and source pair matched none of the four variants, so an error
            // is logged instead of running a check.
            if (healthChecker != null)
            {
                HealthCheckerFeedback.HealthCheckerProgressEvent += HealthCheckerFeedback_HealthCheckerProgressEvent;
                healthChecker.IsPreMigrationHealthCheck = IsPreMigrationHealthCheck;
                healthChecker.CheckDatabase();
            }
            else
            {
                //Divert to un-known db
                HealthCheckerFeedback.LogError("Invalid database type");
            }

            return HealthCheckerFeedback.Result;
        }

        private CoreHealthChecker GetDatabaseHealthCheckerVariant()
        {
            CoreHealthChecker healthChecker = null;

            // The four pairs are distinct, so at most one branch assigns a checker; Foxpro
            // variants get the folder details and SQL Server variants get the server details.
            if (Database.OperaDatabaseType == OperaDatabaseTypes.Company && Database.SourceDatabaseType == DatabaseConnection.SourceDatabaseTypes.Foxpro)
                healthChecker = new FoxproCompanyDatabaseHealthChecker(Database.FoxproDatabaseDetails);

            if (Database.OperaDatabaseType == OperaDatabaseTypes.Company && Database.SourceDatabaseType == DatabaseConnection.SourceDatabaseTypes.SqlServer)
                healthChecker = new SqlServerCompanyDatabaseHealthChecker(Database.SqlServerDatabaseDetails);

            if (Database.OperaDatabaseType == OperaDatabaseTypes.System && Database.SourceDatabaseType == DatabaseConnection.SourceDatabaseTypes.Foxpro)
                healthChecker = new FoxproSystemDatabaseHealthChecker(Database.FoxproDatabaseDetails);

            if (Database.OperaDatabaseType == OperaDatabaseTypes.System && Database.SourceDatabaseType == DatabaseConnection.SourceDatabaseTypes.SqlServer)
                healthChecker = new SqlServerSystemDatabaseHealthChecker(Database.SqlServerDatabaseDetails);

            // Filters are copied onto the checker here; an empty rule array means no filtering,
            // because DoCheckRule treats an empty list as all rules.
            if (healthChecker != null)
            {
                healthChecker.OperaDatabaseType = Database.OperaDatabaseType;
                healthChecker.IncludedModules = Database.IncludedModules;
                healthChecker.IncludedRules = Database.IncludedRules;
            }
            return healthChecker;
        }

        public HealthCheckerSaveToFileResult SaveResultsToFile(string filename)
        {
            // Without a result there is nothing to write, so a failure result with a message is
            // returned rather than dereferencing null.
            if (HealthCheckerFeedback.Result != null)
            {

                return HealthCheckerFeedback.Result.SaveToFile(filename);
            }
            else
            {
                return new HealthCheckerSaveToFileResult() { FileSavedSuccessfully = false, FileSaveExceptionMessage = "Health check has not been run yet" };
            }
        }

        public HealthCheckerOpenFileResult OpenResultsFile(string filename)
        {
            // A fresh result replaces any earlier one before loading, so a later SaveResultsToFile
            // writes what was loaded.
            HealthCheckerFeedback.Result = new HealthCheckerResult();
            HealthCheckerOpenFileResult openFileResult = HealthCheckerFeedback.Result.LoadFromFile(filename);
            return openFileResult;
        }

        /// <summary>
        /// Switches the source to Foxpro; SQL Server details set earlier stay stored but are not
        /// passed to any checker while the source is Foxpro.
        /// </summary>
        public void SetDatabaseDetails(string folder, string companyLetter = "")
        {
            Database.SourceDatabaseType = DatabaseConnection.SourceDatabaseTypes.Foxpro;
            Database.FoxproDatabaseDetails.DatabaseFolder = folder;
            Database.FoxproDatabaseDetails.CompanyLetter = companyLetter;
        }

        public void SetDatabaseDetails(string server, string database, bool useSqlServerAuthentication, string userName = "", string password = "")
        {
            Database.SourceDatabaseType = DatabaseConnection.SourceDatabaseTypes.SqlServer;
            Database.SqlServerDatabaseDetails.ServerName = server;
            Database.SqlServerDatabaseDetails.DatabaseName = database;
            Database.SqlServerDatabaseDetails.UseSqlServerAuthentication = useSqlServerAuthentication;
            Database.SqlServerDatabaseDetails.UserName = userName;
            Database.SqlServerDatabaseDetails.Password = password;
        }

        public void SetDatabaseType(OperaDatabaseTypes databaseType)
        {
            Database.OperaDatabaseType = databaseType;
        }

        public void SetModuleList(params string[] modules)
        {
            Database.IncludedModules = modules;
        }

        /// <summary>
        /// Called with no arguments, this stores an empty array, which lets every rule run.
        /// </summary>
        public void SetRuleList(params HealthCheckerRuleTypes[] ruleTypes)
        {
            Database.IncludedRules = ruleTypes;
        }

        /// <summary>
        /// Passes the feedback and the same CancelEventArgs on to subscribers, so a subscriber that
        /// sets Cancel is seen by whoever raised the event.
        /// </summary>
        private void HealthCheckerFeedback_HealthCheckerProgressEvent(ProgressMessage feedback, CancelEventArgs cancelArgs)
        {
            HealthCheckerProgress(feedback, cancelArgs);
        }

        private void DatabaseHealthChecker_HealthCheckerProgress(ProgressMessage feedback, CancelEventArgs cancelArgs) { }
    }
}
