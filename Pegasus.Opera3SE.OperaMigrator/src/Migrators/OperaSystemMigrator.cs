/*
 * Migrates one source system's data and reports into a destination system database, using the
 * FoxproDatabaseHelper class for the source and the SQLServerDatabaseHelper class for the
 * destination. The caller runs CanRunMigrate first, which validates the parameters, opens the
 * service connection and loads the companies that already exist. It records each company's outcome
 * with RegisterCompanyMigration, then calls PerformMigrate and finally PerformPostMigrate.
 * PerformMigrate can health-check the source, and it copies general system tables, users and the
 * seqrplay report table inside one destination transaction, then warns about files left behind.
 * The copy steps share the companies marked Successful, the queued role assignments and the static
 * NextIdManager cache.
 */
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.OperaMigrator.Feedback.CoreFeedback;
using Pegasus.Opera3SE.OperaMigrator.Helpers;
using Pegasus.Opera3SE.OperaMigrator.InputParameters;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Data;
using System.IO;
using System.Linq;

namespace Pegasus.Opera3SE.OperaMigrator.Migrators
{
    /// <summary>
    /// Holds per-run state in instance members. NextIdManager is static, so its id cache is shared
    /// by every instance in the process and is reset only by NextIdManager.Initialise.
    /// </summary>
    internal class OperaSystemMigrator
    {
        #region Define members

        /// <summary>
        /// The status each company is registered with. In this class only Successful is ever
        /// tested: it decides which companies users, reports and the unmigrated-file scan take into
        /// account.
        /// </summary>
        public enum CompanyMigrateStatus
        {
            YetToStart,
            Successful,
            Failed
        }

        /// <summary>
        /// A trimmed snapshot of one destination sequser row. CopyUsers compares these values
        /// against trimmed source values, so padding from fixed-width columns does not stop a
        /// match. The values come from reader fields via ToString, so a database null arrives as an
        /// empty string rather than null.
        /// </summary>
        private class UserRecord
        {
            public UserRecord(int recordId, string name, string userCompanies, string userPreferredCompany, string checksum1, string access)
            {
                RecordId = recordId;
                UserName = name.Trim();
                Companies = userCompanies.Trim();
                PreferredCompany = userPreferredCompany.Trim();
                Checksum1 = checksum1.Trim();
                Access = access.Trim();
            }
            /// <summary>
            /// The destination row id, which CopyUsers looks up in the user ids read from sequrmap.
            /// </summary>
            public int RecordId { get; set; }
            public string UserName { get; private set; }
            public string Companies { get; private set; }
            public string PreferredCompany { get; private set; }

            /// <summary>
            /// Checksum1 (the count1 column) and Access are kept so GetChecksum2 can recompute
            /// count2 when an existing user's company list changes.
            /// </summary>
            public string Checksum1 { get; set; }
            public string Access { get; set; }
        }

        /// <summary>
        /// Codes of the companies that already belonged to the source system id before this run.
        /// GetExistingCompanies fills it, and CopyUsers adds them to the migrated companies when it
        /// works out a new user's access. It stays empty if CanRunMigrate has not run or could not
        /// load the list.
        /// </summary>
        private string[] PreMigrationCompanies { get; set; } = Array.Empty<string>();
        /// <summary>
        /// Tables that the general system copy never takes. They include nextid, which
        /// NextIdManager rewrites, and sequrmap, whose role mappings are only read by
        /// GetUsersWithRoles.
        /// </summary>
        private string[] NotCopiedSystemTables { get; set; } = new string[]
        {
            "bacsbank", "bacsformat", "bacsstyle",  "lastver", "nextid", "search", "seqaort", "seqco", "seqefld", "seqegrp", "seqerr",
            "seqlock", "seqmsgdist", "seqnotif", "seqprin", "seqpwxns", "seqrepm", "seqservice", "sequrmap"
        };
        /// <summary>
        /// Left out of the general copy because CopyUsers and CopyUserExtensions handle them, and
        /// only when user migration is switched on.
        /// </summary>
        private string[] UserSystemTables { get; set; } = new string[]
        {
            "sequser", "seqfaves", "seqforms", "seqnavgrps", "sequsrgrp"
        };
        /// <summary>
        /// Left out of the general copy because CopyReports merges seqrplay row by row alongside
        /// the report files.
        /// </summary>
        private string[] ReportSystemTables { get; set; } = new string[]
        {
            "seqrplay"
        };

        /// <summary>
        /// Records filesystem items this run created. CreateFolder adds to CreatedFolders only when
        /// it made the folder itself.
        /// </summary>
        private class MigrationLogClass
        {
            public List<string> CreatedFolders { get; set; } = new List<string>();
            public List<string> CreatedFiles { get; set; } = new List<string>();
        }
        private MigrationLogClass MigrationLog { get; set; } = new MigrationLogClass();

        /// <summary>
        /// Pairs of source company and status. RegisterCompanyMigration keeps at most one entry per
        /// system id and company id, so the most recent status wins.
        /// </summary>
        private List<KeyValuePair<SourceCompanyDetails, CompanyMigrateStatus>> CompanyMigrations { get; set; } = new List<KeyValuePair<SourceCompanyDetails, CompanyMigrateStatus>>();
        /// <summary>
        /// Pairs of destination user record id and a string of company letters. CopyUsers queues
        /// these for users that already had role mappings, and CopySystemData sends them to the
        /// service only after the commit call.
        /// </summary>
        private List<KeyValuePair<int, string>> AssignUserRolesToCompanyList { get; set; } = new List<KeyValuePair<int, string>>();

        #endregion

        #region Base inherited class methods

        /// <summary>
        /// Preparation steps chained with &amp;&amp;, so they run in order and stop at the first
        /// failure. For example, if the migration folder cannot be created, no service connection
        /// is opened and no companies are loaded. The task start and end are logged whatever the
        /// outcome.
        /// </summary>
        public bool CanRunMigrate(MigrateParameters migratorParameters)
        {
            FeedbackHandler.LogTaskStart("Migration preparations", 1);

            // GetExistingCompanies needs the service connection opened just before it.
            var result = migratorParameters.Validate() &&
                         CreateFolder(migratorParameters.Destination.OperaMigrationFolder) &&
                         OperaServiceHelper.OpenServiceConnection() &&
                         GetExistingCompanies(migratorParameters) &&
                         DataDictionaryHelper.Initialise();

            FeedbackHandler.LogTaskEnd();

            return result;
        }

        /// <summary>
        /// Maps the FileHelper result to success or failure. A folder that already exists counts as
        /// success, but only a folder made by this call is added to MigrationLog. Any result not
        /// listed leaves the default of true.
        /// </summary>
        private bool CreateFolder(string folderName)
        {
            var result = true;
            
            switch (FileHelper.CreateFolder(folderName))
            {
                case FileHelper.PathCreationResultTypes.ExceptionOccurred:
                    {
                        result = false;
                        break;
                    }
                case FileHelper.PathCreationResultTypes.CreatedSuccessfully:
                    {
                        result = true;
                        
                        MigrationLog.CreatedFolders.Add(folderName);

                        break;
                    }
                case FileHelper.PathCreationResultTypes.AlreadyExists:
                    {
                        result = true;
                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// Keeps only companies without errors whose SystemId equals the source system id, and
        /// stores their codes. If the service command fails, PreMigrationCompanies is left
        /// unchanged and false stops CanRunMigrate.
        /// </summary>
        private bool GetExistingCompanies(MigrateParameters migratorParameters)
        {
            var getAllExistingCompaniesResult = OperaServiceHelper.GetAllExistingCompanies();

            if (getAllExistingCompaniesResult.CommandRanSuccessfully)
            {
                PreMigrationCompanies = getAllExistingCompaniesResult.Companies.Where(c => !c.HasErrors &&
                                                                                            c.SystemId == migratorParameters.Source.OperaSystemId)
                                                                               .Select(c => c.CompanyCode)
                                                                               .ToArray();
            }

            return getAllExistingCompaniesResult.CommandRanSuccessfully;
        }

        /// <summary>
        /// When system data migration is switched off, validation and copying are skipped but the
        /// unmigrated-file scan still runs. When a step fails, the later steps are skipped through
        /// &amp;&amp;.
        /// </summary>
        public bool PerformMigrate(MigrateParameters migratorParameters)
        {
            bool result = true;

            FeedbackHandler.LogTaskStart($"System {migratorParameters.Source.OperaSystemId}", 1);

            if (migratorParameters.Options.PerformSystemDataMigration)
            {
                result = result && SourceDatabaseIsValid(migratorParameters);
                result = result && CopySystemData(migratorParameters);
            }

            result = result && LogNonMigratedFilesAndFolders();

            FeedbackHandler.LogTaskEnd();

            return result;
        }

        /// <summary>
        /// Returns true when health checking is switched off, unless the process was cancelled.
        /// Otherwise the root system database is checked first. The selected system database is
        /// checked only when it is a different path and the root passed.
        /// </summary>
        private bool SourceDatabaseIsValid(MigrateParameters migratorParameters)
        {
            // Every step in this class starts from !ProcessCancelled, so after a cancellation a
            // step does no work and returns false, although it still logs its task start and end.
            bool result = !FeedbackHandler.Result.ProcessCancelled;

            FeedbackHandler.LogTaskStart("Validating system database(s)");

            if (result && migratorParameters.Options.PerformDatabaseHealthCheckBeforeMigration)
            {
                // Generate health checker
                var healthCheckerGeneration = new GeneratedDatabaseHealthChecker(migratorParameters.Options.DatabaseHealthCheckComponent);

                if (healthCheckerGeneration.HealthChecker == null)
                {
                    FeedbackHandler.LogTaskMessage(SeverityTypes.Error, "Cannot instantiate database health checker component");

                    result = false;
                }
                else
                {
                    // Check system root database
                    result = result && PerformDatabaseHealthCheck(healthCheckerGeneration.HealthChecker, migratorParameters.Source.OperaRootSystemPath, migratorParameters);

                    // Check source system database if pecific system is set to run (e.g. System1)
                    if (migratorParameters.Source.OperaRootSystemPath != migratorParameters.Source.OperaSystemPath)
                    {
                        result = result && PerformDatabaseHealthCheck(healthCheckerGeneration.HealthChecker, migratorParameters.Source.OperaSystemPath, migratorParameters);
                    }
                }
            }

            FeedbackHandler.LogTaskEnd();

            return result;
        }

        /// <summary>
        /// Prepares the shared checker for a system database in pre-migration mode with the
        /// configured rules, runs it, and logs the results twice: once as a company health check
        /// result and once as checker results. The check passes only with zero errors and no
        /// cancellation inside the checker. Cancellation is sampled before the run as well.
        /// </summary>
        private bool PerformDatabaseHealthCheck(IHealthChecker healthChecker, string systemPath, MigrateParameters migratorParameters)
        {
            FeedbackHandler.LogTaskStart($"Validating system '{systemPath}'");

            bool result = !FeedbackHandler.Result.ProcessCancelled;

            healthChecker.SetDatabaseDetails(systemPath, "");
            healthChecker.SetDatabaseType(OperaDatabaseTypes.System);
            healthChecker.IsPreMigrationHealthCheck = true;
            healthChecker.SetRuleList(migratorParameters.Options.DatabaseHealthCheckRules);
            // The progress handler is attached only while CheckDatabase runs. The same checker
            // instance is reused for the root and the system path, and removing it afterwards
            // keeps handlers from piling up across calls.
            healthChecker.HealthCheckerProgress += new HealthCheckerFeedbackDelegate(FeedbackHandler.HealthChecker_HealthCheckerProgress);

            var healthCheckResult = healthChecker.CheckDatabase();

            FeedbackHandler.LogCompanyHealthCheckResult(healthCheckResult);

            // A new delegate instance can remove the earlier one because delegate equality
            // compares target and method.
            healthChecker.HealthCheckerProgress -= new HealthCheckerFeedbackDelegate(FeedbackHandler.HealthChecker_HealthCheckerProgress);

            FeedbackHandler.LogHealthCheckerResults(healthCheckResult);

            result = result && healthCheckResult.ErrorCount == 0 && !healthCheckResult.ProcessCancelled;

            FeedbackHandler.LogTaskEnd();

            return result;
        }

        /// <summary>
        /// Builds the three database helpers, opens them, and does all destination writes inside
        /// one transaction. On success it commits and then queues role assignments through the
        /// service. On failure it rolls back. The helpers are closed on both paths. Report files
        /// copied to disk by CopyReports are not covered by the transaction.
        /// </summary>
        private bool CopySystemData(MigrateParameters migratorParameters)
        {
            bool result = !FeedbackHandler.Result.ProcessCancelled;
            CoreDatabaseHelper sourceSystemDatabase;
            CoreDatabaseHelper sourceRootSystemDatabase;
            CoreDatabaseHelper destinationDatabase;

            if (result && GetSourceAndDestinationDatabases(migratorParameters, out sourceRootSystemDatabase, out sourceSystemDatabase, out destinationDatabase))
            {
                // The root and system helpers may be the same object (see
                // GetSourceAndDestinationDatabases), in which case Open is called on it twice. If
                // any Open returns false, nothing is written and the result is false.
                if (sourceSystemDatabase.Open() && sourceRootSystemDatabase.Open() && destinationDatabase.Open())
                {
                    destinationDatabase.BeginTransaction();

                    // Must come before every copy step, because CopyTableData, CopyUsers and
                    // CopyReports all take their starting ids from this cache.
                    result = result && NextIdManager.Initialise(destinationDatabase);

                    // Copy General System Data
                    result = result && CopyGeneralSystemData(migratorParameters, sourceSystemDatabase, sourceRootSystemDatabase, destinationDatabase);

                    // Copy User information
                    if (migratorParameters.Options.PerformUserMigration)
                    {
                        result = result && CopyUsers(migratorParameters, sourceRootSystemDatabase, sourceSystemDatabase, destinationDatabase);
                    }

                    // Copy Report information
                    if (migratorParameters.Options.PerformReportMigration)
                    {
                        result = result && CopyReports(migratorParameters, sourceSystemDatabase, destinationDatabase);
                    }

                    // Every copy step only advanced ids in memory. This writes the new values into
                    // nextid inside the same transaction, so they roll back together with the
                    // copied rows.
                    result = result && NextIdManager.CommitToDatabase(destinationDatabase);

                    if (result)
                    {
                        // The result becomes the commit's own outcome. The role assignments below
                        // are made through the service connection, not through this transaction.
                        result = destinationDatabase.CommitTransaction();

                        // User assignment
                        if (AssignUserRolesToCompanyList.Count > 0)
                        {
                            FeedbackHandler.LogTaskStart("Assigning database security for users.");

                            foreach (var userAssignment in AssignUserRolesToCompanyList)
                            {
                                FeedbackHandler.LogTaskMessage(SeverityTypes.Information, $"Assigning user [id = {userAssignment.Key}] to company(ies) [codes = {userAssignment.Value.ToString()}].");

                                // A failed assignment is only logged as a warning and does not
                                // change the result.
                                if (!OperaServiceHelper.AssignUserRolesToCompany(userAssignment.Key, migratorParameters.Source.OperaSystemId, userAssignment.Value.ToString()))
                                {
                                    FeedbackHandler.LogTaskMessage(SeverityTypes.Warning, $"Unable to assign user security to company databases. User : {userAssignment.Key} and Companies {userAssignment.Value.ToString()}.");
                                }
                            }

                            FeedbackHandler.LogTaskEnd();
                        }
                    }
                    else
                    {
                        // Reached when a copy step, the nextid write or a cancellation left the
                        // result false. All destination rows written since BeginTransaction are
                        // discarded.
                        FeedbackHandler.LogTaskStart("Rolling back changes");
                        FeedbackHandler.LogTaskMessage(SeverityTypes.Warning, "System migration has failed. Rolling back all system changes.");

                        destinationDatabase.RollbackTransaction();

                        FeedbackHandler.LogTaskEnd();
                    }
                }
                else
                {
                    result = false;
                }

                sourceSystemDatabase.Close();
                // Stops the helper from being closed twice when the root and system databases
                // share one instance.
                if (sourceSystemDatabase != sourceRootSystemDatabase) sourceRootSystemDatabase.Close();
                destinationDatabase.Close();
            }

            return result;
        }

        /// <summary>
        /// Splits the general copy into two passes. The first pass copies seqgrp from the root
        /// system database, and only if the root has that table. The second pass copies the tables
        /// found in both the source system and the destination, minus the never-copied, user and
        /// report lists and minus whatever the first pass took. For example, with source tables
        /// seqsys, seqgrp, sequser and nextid all present in the destination, and seqgrp in the
        /// root, the second pass copies only seqsys.
        /// </summary>
        private bool CopyGeneralSystemData(MigrateParameters migratorParameters, CoreDatabaseHelper sourceDatabase, CoreDatabaseHelper sourceRootSystemDatabase, CoreDatabaseHelper destinationSystemDatabase)
        {
            bool result = !FeedbackHandler.Result.ProcessCancelled;

            string[] sourceRootSystemTables = sourceRootSystemDatabase.GetTables();
            string[] sourceSystemTables = sourceDatabase.GetTables();
            string[] destinationSystemTables = destinationSystemDatabase.GetTables();
            // Group data is read from the root system database, not from the selected system
            // database.
            string[] skippedCompanyTables = new string[] { "seqgrp" };

            skippedCompanyTables = StringHelperMethods.GetMatchingItems(skippedCompanyTables, sourceRootSystemTables);

            string[] tablesToCopy = StringHelperMethods.Minus
                                        (
                                          StringHelperMethods.Minus
                                          (
                                            StringHelperMethods.Minus
                                            (
                                              StringHelperMethods.Minus
                                              (
                                                StringHelperMethods.GetMatchingItems(sourceSystemTables, destinationSystemTables),
                                                NotCopiedSystemTables
                                              ),
                                              UserSystemTables
                                            ),
                                            ReportSystemTables
                                          ),
                                          skippedCompanyTables
                                        );

            // The progress total covers the tables of both passes.
            FeedbackHandler.LogTaskStart("Copying general system data", skippedCompanyTables.Length + tablesToCopy.Length);
            result = result && CopyGeneralSystemData(migratorParameters, sourceRootSystemDatabase, destinationSystemDatabase, skippedCompanyTables);
            result = result && CopyGeneralSystemData(migratorParameters, sourceDatabase, destinationSystemDatabase, tablesToCopy);

            FeedbackHandler.LogTaskEnd();

            return result;
        }

        /// <summary>
        /// Chooses how each table is copied. For seqpeopl, rows for this system id are replaced
        /// from any source system. For seqsys, and for any table not named here, the destination is
        /// overwritten only when the source is system 0. For seqerpt, rows are merged by er_reptid,
        /// again only from system 0. For seqgrp, rows are merged by gp_grpid and gp_sysid for any
        /// system. After the first failure the loop keeps going, but &amp;&amp; skips every later
        /// table.
        /// </summary>
        private bool CopyGeneralSystemData(MigrateParameters migratorParameters, CoreDatabaseHelper sourceDatabase, CoreDatabaseHelper destinationDatabase, string[] tablesToCopy)
        {
            bool result = !FeedbackHandler.Result.ProcessCancelled;

            foreach (string tableName in tablesToCopy)
            {
                switch (tableName)
                {
                    case "seqpeopl":
                        {
                            result = result && OverwriteTableData(tableName, "sysid", false, migratorParameters, sourceDatabase, destinationDatabase);
                            break;
                        }
                    case "seqsys":
                        {
                            result = result && OverwriteTableData(tableName, "", true, migratorParameters, sourceDatabase, destinationDatabase);
                            break;
                        }
                    case "seqerpt":
                        {
                            result = result && MergeTableData(tableName, "er_reptid", "", true, migratorParameters, sourceDatabase, destinationDatabase);
                            break;
                        }
                    case "seqgrp":
                        {
                            result = result && MergeTableData(tableName, "gp_grpid", "gp_sysid", false, migratorParameters, sourceDatabase, destinationDatabase);
                            break;
                        }
                    default:
                        {
                            result = result && OverwriteTableData(tableName, "", true, migratorParameters, sourceDatabase, destinationDatabase);
                            break;
                        }
                }
            }

            return result;
        }

        /// <summary>
        /// Merges source users into the destination sequser rows for this system. A source user is
        /// selected only if their cos string contains a company migrated in this run. A source user
        /// with no destination row of the same trimmed name is inserted with fresh computed fields.
        /// A user already in the destination only gains the newly migrated companies, and their
        /// count2 is recomputed to match. Afterwards, the favourites, forms, navigation groups and
        /// user groups are copied only for the newly inserted users.
        /// </summary>
        private bool CopyUsers(MigrateParameters migratorParameters, CoreDatabaseHelper sourceRootSystemDatabase, CoreDatabaseHelper sourceSystemDatabase, CoreDatabaseHelper destinationDatabase)
        {
            bool result = !FeedbackHandler.Result.ProcessCancelled;

            FeedbackHandler.LogTaskStart("Copying user information");

            IDataReader destinUsers = null;
            List<UserRecord> destinationUserDetails = new List<UserRecord>();
            List<int> userIdentifiersWithSecurityAssigned = new List<int>();
            // Gives the ids of destination users that already have sequrmap role mappings. Those
            // users need their role assignments extended when they gain companies.
            userIdentifiersWithSecurityAssigned = GetUsersWithRoles(destinationDatabase);
            string[] allFieldsInDestinationUsers = new string[0];

            // If this read fails, the result is false and every later step in this method is
            // skipped, but the task end is still logged.
            result = destinationDatabase.GetDataReader(ref destinUsers, "sequser", new string[] { "sysid" }, CoreDatabaseHelper.Comparisons.Equal, new string[] { destinationDatabase.SystemIdClause(migratorParameters.Source.OperaSystemId) });
            if (result)
            {
                allFieldsInDestinationUsers = DataReaderHelper.GetAllFieldNames(destinUsers);
                while (destinUsers.Read())
                {
                    // int.Parse throws on a non-numeric id, and nothing here catches it.
                    destinationUserDetails.Add(new UserRecord(int.Parse(destinUsers["id"].ToString()), destinUsers["user"].ToString(), destinUsers["cos"].ToString(), destinUsers["prefcomp"].ToString(), destinUsers["count1"].ToString(), destinUsers["access"].ToString()));
                }
                destinUsers.Close();
            }

            // Select the list of source users.
            IDataReader sourceUsers = null;
            // Company ids are compared as strings. Elsewhere the code treats each company as one
            // character inside the cos string.
            string[] migratedCompanies = CompanyMigrations.Where(c => c.Value == CompanyMigrateStatus.Successful).Select(c => c.Key.CompanyId.ToString()).ToArray();
            // The companies a newly created user may be given: those migrated now plus those
            // already in the destination before the run. A code can appear twice, which does not
            // matter for the Contains checks that use the list.
            string[] preMigratedCompanies = StringHelperMethods.Plus(migratedCompanies, PreMigrationCompanies);
            // With no successful company migrations, no source users are read and sourceUsers
            // stays null. No user is then created or updated, and CopyUserExtensions logs zero
            // records for each table.
            if (result && migratedCompanies.Length > 0)
            {
                // Uses the FoxPro $ containment operator. For migrated companies A and C the
                // filter is 'A'$cos OR 'C'$cos, which selects users whose cos contains either
                // letter.
                string whereclause = string.Join(" OR ", migratedCompanies.Select(c => "'" + c + "'$cos"));
                string selectquery = "Select *, " + sourceSystemDatabase.GetSqlDeletedColumn() + " from [sequser] Where " + whereclause;
                result = sourceSystemDatabase.ExecuteDataReader(ref sourceUsers, selectquery);
            }

            string[] allFieldsInSourceUsers = new string[0];
            if (result && sourceUsers != null)
            {
                allFieldsInSourceUsers = DataReaderHelper.GetAllFieldNames(sourceUsers);
            }

            // Merge users from selected list
            List<string> allExistingUsers = new List<string>();
            var totalUpdated = 0;
            if (result && sourceUsers != null)
            {
                string[] usersFieldWithCompaniesAccess = new string[] { "cos", "count2" };
                string[] usersKeyField = new string[] { "sysid", "user" };
                // Copies every column the source and destination share, except the five that are
                // computed per user. insertFields puts those five back at the end in the same
                // order as the values appended below, and the two orders must stay aligned.
                string[] overwiteFields = StringHelperMethods.Minus(StringHelperMethods.GetMatchingItems(allFieldsInSourceUsers, allFieldsInDestinationUsers), new string[] { "cos", "count2", "prefcomp", "sysid", "id" });
                string[] insertFields = StringHelperMethods.Plus(overwiteFields, new string[] { "cos", "count2", "prefcomp", "sysid", "id" });

                // The starting id is taken once and advanced only for inserted users. Updated
                // users keep their row id.
                int nextId = NextIdManager.GetNextId("sequser");
                while (sourceUsers.Read())
                {
                    // Check destination users first
                    // Try find in list
                    UserRecord destinationUser = destinationUserDetails.FirstOrDefault(u => u.UserName == sourceUsers["user"].ToString().Trim());
                    if (destinationUser == null)
                    {
                        // if not found then add & set user company to all migrated and exisiting companies
                        string[] insertValues = destinationDatabase.GetValueList(sourceUsers, overwiteFields);

                        // A new user starts with no companies and gains each letter of their
                        // source cos that is either migrated now or already existing. For example,
                        // a source cos of "ABZ" with available companies A and B gives "AB".
                        var newSecurityCompanies = GetCompanyAccess(string.Empty, sourceUsers["cos"].ToString(), preMigratedCompanies);
                        var checksum2 = GetChecksum2(sourceUsers["user"].ToString(), newSecurityCompanies, sourceUsers["count1"].ToString(), sourceUsers["access"].ToString());
                        // Keeps the source preferred company only if it is in the available list.
                        // Otherwise GetPreferredCompany picks one from that list.
                        var preferredCompany = GetPreferredCompany(sourceUsers["prefcomp"].ToString(), preMigratedCompanies);

                        insertValues = StringHelperMethods.Plus(insertValues, new string[] { destinationDatabase.GetSqlValue(newSecurityCompanies),
                                                              destinationDatabase.GetSqlValue(checksum2),
                                                              destinationDatabase.GetSqlValue(preferredCompany),
                                                              destinationDatabase.SystemIdClause(migratorParameters.Source.OperaSystemId),
                                                              destinationDatabase.GetSqlValue(nextId) });

                        result = result && destinationDatabase.ExecuteInsertCommand("sequser", insertFields, insertValues);

                        // Despite its name, allExistingUsers collects only the users inserted in
                        // this run. Its count is reported as created profiles, and it limits which
                        // users' extension rows are copied.
                        allExistingUsers.Add(sourceUsers["user"].ToString().Trim());

                        nextId++;
                    }
                    // if found, update list if necessary.
                    else
                    {
                        // Existing users are only given companies migrated in this run, not
                        // companies that existed before. userMigratedCompanies, by contrast, is
                        // every migrated company in the source cos, whether or not it is new.
                        var newUserCompanies = GetCompanyAccess(destinationUser.Companies.Trim(), sourceUsers["cos"].ToString().Trim(), migratedCompanies);
                        var userMigratedCompanies = GetSourceUserMigratedCompanies(sourceUsers["cos"].ToString().Trim(), migratedCompanies);
                        // When no company was added, the row, its checksum and its role mappings
                        // are left alone.
                        if (newUserCompanies != destinationUser.Companies)
                        {
                            // The checksum is rebuilt from the destination's own name, count1 and
                            // access values together with the new company string, because only cos
                            // and count2 are rewritten.
                            int checksum2 = GetChecksum2(destinationUser.UserName, newUserCompanies, destinationUser.Checksum1, destinationUser.Access);
                            string[] updateFields = new string[] { destinationDatabase.GetSqlValue(newUserCompanies), destinationDatabase.GetSqlValue(checksum2) };
                            string[] keyValues = new string[] { destinationDatabase.GetSqlValue(migratorParameters.Source.OperaSystemId), destinationDatabase.GetSqlValue(destinationUser.UserName) };

                            // The update is keyed on the system id and the trimmed destination
                            // user name.
                            result = result && destinationDatabase.ExecuteUpdateCommand("sequser", usersFieldWithCompaniesAccess, updateFields, usersKeyField, keyValues);

                            totalUpdated++;

                            // Already has a user assigned to role. Need to assign new access to company.
                            if (userIdentifiersWithSecurityAssigned.Contains(destinationUser.RecordId))
                            {
                                KeyValuePair<int, string> newUserAccessRecord = new KeyValuePair<int, string>(destinationUser.RecordId, userMigratedCompanies);
                                AssignUserRolesToCompanyList.Add(newUserAccessRecord);
                            }
                        }
                    }
                }

                sourceUsers.Close();

                // The new next id is recorded even if an insert failed. In that case the
                // transaction rollback in CopySystemData discards the nextid rewrite as well.
                NextIdManager.SetNextId("sequser", nextId);

                if (result)
                {
                    FeedbackHandler.LogTaskMessage(SeverityTypes.Information, string.Format("{0} user profile(s) updated", totalUpdated));
                    FeedbackHandler.LogTaskMessage(SeverityTypes.Information, string.Format("{0} user profile(s) created", allExistingUsers.Count));
                }
            }

            result = result && CopyUserExtensions(allExistingUsers, migratorParameters, sourceRootSystemDatabase, sourceSystemDatabase, destinationDatabase);

            FeedbackHandler.LogTaskEnd();

            return result;
        }

        /// <summary>
        /// Reads every sequrmap row, with no system filter, and returns the distinct user ids in
        /// first-seen order. If the read fails, the list is empty, and then no role assignment is
        /// queued.
        /// </summary>
        private List<int> GetUsersWithRoles(CoreDatabaseHelper destinationDatabase)
        {
            List<int> result = new List<int>();
            IDataReader userMapIdData = null;

            if (destinationDatabase.GetDataReader(ref userMapIdData, "sequrmap", new string[] { "userid" }))
            {
                while (userMapIdData.Read())
                {
                    int userMapId = int.Parse(userMapIdData["userid"].ToString());
                    if (!result.Contains(userMapId))
                    {
                        result.Add(userMapId);
                    }
                }
                userMapIdData.Close();
            }

            return result;
        }

        /// <summary>
        /// Copies four per-user tables in turn and stops at the first failure. The first three are
        /// read from the selected system database without a system filter on the source side.
        /// sequsrgrp is read from the root system database and filtered by ug_sysid on both sides.
        /// </summary>
        private bool CopyUserExtensions(List<string> allUsernames, MigrateParameters migratorParameters, CoreDatabaseHelper sourceRootSystemDatabase, CoreDatabaseHelper sourceSystemDatabase, CoreDatabaseHelper destinationDatabase)
        {
            return !FeedbackHandler.Result.ProcessCancelled &&
                   CopyUserExtensions("seqfaves", "fav_user", "", "sysid", allUsernames, migratorParameters, sourceSystemDatabase, destinationDatabase) &&
                   CopyUserExtensions("seqforms", "per_user", "", "sysid", allUsernames, migratorParameters, sourceSystemDatabase, destinationDatabase) &&
                   CopyUserExtensions("seqnavgrps", "user", "", "sysid", allUsernames, migratorParameters, sourceSystemDatabase, destinationDatabase) &&
                   CopyUserExtensions("sequsrgrp", "ug_user", "ug_sysid", "ug_sysid", allUsernames, migratorParameters, sourceRootSystemDatabase, destinationDatabase);
        }

        /// <summary>
        /// Replaces the destination rows of one per-user table for the given user names. It deletes
        /// the rows for this system id and those users, reads the matching source rows, and inserts
        /// them with fresh ids and this system id. With an empty user list it only logs zero
        /// records. The source filter uses the system id only when sourceSystemIdField is
        /// non-empty.
        /// </summary>
        private bool CopyUserExtensions(string tableName, string userNameField, string sourceSystemIdField, string destinationSystemIdField, List<string> allUsernames, MigrateParameters migratorParameters, CoreDatabaseHelper sourceDatabase, CoreDatabaseHelper destinationDatabase)
        {
            FeedbackHandler.LogTaskStart("Copying data from '" + tableName + "'");

            bool result = !FeedbackHandler.Result.ProcessCancelled;

            if (allUsernames.Count > 0)
            {
                result = result && DeleteTableData(destinationDatabase, tableName, destinationSystemIdField, migratorParameters.Source.OperaSystemId, userNameField, allUsernames.ToArray());

                IDataReader sourceTable = null;
                result = result && GetTableData(sourceDatabase, ref sourceTable, tableName, sourceSystemIdField, migratorParameters.Source.OperaSystemId, userNameField, allUsernames.ToArray());
                result = result && CopyTableData(sourceTable, destinationDatabase, tableName, destinationSystemIdField, migratorParameters);

                // The reader can still be null here when the read failed or was skipped after a
                // failed delete.
                if (sourceTable != null) sourceTable.Close();
            }
            else
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Information, "0 record(s) copied");
            }

            FeedbackHandler.LogTaskEnd();

            return result;
        }

        /// <summary>
        /// Only constructs the helpers; opening them is left to CopySystemData. When the root and
        /// selected system paths are equal, one helper serves as both source databases. The
        /// destination always uses the configured system connection string. The method returns
        /// false only when the process was cancelled, and the out values are assigned either way.
        /// </summary>
        private bool GetSourceAndDestinationDatabases(MigrateParameters migratorParameters, out CoreDatabaseHelper sourceRootSystemDatabase, out CoreDatabaseHelper sourceSystemDatabase, out CoreDatabaseHelper destinationSystemDatabase)
        {
            bool result = !FeedbackHandler.Result.ProcessCancelled;

            sourceRootSystemDatabase = new FoxproDatabaseHelper(migratorParameters.Source.GetSystemDatabaseConnectionString(migratorParameters.Source.OperaRootSystemPath), "source System");

            if (migratorParameters.Source.OperaRootSystemPath == migratorParameters.Source.OperaSystemPath)
            {
                sourceSystemDatabase = sourceRootSystemDatabase;
            }
            else
            {
                sourceSystemDatabase = new FoxproDatabaseHelper(migratorParameters.Source.GetSystemDatabaseConnectionString(migratorParameters.Source.OperaSystemPath), "source System");
            }

            destinationSystemDatabase = new SQLServerDatabaseHelper(migratorParameters.Destination.SystemDatabaseConnectionString, "destination System");

            return result;
        }

        /// <summary>
        /// Copies report definitions and their seqrplay rows for the migrated companies, and always
        /// returns true: problems are only logged. It first walks the source seqrplay rows. Each
        /// distinct trimmed document name is taken once, its file is copied if the target has none,
        /// and its row is merged. It then scans the root Reports folder and, for any system other
        /// than 0, the system's own Reports folder, skipping names already handled. When no company
        /// was migrated, nothing is done.
        /// </summary>
        private bool CopyReports(MigrateParameters migratorParameters, CoreDatabaseHelper sourceSystemDatabase, CoreDatabaseHelper destinationDatabase)
        {
            FeedbackHandler.LogTaskStart("Copying reports");

            List<string> copiedReports = new List<string>();
            int totalReportsCopied = 0;
            int nextReportId = NextIdManager.GetNextId("seqrplay");

            string[] migratedCompanies = CompanyMigrations.Where(c => c.Value == CompanyMigrateStatus.Successful).Select(c => c.Key.CompanyId.ToString()).ToArray();

            if (migratedCompanies.Length > 0)
            {
                // Copy record information from system
                IDataReader sourceReports = null;

                // An empty system field means no WHERE clause, so every source row is read. The
                // boolean result is ignored, and a null reader is what signals failure.
                GetTableData(sourceSystemDatabase, ref sourceReports, "seqrplay", "");

                if (sourceReports != null)
                {
                    string[] allFieldsInSourceUser = DataReaderHelper.GetAllFieldNames(sourceReports);

                    while (sourceReports.Read())
                    {
                        string[] insertValues = destinationDatabase.GetValueList(sourceReports, allFieldsInSourceUser);

                        string reportId = sourceReports["do_reptid"].ToString();
                        string reportName = sourceReports["do_docid"].ToString();
                        // The path is built from the untrimmed document name and then trimmed as a
                        // whole.
                        string reportFilePath = Path.Combine(migratorParameters.Source.OperaRootPath, "Reports", reportName).Trim();

                        // The name is marked as handled before the file is checked. A missing file
                        // therefore also keeps the later folder scans from taking that name.
                        if (!copiedReports.Contains(reportName.Trim()))
                        {
                            copiedReports.Add(reportName.Trim());
                            // A name like "B_SALES" belongs to company B. The file is copied only
                            // if B was migrated in this run, and otherwise the row is skipped
                            // without a message.
                            if (IsCompanySpecificReport(reportName.ToUpper()))
                            {
                                string company = GetCompanyLetterFromReport(reportName);

                                if (migratedCompanies.Contains(company))
                                {
                                    if (File.Exists(reportFilePath))
                                    {
                                        // company[0] is safe here: IsCompanySpecificReport has
                                        // already required an underscore at index 1, so the letter
                                        // is non-empty.
                                        string companyReportDefinitionFolder = Path.Combine(FileHelper.GetOperaSEFileCompanyFolder(migratorParameters.Destination.OperaRepositoryFilePath, migratorParameters.Source.OperaSystemId, company[0]), "ReportDefinitions");
                                        string companyReportDefinitionFile = Path.Combine(companyReportDefinitionFolder, reportName);

                                        // An existing definition is not overwritten, but the
                                        // seqrplay row is still merged below.
                                        if (!File.Exists(companyReportDefinitionFile))
                                        {
                                            File.Copy(reportFilePath, companyReportDefinitionFile);
                                        }
                                        MergeSeqRpLay(migratorParameters, sourceSystemDatabase, destinationDatabase, allFieldsInSourceUser, sourceReports, reportId, reportName, ref nextReportId);
                                        totalReportsCopied++;
                                    }
                                    else
                                    {
                                        FeedbackHandler.LogTaskMessage(SeverityTypes.Warning, "Report file not found in classic " + reportFilePath + ".");
                                    }
                                }
                            }
                            else
                            {
                                if (File.Exists(reportFilePath))
                                {
                                    string sqlReportDefinitionFile = string.Empty;
                                    // Without a fixed data path, shared definitions go into a
                                    // ReportDefinitions folder next to the repository folder. For
                                    // example, X\Repo gives X\ReportDefinitions\name, because
                                    // GetFullPath resolves the ..\ step.
                                    if (string.IsNullOrEmpty(migratorParameters.Destination.FixedDataFilePath))
                                    {
                                        sqlReportDefinitionFile = System.IO.Path.GetFullPath(System.IO.Path.Combine(migratorParameters.Destination.OperaRepositoryFilePath, @"..\", "ReportDefinitions", reportName));
                                    }
                                    else
                                    {
                                        sqlReportDefinitionFile = System.IO.Path.GetFullPath(System.IO.Path.Combine(migratorParameters.Destination.FixedDataFilePath, "ReportDefinitions", reportName));
                                    }

                                    if (!File.Exists(sqlReportDefinitionFile))
                                    {
                                        File.Copy(reportFilePath, sqlReportDefinitionFile);
                                    }

                                    MergeSeqRpLay(migratorParameters, sourceSystemDatabase, destinationDatabase, allFieldsInSourceUser, sourceReports, reportId, reportName, ref nextReportId);
                                    totalReportsCopied++;
                                }
                                else
                                {
                                    FeedbackHandler.LogTaskMessage(SeverityTypes.Warning, "Report file not found in classic " + reportFilePath + ".");
                                }
                            }
                        }
                    }

                    // Stores the advanced report id so CommitToDatabase writes it into nextid.
                    NextIdManager.SetNextId("seqrplay", nextReportId);
                    FeedbackHandler.LogTaskMessage(SeverityTypes.Information, string.Format("{0} report(s) copied from {1}", totalReportsCopied, "seqrplay"));
                }
                else
                {
                    FeedbackHandler.LogTaskMessage(SeverityTypes.Error, "No data found in source seqrplay");
                }

                // Get Root folder reports
                ProcessClassicSystemRootReports(migratorParameters, copiedReports, migratedCompanies);

                // Get System x reports.
                if (migratorParameters.Source.OperaSystemId != 0)
                {
                    ProcessSystemSpecificReports(migratorParameters, copiedReports, migratedCompanies);
                }
            }

            return true;
        }

        /// <summary>
        /// Copies report files that no seqrplay row pointed to from the root Reports folder. A
        /// company-specific file is taken only if its company was migrated. A file is skipped if it
        /// already sits in the destination definitions folder, or if another source system's
        /// seqrplay refers to it. Otherwise it is copied. The handled-names check is
        /// case-sensitive.
        /// </summary>
        private void ProcessClassicSystemRootReports(MigrateParameters migratorParameters, List<string> handledReports, string[] migratedCompanies)
        {
            string sourceReportDefinitionFolder = Path.Combine(migratorParameters.Source.OperaRootPath, "Reports");
            string[] reportFiles = Directory.GetFiles(sourceReportDefinitionFolder);
            int reportsCopied = 0;

            foreach (var reportFile in reportFiles)
            {
                string reportName = Path.GetFileName(reportFile);

                if (!handledReports.Contains(reportName))
                {
                    // Here the existence test uses the original file name, while the copy below
                    // targets the renamed Sq file.
                    var companySpecificReport = IsCompanySpecificReport(reportName);
                    var reportExistsInCompanyRepository = false;

                    if (companySpecificReport)
                    {
                        string company = GetCompanyLetterFromReport(reportName);
                        if (!migratedCompanies.Contains(company)) continue;

                        string companyReportDefinitionFolder = FileHelper.GetOperaSEFileCompanyFolder(migratorParameters.Destination.OperaRepositoryFilePath, migratorParameters.Source.OperaSystemId, company[0]);
                        string companyReportDefinitionFolderFile = Path.Combine(companyReportDefinitionFolder, "ReportDefinitions", reportName);

                        reportExistsInCompanyRepository = File.Exists(companyReportDefinitionFolderFile);
                    }
                    else
                    {
                        // check in local Fixeddata
                        string sqlReportDefinitionFile = string.Empty;
                        if (string.IsNullOrEmpty(migratorParameters.Destination.FixedDataFilePath))
                        {
                            sqlReportDefinitionFile = System.IO.Path.GetFullPath(System.IO.Path.Combine(migratorParameters.Destination.OperaRepositoryFilePath, @"..\", "ReportDefinitions", reportName));
                        }
                        else
                        {
                            sqlReportDefinitionFile = System.IO.Path.GetFullPath(System.IO.Path.Combine(migratorParameters.Destination.FixedDataFilePath, "ReportDefinitions", reportName));
                        }
                        reportExistsInCompanyRepository = File.Exists(sqlReportDefinitionFile);
                    }

                    // Check if in fixed data folder an relevant company. If not, copy report.
                    if (!reportExistsInCompanyRepository)
                    {
                        // Check not located in other systems.
                        if (!CheckReportInOtherClassicSystems(migratorParameters, reportName))
                        {
                            string reportToCopyFile = Path.Combine(migratorParameters.Source.OperaRootPath, "Reports", reportName);
                            if (companySpecificReport)
                            {
                                string company = GetCompanyLetterFromReport(reportName);
                                // Replaces the first two characters with "Sq". For example,
                                // "A_SALES.rpt" becomes "SqSALES.rpt" in company A's
                                // ReportDefinitions folder.
                                string sqlReportName = "Sq" + reportName.Substring(2, reportName.Length - 2);
                                string sqlReportDefinitionFile = Path.Combine(FileHelper.GetOperaSEFileCompanyFolder(migratorParameters.Destination.OperaRepositoryFilePath, migratorParameters.Source.OperaSystemId, company[0]), "ReportDefinitions", sqlReportName);
                                if (File.Exists(sqlReportDefinitionFile))
                                {
                                    // An existing target is never overwritten. The source file is
                                    // placed in the migration folder instead, overwriting any
                                    // earlier copy there, and a warning is logged. reportsCopied
                                    // counts only copies into the target folders.
                                    File.Copy(reportToCopyFile, Path.Combine(migratorParameters.Destination.OperaMigrationFolder, sqlReportName), true);
                                    FeedbackHandler.LogTaskMessage(SeverityTypes.Warning, "Report " + sqlReportName + " already exists in SE.");
                                }
                                else
                                {
                                    File.Copy(reportToCopyFile, sqlReportDefinitionFile);
                                    reportsCopied++;
                                }
                            }
                            else
                            {
                                string sqlReportDefinitionFile = string.Empty;
                                if (string.IsNullOrEmpty(migratorParameters.Destination.FixedDataFilePath))
                                {
                                    sqlReportDefinitionFile = System.IO.Path.GetFullPath(System.IO.Path.Combine(migratorParameters.Destination.OperaRepositoryFilePath, @"..\", "ReportDefinitions", reportName));
                                }
                                else
                                {
                                    sqlReportDefinitionFile = System.IO.Path.GetFullPath(System.IO.Path.Combine(migratorParameters.Destination.FixedDataFilePath, "ReportDefinitions", reportName));
                                }
                                if (!File.Exists(sqlReportDefinitionFile))
                                {
                                    File.Copy(reportToCopyFile, sqlReportDefinitionFile);
                                    reportsCopied++;
                                }
                            }
                        }
                    }
                }
            }

            FeedbackHandler.LogTaskMessage(SeverityTypes.Information, string.Format("{0} report(s) copied from {1}", reportsCopied, sourceReportDefinitionFolder));
        }

        /// <summary>
        /// Handles company-specific files in the selected system's own Reports folder, which is
        /// called only for systems other than 0. It uses the same company filter, Sq renaming and
        /// conflict handling as the root scan, but does not check other systems and ignores files
        /// that are not company-specific.
        /// </summary>
        private void ProcessSystemSpecificReports(MigrateParameters migratorParameters, List<string> handledReports, string[] migratedCompanies)
        {
            string sourceReportDefinitionFolder = Path.Combine(migratorParameters.Source.OperaSystemPath, "Reports");
            string[] reportFiles = Directory.GetFiles(sourceReportDefinitionFolder);
            int reportsCopied = 0;

            foreach (var reportFile in reportFiles)
            {
                string reportName = Path.GetFileName(reportFile);

                if (!handledReports.Contains(reportName) && IsCompanySpecificReport(reportName))
                {
                    string company = GetCompanyLetterFromReport(reportName);
                    if (!migratedCompanies.Contains(company)) continue;

                    string sqlReportName = "Sq" + reportName.Substring(2, reportName.Length - 2);
                    string sqlReportDefinitionFile = Path.Combine(FileHelper.GetOperaSEFileCompanyFolder(migratorParameters.Destination.OperaRepositoryFilePath, migratorParameters.Source.OperaSystemId, company[0]), "ReportDefinitions", sqlReportName);
                    // The file copied is taken from the system folder being scanned.
                    string reportToCopy = reportFile;

                    if (File.Exists(sqlReportDefinitionFile))
                    {
                        // With no migration folder set, Path.Combine("", name) gives just the file
                        // name, so the conflict copy lands relative to the current working
                        // directory.
                        string copypath = migratorParameters.Destination.OperaMigrationFolder ?? "";
                        File.Copy(reportToCopy, Path.Combine(copypath, sqlReportName), true);
                        FeedbackHandler.LogTaskMessage(SeverityTypes.Warning, "Report " + sqlReportDefinitionFile + " already exists. Copied to " + copypath);
                    }
                    else
                    {
                        File.Copy(reportToCopy, sqlReportDefinitionFile);
                        reportsCopied++;
                    }
                }
            }

            FeedbackHandler.LogTaskMessage(SeverityTypes.Information, string.Format("{0} report(s) copied from {1}", reportsCopied, sourceReportDefinitionFolder));
        }

        /// <summary>
        /// Reports whether some other source system's seqrplay refers to this document name. System
        /// numbers come from the "number=value" lines of systems.ini, and the current system id and
        /// non-numeric keys are skipped. A system that cannot be opened is logged as an error and
        /// skipped. The method stops at the first match.
        /// </summary>
        private bool CheckReportInOtherClassicSystems(MigrateParameters migratorParameters, string reportName)
        {
            bool result = false;
            string systemIniFile = Path.Combine(migratorParameters.Source.OperaRootSystemPath, "systems.ini");
            Dictionary<int, string> otherSystems = new Dictionary<int, string>();

            if (File.Exists(systemIniFile))
            {
                var lines = File.ReadAllLines(systemIniFile).Where(f => f.Contains("=")).ToArray();
                
                foreach (string line in lines)
                {
                    var parts = line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

                    if(parts.Length > 1 && int.TryParse(parts[0], out int multiSystemKey) && multiSystemKey != migratorParameters.Source.OperaSystemId)
                    {
                        // Each path is built two directory levels above the root system path. For
                        // X\Data\System\ with a trailing separator, this gives X\Data\System2.
                        // Without the trailing separator, one more level is dropped.
                        var otherSystemPath = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(migratorParameters.Source.OperaRootSystemPath)), $"System{multiSystemKey}");
                        // A repeated system number in systems.ini makes Dictionary.Add throw.
                        otherSystems.Add(multiSystemKey, otherSystemPath);
                    }
                }
            }

            foreach (var system in otherSystems)
            {
                var otherSystemDB = new FoxproDatabaseHelper(migratorParameters.Source.GetSystemDatabaseConnectionString(system.Value), "other System");
                if (otherSystemDB.Open())
                {
                    IDataReader seqrplayDR = null;
                    string seqrplayQuery = "SELECT * FROM seqrplay where do_docid = " + otherSystemDB.GetSqlValue(reportName) + ";";
                    GetTableData(otherSystemDB, ref seqrplayDR, seqrplayQuery);
                    // A failed query leaves the reader null, and that system is treated as not
                    // referring to the report.
                    if (seqrplayDR == null)
                    {
                        otherSystemDB.Close();
                        continue;
                    }

                    string otherReportName = string.Empty;
                    while (seqrplayDR.Read())
                    {
                        otherReportName = seqrplayDR["do_docid"].ToString();
                    }
                    seqrplayDR.Close();
                    otherSystemDB.Close();
                    // The last row read supplies the name. An empty name means no row matched.
                    if (string.IsNullOrEmpty(otherReportName))
                        continue;

                    FeedbackHandler.LogTaskMessage(SeverityTypes.Warning, string.Format("Report {0} found in System{1}.{2} table", reportName, system.Key, "seqrplay"));
                    result = true;
                    break;
                }
                else
                {
                    FeedbackHandler.LogTaskMessage(SeverityTypes.Error, "Could not open open additional system " + system.Value);
                }
            }
            return result;
        }

        /// <summary>
        /// Inserts or updates one seqrplay row in the destination. It looks for an existing row
        /// with the same system id, report id and document name. If one is found, all shared
        /// columns except id and sysid are overwritten from the current source row. If not, a row
        /// is inserted with this system id and the next report id, which is then advanced through
        /// the ref parameter. The results of the update and insert are not checked.
        /// </summary>
        private void MergeSeqRpLay(MigrateParameters migratorParameters, CoreDatabaseHelper sourceSystemDatabase, CoreDatabaseHelper destinationDatabase, string[] allFieldsInSourceUser, IDataReader sourceReports, string reportId, string reportName, ref int nextReportId)
        {
            string seqrplayQuery = "SELECT * FROM seqrplay where sysid = " + destinationDatabase.SystemIdClause(migratorParameters.Source.OperaSystemId) + " and do_reptid = " + destinationDatabase.GetSqlValue(reportId) + " and do_docid = " + destinationDatabase.GetSqlValue(reportName) + ";";
            IDataReader seqrplayDR = null;
            GetTableData(destinationDatabase, ref seqrplayDR, seqrplayQuery);

            string[] allFieldsInDestinationUser = DataReaderHelper.GetAllFieldNames(seqrplayDR);
            // The field list comes from the destination query's result shape, so it exists even
            // when no row matched.
            string[] updatingFields = StringHelperMethods.Minus(StringHelperMethods.GetMatchingItemsNoOrder(allFieldsInSourceUser, allFieldsInDestinationUser), new string[] { "id", "sysid" });
            string existingReportKeyField = "";

            while (seqrplayDR.Read())
            {
                existingReportKeyField = seqrplayDR["id"].ToString();
            }
            seqrplayDR.Close();

            if (!String.IsNullOrEmpty(existingReportKeyField))
            {
                string[] keyFields = new string[] { "sysid", "do_docid", "do_reptid" };
                string[] keyValues = new string[] { destinationDatabase.GetSqlValue(migratorParameters.Source.OperaSystemId), destinationDatabase.GetSqlValue(reportName), destinationDatabase.GetSqlValue(reportId) };
                string[] updateFieldValues = destinationDatabase.GetValueList(sourceReports, updatingFields);
                destinationDatabase.ExecuteUpdateCommand("seqrplay", updatingFields, updateFieldValues, keyFields, keyValues);
                return;
            }

            string[] insertFields = StringHelperMethods.Plus(updatingFields, new string[] { "sysid", "id" });
            string[] insertValues = destinationDatabase.GetValueList(sourceReports, updatingFields);
            insertValues = StringHelperMethods.Plus(insertValues, new string[] { destinationDatabase.SystemIdClause(migratorParameters.Source.OperaSystemId), destinationDatabase.GetSqlValue(nextReportId) });

            destinationDatabase.ExecuteInsertCommand("seqrplay", insertFields, insertValues);
            nextReportId++;
        }

        /// <summary>
        /// Returns the uppercased first character when the second character is an underscore and
        /// the name is longer than two characters. Otherwise it returns an empty string. For
        /// example, "b_sales" gives "B", while "bx_sales" and "b_" give "".
        /// </summary>
        private string GetCompanyLetterFromReport(string reportId)
        {
            string result = string.Empty;
            if (reportId.Length > 2)
            {
                char[] firstTwoChars = reportId.Take(2).ToArray();
                if (firstTwoChars[1] == '_')
                {
                    result = firstTwoChars[0].ToString();
                }
            }
            return result.ToUpper();
        }
        /// <summary>
        /// True only when the name has at least three characters, an underscore at index 1 and an
        /// ASCII letter or digit first, in either case. For example, "3_INV.rpt" and "a_x" are
        /// true, while "_A_x" and "A_" are false.
        /// </summary>
        private bool IsCompanySpecificReport(string reportName)
        {
            if (string.IsNullOrEmpty(reportName))
            {
                return false;
            }
            if (reportName.Length < 3)
            {
                return false;
            }
            if (reportName[1] != '_')
            {
                return false;
            }
            if (!("ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789").Contains(reportName.ToUpper()[0]))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only warns and never copies anything. For each distinct, lower-cased data folder of a
        /// successful company, it reports files for which FileHelper.GetFileOrFolderOwnerCompany
        /// returns a space and whose extension is not one of the FoxPro data file types. It also
        /// reports subfolders with that same result. It returns false only if the process was
        /// already cancelled.
        /// </summary>
        private bool LogNonMigratedFilesAndFolders()
        {
            bool result = !FeedbackHandler.Result.ProcessCancelled;

            FeedbackHandler.LogTaskStart("Searching non migrated files and folders");

            foreach (var folder in CompanyMigrations.Where(m => m.Value == CompanyMigrateStatus.Successful).Select(m => m.Key.DataPath.ToLower()).Distinct().ToArray())
            {
                foreach (var fileName in Directory.GetFiles(folder))
                {
                    if (FileHelper.GetFileOrFolderOwnerCompany(fileName) == ' ' && !FileHelper.GetFoxproDataFileTypes().Contains(Path.GetExtension(fileName).ToLower().Replace(".", string.Empty)))
                    {
                        FeedbackHandler.LogTaskMessage(SeverityTypes.Warning, $"File '{fileName}' has not been copied");
                    }
                }

                foreach (var subFolder in Directory.GetDirectories(folder))
                {
                    if (FileHelper.GetFileOrFolderOwnerCompany(subFolder) == ' ')
                    {
                        FeedbackHandler.LogTaskMessage(SeverityTypes.Warning, $"Folder '{subFolder}' has not been copied");
                    }
                }
            }

            FeedbackHandler.LogTaskEnd();

            return result;
        }

        /// <summary>
        /// Closes the service connection that CanRunMigrate opened, and always reports success.
        /// </summary>
        public bool PerformPostMigrate(MigrateParameters migratorParameters)
        {
            // Final task: Do not stop the Service Layer, as this might be in use by the migrator...
            OperaServiceHelper.CloseServiceConnection();

            return true;
        }

        /// <summary>
        /// Does nothing and returns true. System data is undone by the transaction rollback inside
        /// CopySystemData.
        /// </summary>
        public bool RollbackChanges(MigrateParameters migratorParameters)
        {
            return true;
        }

        #endregion

        #region Class methods

        /// <summary>
        /// Must be called for each company before PerformMigrate, because CopyUsers, CopyReports
        /// and the unmigrated-file scan read these statuses. Re-registering a company replaces its
        /// earlier status.
        /// </summary>
        public void RegisterCompanyMigration(SourceCompanyDetails sourceCompany, CompanyMigrateStatus status)
        {
            CompanyMigrations.RemoveAll(c => c.Key.SystemId == sourceCompany.SystemId && c.Key.CompanyId == sourceCompany.CompanyId);
            CompanyMigrations.Add(new KeyValuePair<SourceCompanyDetails, CompanyMigrateStatus>(sourceCompany, status));
        }

        /// <summary>
        /// Replaces destination rows with all source rows. When systemIdField is set, only
        /// destination rows with this system id are deleted, and the copies are tagged with it.
        /// Without it the whole destination table is emptied. With copyOnlySystemZero, nothing
        /// happens unless the source is system 0. For example, seqsys from system 2 is skipped,
        /// while seqpeopl from system 2 replaces the destination rows whose sysid is 2.
        /// </summary>
        private bool OverwriteTableData(string tableName, string systemIdField, bool copyOnlySystemZero, MigrateParameters migratorParameters, CoreDatabaseHelper sourceDatabase, CoreDatabaseHelper destinationDatabase)
        {
            bool result = !FeedbackHandler.Result.ProcessCancelled;

            FeedbackHandler.LogTaskStart("Copying data from '" + tableName + "'");

            if (migratorParameters.Source.OperaSystemId == 0 || copyOnlySystemZero == false)
            {
                result = result && DeleteTableData(destinationDatabase, tableName, systemIdField, migratorParameters.Source.OperaSystemId);

                IDataReader sourceTable = null;

                result = result && sourceDatabase.GetDataReader(ref sourceTable, tableName);

                if (result)
                {
                    result = result && CopyTableData(sourceTable, destinationDatabase, tableName, systemIdField, migratorParameters);

                    sourceTable.Close();
                }
            }
            else
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Information, "0 record(s) copied. " + "Only records from system 0 will be copied for this table.");
            }

            FeedbackHandler.LogTaskEnd();

            return result;
        }

        /// <summary>
        /// Replaces only the destination rows whose key matches a source row, and leaves other
        /// destination rows in place. The first pass deletes each match by key field, plus system
        /// id when one is given. The second pass re-reads the source and inserts every row with a
        /// fresh id. For example, source seqgrp rows 5 and 6 for system 1 first delete the
        /// destination rows (5,1) and (6,1), then insert both rows again.
        /// </summary>
        private bool MergeTableData(string tableName, string keyField, string systemIdField, bool copyOnlySystemZero, MigrateParameters migratorParameters, CoreDatabaseHelper sourceDatabase, CoreDatabaseHelper destinationDatabase)
        {
            bool result = !FeedbackHandler.Result.ProcessCancelled;

            FeedbackHandler.LogTaskStart("Copying data from '" + tableName + "'");

            if (migratorParameters.Source.OperaSystemId == 0 || copyOnlySystemZero == false)
            {
                string[] criteriaFields = new string[0];
                string[] criteriaValues = new string[0];
                string[] keyFields = new string[] { keyField };

                if (!String.IsNullOrEmpty(systemIdField))
                {
                    criteriaFields = StringHelperMethods.Plus(criteriaFields, new string[] { systemIdField });
                    criteriaValues = StringHelperMethods.Plus(criteriaValues, new string[] { sourceDatabase.SystemIdClause(migratorParameters.Source.OperaSystemId) });
                    keyFields = StringHelperMethods.Plus(keyFields, new string[] { systemIdField });
                }

                IDataReader mergeTable = null;

                // This assignment replaces the cancellation result computed above.
                result = sourceDatabase.GetDataReader(ref mergeTable, tableName, criteriaFields, CoreDatabaseHelper.Comparisons.Equal, criteriaValues);

                if (result)
                {
                    while (result && mergeTable.Read())
                    {
                        // Key values are read from the source row but formatted by the destination
                        // helper, so they match destination rows.
                        string[] keyValues = destinationDatabase.GetValueList(mergeTable, keyFields);

                        result = result && destinationDatabase.ExecuteDeleteCommand(tableName, keyFields, keyValues);
                    }

                    mergeTable.Close();
                }

                if (String.IsNullOrEmpty(systemIdField))
                {
                    result = result && sourceDatabase.GetDataReader(ref mergeTable, tableName);
                }
                else
                {
                    // The reader is reused for a second read, because the first was consumed by
                    // the delete pass.
                    result = result && sourceDatabase.GetDataReader(ref mergeTable, tableName, new string[] { systemIdField }, CoreDatabaseHelper.Comparisons.Equal, new string[] { destinationDatabase.SystemIdClause(migratorParameters.Source.OperaSystemId) });
                }

                if (result)
                {
                    result = result && CopyTableData(mergeTable, destinationDatabase, tableName, systemIdField, migratorParameters);

                    mergeTable.Close();
                }
            }
            else
            {
                FeedbackHandler.LogTaskMessage(SeverityTypes.Information, "0 record(s) copied. " + "Only records from system 0 will be copied for this table.");
            }

            FeedbackHandler.LogTaskEnd();

            return result;
        }

        /// <summary>
        /// Inserts every remaining source row into the destination table. It copies the columns
        /// both tables share except id and the system field, then appends a fresh id and, when
        /// systemIdField is set, this system id. Inserts are sent in batches of 1000, and
        /// cancellation is checked before each batch. For example, 2500 rows starting at next id 41
        /// get ids 41 to 2540 in batches of 1000, 1000 and 500, and 2541 is stored as the next id.
        /// </summary>
        private bool CopyTableData(IDataReader sourceTable, CoreDatabaseHelper destinationDatabase, string tableName, string systemIdField, MigrateParameters migratorParameters)
        {
            bool result = !FeedbackHandler.Result.ProcessCancelled;
            
            IDataReader emptyDestinationTable = null;

            // A reader over the empty destination table gives its column names without reading
            // data. If it cannot be opened, the copy fails and the source reader is left for the
            // caller.
            if (result && destinationDatabase.GetEmptyDataReader(ref emptyDestinationTable, tableName))
            {
                string[] allFieldsInSourceTable = DataReaderHelper.GetAllFieldNames(sourceTable);
                string[] allFieldsInDestinationTable = DataReaderHelper.GetAllFieldNames(emptyDestinationTable);
                string[] copyingFields = StringHelperMethods.Minus(StringHelperMethods.GetMatchingItems(allFieldsInSourceTable, allFieldsInDestinationTable), new string[] { "id", systemIdField });
                // The order of insertingFields must match the order in which values are appended
                // below: the shared columns, then id, then the system field.
                string[] insertingFields = StringHelperMethods.Plus(copyingFields, new string[] { "id" });

                if (!String.IsNullOrEmpty(systemIdField))
                {
                    insertingFields = StringHelperMethods.Plus(insertingFields, new string[] { systemIdField });
                }

                emptyDestinationTable.Close();

                int nextTableId = NextIdManager.GetNextId(tableName);

                List<string[]> allValuesToCopy = new List<string[]>();

                if (result)
                {
                    int recordsCopied = 0;
                    while (result && sourceTable.Read())
                    {
                        // An exception while building a row's values is logged and ends the loop.
                        // Rows already buffered but not yet sent are still submitted by the final
                        // insert only if the result is still true.
                        try
                        {
                            recordsCopied++;
                            string[] insertValues = destinationDatabase.GetValueList(sourceTable, copyingFields);

                            insertValues = StringHelperMethods.Plus(insertValues, new string[] { destinationDatabase.GetSqlValue(nextTableId) });

                            if (!String.IsNullOrEmpty(systemIdField))
                            {
                                insertValues = StringHelperMethods.Plus(insertValues, new string[] { destinationDatabase.SystemIdClause(migratorParameters.Source.OperaSystemId) });
                            }

                            allValuesToCopy.Add(insertValues);

                            nextTableId++;

                            if(allValuesToCopy.Count >= 1000)
                            {
                                result = result &&
                                         !FeedbackHandler.Result.ProcessCancelled &&
                                         destinationDatabase.ExecuteInsertCommand(tableName, insertingFields, allValuesToCopy);

                                allValuesToCopy.Clear();
                                // Raises a feedback event after each full batch so progress is
                                // reported during long tables.
                                FeedbackHandler.DoFeedbackEvent(SeverityTypes.Information);
                            }
                        }
                        catch (Exception e)
                        {
                            FeedbackHandler.LogTaskMessage(SeverityTypes.Error, "Cannot copy record. Reason: " + e.Message);
                            result = false;
                        }
                    }

                    // Sends the rows left over after the last full batch.
                    result = result &&
                             !FeedbackHandler.Result.ProcessCancelled && 
                             destinationDatabase.ExecuteInsertCommand(tableName, insertingFields, allValuesToCopy);

                    sourceTable.Close();

                    // The advanced id is stored even after a failure. A rollback in CopySystemData
                    // also discards the nextid rewrite that would persist it.
                    NextIdManager.SetNextId(tableName, nextTableId);

                    result = result &&
                             !FeedbackHandler.Result.ProcessCancelled;

                    if (result)
                    {
                        FeedbackHandler.LogTaskMessage(SeverityTypes.Information, string.Format("{0} record(s) copied", recordsCopied));
                    }
                }

            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Runs "Delete from [table]" with the clause from WhereClause. When neither a system field
        /// nor a criteria field is given, the clause is empty and every row in the table is
        /// deleted.
        /// </summary>
        private bool DeleteTableData 
        (
            CoreDatabaseHelper database, 
            string tableName, 
            string systemIdField = "",
            int systemIdValue = 0,
            string criteriaField = "",
            params string[] criteriaValues
        )
        {
            bool result = !FeedbackHandler.Result.ProcessCancelled;

            if (result)
            {
                string whereString = "Delete from [" + tableName + "] " + WhereClause(database, systemIdField, systemIdValue, criteriaField, criteriaValues);

                result = database.ExecuteNonQuery(whereString);
            }

            return result;
        }

        /// <summary>
        /// Selects every column plus the extra column from GetSqlDeletedColumn, filtered by
        /// WhereClause. The reader is returned through the ref parameter and stays null if the
        /// query is not run.
        /// </summary>
        private bool GetTableData 
        (
            CoreDatabaseHelper database, 
            ref IDataReader dataReader, 
            string tableName, 
            string systemIdField = "",
            int systemIdValue = 0,
            string criteriaField = "",
            params string[] criteriaValues
        )
        {
            bool result = !FeedbackHandler.Result.ProcessCancelled;

            if (result)
            {
                string whereString = "Select *, " + database.GetSqlDeletedColumn() + " from [" + tableName + "] " + WhereClause(database, systemIdField, systemIdValue, criteriaField, criteriaValues);

                result = database.ExecuteDataReader(ref dataReader, whereString);
            }

            return result;
        }
        /// <summary>
        /// Runs a caller-built select statement as it is, unless the process was cancelled.
        /// </summary>
        private bool GetTableData
        (
            CoreDatabaseHelper database,
            ref IDataReader dataReader,
            string selectStatement
        )
        {
            bool result = !FeedbackHandler.Result.ProcessCancelled;

            if (result)
            {
                result = database.ExecuteDataReader(ref dataReader, selectStatement);
            }

            return result;
        }

        /// <summary>
        /// Builds an optional WHERE clause. The system id test comes first, then an in-list over
        /// criteriaValues, joined by And. For example, "sysid", 2 and "fav_user" with two names
        /// give "Where (sysid field = system 2 clause) And in-list". An empty system field or
        /// criteria field drops that part, and with neither the result is an empty string.
        /// </summary>
        private string WhereClause 
        (
            CoreDatabaseHelper database, 
            string systemIdField = "",
            int systemIdValue = 0,
            string criteriaField = "",
            params string[] criteriaValues
        )
        {
            List<string> parts = new List<string>();

            if (!String.IsNullOrEmpty(systemIdField))
            {
                parts.Add("(" + database.GetSqlField(systemIdField) + " = " + database.SystemIdClause(systemIdValue) + ")");
            }

            if (!String.IsNullOrEmpty(criteriaField))
            {
                parts.Add(database.GetSqlInList(criteriaField, criteriaValues));
            }

            string result = String.Empty;

            if (parts.Count > 0)
            {
                result = "Where " + string.Join(" And ", parts);
            }

            return result;
        }
       
        /// <summary>
        /// Returns, in source order and without repeats, the characters of the user's cos that
        /// appear in any migrated company code. For example, a cos of "CAXA" with migrated
        /// companies A and C gives "CA".
        /// </summary>
        private string GetSourceUserMigratedCompanies(string sourceUserCompanies, string[] allMigratedCompanies)
        {
            string migratedCompaniesAsSingleString = string.Join(String.Empty, allMigratedCompanies);

            return string.Join(String.Empty, sourceUserCompanies.Intersect(migratedCompaniesAsSingleString));
        }

        /// <summary>
        /// Appends each character of newCompanies that is not already present and is found among
        /// the available codes. For example, an existing "AB", a new "BCZ" and available codes A, B
        /// and C give "ABC". An empty newCompanies returns existingCompanies unchanged.
        /// </summary>
        private string GetCompanyAccess(string existingCompanies, string newCompanies, string[] allAvailableCompanies)
        {
            string availableCompaniesAsSingleString = string.Join(String.Empty, allAvailableCompanies);
            foreach (char company in newCompanies)
            {
                if (!existingCompanies.Contains(company) && availableCompaniesAsSingleString.Contains(company))
                {
                    existingCompanies += company;
                }
            }
            return existingCompanies;
        }

        /// <summary>
        /// Keeps the preferred company if it is in the list. Otherwise it returns the code that
        /// sorts last in descending order with the default string comparer. For example, "Z" with
        /// A, C and B gives "C". An empty list returns the input unchanged.
        /// </summary>
        private string GetPreferredCompany(string preferredCompany, string[] allAvailableCompanies)
        {
            string result = preferredCompany;

            if (!allAvailableCompanies.Contains(preferredCompany))
            {
                string[] allAvailableCompaniesReversed = allAvailableCompanies.OrderByDescending(c => c).ToArray();
                if (allAvailableCompaniesReversed.Length > 0)
                {
                    result = allAvailableCompaniesReversed[0];
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a fixed-layout key: the name padded right to 8, count1 padded left to 10, the
        /// company string padded right to 36, then access. It returns the
        /// FoxproDatabaseHelper.Sys2007 value of that key as an int. PadRight and PadLeft never
        /// truncate, so longer values shift every later field.
        /// </summary>
        private int GetChecksum2(string userName, string companies, string checksum1, string access)
        {
            string binkey;

            binkey = userName.PadRight(8) + checksum1.PadLeft(10) + companies.PadRight(36) + access;
            return (int)FoxproDatabaseHelper.Sys2007(binkey);
        }

        #endregion

        /// <summary>
        /// A process-wide cache of per-table next record ids. Initialise loads it from the
        /// destination nextid table, the copy steps read and advance it, and CommitToDatabase
        /// writes it back. Entries are keyed by exact, case-sensitive table name.
        /// </summary>
        private static class NextIdManager
        {
            private static List<KeyValuePair<string, int>> AllNextIds { get; set; } = new List<KeyValuePair<string, int>>();

            public static bool Initialise(CoreDatabaseHelper database)
            {
                bool result = true;

                // Clearing first keeps values from a previous run in the same process from leaking
                // into this one.
                AllNextIds.Clear();

                IDataReader nextIdTable = null;

                string[] readFields = new string[] { "tablename", "nextid" };

                result = result && database.GetDataReader(ref nextIdTable, "nextid", readFields);

                if (result)
                {
                    while (nextIdTable.Read())
                    {
                        // The direct (int) cast unboxes, so the nextid column must come back as a
                        // 32-bit integer. Any other numeric type throws InvalidCastException.
                        AllNextIds.Add(new KeyValuePair<string, int>(nextIdTable["tablename"].ToString().Trim(), (int)nextIdTable["nextid"]));
                    }
                    nextIdTable.Close();
                }

                return result;
            }

            /// <summary>
            /// Returns the cached id, or 1 for a table not seen before. In that case it also
            /// registers the table with 1, so CommitToDatabase writes a row for it even if no id is
            /// ever used.
            /// </summary>
            public static int GetNextId(string tableName)
            {
                int result = 1;

                if (AllNextIds.Any(n => n.Key == tableName))
                {
                    result = AllNextIds.FirstOrDefault(n => n.Key == tableName).Value;
                }
                else
                {
                    AllNextIds.Add(new KeyValuePair<string, int>(tableName, result));
                }

                return result;
            }

            /// <summary>
            /// Replaces any existing entry, so each table keeps exactly one value.
            /// </summary>
            public static void SetNextId(string tableName, int nextId)
            {
                if (AllNextIds.Any(n => n.Key == tableName))
                {
                    AllNextIds.RemoveAll(n => n.Key == tableName);
                }
                AllNextIds.Add(new KeyValuePair<string, int>(tableName, nextId));
            }

            /// <summary>
            /// Rewrites the whole nextid table. It deletes every row, then inserts one row per
            /// cached table with record ids 1, 2, 3 and so on and a state of 1. For example, a
            /// cache of sequser 15 and seqrplay 3 gives the rows (sequser, 15, 1, 1) and (seqrplay,
            /// 3, 2, 1). It runs inside the caller's transaction, so a failure rolls it back along
            /// with the data.
            /// </summary>
            public static bool CommitToDatabase(CoreDatabaseHelper database)
            {
                bool result = !FeedbackHandler.Result.ProcessCancelled;

                FeedbackHandler.LogTaskStart("Updating 'nextid'");

                result = result && database.ExecuteDeleteCommand("nextid");
                if (result)
                {
                    int recordId = 1;
                    List<string[]> allInsertValues = new List<string[]>();
                    string[] allInsertFields = new string[] { "tablename", "nextid", "id", "state" };
                    foreach (var nextIdDetail in AllNextIds)
                    {
                        string[] values = new string[] { database.GetSqlValue(nextIdDetail.Key), database.GetSqlValue(nextIdDetail.Value), database.GetSqlValue(recordId), database.GetSqlValue(1) };
                        allInsertValues.Add(values);
                        recordId++;
                    }
                    result = result && database.ExecuteInsertCommand("nextid", allInsertFields, allInsertValues);
                }

                if (result)
                {
                    FeedbackHandler.LogTaskMessage(SeverityTypes.Information, string.Format("{0} record(s) updated", AllNextIds.Count));
                }

                FeedbackHandler.LogTaskEnd();

                return result;
            }
        }

        /// <summary>
        /// Loads an IHealthChecker implementation with MEF by composing this object against the
        /// assemblies in a folder. Composition errors are swallowed, so when no export or more than
        /// one matching export is found, HealthChecker simply stays null.
        /// </summary>
        private class GeneratedDatabaseHealthChecker
        {
            [Import(typeof(IHealthChecker))]
            public IHealthChecker HealthChecker { get; set; }

            public GeneratedDatabaseHealthChecker(string dllFile)
            {
                // Set up MEF Container
                AggregateCatalog catalog = new AggregateCatalog();
                // Only the folder of the given file is used. Any IHealthChecker export in any
                // assembly in that folder can satisfy the import.
                catalog.Catalogs.Add(new DirectoryCatalog(Path.GetDirectoryName(dllFile)));

                CompositionContainer container = new CompositionContainer(catalog);
                try
                {
                    container.ComposeParts(this);
                }
                catch
                {
                }
            }
        }
    }
}
