/*
 * Creates either the main Opera system (SystemNumber 0) or an additional numbered system, and
 * returns a SimpleMessage whose Success and MessageText report the outcome. The main path records
 * a "OperaSystem"/"S" DataRepository row, creates the SQL database, then runs the
 * "Opera.MakeDatabase" helper and the "PostSystemUpdate" helper sequence. On success it registers
 * system 0 and opens the row; on failure it drops the database and deletes the row. The additional
 * path checks configuration and activation limits, adds the system to settings, then delegates
 * table population to "Opera.PopulateAdditionalSystem". Execute must run first, because it sets
 * the logger that both creation methods write audit entries to.
 */
using System ;
using System.ComponentModel.Composition ;
using System.Linq ;
using System.Data.SqlClient ;
using Pegasus.Opera3SE.Commands ;
using Pegasus.Opera3SE.IMS.Messages ;
using Pegasus.Opera3SE.Configuration ;
using Pegasus.Opera3SE.EF ;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand ( Name="Opera.CreateSystem",
                     Description="Create an Opera System",
                     Author="Pegasus",
                     AllowCallerRoles="ClientDLL",
                     AllowUserTypes="Opera,Core",
                     AllowRunModes="Sync,Async",
                     AllowDetailTypes="NamedStringsMessage",
                     AllowOverride=false,
                     AllowWhenNotActivated=false)]
    internal sealed class Cmd_Opera_CreateSystem : IServerCommand
    {
        /// <summary>
        /// Assigned at the start of every Execute call and read by the private creation methods, so
        /// they must only be reached through Execute.
        /// </summary>
        ICoreLogging _log;

        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            _log = coreObjects.Logging;

            SimpleMessage results = new SimpleMessage();

            NamedStringsMessage request = details as NamedStringsMessage;
            string serverName = request.GetItem("ServerName");
            string companyName = request.GetItem("SystemName");
            // int.Parse throws if SystemNumber is missing or not numeric, before any work or
            // progress message happens.
            int companyNumber = int.Parse(request.GetItem("SystemNumber"));

            // Number 0 always means the main system, which needs only the server name; any other
            // number is an additional system, which uses the name and the full request instead.
            if (companyNumber == 0)
            {
                results = CreateMainSystem(coreObjects, header, serverName);
            }
            else
            {
                results = CreateAdditionalSystem(header, companyNumber, companyName, request, coreObjects);
            }

            // In Async mode, also send progress message
            if (header.RunMode == "Async")
            {
                coreObjects.InternalMessaging.SendProgress(header,
                                                           new ProgressMessage
                                                           {
                                                               Success = results.Success,
                                                               Failed = !results.Success,
                                                               MessageText1 = results.MessageText
                                                           },
                                                           false);
            }

            return results;
        }

        /// <summary>
        /// Returns at the first failed check without changing anything; the settings entry is added
        /// only after all checks pass.
        /// </summary>
        private SimpleMessage CreateAdditionalSystem(CommonRequestHeader header, int systemNumber, string systemName, NamedStringsMessage details, ICoreObjects coreObjects)
        {
            _log.WriteAudit(string.Format("Starting creation of additional system ({0}-{1})", systemNumber, systemName));

            if (ConfigurationManager.Opera.HasSystem(systemNumber))
                return FailResult(string.Format("Opera system ({0}) already exists", systemNumber));

            // Systems are created in sequence: creating system 3 needs system 2 to exist, and
            // creating system 1 needs the main system 0.
            if (!ConfigurationManager.Opera.HasSystem(systemNumber - 1))
                return FailResult(string.Format("Opera system ({0}) does not exist. Unable to create system ({1})", systemNumber - 1, systemNumber));

            if (!ConfigurationManager.Opera.HasSystem(systemNumber, systemName))
                return FailResult(string.Format("Opera system ({0}) must be unique. Unable to create system ({1})", systemName, systemNumber));

            SimpleMessage results = new SimpleMessage();
            using (ServiceCoreContext context = EFManager.GetServiceCoreContext())
            {
                // Find Opera System database
                if (!context.DataRepositories.Any(dr => dr.Purpose == "OperaSystem" && dr.Keys == ("S" ?? "")))
                {
                    results = FailResult("Main system database must be created first");
                    return results;
                }

                // Check that not too many databases already exist
                int count = context.DataRepositories.Count(dr => dr.Purpose == "OperaCompany");
                // The limit comes from the activation data. For example, with MaxCompanies 5 and
                // five "OperaCompany" rows already present, 5 >= 5 and the request is refused.
                int maxCompanies = ConfigurationManager.GetActivationCountable("MaxCompanies");
                if (count >= maxCompanies)
                {
                    results = FailResult("Maximum allowed companies already reached");
                    return results;
                }

                // The system is added to settings before the tables are populated. If population
                // fails, the setting is removed again, so a later attempt can start again.
                _log.WriteAudit("Adding additional system to systems list");

                // Add new database name to the system settings
                ConfigurationManager.Opera.AddSystem(systemNumber, systemName);

                _log.WriteAudit("Adding new entries to tables in system database");

                // Populate SQL Database
                CommonRequestHeader header2 = header.MakeCopy();
                header2.CommandName = "Opera.PopulateAdditionalSystem";
                
                // The original request details and core objects are passed on, so the helper sees
                // the same SystemNumber and SystemName items.
                results = CommandsManager.CallHelper(header2, details, coreObjects) as SimpleMessage;
                if (!results.Success)
                    ConfigurationManager.DeleteSetting("Opera.System", systemNumber.ToString());

                _log.WriteAudit("Finished creating system");

                // Create backup folder
                string backupPath = ConfigurationManager.GetSetting("Opera.Folders", "FixedDynamic");

                // The folder is named after the system number, for example
                // "<FixedDynamic>\Backup\Sys_3\" for system 3. It is created after population
                // whether or not that step succeeded.
                Utils.SafeCreateDirectory($"{backupPath}\\Backup\\Sys_{systemNumber}\\", false);
            }

            return results;
        }

        private SimpleMessage CreateMainSystem(ICoreObjects coreObjects, CommonRequestHeader header, string serverName)
        {
            _log.WriteAudit("Starting creation of system database and main system");
            SimpleMessage results = new SimpleMessage();

            // The main system database always has this fixed name, so only one can exist per
            // service; the check below enforces that through the repository table.
            string systemDatabaseName = "Opera3SESystem";

            using (ServiceCoreContext context = EFManager.GetServiceCoreContext())
            {
                // Check database is not already created
                if (context.DataRepositories.Any(dr => dr.Purpose == "OperaSystem" && dr.Keys == ("S" ?? "")))
                {
                    results = FailResult("System database already exists");
                    return results;
                }

                _log.WriteAudit("Creating main system entry");

                // Create database repository entry for SQL Database
                DataRepository sysdb = new DataRepository 
                { 
                    Purpose = "OperaSystem", 
                    Keys = "S", 
                    SqlDatabaseName = systemDatabaseName, 
                    SqlServerName = serverName, 
                    UseSqlSecurity = false, 
                    UpgradePriority = 100, 
                    State = "Creating", 
                    StateLockedBy = $"{header.UserType}|{header.UserName}" 
                };

                context.DataRepositories.Add(sysdb);
                // Saved before the SQL database is created, so the row exists during the
                // long-running steps that follow.
                context.SaveChanges();

                _log.WriteAudit("Creating empty system database");

                // Create empty system database
                SqlTools.CreateDatabase(serverName, systemDatabaseName);

                _log.WriteAudit("Creating and populating tables in system database");

                // Create Tables
                CommonRequestHeader header2 = header.MakeCopy();
                // A copy of the header is retargeted so the caller's header is left unchanged for
                // the Async progress message.
                header2.CommandName = "Opera.MakeDatabase";
                NamedStringsMessage details = new NamedStringsMessage();
                details.AddItem("ServerName", serverName);
                details.AddItem("DatabaseKeys", "S");
                details.AddItem("DatabaseType", "System");
                details.AddItem("SeedCompServerName", serverName);
                details.AddItem("SeedCompDbName", "Opera3SECompany00Z");
                // The schema updater assembly path is resolved from the server's "ModelLive"
                // configuration and passed to the helper as a string item.
                details.AddItem("AssemblyLocation", ConfigurationManager.GetServerPath("ModelLive", "DatabaseSchemaUpdater", "PegasusDatabaseSchemaUpdater.dll", null));

                results = CommandsManager.CallHelper(header2, details, null) as SimpleMessage;
                if (results.Success)
                {
                    _log.WriteAudit("Running post-update tasks for system database");
                    // Runs only when the tables were built; its result replaces the MakeDatabase
                    // result, so either failure leads to the cleanup branch.
                    results = CommandsManager.CallHelperSequence("PostSystemUpdate", header2, details, coreObjects) as SimpleMessage;
                }

                if (results.Success)
                {
                    _log.WriteAudit("Adding main system to systems list");
                    // Add new database name to the system settings
                    ConfigurationManager.Opera.AddSystem(0, "Main System");

                    // Clearing the lock and setting "Open" marks the repository as finished; both
                    // changes are persisted by the SaveChanges below.
                    sysdb.State = "Open";
                    sysdb.StateLockedBy = null;
                    _log.WriteAudit("Finished creating main system");
                }
                else
                {
                    _log.WriteAudit("Cleaning up after failed creation of main system");
                    // Failure undoes both earlier steps: the SQL database is dropped and the row
                    // saved earlier is removed, so a later call passes the "already exists" check
                    // again.
                    SqlTools.DropDatabase(serverName, systemDatabaseName);
                    context.DataRepositories.Remove(sysdb);
                }
                // Persists either the opened state or the removal of the row, whichever branch
                // ran.
                context.SaveChanges();
            }

            return results;
        }

        /// <summary>
        /// Builds the failure reply used by every early return; Success is false and the text
        /// becomes the progress message in Async mode.
        /// </summary>
        private SimpleMessage FailResult(string text)
        {
            SimpleMessage results = new SimpleMessage();
            results.Success = false;
            results.MessageText = text;
            return results;
        }

        /// <summary>
        /// Always true, so the command is never withheld from callers.
        /// </summary>
        public bool IsAvailable()
        {
            return true;
        }
    }
}
