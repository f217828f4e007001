/*
 * Migrates one company from a FoxPro or SQL Server source into a destination SQL Server company
 * database, driven through CanRunMigrate, PerformMigrate, PerformPostMigrate and RollbackChanges.
 * CanRunMigrate must run first because it loads the licence details that the header copy later
 * uses to switch off options the licence does not cover. PerformMigrate runs validation, database
 * creation, data copy and schema update in order, each step chained on a success flag so the first
 * failure or a cancellation skips the rest. The data copy collects a next-id value per table in a
 * shared list, which the header copy may extend before it is written to the nextid table. A
 * per-instance log records whether the database was created, so RollbackChanges deletes only what
 * this run made.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Data;
using System.Linq;
using Pegasus.Opera3SE.Commands.Activation;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaMigrator.Feedback.CoreFeedback;
using Pegasus.Opera3SE.OperaMigrator.Helpers;
using Pegasus.Opera3SE.OperaMigrator.InputParameters;
using static Pegasus.Opera3SE.OperaMigrator.Helpers.CoreDatabaseHelper;

namespace Pegasus.Opera3SE.OperaMigrator.Migrators
{
    /// <summary>
    /// State lives on the instance: Activation is set by CanRunMigrate and MigrationLog by database
    /// creation, and both are read by later calls on the same instance.
    /// </summary>
    class CompanyDatabaseMigrator : ICoreCompanyMigrator
    {
        /// <summary>
        /// Null until GetActivationDetails runs; ResetValueIfNotActivated dereferences it whenever
        /// a listed header field is copied, so the header copy relies on CanRunMigrate having
        /// succeeded first.
        /// </summary>
        public ActivationDetailsMessage Activation { get; set; }

        /// <summary>
        /// Both checks must pass; the &amp;&amp; chaining means the licence details are fetched
        /// only when the company code is free in the destination, leaving Activation unset
        /// otherwise.
        /// </summary>
        public bool CanRunMigrate(SourceCompanyDetails sourceCompany, MigrateParameters migratorParameters)
        {
            bool value1OK = true;
            value1OK = value1OK && OperaServiceHelper.CompanyCodeIsUnused(sourceCompany.CompanyId, migratorParameters);
            value1OK = value1OK && GetActivationDetails();

            return value1OK;
        }

        /// <summary>
        /// Stores the service result on Activation as a side effect and reports failure when the
        /// service returns null.
        /// </summary>
        private bool GetActivationDetails()
        {
            Activation = OperaServiceHelper.GetActivationDetails();

            return (Activation != null);
        }

        /// <summary>
        /// Each step starts from the previous flag, so a false from validation skips database
        /// creation and so on. LogTaskStart and LogTaskEnd bracket the whole run and are reached
        /// whatever the outcome.
        /// </summary>
        public bool PerformMigrate(SourceCompanyDetails sourceCompany, MigrateParameters migratorParameters)
        {
            bool value1OK = !FeedbackHandler.Result.ProcessCancelled;
            FeedbackHandler.LogTaskStart("Copying company data", 6);
            
            value1OK = value1OK && SourceDatabaseIsValid(sourceCompany, migratorParameters);
            value1OK = value1OK && CreateDestinationCompanyDatabase(sourceCompany, migratorParameters);
            value1OK = value1OK && CopyCompanyDataAndHeader(sourceCompany, migratorParameters);
            value1OK = value1OK && UpdateCompanyDatabaseSchema(sourceCompany, migratorParameters);
                           
            FeedbackHandler.LogTaskEnd();
            return value1OK;
        }

        /// <summary>
        /// Validation passes when the health check option is off and the run is not cancelled;
        /// otherwise the outcome is that of the health check.
        /// </summary>
        private bool SourceDatabaseIsValid(SourceCompanyDetails sourceCompany, MigrateParameters migratorParameters)
        {
            bool value1OK = !FeedbackHandler.Result.ProcessCancelled;
            FeedbackHandler.LogTaskStart("Validating source database");
            FeedbackHandler.LogStartTime("MIG.Company.CreateDatabase");

            if (value1OK && migratorParameters.Options.PerformDatabaseHealthCheckBeforeMigration)
            {
                // Loading the component goes through MEF; a failure to compose leaves
                // HealthChecker null, which is reported below instead of throwing.
                var checker = new GeneratedDatabaseHealthChecker(migratorParameters.Options.DatabaseHealthCheckComponent);
                if (checker.HealthChecker == null)
                {
                    FeedbackHandler.LogTaskMessage(SeverityTypes.Error, "Cannot instantiate database health checker component");
                    value1OK = false;
                }
                else
                {
                    value1OK = PerformDatabaseHealthCheck(checker.HealthChecker, sourceCompany, migratorParameters);
                }
            }            

            FeedbackHandler.LogEndTime("MIG.Company.CreateDatabase");
            FeedbackHandler.LogTaskEnd();
            return value1OK;
        }

        /// <summary>
        /// FoxPro sources are identified by data path and company id, others by server and database
        /// name. Configures the checker, runs CheckDatabase, and passes only when the check found
        /// no errors and nothing was cancelled, either before it started or inside the checker.
        /// </summary>
        private bool PerformDatabaseHealthCheck(IHealthChecker healthChecker, SourceCompanyDetails sourceCompany, MigrateParameters migratorParameters)
        {
            bool value1OK = !FeedbackHandler.Result.ProcessCancelled;

            if (sourceCompany.DatabaseType == SourceCompanyDetails.DatabaseTypes.Foxpro)
            {
                healthChecker.SetDatabaseDetails(sourceCompany.DataPath, sourceCompany.CompanyId.ToString());
            }
            else
            {
                healthChecker.SetDatabaseDetails(sourceCompany.SqlServerName, sourceCompany.SqlServerDatabase, false, string.Empty, string.Empty);
            }
            healthChecker.SetDatabaseType(OperaDatabaseTypes.Company);
            healthChecker.IsPreMigrationHealthCheck = true;
            healthChecker.SetRuleList(migratorParameters.Options.DatabaseHealthCheckRules);
            // The progress handler is attached only for the duration of CheckDatabase and removed
            // afterwards, so FeedbackHandler stops receiving the checker's progress events once
            // the check ends.
            healthChecker.HealthCheckerProgress += FeedbackHandler.HealthChecker_HealthCheckerProgress;
            var result = healthChecker.CheckDatabase();
            FeedbackHandler.LogCompanyHealthCheckResult(result);
            healthChecker.HealthCheckerProgress -= FeedbackHandler.HealthChecker_HealthCheckerProgress;
            FeedbackHandler.LogHealthCheckerResults(result);

            // value1OK was captured before the check, so a cancellation during the check only
            // counts through result.ProcessCancelled.
            return (value1OK && (result.ErrorCount == 0) && !result.ProcessCancelled);
        }

        /// <summary>
        /// Asks the service to create the destination database for the company id; skipped when
        /// cancelled, in which case the creation flag is set to false.
        /// </summary>
        private bool CreateDestinationCompanyDatabase(SourceCompanyDetails sourceCompany, MigrateParameters migratorParameters)
        {
            bool value1OK = !FeedbackHandler.Result.ProcessCancelled;
            FeedbackHandler.LogTaskStart("Creating database");

            value1OK = value1OK && OperaServiceHelper.CreateCompanyDatabase(sourceCompany.CompanyId, migratorParameters);

            // The flag is read by RollbackChanges to decide whether to delete the destination
            // company database, so it is set only when this run created it.
            MigrationLog.CompanyDatabaseCreated = value1OK;
                        
            FeedbackHandler.LogTaskEnd();
            return value1OK;
        }

        /// <summary>
        /// Records side effects of the current run that RollbackChanges needs to undo.
        /// </summary>
        private class MigrationLogClass
        {
            public bool CompanyDatabaseCreated { get; set; }            
        }

        /// <summary>
        /// Created with the instance, so the flag starts false and a rollback before any creation
        /// attempt deletes nothing.
        /// </summary>
        private MigrationLogClass MigrationLog { get; set; } = new MigrationLogClass();

        /// <summary>
        /// Opens all four connections, then copies table data, updates the company header and
        /// writes the nextid table in that order; the order matters because the first two fill
        /// nextIdsToAdd, which the third writes out.
        /// </summary>
        private bool CopyCompanyDataAndHeader(SourceCompanyDetails sourceCompany, MigrateParameters migratorParameters)
        {
            bool value1OK = !FeedbackHandler.Result.ProcessCancelled;

            if (value1OK && GetSourceAndDestinationDatabases(sourceCompany, migratorParameters, out var sourceCompanyDatabase, 
                                                             out var destinationCompanyDatabase, out var sourceSystemDatabase, out var destinationSystemDatabase))
            {
                // Short-circuit opening: once one connection fails to open, the remaining ones are
                // not attempted and the whole step fails.
                if (sourceCompanyDatabase.Open() && destinationCompanyDatabase.Open() && sourceSystemDatabase.Open() && destinationSystemDatabase.Open())
                {
                    var nextIdsToAdd = new List<KeyValuePair<string, int>>();

                    value1OK = value1OK && CopyCompanyDataForAllTables(sourceCompanyDatabase, destinationCompanyDatabase, nextIdsToAdd);
                    value1OK = value1OK && CopyCompanyHeaderDetails(sourceCompany, sourceSystemDatabase, destinationSystemDatabase, destinationCompanyDatabase, nextIdsToAdd);
                    value1OK = value1OK && PopulateNextIdTable(destinationCompanyDatabase, nextIdsToAdd);
                }
                else
                {
                    value1OK = false;
                }

                // All four helpers are closed whether the copy succeeded or not.
                sourceCompanyDatabase.Close();
                destinationCompanyDatabase.Close();
                sourceSystemDatabase.Close();
                destinationSystemDatabase.Close();
            }
            else
            {
                value1OK = false;
            }

            return value1OK;
        }

        /// <summary>
        /// Success reflects the service call returning true; the logged message describes it as a
        /// request made of the service.
        /// </summary>
        private bool UpdateCompanyDatabaseSchema(SourceCompanyDetails sourceCompany, MigrateParameters migratorParameters)
        {
            FeedbackHandler.LogTaskStart("Optimising database");
            FeedbackHandler.LogStartTime("MIG.Company.UpdateSchema");

            var value1OK = OperaServiceHelper.UpdateCompanyDatabaseSchema(sourceCompany.CompanyId, migratorParameters);
            if (value1OK)
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Information, "Optimisation schema updates have been requested of the Service");
            }
            
            FeedbackHandler.LogEndTime("MIG.Company.UpdateSchema");
            FeedbackHandler.LogTaskEnd();
            return value1OK;
        }

        /// <summary>
        /// Builds the four database helpers. The source company helper type follows the source
        /// database type, while the system helpers are always FoxPro for the source and SQL Server
        /// for the destination. Returns false when the service gives no destination connection
        /// string, in which case destinationCompanyDatabase is null.
        /// </summary>
        private bool GetSourceAndDestinationDatabases(SourceCompanyDetails sourceCompany, MigrateParameters migratorParameters, out CoreDatabaseHelper sourceCompanyDatabase, out CoreDatabaseHelper destinationCompanyDatabase, out CoreDatabaseHelper sourceSystemDatabase, out CoreDatabaseHelper destinationSystemDatabase)
        {
            bool value1OK = !FeedbackHandler.Result.ProcessCancelled;

            if (sourceCompany.DatabaseType == SourceCompanyDetails.DatabaseTypes.Foxpro)
            {
                sourceCompanyDatabase = new FoxproDatabaseHelper(sourceCompany.CompanyId, sourceCompany.ConnectionString, "source Company");
            }
            else
            {
                sourceCompanyDatabase = new SQLServerDatabaseHelper(sourceCompany.ConnectionString, "source Company");
            }

            // A null or empty string means the service supplied none, and the caller then skips
            // opening anything.
            var destinationConnectionString = OperaServiceHelper.GetCompanyCompanyConnectionString(sourceCompany.CompanyId, migratorParameters);
            if (string.IsNullOrEmpty(destinationConnectionString))
            {
                destinationCompanyDatabase = null;
                value1OK = false;
            }
            else
            {
                destinationCompanyDatabase = new SQLServerDatabaseHelper(destinationConnectionString, "destination Company");
            }
            
            sourceSystemDatabase = new FoxproDatabaseHelper(migratorParameters.Source.GetSystemDatabaseConnectionString(migratorParameters.Source.OperaSystemPath), "source System");
            destinationSystemDatabase = new SQLServerDatabaseHelper(migratorParameters.Destination.SystemDatabaseConnectionString, "destination System");

            return value1OK;
        }

        private bool CopyCompanyDataForAllTables(CoreDatabaseHelper source, CoreDatabaseHelper destination, List<KeyValuePair<string, int>> nextIdsToAdd)
        {
            bool value1OK = !FeedbackHandler.Result.ProcessCancelled;

            // Only tables present in both databases are copied; a source table absent from the
            // destination, or the reverse, is left out without a message.
            var fieldSourceTableList = source.GetTables();
            var sqlDestinationTableList = destination.GetTables();

            var copiesTableList = StringHelperMethods.GetMatchingItems(fieldSourceTableList, sqlDestinationTableList);
            FeedbackHandler.LogTaskStart("Copying data", copiesTableList.Length);
            FeedbackHandler.LogStartTime("MIG.Company.CopyCompanyData");
            // As the message suggests, no matching tables is treated as a path problem; the flag
            // stops every table copy, but single- and multi-user switching still runs.
            if (copiesTableList.Length == 0)
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, "Cannot find any source data tables to copy. Check that the company database path is correct.");
                value1OK = false;
            }

            // The destination stays in single-user mode for the whole copy, and SetToMultiUser
            // below is reached even when a table fails, because the loop never exits early.
            destination.SetToSingleUser();

            // Tables whose names begin with an underscore are skipped, though they were counted in
            // the task total above. Once a table fails, later tables are still iterated but not
            // copied.
            foreach (var tableName in copiesTableList.Where(t => !t.StartsWith("_")))
            {
                value1OK = value1OK && CopyCompanyDataForTable(source, destination, tableName, nextIdsToAdd);
            }

            destination.SetToMultiUser();

            FeedbackHandler.LogEndTime("MIG.Company.CopyCompanyData");
            FeedbackHandler.LogTaskEnd();
            return value1OK;
        }

        /// <summary>
        /// Compares the column sets of both tables by reading empty readers, copies the shared
        /// columns in batches and records the table's next id in nextIdsToAdd. Worked example:
        /// shared columns code and name, with id dropped, give destination fields id, code, name,
        /// state and first-row values 1, code, name, state.
        /// </summary>
        private bool CopyCompanyDataForTable(CoreDatabaseHelper source, CoreDatabaseHelper destination, string tableName, List<KeyValuePair<string, int>> nextIdsToAdd)
        {
            bool value1OK = !FeedbackHandler.Result.ProcessCancelled;
            IDataReader fieldSourceSchemaReader = null;
            IDataReader sqlDestinationSchemaReader = null;
            IDataReader sourceReader = null;
            
            FeedbackHandler.LogTaskStart($"Copying data from '{tableName}'");

            if (value1OK && source.GetEmptyDataReader(ref fieldSourceSchemaReader, tableName) &&
                            destination.GetEmptyDataReader(ref sqlDestinationSchemaReader, tableName))
            {
                // The source state column is excluded from matching and added back at the end of
                // the field and value lists below, so it is always written last.
                var fields1 = DataReaderHelper.GetAllFieldNames(fieldSourceSchemaReader).Minus(new string[] { "state" });
                var fields2 = DataReaderHelper.GetAllFieldNames(sqlDestinationSchemaReader);
                var matchingFields = StringHelperMethods.GetMatchingItems(fields1, fields2);

                // Three conditions must all hold before id is dropped: the column is shared, the
                // data dictionary knows the table, and no dictionary join uses the table's id.
                if (matchingFields.Contains("id") && DataDictionaryContainsTable(tableName) && !IsTableIdFieldInvolvedInTableJoin(tableName))
                {
                    // id fields in certain tables are just arbitrary 'row numbers' that are not linked to any required records in 
                    // any other tables - so we do not bother copying them - in fact if we do copy them, any subsequent change to 
                    // the value on one of these statndalone records would change the number of records reported in the company 
                    // selection window of Opera

                    matchingFields = matchingFields.Minus(new string[] { "id" });
                }
                fieldSourceSchemaReader.Close();
                sqlDestinationSchemaReader.Close();

                var fieldsToCopy = new string[0];

                // True when id is not among the shared columns, whether it was dropped above or
                // was never shared; in that case ids are generated from the running record count,
                // starting at 1.
                var destinationHasIdField = !matchingFields.Contains("id");
                if (destinationHasIdField)
                {
                    fieldsToCopy = matchingFields.InsertValue(0, "id");
                }
                else
                {
                    fieldsToCopy = matchingFields;
                }

                // Destination field order is the optional id, the shared columns, then state; the
                // value arrays built in the loop follow the same order so positions line up.
                var sqlFieldList = destination.GetSqlFieldList(fieldsToCopy.Plus(new string[] { "state" }));

                var sqlValuesStringList = new List<string[]>();

                var updateBatchSize = GetUpdateBatchSizeForTable(tableName);

                // The source query uses the shared columns without state, since state is appended
                // only on the next line.
                if (GetSourceRecordsForCopying(ref sourceReader, source, tableName, matchingFields))
                {
                    int recordCount = 0;
                    int maxExistingId = 0;

                    matchingFields = matchingFields.Plus(new string[] { "state" });

                    // The loop stops at the first failed batch, failed record or cancellation;
                    // rows read but not yet inserted are then dropped, because the final insert is
                    // skipped.
                    while (value1OK && sourceReader.Read())
                    {
                        try
                        {
                            recordCount++;

                            var nextValue = destination.GetValueList(sourceReader, matchingFields);
                            if (destinationHasIdField)
                            {
                                // The generated id equals the 1-based position of the row in the
                                // source reader, so the third row read gets id 3.
                                nextValue = nextValue.InsertValue(0, destination.GetSqlValue(recordCount));
                            }
                            else
                            {
                                // When source ids are kept, the largest one seen determines the
                                // table's next id; a source id that cannot be converted to Int32
                                // raises and is handled by the catch.
                                maxExistingId = Math.Max(maxExistingId, Convert.ToInt32(sourceReader["id"]));
                            }

                            sqlValuesStringList.Add(nextValue);

                            // Example with batch size 1000 and 2500 rows: inserts happen after
                            // rows 1000 and 2000, and the remaining 500 are written after the
                            // loop.
                            if (sqlValuesStringList.Count >= updateBatchSize)
                            {
                                value1OK = value1OK && !FeedbackHandler.Result.ProcessCancelled && destination.ExecuteInsertCommand(tableName, sqlFieldList, sqlValuesStringList);

                                sqlValuesStringList.Clear();

                                FeedbackHandler.DoFeedbackEvent(SeverityTypes.Information);
                            }
                        }
                        catch (Exception e)
                        {
                            FeedbackHandler.LogTaskMessage(SeverityTypes.Error, "Cannot copy record. Reason: "+e.Message);
                            value1OK = false;
                        }
                    }

                    // Writes the partial last batch; skipped when the loop already failed or the
                    // run was cancelled.
                    value1OK = value1OK && !FeedbackHandler.Result.ProcessCancelled && destination.ExecuteInsertCommand(tableName, sqlFieldList, sqlValuesStringList);

                    sourceReader.Close();

                    // The next id is one past the last used value: 250 renumbered rows give 251,
                    // and kept ids whose maximum is 900 give 901. A table with no rows yields 1,
                    // which PopulateNextIdTable ignores.
                    if (destinationHasIdField)
                    {
                        nextIdsToAdd.Add(new KeyValuePair<string, int>(tableName, recordCount + 1));
                    }
                    else
                    {
                        nextIdsToAdd.Add(new KeyValuePair<string, int>(tableName, maxExistingId + 1));
                    }

                    value1OK = value1OK && !FeedbackHandler.Result.ProcessCancelled;

                    if (value1OK)
                    {
                        FeedbackHandler.LogTaskMessage(SeverityTypes.Information, string.Format("{0} record(s) copied", recordCount));
                    }
                }
                else
                {
                    value1OK = false;
                }
            }
            else
            {
                value1OK = false;
            }

            FeedbackHandler.LogTaskEnd();
            return value1OK;
        }

        /// <summary>
        /// Returns how many rows go into one insert call: the listed tables are inserted one row
        /// per call, every other table in batches of 1000.
        /// </summary>
        private int GetUpdateBatchSizeForTable(string tableName)
        {
            switch (tableName)
            {
                case "njmemo":  // avoid memo index errors
                case "dmactiv": // avoid column limit errors
                case "dmnotes": // avoid column limit errors
                    return 1;
                default:
                    return 1000;
            }  
        }

        /// <summary>
        /// A table missing from the company data dictionary keeps its source id values.
        /// </summary>
        private bool DataDictionaryContainsTable(string tableName)
        {
            return DataDictionaryHelper.DataDictionaryAssistant.CompanyDatabase.Tables(tableName) != null;
        }

        /// <summary>
        /// Looks at both directions of the table's dictionary joins: a child join whose parent side
        /// is the field id, or a parent join whose child side is the field id, marks the id as
        /// linked, so it is kept. A table not in the dictionary returns false.
        /// </summary>
        private bool IsTableIdFieldInvolvedInTableJoin(string tableName)
        {
            var involvedInTableJoin = false;
            IDataDictionaryTable dataDictionaryTable = DataDictionaryHelper.DataDictionaryAssistant.CompanyDatabase.Tables(tableName);
            if (dataDictionaryTable != null)
            {
                involvedInTableJoin = dataDictionaryTable.ChildJoins.Any(j => j.Fields.Any(jf => (jf.ParentJoinType == FieldJoinValueTypes.Field) && (jf.ParentValue == "id")));
                involvedInTableJoin = involvedInTableJoin || dataDictionaryTable.ParentJoins.Any(j => j.Fields.Any(jf => (jf.ChildJoinType == FieldJoinValueTypes.Field) && (jf.ChildValue == "id")));
            }
         
            return involvedInTableJoin;
        }

        /// <summary>
        /// Chooses the source query per table and returns the reader through sourceReader.
        /// </summary>
        private bool GetSourceRecordsForCopying(ref IDataReader sourceReader, CoreDatabaseHelper source, string tableName, string[] fieldList)
        {
            bool value1OK = !FeedbackHandler.Result.ProcessCancelled;

            switch (tableName)
            {
                // nextid gets an empty reader, so none of its source rows are copied; its contents
                // are rebuilt afterwards by PopulateNextIdTable.
                case "nextid":  value1OK = value1OK && source.GetEmptyDataReader(ref sourceReader, tableName);
                                break;
                // zpool rows are filtered on GetSqlSubstring of sp_printer with arguments 0 and 3,
                // keeping only rows where that substring is not equal to SPL.
                case "zpool":   string[] printFields = { source.GetSqlSubstring(source.GetSqlField("sp_printer"), 0, 3) };
                                string[] printValues = { source.GetSqlValue("SPL") };
                                value1OK = value1OK && source.GetDataReader(ref sourceReader, tableName, fieldList, printFields, Comparisons.NotEqual, printValues);
                                break;
                default:        value1OK = value1OK && source.GetDataReader(ref sourceReader, tableName, fieldList);
                                break;
            }
            
            return value1OK;
        }

        /// <summary>
        /// Writes one nextid row per table whose next id is above 1, numbering the rows from 1 and
        /// inserting them all in a single call. Example: entries (a,1), (b,43) and (c,6) give rows
        /// (1,b,43) and (2,c,6).
        /// </summary>
        private bool PopulateNextIdTable(CoreDatabaseHelper destination, List<KeyValuePair<string, int>> tableNextIds)
        {
            bool value1OK = !FeedbackHandler.Result.ProcessCancelled;

            FeedbackHandler.LogTaskStart("Populating next ids");
            FeedbackHandler.LogStartTime("MIG.Company.PopulateIds");
            var sqlValuesStringList = new List<string[]>();

            // Before writing, tables not yet in the list are added from their current max(id), so
            // destination tables that were not copied still get an entry when that query returns a
            // number.
            value1OK = value1OK && GetMissingNextIds(destination, tableNextIds);

            if (value1OK)
            {
                var recordCount = 1;

                var nextIdFields = new string[] { "id", "tablename", "nextid" };

                foreach (var nextId in tableNextIds.Where(n => n.Value > 1))
                {
                    var nextIdValues = new string[] { destination.GetSqlValue(recordCount),
                                                      destination.GetSqlValue(nextId.Key),
                                                      destination.GetSqlValue(nextId.Value) };
                    sqlValuesStringList.Add(nextIdValues);
                    recordCount++;
                }

                value1OK = value1OK && !FeedbackHandler.Result.ProcessCancelled && destination.ExecuteInsertCommand("nextid", nextIdFields, sqlValuesStringList);
            }

            FeedbackHandler.LogEndTime("MIG.Company.PopulateIds");
            FeedbackHandler.LogTaskEnd();
            return value1OK;
        }

        /// <summary>
        /// Adds entries to tableNextIds in place for destination tables that have none yet, that
        /// is, those neither copied nor added by the header copy; underscore-prefixed tables are
        /// ignored, as in the copy.
        /// </summary>
        private bool GetMissingNextIds(CoreDatabaseHelper destination, List<KeyValuePair<string, int>> tableNextIds)
        {
            bool value1OK = !FeedbackHandler.Result.ProcessCancelled;

            var tablesList = destination.GetTables().Where(t => !t.StartsWith("_")).ToArray();
            var tablesWithIdList = tableNextIds.Select(t => t.Key).ToArray();
            var missingIdList = StringHelperMethods.GetNonMatchingItems(tablesList, tablesWithIdList);

            foreach (var missingTableName in missingIdList)
            {
                object result = null;
                // The table name is bracket-quoted with any closing bracket doubled, so a name
                // such as a]b is queried as [a]]b].
                value1OK = value1OK && destination.ExecuteScalar(ref result, $"Select max(id) from [{missingTableName.Replace("]", "]]")}]");
                int missingTableMaxId;
                if (value1OK && int.TryParse(result.ToString(), out missingTableMaxId))
                {
                    // As for the copied tables, the stored value is one past the current maximum
                    // id. Tables that are empty or have no id column give a null or failed parse
                    // and are left out.
                    tableNextIds.Add(new KeyValuePair<string, int>(missingTableName, missingTableMaxId + 1));
                }
            }

            return value1OK;
        }

        /// <summary>
        /// Requires the destination seqco row for this company and system to exist before the
        /// header is copied; returns false when the query fails, and also logs an error when it
        /// returns no row.
        /// </summary>
        private bool DestinationCompanyHeaderExists(SourceCompanyDetails sourceCompany, CoreDatabaseHelper destinationSystem)
        {
            bool value1OK = true;
            IDataReader sqlReader = null;
            
            // Matches on co_code and on sysid left-padded to two characters with spaces, so system
            // 7 is looked up as " 7" while 12 stays "12".
            value1OK = destinationSystem.GetDataReader(ref sqlReader, "seqco", new string[] { "co_code" },
                                                       new string[] { "co_code", "sysid" },
                                                       Comparisons.Equal, new string[] { destinationSystem.GetSqlValue(sourceCompany.CompanyId.ToString()),
                                                                                         destinationSystem.GetSqlValue(sourceCompany.SystemId.ToString().PadLeft(2, ' ')) });

            if (value1OK && !sqlReader.Read())
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Error, $"Destination system database has no header record for company '{sourceCompany.CompanyId}' system '{sourceCompany.SystemId}'");
                value1OK = false;
            }
            
            // sqlReader can still be null when GetDataReader failed, hence the null-conditional
            // close.
            sqlReader?.Close();

            return value1OK;
        }

        /// <summary>
        /// Reads the source seqco rows for the company and splits their columns three ways:
        /// system-independent columns are not copied, four company header columns move into the
        /// company table zcodat, and all others overwrite the matching destination seqco row. In
        /// the destination seqco row, those four columns are set to null.
        /// </summary>
        private bool CopyCompanyHeaderDetails(SourceCompanyDetails sourceCompany, CoreDatabaseHelper sourceSystem, CoreDatabaseHelper destinationSystem, CoreDatabaseHelper destinationCompany, List<KeyValuePair<string, int>> nextIdsToAdd)
        {
            bool value1OK = !FeedbackHandler.Result.ProcessCancelled;
            IDataReader sourceReader = null;
            
            FeedbackHandler.LogTaskStart("Copying company header", 1);
            FeedbackHandler.LogStartTime("MIG.Company.CopyCompanyHeader");

            value1OK = value1OK && DestinationCompanyHeaderExists(sourceCompany, destinationSystem);

            if (value1OK)
            {
                // The source is filtered by company code alone, so each matching source row in
                // turn overwrites the same destination row, picked by code and system id.
                if (sourceSystem.GetDataReader(ref sourceReader, "seqco", new string[] { "*" }, new string[] { "co_code" }, 
                                               Comparisons.Equal, new string[] { sourceSystem.GetSqlValue(sourceCompany.CompanyId.ToString()) }))
                {
                    // These header fields belong in the company database
                    var destinationCompanyHeaderFieldNames = new string[]
                    {
                        "co_lastesl", 
                        "co_lastssd", 
                        "co_lastvrn", 
                        "co_lstesl2"
                    };

                    // Columns that are never copied from the source header, even though they exist
                    // there.
                    var systemIndependent = new string[]
                    {
                        "co_subdir",
                        "co_servername",
                        "co_databasename",
                        "id",
                        "co_opertn",
                        "co_opst2nl",
                        "co_inbkp",
                        "state",
                        "sysid",
                        "co_p11d"
                    };

                    var sourceHeaderFieldNames = sourceReader.GetAllFieldNames();
                    // GetNonMatchingItems removes both excluded lists, leaving the columns written
                    // to the destination seqco row.
                    var systemHeaderFieldNames = sourceHeaderFieldNames.GetNonMatchingItems(systemIndependent);
                    systemHeaderFieldNames = systemHeaderFieldNames.GetNonMatchingItems(destinationCompanyHeaderFieldNames);

                    // One null literal per company header column, so those columns are cleared in
                    // the destination seqco row once their values live in zcodat.
                    var destinationCompanyHeadersDefaultValues = destinationCompanyHeaderFieldNames.Select(f => destinationSystem.GetSqlNullValue()).ToArray();

                    var codeAndSysFindCondition = new string[] { "co_code", "sysid" };
                    var codeAndSysFindValue = new string[] { destinationSystem.GetSqlValue(sourceCompany.CompanyId.ToString()),
                                                             destinationSystem.GetSqlValue(sourceCompany.SystemId.ToString().PadLeft(2)) };

                    var recordCount = 0;

                    while (sourceReader.Read())
                    {
                        recordCount++;

                        var setValueList = destinationSystem.GetValueList(sourceReader, systemHeaderFieldNames);
                        // Runs before the update, so options the licence does not cover are
                        // written as false.
                        ResetNonActivatedCompanyHeaderValues(systemHeaderFieldNames, ref setValueList, destinationSystem);
                        value1OK = value1OK && destinationSystem.ExecuteUpdateCommand("seqco", systemHeaderFieldNames, setValueList, codeAndSysFindCondition, codeAndSysFindValue);
                        value1OK = value1OK && destinationSystem.ExecuteUpdateCommand("seqco", destinationCompanyHeaderFieldNames, destinationCompanyHeadersDefaultValues, codeAndSysFindCondition, codeAndSysFindValue);
                        var destinationCompanyHeaderSetValueList = destinationCompany.GetValueList(sourceReader, destinationCompanyHeaderFieldNames);

                        // An existing zcodat table has all its rows updated, since the find
                        // condition is empty; an empty one gets a single row with id 1, and the
                        // next id for zcodat becomes 2.
                        if (destinationCompany.GetTableRecordCount("zcodat") > 0)
                        {
                            value1OK = value1OK && destinationCompany.ExecuteUpdateCommand("zcodat", destinationCompanyHeaderFieldNames, destinationCompanyHeaderSetValueList, new string[0], new string[0]);
                        }
                        else
                        {
                            value1OK = value1OK && destinationCompany.ExecuteInsertCommand("zcodat", destinationCompanyHeaderFieldNames.Plus(new string[] { "id" }), destinationCompanyHeaderSetValueList.Plus(new string[] { destinationCompany.GetSqlValue(1) }));
                            nextIdsToAdd.Add(new KeyValuePair<string, int>("zcodat", 2));
                        }
                    }

                    // A source company without any seqco row fails the step, even though the
                    // destination header exists.
                    if (value1OK && (recordCount == 0))
                    {
                        FeedbackHandler.LogTaskMessage(SeverityTypes.Error, "Cannot find company header record (seqco) in source database");
                        value1OK = false;
                    }
                    else
                    {
                        FeedbackHandler.LogTaskMessage(SeverityTypes.Information, string.Format("{0} record(s) updated", recordCount));
                    }
                }
                else
                {
                    value1OK = false;
                }
            }

            // Closed here rather than inside the branch, so the reader is released on every path
            // that opened it.
            if (sourceReader != null)
            {
                sourceReader.Close();
            }

            FeedbackHandler.LogEndTime("MIG.Company.CopyCompanyHeader");
            FeedbackHandler.LogTaskEnd();
            return value1OK;
        }

        /// <summary>
        /// values is index-aligned with fieldsToCopy and is replaced element by element; each call
        /// checks one field against the modules or features it needs, in the order listed.
        /// </summary>
        private void ResetNonActivatedCompanyHeaderValues(string[] fieldsToCopy, ref string[] values, CoreDatabaseHelper destinationDatabase)
        {
            // stocktake
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_stktake", "Stocktake", "M?");

            // nominal
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_wg2nl", "Payroll to Nominal", "MW");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_fa2nl", "Fixed Assets to Nominal", "MF", "MN");

            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_wg2cb", "Payroll to Cashbook", "MW", "MA");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_pl2fa", "Purchase to Fixed Assets", "MP", "MF");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_pop2fa", "PIR/POP to Fixed Assets", "MD", "MF");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_pir2jc", "Purchase Ledger to Costing", "MP", "MJ");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_sl2jc", "Sales Ledger to Costing", "MS", "MJ");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_st2jc", "Stock Control to Costing", "MC", "MJ");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_po2jc", "POP to Costing", "MD", "MJ");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_bm2jc", "BOM to Costing", "MB", "MJ");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_spm2cst", "Service Management to Costing", "MX", "MJ");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_bm2sop", "SOP to BOM", "MO", "MB");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_srv2stk", "Service Management to Stock", "MX", "MC");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_srv2sop", "Service Management to SOP", "MX", "MO");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_jc2wg", "Costing to Payroll", "MJ", "MW");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_opanl", "Open Period Accounting", "M:");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_rtupdnl", "Real Time Update of Nominal", "MN");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_advproj", "Advanced Nominal Projects", "MN");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_advjob", "Advanced Nominal Job", "MN");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_cashb", "Cashbook", "MA");

            // Features 
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_usepir", "Purchase Invoice Register", "FD");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_trace", "Traceability", "FT");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_uselc", "Landed Costs", "MC", "MD");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_cashb", "Cashbook", "MA");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_ecgate", "Gateway", "MK");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_sl2nl", "Sales Ledger to Nominal", "MS", "MN");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_pl2nl", "Purchase Ledger to Nominal", "MP", "MN");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_st2nl", "Stock Control to Nominal", "MC", "MN");

            // ec sales list
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_despssd", "EC Despatches SD", "MV");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_sddespdel", "Include Delivery Terms (Despatches)", "MV");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_arrvssd", "EC Arrivals SD", "MV");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_sdarrdel", "Include Delivery Terms (Arrivals)", "MV");
            ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_salelst", "EC Sales List", "MV");

            // co_coston is checked against MN only when co_wg2nl ends up not true, which includes
            // the case where the reset above has just cleared it.
            if (!GetBoolMigrateValue(destinationDatabase, fieldsToCopy, values, "co_wg2nl"))
            {
                ResetValueIfNotActivated(fieldsToCopy, ref values, destinationDatabase, "co_coston", "Nominal Cost Centres", "MN");
            }
        }

        /// <summary>
        /// Does nothing when the field is not among the copied columns. Otherwise, if any one
        /// listed code is missing from the licence, the value becomes SQL false; for example,
        /// co_pl2fa needs MP and MF, so a licence holding MP but not MF resets it.
        /// </summary>
        private void ResetValueIfNotActivated(string[] fieldsToCopy, ref string[] values, CoreDatabaseHelper destinationDatabase, string fieldName, string fieldCaption, params string[] modulesOrFeatures)
        {
            var i = Array.IndexOf(fieldsToCopy, fieldName);
            if ((i != -1) && modulesOrFeatures.Any(m => !Activation.ContainsModuleOrFeature(m)))
            {
                var newValue = destinationDatabase.GetSqlValue(false);
                // The warning is logged only when the value actually changes, so an option that is
                // already off produces no message.
                if (values[i] != newValue)
                {
                    values[i] = newValue;
                    FeedbackHandler.LogTaskMessage(SeverityTypes.Warning, "The " + fieldCaption + " option has been reset because the Opera 3 SQL SE licence does not include all of the necessary modules or features.  The following modules and features need to be present: " + string.Join(", ", modulesOrFeatures.Select(m => FlagCaption.GetModuleCaption(m)))+".");
                }
            }
        }

        /// <summary>
        /// Compares the field's SQL literal with the literal for true; a field not among the copied
        /// columns counts as false.
        /// </summary>
        private bool GetBoolMigrateValue(CoreDatabaseHelper destinationDatabase, string[] fieldsToCopy, string[] values, string fieldName)
        {
            var usesValue = false;
            var i = Array.IndexOf(fieldsToCopy, fieldName);
            if (i != -1)
            {
                var trueValue = destinationDatabase.GetSqlValue(true);
                usesValue = values[i] == trueValue;
            }
            return usesValue;
        }
       
        /// <summary>
        /// No post-migration work; succeeds unless the run has been cancelled.
        /// </summary>
        public bool PerformPostMigrate(SourceCompanyDetails sourceCompany, MigrateParameters migratorParameters)
        {
            return !FeedbackHandler.Result.ProcessCancelled;
        }

        /// <summary>
        /// Deletes the destination database only when CreateDestinationCompanyDatabase recorded
        /// that this instance created it; otherwise rollback succeeds without touching anything.
        /// </summary>
        public bool RollbackChanges(SourceCompanyDetails sourceCompany, MigrateParameters migratorParameters)
        {
            var value1OK = true;

            if (MigrationLog.CompanyDatabaseCreated)
            {
                value1OK = value1OK && OperaServiceHelper.DeleteCompanyDatabase(sourceCompany.CompanyId, migratorParameters);
            }
            
            return value1OK;
        }

        /// <summary>
        /// Loads an IHealthChecker implementation through MEF from the folder that holds the
        /// configured component file.
        /// </summary>
        private class GeneratedDatabaseHealthChecker
        {
            /// <summary>
            /// Filled by ComposeParts; a single Import needs exactly one matching export in the
            /// catalog, otherwise composition fails.
            /// </summary>
            [Import(typeof(IHealthChecker))]
            public IHealthChecker HealthChecker { get; set; }

            public GeneratedDatabaseHealthChecker(string dllFile)
            {
                var aggregateCatalog = new AggregateCatalog();
                // DirectoryCatalog scans every assembly in that directory, not just the named
                // file, so any other IHealthChecker export there also counts toward the single
                // import.
                aggregateCatalog.Catalogs.Add(new DirectoryCatalog(System.IO.Path.GetDirectoryName(dllFile)));
                CompositionContainer _container = new CompositionContainer(aggregateCatalog);
                
                // A composition failure is swallowed, leaving HealthChecker null;
                // SourceDatabaseIsValid turns that into an error message.
                try
                {
                    _container.ComposeParts(this);
                }
                catch
                {

                }
            }
        }
    }
}
