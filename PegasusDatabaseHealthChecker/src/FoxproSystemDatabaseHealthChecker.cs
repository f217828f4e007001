/*
 * Runs the health check for the Opera 3 FoxPro system database against a FoxPro connection
 * supplied at construction. CheckDatabase first reports how many steps to expect and lets the base
 * class initialise feedback. It then opens the connection and, only if that succeeds, runs 48
 * table validators in a fixed order before closing it and logging the end. InitialiseFeedback
 * records the source database and shows the module and rule filters in readable form, with "ALL"
 * meaning no filter. GetTableCount and ValidateAllTables use the same module test, so the step
 * total logged at the start matches the number of validators that can run.
 */
#region Imports

using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

using System;
using System.Linq;
using System.Data;

#endregion

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Validates database schema and data for Opera 3 FoxPro System database
    /// </summary>
    internal partial class FoxproSystemDatabaseHealthChecker : CoreHealthChecker
    {
        #region Properties...

        /// <summary>
        /// Connection handed in by the constructor and never replaced. CheckDatabase opens it
        /// before the validation pass and closes it afterwards, so reads through it only succeed
        /// between those two calls.
        /// </summary>
        private FoxproDatabaseConnection Database { get; set; }

        /// <summary>
        /// Equals day zero of the OLE Automation date format, the value DateTime.FromOADate(0)
        /// returns. This is an instance field rather than readonly, so it can be reassigned.
        /// </summary>
        private DateTime VariantBlankDate = new DateTime(1899, 12, 30);

        #endregion

        #region Methods...

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="databaseConnection"></param>
        public FoxproSystemDatabaseHealthChecker(FoxproDatabaseConnection databaseConnection)
        : base()
        {
            // A null connection is not rejected here. It would raise a NullReferenceException once
            // CheckDatabase or InitialiseFeedback uses Database.
            Database = databaseConnection;
        }

        /// <summary>
        /// Perform system database health check validation
        /// </summary>
        public override void CheckDatabase()
        {
            // Set the number of validations
            HealthCheckerFeedback.LogProcessStart(this.GetTableCount() + 1);

            // Initialise health check feedback
            base.CheckDatabase();

            // The && short-circuits, so OpenConnection is only tried after the connection details
            // pass IsDatabaseConnectionValid for the current OperaDatabaseType. If either test
            // fails, no table is validated.
            if (
                Database.IsDatabaseConnectionValid(OperaDatabaseType) &&
                Database.OpenConnection())
            {
                // Runs only while the connection is open, because every table check reads through
                // Database.
                ValidateAllTables();

                // Reached only when OpenConnection returned true, so an invalid or failed
                // connection is never closed here.
                Database.CloseConnection();
            }

            // Runs whether or not any tables were validated, so a start logged with
            // GetTableCount() + 1 steps is always paired with an end.
            HealthCheckerFeedback.LogProcessEnd();
        }

        /// <summary>
        /// Initialise health check feedback
        /// </summary>
        protected override void InitialiseFeedback()
        {
            // The base class fills its part of the result first, and this method then adds the
            // FoxPro-specific values on top.
            base.InitialiseFeedback();

            // Source database details
            HealthCheckerFeedback.Result.SourceDatabase.OperaDatabaseType = OperaDatabaseTypes.Foxpro;
            // FoxPro data is located by folder and company letter rather than by a server
            // connection string, so those two values identify the source in the result.
            HealthCheckerFeedback.Result.SourceDatabase.SetFoxproDatabaseDetails(Database.DatabaseFolder, Database.CompanyLetter);

            // Modules
            if (IncludedModules.Length == 0)
                HealthCheckerFeedback.Result.Modules = "ALL";
            else
                HealthCheckerFeedback.Result.Modules = string.Join(",", IncludedModules.Select(m => GetModuleName(m)));

            // Rules
            if (IncludedRules.Length == 0 || IncludedRules.Length == HealthCheckerRuleCollection.Rules.Count)
                HealthCheckerFeedback.Result.Rules = "ALL";
            else
                HealthCheckerFeedback.Result.Rules = string.Join(",", HealthCheckerRuleCollection.Rules.Values.Where(r => IncludedRules.Contains(r.Rule)).Select(r => r.DisplayText));
        }

        /// <summary>
        /// Get table count
        /// </summary>
        private int GetTableCount()
        {
            // Starts at zero, so a module filter that names neither "System" nor "Y" gives 0
            // tables. CheckDatabase then logs 1 step, and ValidateAllTables runs nothing.
            int count = 0;

            // The test here must stay identical to the one on each line of ValidateAllTables. 48
            // is the number of validator calls there, so adding or removing a table means changing
            // this number too. Example: IncludedModules {"Y"} gives 48, so CheckDatabase logs 49
            // steps.
            if (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))
                count += 48;

            // The only possible results are 0 or 48.
            return count;
        }

        /// <summary>
        /// Get module name
        /// </summary>
        /// <param name="code"></param>
        private string GetModuleName(string code)
        {
            // Codes with no case below come back unchanged, so an unknown module code still
            // appears in the feedback as typed.
            string name = code;

            // Only the single-letter code "Y" has a readable name. The full name "System" passes
            // through as itself, so both spellings give the same text.
            switch (code)
            {
                // Example: IncludedModules {"Y", "N"} becomes "System,N" in the Modules string
                // built by InitialiseFeedback.
                case "Y": name = "System"; break;
            }

            // Never null unless the code passed in was null.
            return name;
        }

        /// <summary>
        /// Validate all tables
        /// </summary>
        private void ValidateAllTables()
        {
            // Each call re-checks ProcessCancelled first, so a cancellation raised during one
            // table stops every later table from running. The module test is repeated on each line
            // and matches GetTableCount, so skipped tables were never counted as steps.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_addaort();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_addefld();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_addegrp();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_adderpt();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_addrplay();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_addservice();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_addslook();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_bacsbank();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_bacsformat();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_bacsstyle();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_frwcntry();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_frwmisc();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_frwniage();
            // The validators run strictly in this written order. Moving a line changes the order
            // of the findings but not the step total.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_frwnitb();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_frwnml();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_frwnrol();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_frwpaye();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_frwpayec();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_frwpayes();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_frwspage();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_frwssmp();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_frwsspt();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_histfields();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_lastver();
            // Each line reads the flag at the moment it runs, so a cancellation raised by an
            // earlier table stops this one too, even though every line uses the same module test.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_nextid();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_search();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_seqaort();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_seqco();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_seqefld();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_seqegrp();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_seqerpt();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_seqerr();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_seqfaves();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_seqforms();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_seqgrp();
            // Adding a table means adding a guarded line here and raising the 48 in GetTableCount
            // together. Otherwise the progress total no longer matches the calls made.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_seqlock();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_seqmsgdist();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_seqnavgrps();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_seqnotif();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_seqpeopl();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_seqpwxns();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_seqrepm();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_seqrplay();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_seqservice();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_seqsys();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_sequrmap();
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_sequser();
            // This is the 48th guarded call, the number GetTableCount returns. After it, control
            // goes back to CheckDatabase, which closes the connection.
            if (!HealthCheckerFeedback.Result.ProcessCancelled && (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))) ValidateTable_sequsrgrp();
        }

        #endregion
    }
}
