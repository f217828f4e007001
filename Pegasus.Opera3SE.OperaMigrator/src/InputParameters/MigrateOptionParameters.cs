/*
 * Collects the optional steps of a migration. These are a database health check driven by an
 * external component file and a rule list, migration of system data with optional users and
 * reports, and whether changes are rolled back on failure. Each Perform method switches its step
 * on and stores its settings. Validate checks the health check component only when that step has
 * been switched on.
 */
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.OperaMigrator.Feedback.CoreFeedback;
using Pegasus.Opera3SE.OperaMigrator.Helpers;
using Pegasus.OperaClientDLL.Managed;
using System.IO;

namespace Pegasus.Opera3SE.OperaMigrator.InputParameters
{
    public class MigrateOptionParameters
    {
        // Constructors
        public MigrateOptionParameters()
        {
        }

        // Methods
        public void PerformDatabaseHealthCheck(string databaseHealthCheckComponent, params HealthCheckerRuleTypes[] rules)
        {
            this.PerformDatabaseHealthCheckBeforeMigration = true;
            this.DatabaseHealthCheckComponent = databaseHealthCheckComponent;
            // The rules come in as a params array, so a call with no rules stores an empty array.
            this.DatabaseHealthCheckRules = rules;
        }

        public void PerformSystemDatabaseMigration(bool includeUsers, bool includeReports)
        {
            this.PerformSystemDataMigration = true;
            this.PerformUserMigration = includeUsers;
            this.PerformReportMigration = includeReports;
        }

        public void SetOperaServiceConnection(IConnection connection)
        {
            // The connection is handed to the static OperaServiceHelper, so it is shared across
            // the process and is not kept on this object.
            OperaServiceHelper.SetOperaServiceConnection(connection);
        }

        // Properties
        internal bool PerformDatabaseHealthCheckBeforeMigration
        {
            get;
            set;
        }

        internal string DatabaseHealthCheckComponent
        {
            get;
            set;
        }

        internal HealthCheckerRuleTypes[] DatabaseHealthCheckRules
        {
            get;
            set;
        } = new HealthCheckerRuleTypes[0];

        internal bool PerformSystemDataMigration
        {
            get;
            set;
        }

        internal bool PerformUserMigration
        {
            get;
            set;
        }

        internal bool PerformReportMigration
        {
            get;
            set;
        }

        public bool DoRollbackChangesOnFailure { get; set; } = true;

        // Methods
        internal bool Validate()
        {
            bool success = true;

            if (this.PerformDatabaseHealthCheckBeforeMigration)
            {
                if (string.IsNullOrEmpty(this.DatabaseHealthCheckComponent))
                {
                    FeedbackHandler.LogTaskMessage(SeverityTypes.Error, "Database Health Checker component file must be specified");
                    success = false;
                }
                else 
                { 
                    // The existence and extension checks run independently, so a missing "x.txt"
                    // logs both errors. The extension test lowercases first, so "Checker.DLL"
                    // passes.
                    if (!File.Exists(this.DatabaseHealthCheckComponent))
                    {
                        FeedbackHandler.LogTaskMessage(SeverityTypes.Error, $"Database Health Checker component file '{this.DatabaseHealthCheckComponent}' cannot be found");
                        success = false;
                    }

                    if (Path.GetExtension(this.DatabaseHealthCheckComponent).ToLower() != ".dll")
                    {
                        FeedbackHandler.LogTaskMessage(SeverityTypes.Error, $"Database Health Checker component file type for '{this.DatabaseHealthCheckComponent}' is invalid");
                        success = false;
                    }
                }
            }

            return success;
        }
    }
}
