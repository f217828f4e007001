/*
 * Runs the health check on the System Manager tables of an Opera SQL Server database and records
 * the run in the shared HealthCheckerFeedback result. CheckDatabase announces how many steps to
 * expect and runs the base check. Then, only if the connection is valid and opens, it validates
 * each table through ValidateAllTables and closes the connection. InitialiseFeedback fills the
 * result header with the database type, server, database name and readable module and rule lists.
 * GetTableCount and ValidateAllTables apply the same module filter, so the announced step count
 * matches the tables actually checked. A cancel flag on the result is checked between tables.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using System;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    internal partial class SqlServerSystemDatabaseHealthChecker : CoreHealthChecker
    {
        /// <summary>
        /// Connection that every table validation runs against, assigned once in the constructor
        /// and opened and closed by CheckDatabase around the table checks.
        /// </summary>
        private SqlServerDatabaseConnection Database { get; set; }
        /// <summary>
        /// Fixed at 1 January of year 1, the same value as DateTime.MinValue, and held per
        /// instance.
        /// </summary>
        private DateTime VariantBlankDate = new DateTime(1, 1, 1);

        /// <summary>
        /// Stores the connection as given with no null check, so a null would only fail later, when
        /// InitialiseFeedback or CheckDatabase reads Database.
        /// </summary>
        public SqlServerSystemDatabaseHealthChecker(SqlServerDatabaseConnection databaseConnection)
        {
            Database = databaseConnection;
        }

        public override void CheckDatabase()
        {
            // The step count is the table count plus one: with the System module selected that is
            // 48 + 1 = 49, and with it filtered out it is 0 + 1 = 1.
            HealthCheckerFeedback.LogProcessStart(GetTableCount() + 1);

            base.CheckDatabase();

            // The && short-circuits, so OpenConnection is attempted only when the connection
            // details pass validation. If either call fails, no table is checked, but
            // LogProcessEnd below still runs, so the start logged above gets its matching end.
            if (Database.IsDatabaseConnectionValid() && (Database.OpenConnection()))
            {
                ValidateAllTables();

                // Closed only inside the branch that opened it, after every selected table has
                // been validated or the run was cancelled.
                Database.CloseConnection();
            }

            HealthCheckerFeedback.LogProcessEnd();
        }

        protected override void InitialiseFeedback()
        {
            // The base initialisation runs first, and the lines below then set the SQL-specific
            // fields on the result it prepared.
            base.InitialiseFeedback();

            HealthCheckerFeedback.Result.SourceDatabase.OperaDatabaseType = OperaDatabaseTypes.OperaSQL;
            HealthCheckerFeedback.Result.SourceDatabase.SetSqlServerDatabaseDetails(Database.ServerName, Database.DatabaseName);
            // An empty module list is reported as "ALL". Otherwise codes are turned into display
            // names in their given order, so {"Y","N"} becomes "System,N" because only "Y" is
            // renamed by GetModuleName.
            if (this.IncludedModules.Length == 0) HealthCheckerFeedback.Result.Modules = "ALL"; else HealthCheckerFeedback.Result.Modules = String.Join(",", this.IncludedModules.Select(m => GetModuleName(m)));
            // "ALL" is written when no rule is selected or when the selection has as many entries
            // as the collection has rules; this compares counts only. Otherwise the display texts
            // of matching rules are joined in the collection's own order, not the selection's, and
            // selected codes that match no rule are left out.
            if ((this.IncludedRules.Length == 0) || (this.IncludedRules.Length == HealthCheckerRuleCollection.Rules.Count)) HealthCheckerFeedback.Result.Rules = "ALL"; else HealthCheckerFeedback.Result.Rules = String.Join(",", HealthCheckerRuleCollection.Rules.Values.Where(r => this.IncludedRules.Contains(r.Rule)).Select(r => r.DisplayText));
        }

        /// <summary>
        /// Returns 48, which is the number of ValidateTable calls in ValidateAllTables, when the
        /// System module is selected, and 0 otherwise. The number and the list of calls must change
        /// together or the progress total will be wrong.
        /// </summary>
        private int GetTableCount()
        {
            var result = 0;

            // This is the same test used before each table in ValidateAllTables: an empty list
            // means every module, and otherwise the list must contain exactly "System" or "Y";
            // string matching is case-sensitive, so "system" does not select it.
            if ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y"))) result += 48;

            return result;
        }

        /// <summary>
        /// Turns a module code into the name shown in the feedback. Only "Y" is mapped, to
        /// "System"; any other code, such as "N", is returned unchanged.
        /// </summary>
        private string GetModuleName(string code)
        {
            var moduleName = code;

            switch (code)
            {
                case "Y":             // System Manager
                    moduleName = "System";
                    break;
            }
            return moduleName;
        }

        /// <summary>
        /// Validates the 48 System Manager tables in a fixed order. Each line re-reads
        /// ProcessCancelled before its call, so a cancel raised while one table is being checked
        /// lets that table finish but skips all that follow. Each line also repeats the module
        /// test, so with other modules only selected, nothing runs.
        /// </summary>
        private void ValidateAllTables()
        {
            /// System Manager
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_addaort();
            // Every line from here on uses the same guard as the first call and differs only in
            // which table it validates.
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_addefld();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_addegrp();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_adderpt();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_addrplay();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_addservice();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_addslook();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_bacsbank();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_bacsformat();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_bacsstyle();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_frwcntry();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_frwmisc();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_frwniage();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_frwnitb();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_frwnml();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_frwnrol();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_frwpaye();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_frwpayec();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_frwpayes();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_frwspage();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_frwssmp();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_frwsspt();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_histfields();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_lastver();
            // The order of these calls is the order in which tables are checked and their results
            // are logged.
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_nextid();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_search();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_seqaort();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_seqco();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_seqefld();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_seqegrp();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_seqerpt();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_seqerr();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_seqfaves();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_seqforms();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_seqgrp();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_seqlock();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_seqmsgdist();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_seqnavgrps();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_seqnotif();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_seqpeopl();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_seqpwxns();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_seqrepm();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_seqrplay();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_seqservice();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_seqsys();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_sequrmap();
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_sequser();
            // This is the last of the 48 calls. Adding or removing a call here needs the 48 in
            // GetTableCount to change to match.
            if ((!HealthCheckerFeedback.Result.ProcessCancelled) && ((this.IncludedModules.Length == 0) || (this.IncludedModules.Contains("System")) || (this.IncludedModules.Contains("Y")))) ValidateTable_sequsrgrp();
        }
    }
}
