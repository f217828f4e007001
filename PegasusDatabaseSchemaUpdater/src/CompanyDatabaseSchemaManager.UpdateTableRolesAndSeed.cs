/*
 * Brings a company database schema up to date table by table, applies user roles and seeds demo
 * data. UpdateTable picks create, update or index scripts by comparing each table's recorded
 * version with the target version. Each method carries a success flag through short-circuit &&, so
 * once a step returns false the later steps in that method are skipped.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using System.IO.Compression;

namespace Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseSchemaModels
{
    public partial class CompanyDatabaseSchemaManager : ICompanyDatabaseSchemaManager, ICoreDatabaseSchemaManager
    {
        /// <summary>
        /// Example with tableVersion "5", not forced: no entry runs the create script; a recorded
        /// "5" only reports progress; a recorded "5(P)" skips the update script, and on a partial
        /// update reports progress. The permissions script then runs in every case while success
        /// holds.
        /// </summary>
        private bool UpdateTable(string tableName, int scriptNumber, string tableVersion, bool partialUpdate, bool forceUpdates,
                                 string createScript, string updateScript, string indexScript, string permissionsScript,
                                 SqlCommand command, KeyValuePair<string, string>[] scriptReplacements, SortedDictionary<string, string> allTableVersions, UpdateSchemaResult result)
        {
            var success = true;

            // A table missing from the version map gets the create script instead of update or
            // index scripts.
            if (allTableVersions.ContainsKey(tableName) == false)
            {
                success = success && RunSqlScript(command, tableName, scriptNumber, createScript, result, true, scriptReplacements, true, 1800);
            }
            else
            {
                if (allTableVersions[tableName] != tableVersion || forceUpdates)
                {
                    // A recorded value of tableVersion plus "(P)" skips the update script unless
                    // forceUpdates is set.
                    if (allTableVersions[tableName] != (tableVersion + "(P)") || forceUpdates)
                        success = success && RunSqlScript(command, tableName, scriptNumber, updateScript, result, true, scriptReplacements, true, 1800);

                    // The index script runs only on full updates.
                    if (partialUpdate == false)
                        success = success && RunSqlScript(command, tableName, scriptNumber, indexScript, result, true, scriptReplacements, true, 1800);

                    if (partialUpdate && allTableVersions[tableName] == (tableVersion + "(P)") && forceUpdates == false)
                        success = success && ReportMinorProgress(tableName, scriptNumber, result);
                }
                else
                    success = success && ReportMinorProgress(tableName, scriptNumber, result);
            }

            success = success && RunSqlScript(command, tableName, scriptNumber, permissionsScript, result, true, scriptReplacements, true, 1800);

            return success;
        }

        private bool UpdateUserRoles(SqlCommand command, bool previewOnly, UpdateSchemaResult result)
        {
            var success = true;
            // In preview mode progress is reported without running the roles script.
            if (previewOnly)
                success = success && ReportMinorProgress("UpdateUserRoles", 0, result);
            else
                success = success && RunSqlScript(command, "UpdateUserRoles", 0, "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.Security.UpdateUserRoles.sql", result, false, null, true, 300);

            return success;
        }

        private bool SeedAllTables(SqlCommand command, bool previewOnly, UpdateSchemaResult result)
        {
            var success = true;
            return success;
        }

        private bool SeedDemodata(SqlCommand command, bool previewOnly, UpdateSchemaResult result)
        {
            bool success = true;
            // Demo files are seeded only if the demo data step succeeded.
            success = success && SeedDemodataData(command, previewOnly, result);
            success = success && SeedDemodataFiles(command, previewOnly, result);
            return success;
        }

    }
}
