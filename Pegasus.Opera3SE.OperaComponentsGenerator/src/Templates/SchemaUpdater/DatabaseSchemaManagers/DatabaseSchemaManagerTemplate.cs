using Pegasus.Opera3SE.OperaComponentsGenerator.Models.SchemaUpdater;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.OperaComponentsGenerator.Templates.SchemaUpdater.DatabaseSchemaManagers
{
    /// <summary>
    /// A database's schema manager (the MEF export of its I&lt;database&gt;DatabaseSchemaManager): it
    /// checks the database's version and runs the embedded scripts in order: version, user roles,
    /// tidy tables and views, each table's create/update/index/permission scripts, the SQL object
    /// scripts, the views, the seeding and, for a demonstration database, the demonstration data.
    /// </summary>
    internal class DatabaseSchemaManagerTemplate : TemplateBase
    {
        public UpdateDatabaseSchemaModel Model { get; set; }

        public DatabaseSchemaManagerTemplate(UpdateDatabaseSchemaModel model)
        {
            Model = model;
        }

        public virtual string TransformText()
        {
            this.Write(@"using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text;
using System.IO;
using System.IO.Compression;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.IMS.Messages;

namespace ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Model.Namespace));
            this.Write(@"
{
    /// <summary>
    /// This class provides some commonly-required functionality for updating the ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Model.DatabaseName.ToLowerInvariant()));
            this.Write(@" database.
    /// </summary>
    [Export(typeof(");
            this.Write(this.ToStringHelper.ToStringWithCulture(Model.InterfaceName));
            this.Write(@"))]
    public class ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Model.ClassName));
            this.Write(@" : ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Model.InterfaceName));
            this.Write(@", ICoreDatabaseSchemaManager
    {
        #region Internal variables

        /// <summary>
        /// This is compared with the version_id stored for the 'Database' item in
        /// __DatabaseVersion. Any other stored value marks the schema as out of date.
        /// </summary>
        private string DatabaseVersionId { get; set; } = """);
            this.Write(this.ToStringHelper.ToStringWithCulture(Model.DatabaseVersionId));
            this.Write(@""";
        private string _defaultAssemblyLocation = string.Empty;
        private CancelEventArgs CancelArgs { get; set; } = new CancelEventArgs();
        private ProgressMessage Feedback { get; set; } = new ProgressMessage();

        #endregion

        #region Public Methods and Events

        /// <summary>
        /// This event provides notification of the database update's progress.
        /// </summary>
        public event FeedbackDelegate ProcessFeedback;
        
        /// <summary>
        /// This is the connection string for the database. It must be set before the update function is called. 
        /// </summary>
        public string ConnectionString { get; set; } = null;

        /// <summary>
        /// The folder of the update repository.
        /// </summary>
        public string RepositoryFolder { get; set; }

        /// <summary>
        /// Can be set to the location of the code to use during the update process. This value is only used when
        /// the assembly's default folder is not available (such as when running the update via Powershell).
        /// </summary>
        public string AssemblyLocation
        {
            // When no location has been set, this falls back to the file of the assembly that
            // defines the runtime type of this instance.
            get { return string.IsNullOrEmpty(_defaultAssemblyLocation) ? Assembly.GetAssembly(this.GetType()).Location : _defaultAssemblyLocation; }
            set { _defaultAssemblyLocation = value; }
        }

        /// <summary>
        /// This function updates the system database to the latest schema.
        /// </summary>
        /// <param name=""previewOnly"">
        /// Switches the update into a preview mode; no SQL scripts are run, and instead only the notification
        /// events are triggered.
        /// </param>
        /// <param name=""forceUpdates"">
        /// Forces the update to perform a schema update even if the database does not believe that one is required.
        /// </param>
        /// <param name=""performPartialUpdate"">Performs a partial update of the tables, without indexes or seeding</param>
        /// <param name=""demoDatabase"">True when demonstration data is to be seeded</param>
        /// <returns>The result of the update, including its status and logs.</returns>
        public UpdateDatabaseSchemaResult UpdateDatabaseSchema(bool previewOnly = false, bool forceUpdates = false, bool performPartialUpdate = false, bool demoDatabase = false)
        {
            bool result = true;

            // Initialise the update process
            StartFeedback(demoDatabase);
            UpdateSchemaResult processResult = new UpdateSchemaResult() { Status = UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.Success };
            // These replacements are built once and reused by the tidy, view-removal and per-table
            // scripts. The version, role, SQL-object and seeding scripts run without them.
            KeyValuePair<string, string>[] sqlReplacements = GetSqlScriptReplacements(previewOnly, performPartialUpdate);

            // Updating the database is done in a few steps:
            // 1. Connect to the database and obtain a list of the current tables and versions
            // 2. Determine if an upgrade is required
            // 3. Remove tables that shouldn't be part of this schema
            // 4. Create or update any necessary tables
            // 5. Update stored procedures and functions so they exist at the latest version
            // 6. Create/update the user roles and other security/reference data
            // 7. Populate any required reference data
            try
            {
                // Connect to the database
                SqlConnection connector = null;
                SqlCommand command = null;
                SortedDictionary<string, string> allTables = new SortedDictionary<string, string>();

                // Stage 0 has two sub-steps, numbered 0 to 2 on the second bar.
                result = ReportMajorProgress(""Initialising database"", 0, 2, processResult);
                result = result && ReportMinorProgress(""Checking current version"", 0, processResult);

                // Determine if we need to do the upgrade
                bool updateIsRequired = forceUpdates || SchemaIsOutOfDate();

                // A demo run opens the connection and reads table versions even when the schema is
                // current, because demo seeding needs the command object.
                if (updateIsRequired || demoDatabase)
                {
                    if (result)
                    {
                        // Update is necessary; create a connection to the database because we need information about all its
                        // tables and the version of each
                        connector = new SqlConnection(ConnectionString);
                        command = new SqlCommand();

                        if (string.IsNullOrEmpty(ConnectionString))
                        {
                            ReportFailure(""Unable to update the database. Reason: Connection string has not been specified."", processResult);
                            result = false;
                        }
                        else
                        {
                            connector.Open();
                            command.Connection = connector;
                        }
                        // Table versions are read even in preview mode, because they decide which
                        // table scripts would be reported or run.
                        result = result && GetTableVersions(allTables, command, processResult);

                        // This first version-script run uses the embedded text unchanged. The
                        // final run near the end swaps ""SET @isStartingUpdate = 1"" for 0.
                        if (!previewOnly)
                            result = result && RunSqlScript(command, ""Initialising database"", 1, """);
            this.Write(this.ToStringHelper.ToStringWithCulture(Model.DatabaseVersionScriptFilenameWithNamespace));
            this.Write(@""", processResult, false, null, true, 300);
                        result = result && ReportMinorProgress(""Completed"", 2, processResult);
                    }
                }

                // Only perform this part of the upgrade when it is needed (or when forced)
                if (updateIsRequired)
                {
                    if (result)
                    {
                        result = ReportMajorProgress(""Updating user roles"", 1, 1, processResult);
                        result = result && UpdateUserRoles(command, previewOnly, processResult);
                        result = result && ReportMinorProgress(""Completed"", 1, processResult);
                    }
                    if (result)
                    {
                        result = ReportMajorProgress(""Removing tables not in the data dictionary"", 2, 1, processResult);
                        result = result && RunSqlScript(command, ""Tidying tables"", 0, """);
            this.Write(this.ToStringHelper.ToStringWithCulture(Model.TidyTablesScriptFilenameWithNamespace));
            this.Write(@""", processResult, true, sqlReplacements, false, 1800);
                        result = result && ReportMinorProgress(""Completed"", 1, processResult);
                    }
                    if (result)
                    {
                        result = ReportMajorProgress(""Tidying views"", 3, 1, processResult);
                        result = result && RunSqlScript(command, ""Removing all views"", 0, """);
            this.Write(this.ToStringHelper.ToStringWithCulture(Model.TidyViewsScriptFilenameWithNamespace));
            this.Write(@""", processResult, true, sqlReplacements, false, 1800);
                        result = result && ReportMinorProgress(""Completed"", 1, processResult);
                    }
                    if (result)
                    {
                        // One sub-step per table script in UpdateAllTables.
                        result = ReportMajorProgress(""Updating tables"", 4, ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Model.Tables.Count));
            this.Write(@", processResult);
                        result = result && UpdateAllTables(command,  performPartialUpdate, forceUpdates, sqlReplacements, allTables, processResult);
                        result = result && ReportMinorProgress(""Completed"", ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Model.Tables.Count));
            this.Write(@", processResult);
                    }
                    if (result)
                    {
                        // One sub-step per script in UpdateAllSqlScripts.
                        result = ReportMajorProgress(""Updating SQL Server scripts"", 5, ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Model.SqlScripts.Count));
            this.Write(@", processResult);
                        result = result && UpdateAllSqlScripts(command, previewOnly, processResult);
                        result = result && ReportMinorProgress(""Completed"", ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Model.SqlScripts.Count));
            this.Write(@", processResult);
                    }
                    if (result)
                    {
                        // One sub-step per view in UpdateAllSqlServerViews.
                        result = ReportMajorProgress(""Updating SQL Server Views"", 6, ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Model.Views.Count));
            this.Write(@", processResult);
                        result = result && UpdateAllSqlServerViews(command, previewOnly, processResult);
                        result = result && ReportMinorProgress(""Completed"", ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Model.Views.Count));
            this.Write(@", processResult);
                    }
                    // Reference seeding is skipped for demo and partial runs. The final stage
                    // number below shifts to 7 for demo runs to close the gap.
                    if (result && !demoDatabase && !performPartialUpdate)
                    {
                        // One sub-step per seeding script in SeedAllTables.
                        result = ReportMajorProgress(""Seeding data"", 7, ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Model.SeedingScripts.Count));
            this.Write(@", processResult);
                        result = result && SeedAllTables(command, previewOnly, processResult);
                        result = result && ReportMinorProgress(""Completed"", ");
            this.Write(this.ToStringHelper.ToStringWithCulture(Model.SeedingScripts.Count));
            this.Write(@", processResult);
                    }
                    if (result)
                    {
                        result = ReportMajorProgress(""Completing schema updates"", demoDatabase ? 7 : 8, 1, processResult);
                        // Running this script with isStartingUpdate set to 0 records completion,
                        // and isPartialUpdate is set through ToSqlBit. For example, a partial run
                        // sends ""SET @isPartialUpdate = 1"".
                        if (!previewOnly)
                            result = result && RunSqlScript(command, ""Updating database version"", 0, """);
            this.Write(this.ToStringHelper.ToStringWithCulture(Model.DatabaseVersionScriptFilenameWithNamespace));
            this.Write(@""", processResult, false, new KeyValuePair<string, string>[] { new KeyValuePair<string, string>(""SET @isStartingUpdate = 1"", ""SET @isStartingUpdate = 0""), new KeyValuePair<string, string>(""SET @isPartialUpdate = 0"", ""SET @isPartialUpdate = "" + ToSqlBit(performPartialUpdate)) }, true, 300);
                        result = result && ReportMinorProgress(""Completed"", 1, processResult);
                    }
                }
                else
                {
                    // Schema does not need updating, so report nothing more to do
                    result = result && ReportMinorProgress(""Database schema is up to date. Nothing to do."", 1, processResult);
                }

                // Only perform this part of the upgrade when it is needed
                if (result && demoDatabase)
                {
                    // Demo data is seeded only when every earlier step succeeded. It runs whether
                    // or not the schema itself needed an update.
                    result = result && SeedDemodata(command, previewOnly: previewOnly, result: processResult);
                }

                // Update has completed, tidy up and report our success
                if (connector != null)
                    connector.Close();
                // The local flag is not returned. Callers read the outcome from
                // processResult.Status, which failures and cancellation have already set.
                result = result && ReportProcessSuccess(processResult);
            }
            catch (Exception ex)
            {
                // This is the last resort error capture for any unhandled exception during the update
                ReportFailure(""Unable to update the database. Reason: "" + ex.Message, processResult);
                // ReportFailure has already marked processResult as Failed.
                result = false;
            }

            // The feedback handler is always detached and the logs are always finalised, on
            // success, failure or cancellation alike.
            StopFeedback(processResult);
            return processResult;
        }

        /// <summary>
        /// This function detects if the schema is out of date without performing the update, or even starting
        /// up the progress reporting mechanism.
        /// </summary>
        /// <returns>True when the schema is out of date or its version cannot be determined; otherwise false.</returns>
        public bool SchemaIsOutOfDate()
        {
            // The default of true means a connection error, a missing __DatabaseVersion table or a
            // missing 'Database' row all count as out of date.
            bool result = true;
            try
            {
                using (SqlConnection connector = new SqlConnection(ConnectionString))
                {
                    connector.Open();
                    SqlCommand command = new SqlCommand(""SELECT [version_id] FROM [__DatabaseVersion] Where [item] = 'Database'"", connector);
                    SqlDataReader reader = command.ExecuteReader();
                    if (reader.Read())
                        result = reader.GetString(0) != DatabaseVersionId;
                }
            }
            catch
            {
            }
            // Every exception is swallowed here, so this method never throws.
            return result;
        }
        
        /// <summary>
        /// This function determines the date and time on which the database was last updated.
        /// </summary>
        /// <returns>The date/time of the database update if known; otherwise null.</returns>
        public DateTime? LastSchemaUpdate()
        {
            // The result stays null when the row is absent or any error occurs.
            DateTime? result = null;
            try
            {
                using (SqlConnection connector = new SqlConnection(ConnectionString))
                {
                    connector.Open();
                    SqlCommand command = new SqlCommand(""SELECT [update_time] FROM [__DatabaseVersion] Where [item] = 'Database'"", connector);
                    SqlDataReader reader = command.ExecuteReader();
                    if (reader.Read())
                        result = reader.GetDateTime(0);
                }
            }
            catch
            {
            }
            return result;
        }

        #endregion

        #region Schema Update

        /// <summary>
        /// This function obtains the list of all tables that exist within the current database. It also
        /// determines the version of these tables.
        /// </summary>
        /// <param name=""allTables"">An empty dictionary to be populated with the data</param>
        /// <param name=""command"">The SQL command object</param>
        /// <returns>True when successful; otherwise false.</returns>
        private bool GetTableVersions(SortedDictionary<string, string> allTables, SqlCommand command, UpdateSchemaResult result)
        {
            bool executed = false;
            try
            {
                // Obtain a list of all user tables
                command.CommandText = ""SELECT [name] FROM sys.objects WHERE [type] = 'U' ORDER BY [name]"";
                SqlDataReader tableReader = command.ExecuteReader();
                if (tableReader.HasRows)
                {
                    while (tableReader.Read())
                    {
                        string tableName = tableReader.GetString(0);
                        // This guard keeps a repeated name from throwing. An empty value means no
                        // stored version is known yet, which never equals a real table version.
                        if (!allTables.ContainsKey(tableName))
                            allTables.Add(tableName, string.Empty);
                    }
                }
                tableReader.Close();
                executed = true;
            }
            catch (Exception ex)
            {
                ReportFailure(""Unable to obtain database table information"", result);
                result.AddToLog(ex.Message, true);
            }

            // Failing to read versions is not fatal. The method still returns success when the
            // table list was read, and tables without a stored version are then treated as out of
            // date.
            try
            {
                // Attempt to obtain the version data
                if (executed && allTables.ContainsKey(""__DatabaseVersion""))
                {
                    command.CommandText = ""SELECT [item], [version_id] FROM [__DatabaseVersion]"";
                    SqlDataReader versionReader = command.ExecuteReader();
                    if (versionReader.HasRows)
                    {
                        while (versionReader.Read())
                        {
                            string tableName = versionReader.GetString(0);
                            string tableVersion = versionReader.GetString(1);
                            // Version rows whose item is not an existing table, such as
                            // 'Database', are ignored.
                            if (allTables.ContainsKey(tableName))
                                allTables[tableName] = tableVersion;
                        }
                    }
                    versionReader.Close();
                }
            }
            catch 
            {
                // The return value is ignored. The message is logged at the current second-bar
                // position.
                ReportMinorProgress(""Unable to obtain data schema version"", Feedback.Bar2Current, result);
            }

            return executed;
        }

        /// <summary>
        /// This function updates the structure of all tables. It is invoked once for each schema control 
        /// file discovered in the update repository. It also includes facilities for automatically seeding
        /// data in tables that have been created by the schema control file. 
        /// </summary>
        /// <param name=""command"">The SQL command object</param>
        /// <param name=""scriptReplacements"">List of search / replace actions to apply to the script prior to running it</param>
        /// <param name=""allTableVersions"">The list of all current tables and their version</param>
        /// <returns>True when the schema has updated successfully; otherwise false.</returns>
        private bool UpdateAllTables(SqlCommand command, bool partialUpdate, bool forceUpdates, KeyValuePair<string, string>[] scriptReplacements, SortedDictionary<string, string> allTableVersions, UpdateSchemaResult result)
        {
            // All table steps short-circuit, so the first failure or cancellation stops the
            // remaining tables.
            bool executed = true;
            // Note: the database version is not updated via this mechanism, because any update could
            // theoretically be the last one to run.

");
            for (int i = 0; i < Model.Tables.Count; i++)
            {
                UpdateTableSchemaModel table = Model.Tables[i];
                this.Write("            // Update the " + table.TableName + " table\r\n");
                this.Write("            executed = executed && UpdateTable(\"" + table.TableName + "\", " + i + ", \"" + table.TableVersion + "\", partialUpdate, forceUpdates, \r\n");
                this.Write("                                               \"" + table.ScriptsNamespace + "." + table.CreateSchemaFilename + "\", \r\n");
                this.Write("                                               \"" + table.ScriptsNamespace + "." + table.UpdateSchemaFilename + "\", \r\n");
                this.Write("                                               \"" + table.ScriptsNamespace + "." + table.UpdateIndexesFilename + "\", \r\n");
                this.Write("                                               \"" + table.ScriptsNamespace + "." + table.UpdateTablePermissionsFilename + "\",\r\n");
                this.Write("                                               command, scriptReplacements, allTableVersions, result);\r\n");
            }
            this.Write(@"            return executed;
        }

        /// <summary>
        /// This function updates an individual table.
        /// </summary>
        /// <param name=""tableName"">The name of the table</param>
        /// <param name=""scriptNumber"">The number of this table in the update process</param>
        /// <param name=""tableVersion"">The version ID of the schema controller</param>
        /// <param name=""createScript"">The name of the create script to use when the table is new</param>
        /// <param name=""updateScript"">The name of the update script to use when the table is being upgraded</param>
        /// <param name=""indexScript"">The name of the index script to run </param>
        /// <param name=""permissionsScript"">The name of the permissions script to run </param>
        /// <param name=""command"">The SQL command object</param>
        /// <param name=""scriptReplacements"">List of search / replace actions to apply to the script prior to running it</param>
        /// <param name=""allTableVersions"">The list of all current tables and their version</param>
        /// <param name=""result"">The result object</param>
        /// <returns>True when successful; otherwise false.</returns>
        private bool UpdateTable(string tableName, int scriptNumber, string tableVersion, bool partialUpdate, bool forceUpdates, string createScript, string updateScript, string indexScript, string permissionsScript, SqlCommand command, KeyValuePair<string, string>[] scriptReplacements, SortedDictionary<string, string> allTableVersions, UpdateSchemaResult result)
        {
            bool executed = true;

            // Tables missing from the database get only the create script before the permissions
            // script. The separate index script is not run for them.
            if (!allTableVersions.ContainsKey(tableName))
            {
                // Table does not exist; run the CREATE SQL stored in this assembly to create it
                executed = executed && RunSqlScript(command, tableName, scriptNumber, createScript, result, true, scriptReplacements, true, 1800);
            }
            else 
            {
                // Table does exist; check the version to determine if we should attempt to update it
                if (allTableVersions[tableName] != tableVersion || forceUpdates)
                {
                    // A stored version equal to the target plus ""(P)"" marks a table left by a
                    // partial update at this version. Its update script is skipped unless forced,
                    // so a full run after a partial one only adds the index script. For example,
                    // stored ""X(P)"" against target ""X"" skips the update but still runs the indexes
                    // when partialUpdate is false.
                    if (allTableVersions[tableName] != tableVersion + ""(P)"" || forceUpdates)
                        executed = executed && RunSqlScript(command, tableName, scriptNumber, updateScript, result, true, scriptReplacements, true, 1800);
                    // Index scripts are skipped during partial updates. A later full run adds them
                    // through the ""(P)"" path above.
                    if (!partialUpdate)
                        executed = executed && RunSqlScript(command, tableName, scriptNumber, indexScript, result, true, scriptReplacements, true, 1800);

                    // In a partial run on a table already marked ""(P)"", neither script above ran.
                    // This call still moves the progress bar and gives cancellation a chance to
                    // take effect.
                    if (partialUpdate && allTableVersions[tableName] == tableVersion + ""(P)"" && !forceUpdates)
                        executed = executed && ReportMinorProgress(tableName, scriptNumber, result);
                }
                else
                {
                    // Table data is the correct version already
                    executed = executed && ReportMinorProgress(tableName, scriptNumber, result);
                }
            }
            // The permissions script runs for every table: new, upgraded, already current or
            // partial.
            executed = executed && RunSqlScript(command, tableName, scriptNumber, permissionsScript, result, true, scriptReplacements, true, 1800);
            return executed;
        }

        /// <summary>
        /// This function configures the database so that only the latest user roles are available.
        /// </summary>
        /// <param name=""command"">The SQL command object</param>
        /// <param name=""previewOnly"">True to only report progress without running scripts.</param>
        /// <returns>True when successful; otherwise false.</returns>
        private bool UpdateUserRoles(SqlCommand command, bool previewOnly, UpdateSchemaResult result)
        {
            bool executed = true;
            // In preview mode the role script is only reported, never run.
            if (previewOnly)
                executed = executed && ReportMinorProgress(""UpdateUserRoles"", 0, result);
            else
                executed = executed && RunSqlScript(command, ""UpdateUserRoles"", 0, """);
            this.Write(this.ToStringHelper.ToStringWithCulture(Model.SecurityScriptsNamespace + "." + Model.SecurityUpdateUserRolesScriptName + ".sql"));
            this.Write(@""", result, false, null, true, 300);
            return executed;
        }

        /// <summary>
        /// This function seeds the data required by some tables.
        /// </summary>
        /// <param name=""command"">The SQL command object</param>
        /// <param name=""previewOnly"">True to only report progress without running scripts.</param>
        /// <returns>True when successful; otherwise false.</returns>
        private bool SeedAllTables(SqlCommand command, bool previewOnly, UpdateSchemaResult result)
        {
            bool executed = true;
");
            WriteScriptSteps(Model.SeedingScripts, "true, 300");
            this.Write(@"            return executed;
        }

        private bool SeedDemodata(SqlCommand command, bool previewOnly, UpdateSchemaResult result)
        {
            bool executed = true;
            // Seed the Demodata specific records to data tables
            executed = executed && SeedDemodataData(command, previewOnly, result);
            // Seed files such as Logos
            executed = executed && SeedDemodataFiles(command, previewOnly, result);

            return executed;
        }

        private bool SeedDemodataData(SqlCommand command, bool previewOnly, UpdateSchemaResult result) 
        {
            bool executed = true;
            // This is stage 8, one sub-step per demonstration data script.
");
            this.Write("            executed = ReportMajorProgress(\"Seeding demodata\", 8, " + Model.DemodataScripts.Count + ", result);\r\n");
            WriteScriptSteps(Model.DemodataScripts, "true, 300");
            this.Write("            executed = executed && ReportMinorProgress(\"Completed\", " + Model.DemodataScripts.Count + ", result);");
            this.Write(@"

            return executed;
        }

        private bool SeedDemodataFiles(SqlCommand command, bool previewOnly, UpdateSchemaResult result)
        {
            bool executed = true;

            return executed;
        }

        /// <summary>
        /// This function updates the SQL Server Script Objects.
        /// </summary>
        /// <param name=""command"">The SQL command object</param>
        /// <param name=""previewOnly"">True to only report progress without running scripts.</param>
        /// <returns>True when successful; otherwise false.</returns>
        private bool UpdateAllSqlScripts(SqlCommand command, bool previewOnly, UpdateSchemaResult result)
        {
            bool executed = true;
");
            WriteScriptSteps(Model.SqlScripts, "false, 1800");
            this.Write(@"            return executed;
        }

        /// <summary>
        /// This function updates the SQL Server Views.
        /// </summary>
        /// <param name=""command"">The SQL command object</param>
        /// <param name=""previewOnly"">True to only report progress without running scripts.</param>
        /// <returns>True when successful; otherwise false.</returns>
        private bool UpdateAllSqlServerViews(SqlCommand command, bool previewOnly, UpdateSchemaResult result)
        {
            bool executed = true;
");
            WriteScriptSteps(Model.Views, "false, 1800");
            this.Write(@"            return executed;
        }

        /// <summary>
        /// This function obtains a list of changes to adjust the behaviour of various SQL scripts based
        /// on the settings. 
        /// </summary>
        /// <param name=""previewOnly"">When true sets the SQL script to ""preview"" changes only mode</param>
        /// <returns>The list of changes to apply to the SQL script prior to running it</returns>
        private KeyValuePair<string, string>[] GetSqlScriptReplacements(bool previewOnly, bool performPartialUpdate)
        {
            List<KeyValuePair<string, string>> replacements = new List<KeyValuePair<string, string>>();
            // The search text must match the script text exactly, including spacing, or nothing
            // changes.
            if (previewOnly)
                replacements.Add(new KeyValuePair<string, string>(""SET @previewChangesOnly = 0"", ""SET @previewChangesOnly = 1""));
            // With partialUpdate set, table scripts see @partialUpdate = 1. The version script
            // receives its own partial flag separately at the end of the run.
            if (performPartialUpdate)
                replacements.Add(new KeyValuePair<string, string>(""SET @partialUpdate = 0"", ""SET @partialUpdate = 1""));
            return replacements.ToArray();
        }

        #endregion

        #region Assembly Reference

        /// <summary>
        /// This function causes a stored procedure, trigger or function to be recreated
        /// by running a SQL script stored as a resource in this assembly.
        /// </summary>
        /// <param name=""command"">The SQL command object</param>
        /// <param name=""scriptDisplayName"">The name of this SQL script file</param>
        /// <param name=""scriptNumber"">The number associated with this script</param>
        /// <param name=""filePath"">The path to the SQL script file</param>
        /// <param name=""result"">The object used to capture results reports</param>
        /// <param name=""logResults"">True when the messages returned from running this script are to be captured</param>
        /// <param name=""sqlReplacements"">List of search / replace actions to apply to the script prior to running it</param>
        /// <param name=""forceSingleBatch"">True to run the script as a single batch</param>
        /// <param name=""timeout"">The command timeout in seconds</param>
        /// <returns>True for success; otherwise false.</returns>
        private bool RunSqlScript(SqlCommand command, string scriptDisplayName, int scriptNumber, string filePath, UpdateSchemaResult result, bool logResults, KeyValuePair<string, string>[] sqlReplacements, bool forceSingleBatch = false, int timeout = 1800)
        {
            bool executed = false;
            try
            { 
                // Update the progress to tell the world what we are updating
                executed = ReportMinorProgress(scriptDisplayName, scriptNumber, result);
                if (executed)
                {
                    string scriptContent = string.Empty;
                    List<string> batches = new List<string>();

                    // Locate the SQL script resource
                    var assembly = Assembly.GetExecutingAssembly();
                    Stream scriptStream = assembly.GetManifestResourceStream(filePath);
                    // A resource that is not found leaves the script content empty.
                    if (scriptStream != null)
                    {
                        // Read the content of the script
                        StreamReader reader = new StreamReader(scriptStream);
                        scriptContent = reader.ReadToEnd();
                    }

                    // Apply any changes to the script prior to running it
                    if (sqlReplacements != null)
                        sqlReplacements.ToList().ForEach(s => scriptContent = scriptContent.Replace(s.Key, s.Value));


                    // Single-batch mode sends the whole text, GO lines included, as one command.
                    if (forceSingleBatch)
                    {
                        // Force the script to run as a single batch
                        batches = new string[] { scriptContent }.ToList();
                    }
                    else
                    {
                        // Break the script up by its GO statements into more manageable chunks
                        batches = scriptContent.Split(new string[] { ""\r\n"" }, StringSplitOptions.None).ToList();
                        // A line counts as a batch separator only when, trimmed and upper-cased,
                        // it is exactly GO. Such lines are swapped for a marker that ordinary SQL
                        // is unlikely to contain, and the script is then split on that marker.
                        // Because lines are split only on ""\r\n"", a GO line ending in a bare ""\n""
                        // is not recognised.
                        scriptContent = string.Join(""\r\n"", batches.Select(c => c.Trim().ToUpper() == ""GO"" ? ""\t~!£$%^&*()*GO*!~\t"" : c));
                        // Empty pieces are dropped, so a script that starts or ends with GO yields
                        // no blank batch. For example, ""A\r\nGO\r\nB"" gives the two batches
                        // ""A\r\n"" and ""\r\nB"".
                        batches = scriptContent.Split(new string[] { ""\t~!£$%^&*()*GO*!~\t"" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    }

                    // Process the SQL script in the respective batches
                    foreach (string cmdText in batches)
                    {
                        command.CommandText = cmdText;
                        // The timeout is in seconds and applies to each batch separately, not to
                        // the whole script.
                        command.CommandTimeout = timeout;
                        if (logResults)
                        {
                            // Run the command and log the result messages
                            string sqlMessages = command.ExecuteScalar().ToString();
                            // With logResults set, the batch's first column of the first row is
                            // read as a '|'-separated list of messages. Each message goes to the
                            // detailed log only, indented by two spaces.
                            sqlMessages.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries).ToList().ForEach(r => result.AddToLog(""  "" + r, true));
                        }
                        else
                        {
                            // Process the command without reading the result data
                            command.ExecuteNonQuery();
                        }
                    }
                    executed = true;
                }
            }
            catch (Exception ex)
            {
                ReportFailure(""Updating "" + scriptDisplayName + "" failed. Reason: "" + ex.Message, result);
                // ReportFailure has already set Failed. This line keeps the status Failed after
                // ReportFailure returns, so later steps stop.
                result.Status = UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.Failed;
            }

            return executed;
        }

        /// <summary>
        /// This function converts a boolean value to the appropriate SQL Server
        /// bit value for use in scripting.
        /// </summary>
        /// <param name=""value"">The boolean to convert to a bit value</param>
        /// <returns>The bit value Is 1 when the value is true; otherwise it is 0.</returns>
        private string ToSqlBit(bool value)
        {
            return value ? ""1"" : ""0"";
        }


        #endregion

        #region Interal communication

        /// <summary>
        /// This function connects to the main progress message process.
        /// </summary>
        private void StartFeedback(bool isDemodataSeeded)
        {
            // Attaching this handler keeps ProcessFeedback non-null when ReportFeedback invokes
            // it. StopFeedback removes it again.
            ProcessFeedback += new FeedbackDelegate(DatabaseSchemaManager_Progress);
            // Nine major stages are numbered 0 to 8. A demo run adds two to the maximum.
            Feedback.Bar1Max = 9;
            if (isDemodataSeeded)
                Feedback.Bar1Max += 2;
        }

        /// <summary>
        /// This function disconnects from the main progress message process.
        /// </summary>
        /// <param name=""result"">An object instance containing any error or important system information</param>
        private void StopFeedback(UpdateSchemaResult result)
        {
            ProcessFeedback -= new FeedbackDelegate(DatabaseSchemaManager_Progress);
            result.FinaliseLogs();
        }

        /// <summary>
        /// This function sets the current feedback state to represent a phase of the upgrade.
        /// </summary>
        /// <remarks>
        /// This function propogates the feedback immediately.
        /// </remarks>
        /// <param name=""stageName"">The name of the stage</param>
        /// <param name=""stageNumber"">The current overall stage number</param>
        /// <param name=""totalSubStages"">The total number of sub stages within this stage</param>
        /// <param name=""result"">An object instance containing any error or important system information</param>
        /// <returns>True when the process should continue; otherwise false.</returns>
        private bool ReportMajorProgress(string stageName, int stageNumber, int totalSubStages, UpdateSchemaResult result)
        {
            Feedback.Bar1Current = stageNumber;
            Feedback.MessageText1 = stageName;
            // Each new stage resets the second bar and its message before the new maximum is set.
            Feedback.Bar2Current = 0;
            Feedback.MessageText2 = string.Empty;
            Feedback.Bar2Max = totalSubStages;
            Feedback.Ongoing = true;
            // Stage names are logged in upper case to the summary log as well as the detailed log.
            result.AddToLog(stageName.ToUpper(), false);
            return ReportFeedback(result);
        }

        /// <summary>
        /// This function sets the current feedback state to represent a failed upgrade.
        /// </summary>
        /// <remarks>
        /// This function propogates the feedback immediately.
        /// </remarks>
        /// <param name=""errorMessage"">Any message to report</param>
        /// <param name=""result"">An object instance containing any error or important system information</param>
        /// <returns>True when the process should continue; otherwise false.</returns>
        private bool ReportFailure(string errorMessage, UpdateSchemaResult result)
        {
            Feedback.Success = false;
            Feedback.Ongoing = false;
            Feedback.Failed = true;
            // The failure text replaces the current sub-step message, and Failed is recorded
            // before listeners are notified.
            Feedback.MessageText2 = errorMessage;
            result.Status = UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.Failed;
            result.AddToLog(""Process failed: "" + errorMessage, false);
            return ReportFeedback(result);
        }

        /// <summary>
        /// This function sets the current feedback state to represent a successful upgrade.
        /// </summary>
        /// <remarks>
        /// This function propogates the feedback immediately.
        /// </remarks>
        /// <param name=""result"">An object instance containing any error or important system information</param>
        /// <returns>True when the process should continue; otherwise false.</returns>
        private bool ReportProcessSuccess(UpdateSchemaResult result)
        {
            // Success fills the first bar completely and clears both messages.
            Feedback.Bar1Current = Feedback.Bar1Max;
            Feedback.Ongoing = false;
            Feedback.Failed = false;
            Feedback.Success = true;
            Feedback.Bar1Current = Feedback.Bar1Max;
            Feedback.Bar2Current = 0;
            Feedback.Bar2Max = 0;
            Feedback.MessageText1 = string.Empty;
            Feedback.MessageText2 = string.Empty;
            return ReportFeedback(result);
        }

        /// <summary>
        /// This function sets the current feedback state to represent a phase of the upgrade process.
        /// </summary>
        /// <remarks>
        /// This function propagates the feedback immediately.
        /// </remarks>
        /// <param name=""progressMessage"">The name of the current upgrade phase</param>
        /// <param name=""progressNumber"">The progress number of this phase</param>
        /// <param name=""result"">An object instance containing any error or important system information</param>
        /// <returns>True when the process should continue; otherwise false.</returns>
        private bool ReportMinorProgress(string progressMessage, int progressNumber, UpdateSchemaResult result)
        {
            Feedback.MessageText2 = progressMessage;
            Feedback.Bar2Current = progressNumber;
            Feedback.Ongoing = true;
            result.AddToLog(progressMessage, false);
            return ReportFeedback(result);
        }

        /// <summary>
        /// This function propagates the current feedback setting and determines if the process
        /// has been cancelled or has reported an error.
        /// </summary>
        /// <param name=""result"">An object instance containing any error or important system information</param>
        /// <returns>True when the process should continue; otherwise false.</returns>
        private bool ReportFeedback(UpdateSchemaResult result)
        {
            // The handler attached in StartFeedback keeps this delegate non-null during an update.
            // Listeners can set CancelArgs.Cancel to request a stop.
            ProcessFeedback(Feedback, CancelArgs);
            // Cancellation only changes a run that is still Success, so an earlier failure is
            // never relabelled as cancelled. Once the status leaves Success, every later report
            // returns false and the chained ""result && ..."" steps stop.
            if (CancelArgs.Cancel && (result.Status == UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.Success))
            {
                result.Status = UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.Cancelled;
                Feedback.MessageText1 = ""Process cancelled"";
                Feedback.MessageText2 = ""Process cancelled"";
                Feedback.Failed = true;
                Feedback.Ongoing = false;
                Feedback.Success = false;
                result.AddToLog(""Process cancelled"", false);
                // Propogate the change to feedback status to the listening application
                ProcessFeedback(Feedback, CancelArgs);
            }
            // This return value is what every caller chains on. Any status other than Success
            // halts the remaining steps.
            return (result.Status == UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.Success);
        }

        private void DatabaseSchemaManager_Progress(ProgressMessage feedback, CancelEventArgs args)
        {
            // Placeholder for a listening application to do something
        }

        #endregion

        #region Feedback Subclass

        /// <summary>
        /// This is a subclass of the UpdateDatabaseSchemaResult used to track the internal operation
        /// of the schema update facility.
        /// </summary>
        private class UpdateSchemaResult : UpdateDatabaseSchemaResult
        {
            #region Logging

            private List<string> LocalDetailedLog { get; set; } = new List<string>();
            private List<string> LocalSummaryLog { get; set; } = new List<string>();

            /// <summary>
            /// This function appends a string to the detailed log, for messages which should remain internal to this
            /// class instance
            /// </summary>
            /// <param name=""text"">The text to add to the internal log</param>
            /// <param name=""detailLogOnly"">When true only the detailed log will be altered</param>
            public void AddToLog(string text, bool detailLogOnly = false)
            {
                // Only add to the summary log if requested
                if (!detailLogOnly)
                {
                    // Summary entries are also always copied to the detailed log, so the detailed
                    // log is a superset of the summary.
                    LocalSummaryLog.Add(text);
                }
                // Everything goes to the detailed log
                LocalDetailedLog.Add(text);
            }

            /// <summary>
            /// This function simply pushes the output to a string and empties the internal lists.
            /// </summary>
            public void FinaliseLogs()
            {
                // The logs are joined with ""\r\n"" and the lists are then cleared, so calling this
                // again would overwrite both logs with empty text.
                SummaryLog = string.Join(""\r\n"", LocalSummaryLog);
                DetailedLog = string.Join(""\r\n"", LocalDetailedLog);
                LocalDetailedLog.Clear();
                LocalSummaryLog.Clear();
            }

            #endregion
        }

        #endregion
    }
}
");
            return this.GenerationEnvironment.ToString();
        }

        /// <summary>
        /// One numbered step per script: reported only in a preview, run otherwise.
        /// </summary>
        private void WriteScriptSteps(List<KeyValuePair<string, string>> scripts, string runOptions)
        {
            for (int i = 0; i < scripts.Count; i++)
            {
                this.Write("            if (previewOnly)\r\n");
                this.Write("                executed = executed && ReportMinorProgress(\"" + scripts[i].Key + "\", " + i + ", result);\r\n");
                this.Write("            else\r\n");
                this.Write("                executed = executed && RunSqlScript(command, \"" + scripts[i].Key + "\", " + i + ", \"" + scripts[i].Value + "\", result, false, null, " + runOptions + ");\r\n");
            }
        }
    }
}
