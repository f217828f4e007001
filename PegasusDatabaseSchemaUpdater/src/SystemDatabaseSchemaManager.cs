/*
 * Brings a SQL Server system database up to a fixed schema by running SQL scripts that are
 * embedded as manifest resources in this assembly, in a fixed stage order driven by
 * UpdateDatabaseSchema. That method first compares the stored database version with
 * DatabaseVersionId and reads the current user tables and their recorded versions. It then runs,
 * in order, the user-role, tidy, view-removal, per-table, programmable-object, view, seeding and
 * closing version-stamp steps. Every step funnels through RunSqlScript, which applies exact text
 * replacements, optionally splits on GO lines, and executes the batches on one shared, already
 * opened SqlCommand. Progress flows through the shared Feedback and CancelArgs objects to
 * ProcessFeedback subscribers. Each report returns false once the result status leaves Success,
 * which short-circuits the remaining && chain; StartFeedback must run before any report, and
 * StopFeedback copies the collected logs into the returned result.
 */
using System;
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

namespace Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseSchemaModels
{
    /// <summary>
    /// This class provides some commonly-required functionality for updating the system database.
    /// </summary>
    [Export(typeof(ISystemDatabaseSchemaManager))]
    public class SystemDatabaseSchemaManager : ISystemDatabaseSchemaManager, ICoreDatabaseSchemaManager
    {
        #region Internal variables

        /// <summary>
        /// Target version identifier for the whole system schema. SchemaIsOutOfDate compares it, as
        /// an exact ordinal string match, with the version_id stored for the 'Database' item in
        /// __DatabaseVersion, so any difference, including letter case, counts as out of date.
        /// </summary>
        private string DatabaseVersionId { get; set; } = "8ac4f3193ec246f8afbe2e3885481782";
        /// <summary>
        /// Backing store for AssemblyLocation. A null or empty value makes the getter fall back to
        /// the location of the assembly that defines this instance's runtime type.
        /// </summary>
        private string _defaultAssemblyLocation = string.Empty;
        /// <summary>
        /// One instance is shared by every feedback call in a run. Subscribers of ProcessFeedback
        /// may set Cancel on it, StartFeedback clears it at the start of each run, and
        /// ReportFeedback reads it after every notification to decide whether to switch the result
        /// to Cancelled.
        /// </summary>
        private CancelEventArgs CancelArgs { get; set; } = new CancelEventArgs();
        /// <summary>
        /// A single mutable progress message is reused for every notification, so subscribers
        /// receive the same object each time, with fields overwritten by the Report methods. A
        /// subscriber that keeps the reference sees later changes rather than a snapshot.
        /// </summary>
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
            // Uses the assigned value when it is non-empty. Otherwise it returns the location of
            // the assembly that defines the runtime type of this instance; for this class itself,
            // that is the assembly containing this code.
            get { return string.IsNullOrEmpty(_defaultAssemblyLocation) ? Assembly.GetAssembly(this.GetType()).Location : _defaultAssemblyLocation; }
            set { _defaultAssemblyLocation = value; }
        }

        /// <summary>
        /// This function updates the system database to the latest schema.
        /// </summary>
        /// <param name="previewOnly">
        /// Switches the update into a preview mode; no SQL scripts are run, and instead only the notification
        /// events are triggered.
        /// </param>
        /// <param name="forceUpdates">
        /// Forces the update to perform a schema update even if the database does not believe that one is required.
        /// </param>
        /// <param name="performPartialUpdate">Performs a partial update of the tables, without indexes or seeding</param>
        /// <param name="demoDatabase">True when demonstration data is to be seeded</param>
        /// <returns>The result of the update, including its status and logs.</returns>
        public UpdateDatabaseSchemaResult UpdateDatabaseSchema(bool previewOnly = false, bool forceUpdates = false, bool performPartialUpdate = false, bool demoDatabase = false)
        {
            // Tracks whether the run may continue. Each step is written as result && step, so once
            // a step or a progress report returns false, the following steps on the chain are not
            // evaluated.
            bool result = true;

            // Initialise the update process
            StartFeedback(demoDatabase);
            // The status must start as Success, because ReportFeedback returns true only while the
            // status is Success. ReportFailure, a failing RunSqlScript and a cancellation each
            // move it away from Success, and nothing in this class sets it back during the run.
            UpdateSchemaResult processResult = new UpdateSchemaResult() { Status = UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.Success };
            // Computed once and passed to the tidy, view-removal and per-table scripts. With
            // neither flag set it is an empty array, so those scripts run with their text
            // unchanged.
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
                // Stays null when neither an update nor demonstration seeding is needed. In that
                // case no step that uses it is reached, because the update stages and SeedDemodata
                // are guarded by the same two conditions that create it.
                SqlCommand command = null;
                // Keys are the names of user tables found in the database, and values are their
                // recorded schema versions. GetTableVersions fills it and UpdateTable reads it;
                // SortedDictionary keeps the keys ordered and rejects duplicate keys.
                SortedDictionary<string, string> allTables = new SortedDictionary<string, string>();

                // Stage 0 of the overall bar has a sub-bar maximum of 2: the version check reports
                // at 0 and the completion at 2.
                result = ReportMajorProgress("Initialising database", 0, 2, processResult);
                // Runs only if the stage report allowed continuation, for example when no
                // subscriber set Cancel in response to it.
                result = result && ReportMinorProgress("Checking current version", 0, processResult);

                // Determine if we need to do the upgrade
                bool updateIsRequired = forceUpdates || SchemaIsOutOfDate();

                // A demonstration run opens the connection and stamps the update start even when
                // the schema is current, so that the command is ready for SeedDemodata later on.
                // forceUpdates counts as out of date, and SchemaIsOutOfDate also answers true
                // whenever the stored version cannot be read.
                if (updateIsRequired || demoDatabase)
                {
                    // Skips connecting when the opening reports have already signalled
                    // cancellation, so a cancelled run never touches the database here.
                    if (result)
                    {
                        // Update is necessary; create a connection to the database because we need information about all its
                        // tables and the version of each
                        connector = new SqlConnection(ConnectionString);
                        // One command object is reused for every query and script in the run, so
                        // all of them execute on this single connection, one after another, with
                        // the connection's default transaction behaviour.
                        command = new SqlCommand();

                        // An empty connection string is caught here rather than by Open.
                        // SchemaIsOutOfDate answers true in this case because its own connection
                        // attempt throws, so this branch is reached; the failure report sets the
                        // status to Failed.
                        if (string.IsNullOrEmpty(ConnectionString))
                        {
                            ReportFailure("Unable to update the database. Reason: Connection string has not been specified.", processResult);
                            result = false;
                        }
                        else
                        {
                            // A failure to open throws out of the try block. The outer catch
                            // records the reason through ReportFailure, and StopFeedback still
                            // runs afterwards.
                            connector.Open();
                            // Attaching the opened connection lets every later helper use the
                            // command without opening anything itself. The helpers rely on this,
                            // because none of them checks the connection state.
                            command.Connection = connector;
                        }
                        // Gathers the current tables and their versions before any script runs, so
                        // UpdateTable compares against the state from before this update, not the
                        // state after the tidy and create steps.
                        result = result && GetTableVersions(allTables, command, processResult);

                        // Skipped in preview, so a preview never stamps the database. This run
                        // uses the script as stored, with no replacements; the closing run later
                        // reuses the same resource with its start and partial flags replaced. It
                        // runs as one batch with a 300 second timeout, and its output is not
                        // logged.
                        if (!previewOnly)
                            result = result && RunSqlScript(command, "Initialising database", 1, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.__DatabaseVersion_System_Update.sql", processResult, false, null, true, 300);
                        // Completes stage 0 by moving its sub-bar to its maximum of 2.
                        result = result && ReportMinorProgress("Completed", 2, processResult);
                    }
                }

                // Only perform this part of the upgrade when it is needed (or when forced)
                if (updateIsRequired)
                {
                    // User roles are updated before tables are tidied or changed. In preview mode
                    // this step only reports its progress line.
                    if (result)
                    {
                        // Stage 1 has a sub-bar maximum of 1, which the completion report below
                        // fills.
                        result = ReportMajorProgress("Updating user roles", 1, 1, processResult);
                        result = result && UpdateUserRoles(command, previewOnly, processResult);
                        result = result && ReportMinorProgress("Completed", 1, processResult);
                    }
                    if (result)
                    {
                        // Stage 2 runs a single script, numbered 0 on a sub-bar of 1.
                        result = ReportMajorProgress("Removing tables not in the data dictionary", 2, 1, processResult);
                        // The tidy script runs with the replacements, so in preview its
                        // @previewChangesOnly line is switched to 1 instead of the script being
                        // skipped. Its returned messages go to the detailed log, and it runs as
                        // separate GO batches with a 30 minute timeout per batch.
                        result = result && RunSqlScript(command, "Tidying tables", 0, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.TidyTables_System.sql", processResult, true, sqlReplacements, false, 1800);
                        result = result && ReportMinorProgress("Completed", 1, processResult);
                    }
                    if (result)
                    {
                        // Stage 3 runs before the table stage. The view creation scripts run later
                        // in this same chain, in stage 6.
                        result = ReportMajorProgress("Tidying views", 3, 1, processResult);
                        // Like the tidy script, it receives the replacements and runs in GO
                        // batches with logged output, so it also executes in preview mode with the
                        // preview flag switched.
                        result = result && RunSqlScript(command, "Removing all views", 0, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Views.RemoveAllViews.sql", processResult, true, sqlReplacements, false, 1800);
                        result = result && ReportMinorProgress("Completed", 1, processResult);
                    }
                    if (result)
                    {
                        // The stage 4 sub-bar maximum of 48 equals the number of UpdateTable calls
                        // in UpdateAllTables. Their script numbers run from 0 to 47, so the
                        // closing report at 48 fills the bar.
                        result = ReportMajorProgress("Updating tables", 4, 48, processResult);
                        // Unlike most stages, this one is not skipped in preview: the table
                        // scripts run with @previewChangesOnly switched through the replacements.
                        // forceUpdates makes every existing table rerun its update and index
                        // scripts.
                        result = result && UpdateAllTables(command,  performPartialUpdate, forceUpdates, sqlReplacements, allTables, processResult);
                        result = result && ReportMinorProgress("Completed", 48, processResult);
                    }
                    if (result)
                    {
                        // A sub-bar maximum of 34 matches the 34 script numbers, 0 to 33, used in
                        // UpdateAllSqlScripts.
                        result = ReportMajorProgress("Updating SQL Server scripts", 5, 34, processResult);
                        result = result && UpdateAllSqlScripts(command, previewOnly, processResult);
                        result = result && ReportMinorProgress("Completed", 34, processResult);
                    }
                    if (result)
                    {
                        // Two view scripts, numbered 0 and 1.
                        result = ReportMajorProgress("Updating SQL Server Views", 6, 2, processResult);
                        result = result && UpdateAllSqlServerViews(command, previewOnly, processResult);
                        result = result && ReportMinorProgress("Completed", 2, processResult);
                    }
                    // Seeding is skipped for demonstration runs and for partial updates. A partial
                    // update leaves stage 7 unreported but keeps the completing stage at 8; a
                    // demonstration run reuses 7 for the completing stage.
                    if (result && !demoDatabase && !performPartialUpdate)
                    {
                        // The stage 7 sub-bar maximum of 42 equals the 42 seeding scripts,
                        // numbered 0 to 41, in SeedAllTables.
                        result = ReportMajorProgress("Seeding data", 7, 42, processResult);
                        result = result && SeedAllTables(command, previewOnly, processResult);
                        result = result && ReportMinorProgress("Completed", 42, processResult);
                    }
                    if (result)
                    {
                        // Example: a demonstration run reports this as stage 7 and
                        // SeedDemodataData later as stage 8, with the overall maximum at 11. A
                        // normal run reports it as stage 8 with the maximum at 9.
                        result = ReportMajorProgress("Completing schema updates", demoDatabase ? 7 : 8, 1, processResult);
                        // Reruns the version script with exact-text replacements: 'SET
                        // @isStartingUpdate = 1' becomes '= 0', and the partial flag becomes
                        // ToSqlBit(performPartialUpdate), for example 'SET @isPartialUpdate = 1'
                        // on a partial run. A replacement has no effect if the script lacks that
                        // exact text, and preview runs skip this stamp entirely.
                        if (!previewOnly)
                            result = result && RunSqlScript(command, "Updating database version", 0, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.__DatabaseVersion_System_Update.sql", processResult, false, new KeyValuePair<string, string>[] { new KeyValuePair<string, string>("SET @isStartingUpdate = 1", "SET @isStartingUpdate = 0"), new KeyValuePair<string, string>("SET @isPartialUpdate = 0", "SET @isPartialUpdate = " + ToSqlBit(performPartialUpdate)) }, true, 300);
                        // Fills the single sub-step of the completing stage.
                        result = result && ReportMinorProgress("Completed", 1, processResult);
                    }
                }
                else
                {
                    // Schema does not need updating, so report nothing more to do
                    result = result && ReportMinorProgress("Database schema is up to date. Nothing to do.", 1, processResult);
                }

                // Only perform this part of the upgrade when it is needed
                if (result && demoDatabase)
                {
                    // Seeds demonstration content after the version stamp. It is reached whenever
                    // demoDatabase is true and no earlier step stopped the run, whether or not the
                    // schema needed updating; the command was opened in the first block in both
                    // cases.
                    result = result && SeedDemodata(command, previewOnly: previewOnly, result: processResult);
                }

                // Update has completed, tidy up and report our success
                if (connector != null)
                    connector.Close();
                // Success is reported only when every step returned true. The connection has
                // already been closed at this point, and a cancellation during this last
                // notification still turns the status into Cancelled.
                result = result && ReportProcessSuccess(processResult);
            }
            catch (Exception ex)
            {
                // This is the last resort error capture for any unhandled exception during the update
                ReportFailure("Unable to update the database. Reason: " + ex.Message, processResult);
                // Any exception escaping from any stage ends here, after ReportFailure has set the
                // status to Failed and logged the message to both logs.
                result = false;
            }

            // Runs on both the success and failure paths, so the placeholder handler is detached
            // and the logs are copied into the result every time.
            StopFeedback(processResult);
            // The caller receives the nested UpdateSchemaResult as its base type, carrying Status
            // Success, Failed or Cancelled and the finalised summary and detailed logs.
            return processResult;
        }

        /// <summary>
        /// This function detects if the schema is out of date without performing the update, or even starting
        /// up the progress reporting mechanism.
        /// </summary>
        /// <returns>True when the schema is out of date or its version cannot be determined; otherwise false.</returns>
        public bool SchemaIsOutOfDate()
        {
            // Defaults to out of date. An empty or invalid connection string, a missing
            // __DatabaseVersion table, a missing 'Database' row or any other exception leaves this
            // true.
            bool result = true;
            try
            {
                // Opens its own short-lived connection, disposed by the using block, independent
                // of the connection used during an update. The progress feedback is not touched,
                // so it can be called before or outside UpdateDatabaseSchema.
                using (SqlConnection connector = new SqlConnection(ConnectionString))
                {
                    connector.Open();
                    // Reads only the whole-database row. The per-table rows in the same table are
                    // read separately by GetTableVersions.
                    SqlCommand command = new SqlCommand("SELECT [version_id] FROM [__DatabaseVersion] Where [item] = 'Database'", connector);
                    SqlDataReader reader = command.ExecuteReader();
                    // Only the first row is considered. GetString throws on a NULL value, and the
                    // empty catch turns that into the default answer of true.
                    if (reader.Read())
                        result = reader.GetString(0) != DatabaseVersionId;
                }
            }
            catch
            {
            }
            // True for every case except a readable row whose value equals DatabaseVersionId
            // exactly.
            return result;
        }
        
        /// <summary>
        /// This function determines the date and time on which the database was last updated.
        /// </summary>
        /// <returns>The date/time of the database update if known; otherwise null.</returns>
        public DateTime? LastSchemaUpdate()
        {
            // Null means unknown: no row, an unreadable value, or any connection or query failure.
            DateTime? result = null;
            try
            {
                // Uses a separate, disposed connection, just like SchemaIsOutOfDate, so it does
                // not depend on any update being in progress.
                using (SqlConnection connector = new SqlConnection(ConnectionString))
                {
                    connector.Open();
                    SqlCommand command = new SqlCommand("SELECT [update_time] FROM [__DatabaseVersion] Where [item] = 'Database'", connector);
                    SqlDataReader reader = command.ExecuteReader();
                    // GetDateTime throws on NULL or non-datetime values, and the empty catch keeps
                    // the result null in that case.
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
        /// <param name="allTables">An empty dictionary to be populated with the data</param>
        /// <param name="command">The SQL command object</param>
        /// <returns>True when successful; otherwise false.</returns>
        private bool GetTableVersions(SortedDictionary<string, string> allTables, SqlCommand command, UpdateSchemaResult result)
        {
            // Stays false unless the table list is read completely. The caller treats false as a
            // reason to stop the whole update.
            bool executed = false;
            try
            {
                // Obtain a list of all user tables
                command.CommandText = "SELECT [name] FROM sys.objects WHERE [type] = 'U' ORDER BY [name]";
                // sys.objects with type 'U' lists the user tables in every schema of the database,
                // ordered by name and without schema names.
                SqlDataReader tableReader = command.ExecuteReader();
                if (tableReader.HasRows)
                {
                    while (tableReader.Read())
                    {
                        string tableName = tableReader.GetString(0);
                        // Two tables with the same name in different schemas produce repeated
                        // names. The check keeps one entry, since Add would throw for a duplicate
                        // key; each entry starts with an empty version.
                        if (!allTables.ContainsKey(tableName))
                            allTables.Add(tableName, string.Empty);
                    }
                }
                // The reader must be closed before the same command runs another query, because a
                // connection without multiple active result sets allows only one open reader.
                tableReader.Close();
                executed = true;
            }
            catch (Exception ex)
            {
                // Marks the whole run Failed. The exception text goes to the detailed log only,
                // while ReportFailure's own message also reaches the summary log.
                ReportFailure("Unable to obtain database table information", result);
                result.AddToLog(ex.Message, true);
            }

            try
            {
                // Attempt to obtain the version data
                if (executed && allTables.ContainsKey("__DatabaseVersion"))
                {
                    // Runs only when the table list was read and a __DatabaseVersion table exists.
                    // A new database without that table leaves every version empty.
                    command.CommandText = "SELECT [item], [version_id] FROM [__DatabaseVersion]";
                    SqlDataReader versionReader = command.ExecuteReader();
                    if (versionReader.HasRows)
                    {
                        while (versionReader.Read())
                        {
                            string tableName = versionReader.GetString(0);
                            string tableVersion = versionReader.GetString(1);
                            // Rows whose item names no current table, such as the 'Database' row
                            // read by SchemaIsOutOfDate, are ignored, so only existing tables
                            // receive a version.
                            if (allTables.ContainsKey(tableName))
                                allTables[tableName] = tableVersion;
                        }
                    }
                    versionReader.Close();
                }
            }
            catch 
            {
                // A failure here is reported as progress, not as a failure: the status stays
                // Success and the method still returns true. Tables keep empty versions, so
                // UpdateTable treats each existing table as out of date and runs its update
                // script, plus its index script on full runs. The current sub-bar position is
                // reused.
                ReportMinorProgress("Unable to obtain data schema version", Feedback.Bar2Current, result);
            }

            // True means the table names were read, whether or not the versions could be.
            return executed;
        }

        /// <summary>
        /// This function updates the structure of all tables. It is invoked once for each schema control 
        /// file discovered in the update repository. It also includes facilities for automatically seeding
        /// data in tables that have been created by the schema control file. 
        /// </summary>
        /// <param name="command">The SQL command object</param>
        /// <param name="scriptReplacements">List of search / replace actions to apply to the script prior to running it</param>
        /// <param name="allTableVersions">The list of all current tables and their version</param>
        /// <returns>True when the schema has updated successfully; otherwise false.</returns>
        private bool UpdateAllTables(SqlCommand command, bool partialUpdate, bool forceUpdates, KeyValuePair<string, string>[] scriptReplacements, SortedDictionary<string, string> allTableVersions, UpdateSchemaResult result)
        {
            // The && chain runs the 48 tables in a fixed alphabetical order with script numbers 0
            // to 47. It stops at the first table that returns false, leaving later tables
            // untouched. The same version dictionary and replacements go to every call, and the
            // version strings passed in are compared as exact text with the recorded ones.
            bool executed = true;
            // Note: the database version is not updated via this mechanism, because any update could
            // theoretically be the last one to run.

            // Update the addaort table
            executed = executed && UpdateTable("addaort", 0, "DDkgSa4lKWvF1wftrB0aOppvwbQ", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.addaort_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.addaort_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.addaort_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.addaort_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the addefld table
            executed = executed && UpdateTable("addefld", 1, "07ETAQnLbrIvaT7IKB2Xv54fRKc", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.addefld_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.addefld_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.addefld_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.addefld_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the addegrp table
            executed = executed && UpdateTable("addegrp", 2, "9xTs5nNEdfHZVeaaqEPdd3w+eBE", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.addegrp_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.addegrp_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.addegrp_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.addegrp_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the adderpt table
            executed = executed && UpdateTable("adderpt", 3, "3ZLVKy3CvcVG8nxAGD8dLlV5880", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.adderpt_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.adderpt_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.adderpt_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.adderpt_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the addrplay table
            executed = executed && UpdateTable("addrplay", 4, "r8rOAjVF+JdnNG5TrqM05Z4i4ZU", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.addrplay_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.addrplay_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.addrplay_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.addrplay_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the addservice table
            executed = executed && UpdateTable("addservice", 5, "LfkqDL1XtKlWMO0RHohmagPhZ+0", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.addservice_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.addservice_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.addservice_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.addservice_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the addslook table
            executed = executed && UpdateTable("addslook", 6, "OyABwWIbA0L3YlhEEAUyrPZ5r68", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.addslook_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.addslook_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.addslook_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.addslook_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the bacsbank table
            executed = executed && UpdateTable("bacsbank", 7, "l/FIlfkuWlvMIPltjmd2XuPhYLY", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.bacsbank_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.bacsbank_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.bacsbank_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.bacsbank_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the bacsformat table
            executed = executed && UpdateTable("bacsformat", 8, "AZ3OC7voky7UIqgnJPlO+JY9IDw", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.bacsformat_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.bacsformat_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.bacsformat_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.bacsformat_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the bacsstyle table
            executed = executed && UpdateTable("bacsstyle", 9, "1ik5jhepdRU/HT8gTMPZt53H/m8", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.bacsstyle_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.bacsstyle_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.bacsstyle_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.bacsstyle_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the frwcntry table
            executed = executed && UpdateTable("frwcntry", 10, "ZRMvKSyH8OYVCF5AtLlkd8IfqnE", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwcntry_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwcntry_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwcntry_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwcntry_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the frwmisc table
            executed = executed && UpdateTable("frwmisc", 11, "QEnVqBMaVL+7htYEKFQKNMLioZM", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwmisc_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwmisc_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwmisc_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwmisc_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the frwniage table
            executed = executed && UpdateTable("frwniage", 12, "Q6OGhoeXj7dh2IzWkPn0AqCi/Dg", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwniage_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwniage_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwniage_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwniage_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the frwnitb table
            executed = executed && UpdateTable("frwnitb", 13, "S7Hgb7N8W4T5o9+RG6z6yawnx9k", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwnitb_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwnitb_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwnitb_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwnitb_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the frwnml table
            executed = executed && UpdateTable("frwnml", 14, "+xcZGDj5h5dmwjkrzb4KPvhgq4c", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwnml_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwnml_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwnml_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwnml_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the frwnrol table
            executed = executed && UpdateTable("frwnrol", 15, "WIX8YLHf7qBwWgK3yDrwLYTcbos", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwnrol_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwnrol_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwnrol_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwnrol_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the frwpaye table
            executed = executed && UpdateTable("frwpaye", 16, "ro20Z7mwhDxEaG+HsRFKPHXkSdc", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwpaye_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwpaye_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwpaye_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwpaye_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the frwpayec table
            executed = executed && UpdateTable("frwpayec", 17, "tPu84GF5rGanZaOjmfn3S6YyelY", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwpayec_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwpayec_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwpayec_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwpayec_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the frwpayes table
            executed = executed && UpdateTable("frwpayes", 18, "I1k2eGp2RWlOcEM7jlPftee0Fg0", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwpayes_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwpayes_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwpayes_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwpayes_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the frwspage table
            executed = executed && UpdateTable("frwspage", 19, "HA2Yb70t+efOOukdLRv0/JaJwMM", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwspage_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwspage_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwspage_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwspage_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the frwssmp table
            executed = executed && UpdateTable("frwssmp", 20, "lBaHkI3fDl/jfR+1kcnHdUkDRCA", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwssmp_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwssmp_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwssmp_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwssmp_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the frwsspt table
            executed = executed && UpdateTable("frwsspt", 21, "u9jJnOcyEDZMW6kgck5XHeGENhs", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwsspt_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwsspt_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwsspt_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.frwsspt_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the histfields table
            executed = executed && UpdateTable("histfields", 22, "MCUk8vINAdSOgVQgZ1sOGhqY2gk", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.histfields_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.histfields_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.histfields_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.histfields_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the lastver table
            executed = executed && UpdateTable("lastver", 23, "oXTRPuwIXOEIe4fg7XZj5KdYAwg", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.lastver_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.lastver_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.lastver_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.lastver_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the nextid table
            executed = executed && UpdateTable("nextid", 24, "QkkjfjtbO0kJJymskgvjziF1wLI", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.nextid_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.nextid_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.nextid_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.nextid_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the search table
            executed = executed && UpdateTable("search", 25, "L8kfscYo9m9az+QjvzjUKPTitE8", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.search_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.search_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.search_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.search_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the seqaort table
            executed = executed && UpdateTable("seqaort", 26, "U/fdjvruGWsVe8D8O2M/4jQento", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqaort_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqaort_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqaort_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqaort_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the seqco table
            executed = executed && UpdateTable("seqco", 27, "lDioAh+vH7ECeh2S1NQ5iPIlOZg", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqco_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqco_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqco_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqco_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the seqefld table
            executed = executed && UpdateTable("seqefld", 28, "jTZ7YyotLuO+3e6kXYSg/hVzyhI", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqefld_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqefld_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqefld_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqefld_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the seqegrp table
            executed = executed && UpdateTable("seqegrp", 29, "zt0+Oym5YkV/Yg/XmH5UQ1tt6r8", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqegrp_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqegrp_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqegrp_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqegrp_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the seqerpt table
            executed = executed && UpdateTable("seqerpt", 30, "ECiRYrOQws/oBi3Qsl0dYamE5ec", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqerpt_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqerpt_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqerpt_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqerpt_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the seqerr table
            executed = executed && UpdateTable("seqerr", 31, "51JWXQxKl6fn/AUE79reQySnHE0", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqerr_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqerr_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqerr_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqerr_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the seqfaves table
            executed = executed && UpdateTable("seqfaves", 32, "72moDx1oIq8K4RUZo8x8qXVVxvc", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqfaves_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqfaves_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqfaves_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqfaves_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the seqforms table
            executed = executed && UpdateTable("seqforms", 33, "BvRqs3XhGeWCkGAqrf/Me4jsD4U", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqforms_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqforms_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqforms_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqforms_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the seqgrp table
            executed = executed && UpdateTable("seqgrp", 34, "JkCClOW92mb+SF+8aM1Q9kZf0jE", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqgrp_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqgrp_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqgrp_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqgrp_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the seqlock table
            executed = executed && UpdateTable("seqlock", 35, "p6ey4MFIEnEwdqLX7WL2zFxJxq4", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqlock_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqlock_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqlock_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqlock_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the seqmsgdist table
            executed = executed && UpdateTable("seqmsgdist", 36, "NlJVJZyalR5y7KvKhELbv4Rija8", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqmsgdist_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqmsgdist_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqmsgdist_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqmsgdist_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the seqnavgrps table
            executed = executed && UpdateTable("seqnavgrps", 37, "e911+I+VVbZu4Eh4rP/X7g0d7u8", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqnavgrps_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqnavgrps_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqnavgrps_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqnavgrps_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the seqnotif table
            executed = executed && UpdateTable("seqnotif", 38, "p1suUEhooWXs7FsdHrcE/mUCySc", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqnotif_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqnotif_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqnotif_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqnotif_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the seqpeopl table
            executed = executed && UpdateTable("seqpeopl", 39, "y49VGlFKeLeae9QmqAFiY1U2SgE", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqpeopl_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqpeopl_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqpeopl_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqpeopl_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the seqpwxns table
            executed = executed && UpdateTable("seqpwxns", 40, "pM8ts8/PNl1NIVQVDLilmDK1ARY", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqpwxns_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqpwxns_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqpwxns_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqpwxns_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the seqrepm table
            executed = executed && UpdateTable("seqrepm", 41, "gIY5Y94qlccCE9qdwBLDbUsUhos", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqrepm_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqrepm_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqrepm_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqrepm_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the seqrplay table
            executed = executed && UpdateTable("seqrplay", 42, "aPqdmdEvIu9fZJsK3O8VISYgtdE", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqrplay_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqrplay_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqrplay_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqrplay_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the seqservice table
            executed = executed && UpdateTable("seqservice", 43, "DL/Hcs8vqd6qi+M9oX1AkmGkV6U", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqservice_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqservice_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqservice_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqservice_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the seqsys table
            executed = executed && UpdateTable("seqsys", 44, "ZTgl3MnCxJEDahZH2fk+qMqla0g", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqsys_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqsys_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqsys_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.seqsys_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the sequrmap table
            executed = executed && UpdateTable("sequrmap", 45, "c8yvB/5gge/yoKrO49jhNnFGRbE", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.sequrmap_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.sequrmap_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.sequrmap_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.sequrmap_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the sequser table
            executed = executed && UpdateTable("sequser", 46, "/9vDMz5EpoB50EGp2RcV4yzggwU", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.sequser_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.sequser_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.sequser_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.sequser_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // Update the sequsrgrp table
            executed = executed && UpdateTable("sequsrgrp", 47, "hp00xk3HNjQMGbRuKivZAZWIMi4", partialUpdate, forceUpdates, 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.sequsrgrp_System_CreateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.sequsrgrp_System_UpdateSchema.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.sequsrgrp_System_UpdateIndexes.sql", 
                                               "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SchemaUpdates.sequsrgrp_System_UpdatePermissions.sql",
                                               command, scriptReplacements, allTableVersions, result);
            // True only when every table returned true.
            return executed;
        }

        /// <summary>
        /// This function updates an individual table.
        /// </summary>
        /// <param name="tableName">The name of the table</param>
        /// <param name="scriptNumber">The number of this table in the update process</param>
        /// <param name="tableVersion">The version ID of the schema controller</param>
        /// <param name="createScript">The name of the create script to use when the table is new</param>
        /// <param name="updateScript">The name of the update script to use when the table is being upgraded</param>
        /// <param name="indexScript">The name of the index script to run </param>
        /// <param name="permissionsScript">The name of the permissions script to run </param>
        /// <param name="command">The SQL command object</param>
        /// <param name="scriptReplacements">List of search / replace actions to apply to the script prior to running it</param>
        /// <param name="allTableVersions">The list of all current tables and their version</param>
        /// <param name="result">The result object</param>
        /// <returns>True when successful; otherwise false.</returns>
        private bool UpdateTable(string tableName, int scriptNumber, string tableVersion, bool partialUpdate, bool forceUpdates, string createScript, string updateScript, string indexScript, string permissionsScript, SqlCommand command, KeyValuePair<string, string>[] scriptReplacements, SortedDictionary<string, string> allTableVersions, UpdateSchemaResult result)
        {
            // Combines each script result with &&, so a failing structure or index script also
            // prevents the permissions script from running.
            bool executed = true;

            // A table missing from the list is built with the create script only; no separate
            // index script runs for it, while the permissions script below still runs.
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
                    // A recorded version equal to the expected version plus '(P)' skips the update
                    // script unless forced. Example: expected 'v1', recorded 'v1(P)', full update.
                    // The outer test passes because 'v1(P)' differs from 'v1', the update script
                    // is skipped, and the index script below runs.
                    if (allTableVersions[tableName] != tableVersion + "(P)" || forceUpdates)
                        executed = executed && RunSqlScript(command, tableName, scriptNumber, updateScript, result, true, scriptReplacements, true, 1800);
                    // Index scripts are left out of every partial update. Example: recorded 'v0',
                    // expected 'v1', partial run: only the update script runs here, and then the
                    // permissions script.
                    if (!partialUpdate)
                        executed = executed && RunSqlScript(command, tableName, scriptNumber, indexScript, result, true, scriptReplacements, true, 1800);

                    // With recorded 'v1(P)' during another unforced partial run, neither script
                    // above runs, so this report still moves the sub-bar to the table's number.
                    if (partialUpdate && allTableVersions[tableName] == tableVersion + "(P)" && !forceUpdates)
                        executed = executed && ReportMinorProgress(tableName, scriptNumber, result);
                }
                else
                {
                    // Table data is the correct version already
                    executed = executed && ReportMinorProgress(tableName, scriptNumber, result);
                }
            }
            // Permissions are applied to every table on every call, whichever branch was taken,
            // provided the earlier steps succeeded.
            executed = executed && RunSqlScript(command, tableName, scriptNumber, permissionsScript, result, true, scriptReplacements, true, 1800);
            // False stops UpdateAllTables at this table.
            return executed;
        }

        /// <summary>
        /// This function configures the database so that only the latest user roles are available.
        /// </summary>
        /// <param name="command">The SQL command object</param>
        /// <param name="previewOnly">True to only report progress without running scripts.</param>
        /// <returns>True when successful; otherwise false.</returns>
        private bool UpdateUserRoles(SqlCommand command, bool previewOnly, UpdateSchemaResult result)
        {
            // Preview and real runs both advance the sub-bar at position 0.
            bool executed = true;
            // In preview no role script runs at all; only its progress line is reported and
            // logged.
            if (previewOnly)
                executed = executed && ReportMinorProgress("UpdateUserRoles", 0, result);
            else
                executed = executed && RunSqlScript(command, "UpdateUserRoles", 0, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Security.UpdateUserRoles.sql", result, false, null, true, 300);
            // The real run uses a single batch, a 300 second timeout and no replacements, and its
            // output is not logged.
            return executed;
        }

        /// <summary>
        /// This function seeds the data required by some tables.
        /// </summary>
        /// <param name="command">The SQL command object</param>
        /// <param name="previewOnly">True to only report progress without running scripts.</param>
        /// <returns>True when successful; otherwise false.</returns>
        private bool SeedAllTables(SqlCommand command, bool previewOnly, UpdateSchemaResult result)
        {
            // Each seeding script runs as one batch with a 300 second timeout, without
            // replacements and without logging its output. Preview mode only reports the names.
            bool executed = true;
            // Script numbers follow the seeding list, not the table list, so a table can have
            // different numbers in stages 4 and 7. For example, search is 25 in UpdateAllTables
            // but 23 here.
            if (previewOnly)
                executed = executed && ReportMinorProgress("addaort", 0, result);
            else
                executed = executed && RunSqlScript(command, "addaort", 0, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.addaort_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("addefld", 1, result);
            else
                executed = executed && RunSqlScript(command, "addefld", 1, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.addefld_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("addegrp", 2, result);
            else
                executed = executed && RunSqlScript(command, "addegrp", 2, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.addegrp_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("adderpt", 3, result);
            else
                executed = executed && RunSqlScript(command, "adderpt", 3, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.adderpt_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("addrplay", 4, result);
            else
                executed = executed && RunSqlScript(command, "addrplay", 4, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.addrplay_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("addservice", 5, result);
            else
                executed = executed && RunSqlScript(command, "addservice", 5, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.addservice_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("addslook", 6, result);
            else
                executed = executed && RunSqlScript(command, "addslook", 6, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.addslook_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("bacsbank", 7, result);
            else
                executed = executed && RunSqlScript(command, "bacsbank", 7, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.bacsbank_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("bacsformat", 8, result);
            else
                executed = executed && RunSqlScript(command, "bacsformat", 8, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.bacsformat_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("bacsstyle", 9, result);
            else
                executed = executed && RunSqlScript(command, "bacsstyle", 9, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.bacsstyle_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("frwcntry", 10, result);
            else
                executed = executed && RunSqlScript(command, "frwcntry", 10, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.frwcntry_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("frwmisc", 11, result);
            else
                executed = executed && RunSqlScript(command, "frwmisc", 11, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.frwmisc_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("frwniage", 12, result);
            else
                executed = executed && RunSqlScript(command, "frwniage", 12, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.frwniage_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("frwnitb", 13, result);
            else
                executed = executed && RunSqlScript(command, "frwnitb", 13, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.frwnitb_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("frwnml", 14, result);
            else
                executed = executed && RunSqlScript(command, "frwnml", 14, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.frwnml_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("frwnrol", 15, result);
            else
                executed = executed && RunSqlScript(command, "frwnrol", 15, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.frwnrol_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("frwpaye", 16, result);
            else
                executed = executed && RunSqlScript(command, "frwpaye", 16, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.frwpaye_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("frwpayec", 17, result);
            else
                executed = executed && RunSqlScript(command, "frwpayec", 17, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.frwpayec_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("frwpayes", 18, result);
            else
                executed = executed && RunSqlScript(command, "frwpayes", 18, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.frwpayes_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("frwspage", 19, result);
            else
                executed = executed && RunSqlScript(command, "frwspage", 19, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.frwspage_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("frwssmp", 20, result);
            else
                executed = executed && RunSqlScript(command, "frwssmp", 20, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.frwssmp_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("frwsspt", 21, result);
            else
                executed = executed && RunSqlScript(command, "frwsspt", 21, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.frwsspt_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("histfields", 22, result);
            else
                executed = executed && RunSqlScript(command, "histfields", 22, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.histfields_System_Seeding.sql", result, false, null, true, 300);
            // The numbers continue from histfields at 22, because lastver and nextid have no
            // seeding script.
            if (previewOnly)
                executed = executed && ReportMinorProgress("search", 23, result);
            else
                executed = executed && RunSqlScript(command, "search", 23, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.search_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("seqaort", 24, result);
            else
                executed = executed && RunSqlScript(command, "seqaort", 24, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.seqaort_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("seqco", 25, result);
            else
                executed = executed && RunSqlScript(command, "seqco", 25, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.seqco_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("seqefld", 26, result);
            else
                executed = executed && RunSqlScript(command, "seqefld", 26, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.seqefld_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("seqegrp", 27, result);
            else
                executed = executed && RunSqlScript(command, "seqegrp", 27, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.seqegrp_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("seqerpt", 28, result);
            else
                executed = executed && RunSqlScript(command, "seqerpt", 28, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.seqerpt_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("seqerr", 29, result);
            else
                executed = executed && RunSqlScript(command, "seqerr", 29, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.seqerr_System_Seeding.sql", result, false, null, true, 300);
            // seqfaves has no seeding script, so seqforms follows seqerr directly at 30.
            if (previewOnly)
                executed = executed && ReportMinorProgress("seqforms", 30, result);
            else
                executed = executed && RunSqlScript(command, "seqforms", 30, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.seqforms_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("seqgrp", 31, result);
            else
                executed = executed && RunSqlScript(command, "seqgrp", 31, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.seqgrp_System_Seeding.sql", result, false, null, true, 300);
            // seqlock keeps number 32 here, against 35 in the table stage.
            if (previewOnly)
                executed = executed && ReportMinorProgress("seqlock", 32, result);
            else
                executed = executed && RunSqlScript(command, "seqlock", 32, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.seqlock_System_Seeding.sql", result, false, null, true, 300);
            // seqmsgdist has no seeding script, so seqnavgrps follows seqlock directly.
            if (previewOnly)
                executed = executed && ReportMinorProgress("seqnavgrps", 33, result);
            else
                executed = executed && RunSqlScript(command, "seqnavgrps", 33, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.seqnavgrps_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("seqnotif", 34, result);
            else
                executed = executed && RunSqlScript(command, "seqnotif", 34, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.seqnotif_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("seqpeopl", 35, result);
            else
                executed = executed && RunSqlScript(command, "seqpeopl", 35, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.seqpeopl_System_Seeding.sql", result, false, null, true, 300);
            // seqpwxns has no seeding script, so seqrepm follows seqpeopl directly.
            if (previewOnly)
                executed = executed && ReportMinorProgress("seqrepm", 36, result);
            else
                executed = executed && RunSqlScript(command, "seqrepm", 36, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.seqrepm_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("seqrplay", 37, result);
            else
                executed = executed && RunSqlScript(command, "seqrplay", 37, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.seqrplay_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("seqservice", 38, result);
            else
                executed = executed && RunSqlScript(command, "seqservice", 38, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.seqservice_System_Seeding.sql", result, false, null, true, 300);
            if (previewOnly)
                executed = executed && ReportMinorProgress("seqsys", 39, result);
            else
                executed = executed && RunSqlScript(command, "seqsys", 39, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.seqsys_System_Seeding.sql", result, false, null, true, 300);
            // sequrmap has no seeding script, so sequser follows seqsys directly.
            if (previewOnly)
                executed = executed && ReportMinorProgress("sequser", 40, result);
            else
                executed = executed && RunSqlScript(command, "sequser", 40, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.sequser_System_Seeding.sql", result, false, null, true, 300);
            // The last seeding script is number 41; the caller's closing report at 42 fills the
            // sub-bar.
            if (previewOnly)
                executed = executed && ReportMinorProgress("sequsrgrp", 41, result);
            else
                executed = executed && RunSqlScript(command, "sequsrgrp", 41, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Seeding.sequsrgrp_System_Seeding.sql", result, false, null, true, 300);
            // Stops at the first script that fails or at a cancellation, because every later step
            // short-circuits on false.
            return executed;
        }

        /// <summary>
        /// Runs the demonstration data step and then the file step. The file step is skipped when
        /// the data step returns false, and the command and preview flag are passed through to
        /// both.
        /// </summary>
        private bool SeedDemodata(SqlCommand command, bool previewOnly, UpdateSchemaResult result)
        {
            // Starts true so the first step of the chain is evaluated.
            bool executed = true;
            // Seed the Demodata specific records to data tables
            executed = executed && SeedDemodataData(command, previewOnly, result);
            // Seed files such as Logos
            executed = executed && SeedDemodataFiles(command, previewOnly, result);

            // False when the data step reported a cancellation or failure.
            return executed;
        }

        /// <summary>
        /// Reports the demonstration stage as stage 8 of an overall bar that StartFeedback sized at
        /// 11 for demonstration runs. Its sub-bar maximum is 0, so the completion report at 0
        /// already fills it.
        /// </summary>
        private bool SeedDemodataData(SqlCommand command, bool previewOnly, UpdateSchemaResult result) 
        {
            bool executed = true;
            // The assignment replaces the initial true, so a cancelled or failed status skips the
            // completion report.
            executed = ReportMajorProgress("Seeding demodata", 8, 0, result);

            // Logged as 'Completed' under the upper-case stage heading in both logs.
            executed = executed && ReportMinorProgress("Completed", 0, result);

            // Returned to SeedDemodata, which decides from it whether the file step runs.
            return executed;
        }

        /// <summary>
        /// Returns true, so SeedDemodata's chain completes whenever the data step succeeded.
        /// </summary>
        private bool SeedDemodataFiles(SqlCommand command, bool previewOnly, UpdateSchemaResult result)
        {
            bool executed = true;

            return executed;
        }

        /// <summary>
        /// This function updates the SQL Server Script Objects.
        /// </summary>
        /// <param name="command">The SQL command object</param>
        /// <param name="previewOnly">True to only report progress without running scripts.</param>
        /// <returns>True when successful; otherwise false.</returns>
        private bool UpdateAllSqlScripts(SqlCommand command, bool previewOnly, UpdateSchemaResult result)
        {
            // These 34 scripts run as separate GO batches with a 30 minute timeout per batch,
            // without replacements or output logging. Preview mode only reports each name.
            bool executed = true;
            // The display name doubles as the progress text, and the number positions the sub-bar,
            // which the caller sized at 34.
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgfnAllTrim_System.sql", 0, result);
            else
                executed = executed && RunSqlScript(command, "pgfnAllTrim_System.sql", 0, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgfnAllTrim_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgfnEmpty_System.sql", 1, result);
            else
                executed = executed && RunSqlScript(command, "pgfnEmpty_System.sql", 1, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgfnEmpty_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgfnFormatQty_System.sql", 2, result);
            else
                executed = executed && RunSqlScript(command, "pgfnFormatQty_System.sql", 2, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgfnFormatQty_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgfnFormatVal_System.sql", 3, result);
            else
                executed = executed && RunSqlScript(command, "pgfnFormatVal_System.sql", 3, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgfnFormatVal_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgfnGetItemFromString_System.sql", 4, result);
            else
                executed = executed && RunSqlScript(command, "pgfnGetItemFromString_System.sql", 4, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgfnGetItemFromString_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgfnGetKeyword_System.sql", 5, result);
            else
                executed = executed && RunSqlScript(command, "pgfnGetKeyword_System.sql", 5, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgfnGetKeyword_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgspCheckResource_System.sql", 6, result);
            else
                executed = executed && RunSqlScript(command, "pgspCheckResource_System.sql", 6, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgspCheckResource_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgspCreateAuditTrigger_System.sql", 7, result);
            else
                executed = executed && RunSqlScript(command, "pgspCreateAuditTrigger_System.sql", 7, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgspCreateAuditTrigger_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgspCreateInsertTrigger_System.sql", 8, result);
            else
                executed = executed && RunSqlScript(command, "pgspCreateInsertTrigger_System.sql", 8, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgspCreateInsertTrigger_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgspDropAuditTrigger_System.sql", 9, result);
            else
                executed = executed && RunSqlScript(command, "pgspDropAuditTrigger_System.sql", 9, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgspDropAuditTrigger_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgspGetContextInfo_System.sql", 10, result);
            else
                executed = executed && RunSqlScript(command, "pgspGetContextInfo_System.sql", 10, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgspGetContextInfo_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgspGetContextSlot_System.sql", 11, result);
            else
                executed = executed && RunSqlScript(command, "pgspGetContextSlot_System.sql", 11, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgspGetContextSlot_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgspGetResource_System.sql", 12, result);
            else
                executed = executed && RunSqlScript(command, "pgspGetResource_System.sql", 12, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgspGetResource_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgspJXTableIDGet_System.sql", 13, result);
            else
                executed = executed && RunSqlScript(command, "pgspJXTableIDGet_System.sql", 13, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgspJXTableIDGet_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgspLock_System.sql", 14, result);
            else
                executed = executed && RunSqlScript(command, "pgspLock_System.sql", 14, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgspLock_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgspLockAppLock_System.sql", 15, result);
            else
                executed = executed && RunSqlScript(command, "pgspLockAppLock_System.sql", 15, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgspLockAppLock_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgspLockRecord_System.sql", 16, result);
            else
                executed = executed && RunSqlScript(command, "pgspLockRecord_System.sql", 16, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgspLockRecord_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgspLockResource_System.sql", 17, result);
            else
                executed = executed && RunSqlScript(command, "pgspLockResource_System.sql", 17, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgspLockResource_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgspLockTable_System.sql", 18, result);
            else
                executed = executed && RunSqlScript(command, "pgspLockTable_System.sql", 18, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgspLockTable_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgspReIndex_System.sql", 19, result);
            else
                executed = executed && RunSqlScript(command, "pgspReIndex_System.sql", 19, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgspReIndex_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgspRelease_System.sql", 20, result);
            else
                executed = executed && RunSqlScript(command, "pgspRelease_System.sql", 20, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgspRelease_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgspReleaseResource_System.sql", 21, result);
            else
                executed = executed && RunSqlScript(command, "pgspReleaseResource_System.sql", 21, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgspReleaseResource_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgspSetContextInfo_System.sql", 22, result);
            else
                executed = executed && RunSqlScript(command, "pgspSetContextInfo_System.sql", 22, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgspSetContextInfo_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgspTableDefinition_System.sql", 23, result);
            else
                executed = executed && RunSqlScript(command, "pgspTableDefinition_System.sql", 23, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgspTableDefinition_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgspTableIDGet_System.sql", 24, result);
            else
                executed = executed && RunSqlScript(command, "pgspTableIDGet_System.sql", 24, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgspTableIDGet_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgspTableIDReset_System.sql", 25, result);
            else
                executed = executed && RunSqlScript(command, "pgspTableIDReset_System.sql", 25, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgspTableIDReset_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgspUnlock_System.sql", 26, result);
            else
                executed = executed && RunSqlScript(command, "pgspUnlock_System.sql", 26, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgspUnlock_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgspUnlockAppLock_System.sql", 27, result);
            else
                executed = executed && RunSqlScript(command, "pgspUnlockAppLock_System.sql", 27, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgspUnlockAppLock_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgspUnlockRecords_System.sql", 28, result);
            else
                executed = executed && RunSqlScript(command, "pgspUnlockRecords_System.sql", 28, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgspUnlockRecords_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgspUse_System.sql", 29, result);
            else
                executed = executed && RunSqlScript(command, "pgspUse_System.sql", 29, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgspUse_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgspUseExclusive_System.sql", 30, result);
            else
                executed = executed && RunSqlScript(command, "pgspUseExclusive_System.sql", 30, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgspUseExclusive_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgtrAutoUnblock_System.sql", 31, result);
            else
                executed = executed && RunSqlScript(command, "pgtrAutoUnblock_System.sql", 31, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgtrAutoUnblock_System.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("pgvwOperaTables_System.sql", 32, result);
            else
                executed = executed && RunSqlScript(command, "pgvwOperaTables_System.sql", 32, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.SqlScripts.pgvwOperaTables_System.sql", result, false, null, false, 1800);
            // The final entry comes from the Security resource folder rather than SqlScripts, and
            // it runs after every other script in this list.
            if (previewOnly)
                executed = executed && ReportMinorProgress("UpdateRoleFunctionPermissions.sql", 33, result);
            else
                executed = executed && RunSqlScript(command, "UpdateRoleFunctionPermissions.sql", 33, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Security.UpdateRoleFunctionPermissions.sql", result, false, null, false, 1800);
            // False stops at the first failing script; later scripts in the list are not run.
            return executed;
        }

        /// <summary>
        /// This function updates the SQL Server Views.
        /// </summary>
        /// <param name="command">The SQL command object</param>
        /// <param name="previewOnly">True to only report progress without running scripts.</param>
        /// <returns>True when successful; otherwise false.</returns>
        private bool UpdateAllSqlServerViews(SqlCommand command, bool previewOnly, UpdateSchemaResult result)
        {
            // Both view scripts run as separate GO batches with a 30 minute timeout and no
            // replacements. This stage follows the tables and the programmable objects.
            bool executed = true;
            // Display names here are descriptive labels rather than file names, and they appear as
            // such in the logs.
            if (previewOnly)
                executed = executed && ReportMinorProgress("XRL companies", 0, result);
            else
                executed = executed && RunSqlScript(command, "XRL companies", 0, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Views.xrlcompanies_System_CreateView.sql", result, false, null, false, 1800);
            if (previewOnly)
                executed = executed && ReportMinorProgress("XRL users", 1, result);
            else
                executed = executed && RunSqlScript(command, "XRL users", 1, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.System.Views.xrlusers_System_CreateView.sql", result, false, null, false, 1800);
            // Returned to stage 6 of UpdateDatabaseSchema, which stops the run on false.
            return executed;
        }

        /// <summary>
        /// This function obtains a list of changes to adjust the behaviour of various SQL scripts based
        /// on the settings. 
        /// </summary>
        /// <param name="previewOnly">When true sets the SQL script to "preview" changes only mode</param>
        /// <returns>The list of changes to apply to the SQL script prior to running it</returns>
        private KeyValuePair<string, string>[] GetSqlScriptReplacements(bool previewOnly, bool performPartialUpdate)
        {
            // Each entry is an exact, case-sensitive text replacement applied by RunSqlScript. It
            // matches only scripts that contain the literal left-hand text, spaces included.
            List<KeyValuePair<string, string>> replacements = new List<KeyValuePair<string, string>>();
            // Example: previewOnly true and performPartialUpdate false yields one pair, changing
            // 'SET @previewChangesOnly = 0' to '= 1'.
            if (previewOnly)
                replacements.Add(new KeyValuePair<string, string>("SET @previewChangesOnly = 0", "SET @previewChangesOnly = 1"));
            // The partial-update pair targets @partialUpdate, which is a different text from the
            // @isPartialUpdate line that the closing version script replaces.
            if (performPartialUpdate)
                replacements.Add(new KeyValuePair<string, string>("SET @partialUpdate = 0", "SET @partialUpdate = 1"));
            // With both flags set, the array holds two pairs, applied in this order; with neither,
            // it is empty.
            return replacements.ToArray();
        }

        #endregion

        #region Assembly Reference

        /// <summary>
        /// This function causes a stored procedure, trigger or function to be recreated
        /// by running a SQL script stored as a resource in this assembly.
        /// </summary>
        /// <param name="command">The SQL command object</param>
        /// <param name="scriptDisplayName">The name of this SQL script file</param>
        /// <param name="scriptNumber">The number associated with this script</param>
        /// <param name="filePath">The path to the SQL script file</param>
        /// <param name="result">The object used to capture results reports</param>
        /// <param name="logResults">True when the messages returned from running this script are to be captured</param>
        /// <param name="sqlReplacements">List of search / replace actions to apply to the script prior to running it</param>
        /// <param name="forceSingleBatch">True to run the script as a single batch</param>
        /// <param name="timeout">The command timeout in seconds</param>
        /// <returns>True for success; otherwise false.</returns>
        private bool RunSqlScript(SqlCommand command, string scriptDisplayName, int scriptNumber, string filePath, UpdateSchemaResult result, bool logResults, KeyValuePair<string, string>[] sqlReplacements, bool forceSingleBatch = false, int timeout = 1800)
        {
            // Starts false, and its first real value is the progress report's answer, before any
            // script work.
            bool executed = false;
            // Every step below shares one catch, which converts any error into a logged failure
            // for this script.
            try
            { 
                // Update the progress to tell the world what we are updating
                executed = ReportMinorProgress(scriptDisplayName, scriptNumber, result);
                // A false result from the progress report means the run was cancelled or has
                // already failed, so no resource is read and no SQL is sent.
                if (executed)
                {
                    // Stays empty if the resource is not found.
                    string scriptContent = string.Empty;
                    // Filled by one of the two branches below with the text pieces to execute in
                    // order.
                    List<string> batches = new List<string>();

                    // Locate the SQL script resource
                    var assembly = Assembly.GetExecutingAssembly();
                    // Looks up the resource by its full manifest name in the executing assembly,
                    // the one containing this code. The lookup is case-sensitive and returns null
                    // for an unknown name.
                    Stream scriptStream = assembly.GetManifestResourceStream(filePath);
                    // A missing resource skips the read, leaving the script text empty.
                    if (scriptStream != null)
                    {
                        // Read the content of the script
                        StreamReader reader = new StreamReader(scriptStream);
                        // StreamReader detects a byte order mark and otherwise reads UTF-8. The
                        // replacements that follow are applied to this whole text in array order,
                        // each replacing every occurrence of its key.
                        scriptContent = reader.ReadToEnd();
                    }

                    // Apply any changes to the script prior to running it
                    if (sqlReplacements != null)
                        sqlReplacements.ToList().ForEach(s => scriptContent = scriptContent.Replace(s.Key, s.Value));


                    // Single-batch mode sends the whole text as one command, so any GO line in it
                    // is passed to the server unchanged, where GO is not a T-SQL statement.
                    if (forceSingleBatch)
                    {
                        // Force the script to run as a single batch
                        batches = new string[] { scriptContent }.ToList();
                    }
                    else
                    {
                        // Break the script up by its GO statements into more manageable chunks
                        batches = scriptContent.Split(new string[] { "\r\n" }, StringSplitOptions.None).ToList();
                        // Each line whose trimmed, upper-cased text is exactly GO becomes a
                        // marker, so 'go', ' GO ' and 'Go' all split, but 'GO 5' does not. Lines
                        // are found only between CRLF breaks. Example: lines 'CREATE A', 'GO',
                        // 'CREATE B' join into 'CREATE A\r\n<marker>\r\nCREATE B'.
                        scriptContent = string.Join("\r\n", batches.Select(c => c.Trim().ToUpper() == "GO" ? "\t~!£$%^&*()*GO*!~\t" : c));
                        // Splitting on the marker yields 'CREATE A\r\n' and '\r\nCREATE B'.
                        // RemoveEmptyEntries drops the empty piece after a trailing GO, and an
                        // empty script yields no batches at all.
                        batches = scriptContent.Split(new string[] { "\t~!£$%^&*()*GO*!~\t" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    }

                    // Process the SQL script in the respective batches
                    foreach (string cmdText in batches)
                    {
                        // Every batch reuses the shared command, overwriting the text left by the
                        // previous batch or query.
                        command.CommandText = cmdText;
                        // The timeout is in seconds per batch, not for the whole script: 1800
                        // allows each batch up to 30 minutes.
                        command.CommandTimeout = timeout;
                        // With logging on, each batch is executed for a scalar value whose text
                        // carries messages. Without logging, any rows returned are discarded.
                        if (logResults)
                        {
                            // Run the command and log the result messages
                            string sqlMessages = command.ExecuteScalar().ToString();
                            // ExecuteScalar returns the first column of the first row. Its text is
                            // split on '|', and each non-empty piece goes to the detailed log
                            // only, indented by two spaces. For example, 'added col1|dropped idx2'
                            // logs two lines.
                            sqlMessages.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries).ToList().ForEach(r => result.AddToLog("  " + r, true));
                        }
                        else
                        {
                            // Process the command without reading the result data
                            command.ExecuteNonQuery();
                        }
                    }
                    // Reached only after every batch has run without an exception.
                    executed = true;
                }
            }
            catch (Exception ex)
            {
                // The failure message combines the display name and the exception text, and
                // ReportFailure notifies subscribers immediately.
                ReportFailure("Updating " + scriptDisplayName + " failed. Reason: " + ex.Message, result);
                // Failed status makes every later ReportFeedback return false, so the remaining &&
                // steps of the caller stop at their next progress report.
                result.Status = UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.Failed;
            }

            // Callers combine this value with && to decide whether the following script runs.
            return executed;
        }

        /// <summary>
        /// This function converts a boolean value to the appropriate SQL Server
        /// bit value for use in scripting.
        /// </summary>
        /// <param name="value">The boolean to convert to a bit value</param>
        /// <returns>The bit value Is 1 when the value is true; otherwise it is 0.</returns>
        private string ToSqlBit(bool value)
        {
            // Example: true gives '1', which is used to build 'SET @isPartialUpdate = 1' for the
            // closing version script.
            return value ? "1" : "0";
        }


        #endregion

        #region Interal communication

        /// <summary>
        /// This function connects to the main progress message process.
        /// </summary>
        private void StartFeedback(bool isDemodataSeeded)
        {
            // Attaching the placeholder handler guarantees ProcessFeedback has at least one
            // subscriber when ReportFeedback invokes it.
            ProcessFeedback += new FeedbackDelegate(DatabaseSchemaManager_Progress);
            // Clears any cancellation left from a previous run on this instance, so a new run
            // starts able to proceed.
            CancelArgs.Cancel = false;
            // Nine overall stages, numbered 0 to 8, for a normal run.
            Feedback.Bar1Max = 9;
            if (isDemodataSeeded)
                Feedback.Bar1Max += 2;
        }

        /// <summary>
        /// This function disconnects from the main progress message process.
        /// </summary>
        /// <param name="result">An object instance containing any error or important system information</param>
        private void StopFeedback(UpdateSchemaResult result)
        {
            // Removing a new delegate built from the same instance and method detaches the handler
            // added in StartFeedback, since delegate equality compares target and method.
            ProcessFeedback -= new FeedbackDelegate(DatabaseSchemaManager_Progress);
            // Copies the accumulated lines into the result's log strings and empties the internal
            // lists.
            result.FinaliseLogs();
        }

        /// <summary>
        /// This function sets the current feedback state to represent a phase of the upgrade.
        /// </summary>
        /// <remarks>
        /// This function propogates the feedback immediately.
        /// </remarks>
        /// <param name="stageName">The name of the stage</param>
        /// <param name="stageNumber">The current overall stage number</param>
        /// <param name="totalSubStages">The total number of sub stages within this stage</param>
        /// <param name="result">An object instance containing any error or important system information</param>
        /// <returns>True when the process should continue; otherwise false.</returns>
        private bool ReportMajorProgress(string stageName, int stageNumber, int totalSubStages, UpdateSchemaResult result)
        {
            // Moves the overall bar to this stage and restarts the sub-bar at 0 with the new
            // maximum, clearing the previous sub-step text.
            Feedback.Bar1Current = stageNumber;
            Feedback.MessageText1 = stageName;
            Feedback.Bar2Current = 0;
            Feedback.MessageText2 = string.Empty;
            Feedback.Bar2Max = totalSubStages;
            Feedback.Ongoing = true;
            // Stage names go in upper case into both logs, where they head the minor progress
            // lines that follow.
            result.AddToLog(stageName.ToUpper(), false);
            // The caller continues only when this returns true.
            return ReportFeedback(result);
        }

        /// <summary>
        /// This function sets the current feedback state to represent a failed upgrade.
        /// </summary>
        /// <remarks>
        /// This function propogates the feedback immediately.
        /// </remarks>
        /// <param name="errorMessage">Any message to report</param>
        /// <param name="result">An object instance containing any error or important system information</param>
        /// <returns>True when the process should continue; otherwise false.</returns>
        private bool ReportFailure(string errorMessage, UpdateSchemaResult result)
        {
            // Sets Failed on both the feedback and the result. The return value is therefore
            // always false, because ReportFeedback returns true only while the status is Success.
            Feedback.Success = false;
            Feedback.Ongoing = false;
            Feedback.Failed = true;
            Feedback.MessageText2 = errorMessage;
            result.Status = UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.Failed;
            // The 'Process failed:' line goes into both the summary and the detailed log.
            result.AddToLog("Process failed: " + errorMessage, false);
            return ReportFeedback(result);
        }

        /// <summary>
        /// This function sets the current feedback state to represent a successful upgrade.
        /// </summary>
        /// <remarks>
        /// This function propogates the feedback immediately.
        /// </remarks>
        /// <param name="result">An object instance containing any error or important system information</param>
        /// <returns>True when the process should continue; otherwise false.</returns>
        private bool ReportProcessSuccess(UpdateSchemaResult result)
        {
            // Fills the overall bar and clears the sub-bar and both message texts, so listeners
            // see a finished state with only the Success flag set.
            Feedback.Bar1Current = Feedback.Bar1Max;
            Feedback.Ongoing = false;
            Feedback.Failed = false;
            Feedback.Success = true;
            Feedback.Bar1Current = Feedback.Bar1Max;
            Feedback.Bar2Current = 0;
            Feedback.Bar2Max = 0;
            Feedback.MessageText1 = string.Empty;
            Feedback.MessageText2 = string.Empty;
            // Returns true unless a subscriber sets Cancel during this final notification, in
            // which case the status becomes Cancelled.
            return ReportFeedback(result);
        }

        /// <summary>
        /// This function sets the current feedback state to represent a phase of the upgrade process.
        /// </summary>
        /// <remarks>
        /// This function propagates the feedback immediately.
        /// </remarks>
        /// <param name="progressMessage">The name of the current upgrade phase</param>
        /// <param name="progressNumber">The progress number of this phase</param>
        /// <param name="result">An object instance containing any error or important system information</param>
        /// <returns>True when the process should continue; otherwise false.</returns>
        private bool ReportMinorProgress(string progressMessage, int progressNumber, UpdateSchemaResult result)
        {
            // Changes only the sub-step text and position, leaving the overall stage and the
            // sub-bar maximum untouched.
            Feedback.MessageText2 = progressMessage;
            Feedback.Bar2Current = progressNumber;
            Feedback.Ongoing = true;
            // Every progress message, including each script's display name, is written to both
            // logs.
            result.AddToLog(progressMessage, false);
            return ReportFeedback(result);
        }

        /// <summary>
        /// This function propagates the current feedback setting and determines if the process
        /// has been cancelled or has reported an error.
        /// </summary>
        /// <param name="result">An object instance containing any error or important system information</param>
        /// <returns>True when the process should continue; otherwise false.</returns>
        private bool ReportFeedback(UpdateSchemaResult result)
        {
            // Invoked directly. StartFeedback's subscription keeps the event non-null for the
            // duration of UpdateDatabaseSchema.
            ProcessFeedback(Feedback, CancelArgs);
            // Cancel is honoured only while the status is still Success, so a recorded failure is
            // never overwritten by Cancelled.
            if (CancelArgs.Cancel && (result.Status == UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.Success))
            {
                // Cancelled is set only once; later calls find the status no longer Success and
                // skip this block, so the cancellation notice is sent a single time.
                result.Status = UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.Cancelled;
                Feedback.MessageText1 = "Process cancelled";
                Feedback.MessageText2 = "Process cancelled";
                Feedback.Failed = true;
                Feedback.Ongoing = false;
                Feedback.Success = false;
                result.AddToLog("Process cancelled", false);
                // Propogate the change to feedback status to the listening application
                ProcessFeedback(Feedback, CancelArgs);
            }
            // Any status other than Success, whether Failed from ReportFailure or RunSqlScript or
            // Cancelled from the block above, returns false. Every later step is then skipped.
            return (result.Status == UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.Success);
        }

        /// <summary>
        /// An empty handler, attached by StartFeedback so the event always has a subscriber during
        /// a run. External subscribers added to ProcessFeedback receive the same notifications
        /// alongside it.
        /// </summary>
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

            /// <summary>
            /// Collects every logged line, including script output and exception text, until
            /// FinaliseLogs joins them.
            /// </summary>
            private List<string> LocalDetailedLog { get; set; } = new List<string>();
            /// <summary>
            /// Collects only the lines not marked detail-only: stage names, progress messages, and
            /// failure and cancellation notices.
            /// </summary>
            private List<string> LocalSummaryLog { get; set; } = new List<string>();

            /// <summary>
            /// This function appends a string to the detailed log, for messages which should remain internal to this
            /// class instance
            /// </summary>
            /// <param name="text">The text to add to the internal log</param>
            /// <param name="detailLogOnly">When true only the detailed log will be altered</param>
            public void AddToLog(string text, bool detailLogOnly = false)
            {
                // Only add to the summary log if requested
                if (!detailLogOnly)
                {
                    // The summary and detailed logs keep the same relative order, because every
                    // summary line is also added to the detailed log immediately after.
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
                // Lines are joined with CRLF. For example, the summary entries 'INITIALISING
                // DATABASE' and 'Checking current version' become two lines.
                SummaryLog = string.Join("\r\n", LocalSummaryLog);
                DetailedLog = string.Join("\r\n", LocalDetailedLog);
                // Clearing empties the lists, so a second call would overwrite both log strings
                // with empty text.
                LocalDetailedLog.Clear();
                LocalSummaryLog.Clear();
            }

            #endregion
        }

        #endregion
    }
}
