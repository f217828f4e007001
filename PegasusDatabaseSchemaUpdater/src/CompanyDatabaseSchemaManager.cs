/*
 * Runs a staged schema update against a company SQL Server database and reports progress on a
 * shared result. UpdateDatabaseSchema is the entry point. It checks the stored version through
 * SchemaIsOutOfDate, opens one connection and shares a single SqlCommand across every stage. Each
 * stage runs only while the okToContinue flag stays true. GetTableVersions fills a sorted map of
 * user tables to their recorded version ids before the tables are updated. SchemaIsOutOfDate and
 * LastSchemaUpdate each open their own short-lived connection and read the 'Database' row of
 * __DatabaseVersion.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using System.IO.Compression;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseSchemaModels
{
    using CodeGeneratorInterfaces;

    [Export(typeof(ICompanyDatabaseSchemaManager))]
    public partial class CompanyDatabaseSchemaManager : ICompanyDatabaseSchemaManager, ICoreDatabaseSchemaManager
    {
        public event FeedbackDelegate ProcessFeedback;
        /// <summary>
        /// The SQL Server user connection string which will be used to execute the schema updater SQL scripts
        /// </summary>
        public string ConnectionString { get; set; }
        public string RepositoryFolder { get; set; }
        /// <summary>
        /// Falls back to the file path of the assembly holding this instance's runtime type when no
        /// location has been set, so assigning null or an empty string restores that fallback.
        /// </summary>
        public string AssemblyLocation 
        { 
            get
            {
                if( string.IsNullOrEmpty(_defaultAssemblyLocation) )
                    return Assembly.GetAssembly(GetType()).Location;
                else
                    return _defaultAssemblyLocation;
            }
            set
            {
                _defaultAssemblyLocation = value;
            }
        }

        /// <summary>
        /// previewOnly skips both runs of the version script and is passed on to the later stages.
        /// forceUpdates skips the version check. performPartialUpdate skips normal seeding and sets
        /// the partial flag in the final version script. demoDatabase forces initialisation, skips
        /// normal seeding and seeds demo data at the end.
        /// </summary>
        public UpdateDatabaseSchemaResult UpdateDatabaseSchema(bool previewOnly = false, bool forceUpdates = false, bool performPartialUpdate = false, bool demoDatabase = false)
        {
            bool okToContinue = true;

            StartFeedback(demoDatabase);

            UpdateSchemaResult result = new UpdateSchemaResult();
            result.Status = UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.OK;

            // This runs before the try block, so an exception from it is not caught by the handler
            // below and does not reach StopFeedback.
            var entitySchemaReplacements = GetSqlScriptReplacements(previewOnly, performPartialUpdate);

            try
            {
                SqlConnection connection = null;
                SqlCommand command = null;
                // Maps each user table name to its version id from __DatabaseVersion, or to an
                // empty string when no version row exists; it is sorted by name.
                SortedDictionary<string /* tableName */, string /* version id */> allTables = new SortedDictionary<string, string>();

                // This is assigned rather than combined with &&, so this first report alone
                // decides whether the run starts.
                okToContinue = ReportMajorProgress("Initialising database", 0, 2, result);

                okToContinue = okToContinue && ReportMinorProgress("Checking current version", 0, result);

                // forceUpdates short-circuits the check, so no version query is made when updates
                // are forced.
                bool schemaIsOutOfDate = forceUpdates || SchemaIsOutOfDate();
                // Demo databases enter this block even when the schema is current, so that command
                // is connected for SeedDemodata at the end. For an up-to-date non-demo database,
                // connection and command stay null.
                if (schemaIsOutOfDate || demoDatabase)
                {
                    if (okToContinue)
                    {
                        connection = new SqlConnection(this.ConnectionString);
                        command = new SqlCommand();

                        // An empty string clears okToContinue, so every later step joined with &&
                        // is skipped, including the table query.
                        if (string.IsNullOrEmpty(this.ConnectionString))
                        {
                            ReportFailure("Unable to update the database. Reason: Connection string has not been specified.", result);
                            okToContinue = false;
                        }
                        else
                        {
                            connection.Open();

                            command.Connection = connection;
                        }

                        okToContinue = okToContinue && GetTableVersions(allTables, command, result);

                        // The same script runs again at the end with its start and partial flags
                        // rewritten; here it runs with its text unchanged.
                        if (!previewOnly)
                            okToContinue = okToContinue && RunSqlScript(command,
                                "Initialising database",
                                1,
                                "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.SchemaUpdates.__DatabaseVersion_Company_Update.sql",
                                result,
                                false, null,
                                true,
                                300);
                        okToContinue = okToContinue && ReportMinorProgress("Completed", 2, result);
                    }
                }

                // The third argument of each ReportMajorProgress call matches the value given to
                // its closing Completed report, for example 374 for the table stage.
                if (schemaIsOutOfDate)
                {
                    if (okToContinue)
                    {
                        okToContinue = ReportMajorProgress("Updating user roles", 1, 1, result);

                        okToContinue = okToContinue && UpdateUserRoles(command, previewOnly, result);

                        okToContinue = okToContinue && ReportMinorProgress("Completed", 1, result);
                    }

                    if (okToContinue)
                    {
                        okToContinue = ReportMajorProgress("Removing tables not in the data dictionary", 2, 1, result);

                        okToContinue = okToContinue && RunSqlScript(command, 
                            "Tidying tables", 
                            0,
                            "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.SchemaUpdates.TidyTables_Company.sql",
                            result,
                            true, 
                            entitySchemaReplacements,
                            false,
                            1800);

                        okToContinue = okToContinue && ReportMinorProgress("Completed", 1, result);
                    }

                    if (okToContinue)
                    {
                        // Views are dropped before tables change and are rebuilt in stage 6, after
                        // tables and SQL scripts have been updated.
                        okToContinue = ReportMajorProgress("Tidying views", 3, 1, result);

                        okToContinue = okToContinue && RunSqlScript(command, 
                            "Removing all views", 
                            0,
                            "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Views.RemoveAllViews.sql",
                            result, 
                            true,
                            entitySchemaReplacements,
                            false,
                            1800);

                        okToContinue = okToContinue && ReportMinorProgress("Completed", 1, result);
                    }

                    if (okToContinue)
                    {
                        okToContinue = ReportMajorProgress("Updating tables", 4, 374, result);

                        okToContinue = okToContinue && UpdateAllTables(command, performPartialUpdate, forceUpdates, entitySchemaReplacements, allTables, result);

                        okToContinue = okToContinue && ReportMinorProgress("Completed", 374, result);
                    }

                    if (okToContinue)
                    {
                        okToContinue = ReportMajorProgress("Updating SQL Server scripts", 5, 38, result);

                        okToContinue = okToContinue && UpdateAllSqlScripts(command, previewOnly, result);

                        okToContinue = okToContinue && ReportMinorProgress("Completed", 38, result);
                    }

                    if (okToContinue)
                    {
                        okToContinue = ReportMajorProgress("Updating SQL Server Views", 6, 0, result);

                        okToContinue = okToContinue && UpdateAllSqlServerViews(command, previewOnly, result);

                        okToContinue = okToContinue && ReportMinorProgress("Completed", 0, result);
                    }

                    // Normal seeding is skipped for demo and partial updates; demo databases get
                    // SeedDemodata instead, after the whole block.
                    if (okToContinue && !demoDatabase && !performPartialUpdate)
                    {
                        okToContinue = ReportMajorProgress("Seeding data", 7, 0, result);
                        
                        okToContinue = okToContinue && SeedAllTables(command, previewOnly, result);

                        okToContinue = okToContinue && ReportMinorProgress("Completed", 0, result);
                    }

                    if (okToContinue)
                    {
                        // The stage number drops to 7 for demo databases because they skip the
                        // seeding stage, which keeps the numbering consecutive: a demo run counts
                        // 0 to 7, a normal run 0 to 8.
                        okToContinue = ReportMajorProgress("Completing schema updates", demoDatabase ? 7 : 8, 1, result);

                        // Text replacement rewrites the script's start flag from 1 to 0 and its
                        // partial flag from 0 to the bit for performPartialUpdate. A script whose
                        // text does not contain these exact strings runs unchanged.
                        if( !previewOnly)
                            okToContinue = okToContinue && RunSqlScript(command,
                                "Updating database version", 
                                0,
                                "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.SchemaUpdates.__DatabaseVersion_Company_Update.sql",
                                result, 
                                false, 
                                new KeyValuePair<string, string>[]
                                {
                                    new KeyValuePair<string, string>("SET @isStartingUpdate = 1", "SET @isStartingUpdate = 0"),
                                    new KeyValuePair<string, string>("SET @isPartialUpdate = 0", "SET @isPartialUpdate = " + ToSqlBit(performPartialUpdate))
                                },
                                true,
                                300);

                        okToContinue = okToContinue && ReportMinorProgress("Completed", 1, result);
                    }
                }
                else
                {
                    // The up-to-date path never opens a connection; it only reports that there is
                    // nothing to do.
                    okToContinue = okToContinue && ReportMinorProgress("Database schema is up to date. Nothing to do.", 1, result);
                }

                // Demo data is seeded whether or not the schema needed updating, using the command
                // connected in the first block.
                if( okToContinue && demoDatabase )
                {
                    okToContinue = okToContinue && SeedDemodata(command, previewOnly, result);
                }

                if (connection != null)
                    connection.Close();

                okToContinue = okToContinue && ReportProcessSuccess(result);
            }
            catch (Exception ex)
            {
                // An exception from any stage is reported with its message and ends the run;
                // okToContinue is false from then on.
                ReportFailure("Unable to update the database. Reason: " + ex.Message, result);
                okToContinue = false;
            }
            
            // This runs on both the success and failure paths, after the catch.
            StopFeedback(result);

            return result;
        }
        /// <summary>
        /// Returns True if the schema is out of date with respect to the current schema version
        /// </summary>
        public bool SchemaIsOutOfDate()
        {
            // Defaults to true, so a failed connection, a missing table or row, or an unreadable
            // value all count as out of date.
            bool outOfDate = true;

            try
            {
                using (SqlConnection connection = new SqlConnection(this.ConnectionString))
                {
                    connection.Open();

                    using (SqlCommand command = new SqlCommand("SELECT [version_id] FROM [__DatabaseVersion] Where [item] = 'Database'", connection))
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // The comparison is an exact ordinal string match against
                        // DatabaseVersionId. A NULL version_id makes GetString throw, and the
                        // catch then leaves the result as out of date.
                        if (reader.Read())
                            outOfDate = reader.GetString(0) != DatabaseVersionId;
                    }
                }
            }
            catch
            {
                // any error will raise an out of date version match
            }

            return outOfDate;
        }
        /// <summary>
        /// Gets the last update time
        /// </summary>
        public DateTime? LastSchemaUpdate()
        {
            // Stays null when the row is missing or any error occurs.
            DateTime? version = null;

            try
            {
                using (SqlConnection connection = new SqlConnection(this.ConnectionString))
                {
                    connection.Open();

                    using (SqlCommand command = new SqlCommand("SELECT [update_time] FROM [__DatabaseVersion] Where [item] = 'Database'", connection))
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                            version = reader.GetDateTime(0);
                    }
                }
            }
            catch
            {
                // any error leaves the last update time unknown
            }

            return version;
        }
        /// <summary>
        /// Queries the database to obtain a list of all current tables and their versions
        /// </summary>
        private bool GetTableVersions(SortedDictionary<string, string> allTables, SqlCommand command, UpdateSchemaResult result)
        {
            bool success = false;

            try
            {
                // Type 'U' limits the query to user tables. The results do not include schema
                // names, so tables in different schemas can share a name.
                command.CommandText = "SELECT [name] FROM sys.objects WHERE [type] = 'U' ORDER BY [name]";
                
                SqlDataReader matchedNameReader = command.ExecuteReader();

                if (matchedNameReader.HasRows)
                {
                    while (matchedNameReader.Read())
                    {
                        var tableName = matchedNameReader.GetString(0);

                        // Duplicate names, whether from other schemas or already in the caller's
                        // map, are added only once and keep an empty version.
                        if (!allTables.ContainsKey(tableName))
                            allTables.Add(tableName, string.Empty);
                    }
                }

                // The reader must be closed before command is reused, because the connection
                // allows only one open reader at a time unless multiple active result sets are
                // enabled.
                matchedNameReader.Close();
                success = true;
            }
            catch (Exception ex)
            {
                // success stays false, so the caller's && chain stops before any script runs.
                ReportFailure("Unable to obtain database table information", result);
                result.AddToLog(ex.Message, true);
            }

            try
            {
                // Without a __DatabaseVersion table every version stays empty, and the method
                // still succeeds.
                if( success && allTables.ContainsKey("__DatabaseVersion"))
                { 
                    command.CommandText = "SELECT [item], [version_id] FROM [__DatabaseVersion]";

                    SqlDataReader versionNameReader = command.ExecuteReader();

                    if (versionNameReader.HasRows)
                    {
                        while (versionNameReader.Read())
                        {
                            var tableName = versionNameReader.GetString(0);
                            var version = versionNameReader.GetString(1);

                            // Items that do not match a current table name are ignored; the
                            // 'Database' row is one of these unless a table has that name.
                            if (allTables.ContainsKey(tableName))
                                allTables[tableName] = version;
                        }
                    }

                    versionNameReader.Close();
                }
            }
            catch
            {
                // A failure here is only reported as progress. success remains true, so the update
                // continues with whatever versions were read, possibly none.
                ReportMinorProgress("Unable to obtain data schema version", Feedback.Bar2Current, result);
            }

            // Only the table-list query decides the return value; the version read cannot make it
            // fail.
            return success;
        }
    }
}
