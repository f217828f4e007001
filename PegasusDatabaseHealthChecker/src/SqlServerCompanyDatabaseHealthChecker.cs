/*
 * Runs the table health checks on one SQL Server company database and records what was checked.
 * CheckDatabase first logs the start of the process with a step total derived from the module
 * selection. It then runs the base class checks and, only when the connection is valid and opens,
 * calls ValidateAllTables before closing the connection. InitialiseFeedback fills the result with
 * the database type, server and database names, and readable summaries of the module and rule
 * selections. GetTableCount and GetModuleName share the same module list, matched by full name or
 * by single-character code.
 */
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using System;
using System.Linq;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    /// <summary>
    /// Class for SQL Server Company database health checker
    /// </summary>
    partial class SqlServerCompanyDatabaseHealthChecker : CoreHealthChecker
    {
        private SqlServerDatabaseConnection Database { get; set; }
        /// <summary>
        /// Holds 1 January of year 1, which is the same value as DateTime.MinValue.
        /// </summary>
        private DateTime VariantBlankDate = new DateTime(1, 1, 1);

        /// <summary>
        /// The connection is stored as given; it is not checked or opened until CheckDatabase runs.
        /// </summary>
        public SqlServerCompanyDatabaseHealthChecker(SqlServerDatabaseConnection databaseConnection)
        {
            Database = databaseConnection;
        }

        /// <summary>
        /// Validate the provided database
        /// </summary>
        public override void CheckDatabase()
        {
            // The step total is the selected tables' count plus one; with no module filter this is
            // 374 + 1 = 375.
            HealthCheckerFeedback.LogProcessStart(GetTableCount() + 1);

            base.CheckDatabase();

            // If the connection is invalid or fails to open, table validation is skipped, but
            // LogProcessEnd below still runs when no exception is thrown, so every start entry
            // gets a matching end entry.
            if (Database.IsDatabaseConnectionValid() && Database.OpenConnection())
            {
                ValidateAllTables();

                // The connection is closed only on the path that opened it.
                Database.CloseConnection();
            }

            HealthCheckerFeedback.LogProcessEnd();
        }

        /// <summary>
        /// Initialise health checker feedback
        /// </summary>
        protected override void InitialiseFeedback()
        {
            base.InitialiseFeedback();

            HealthCheckerFeedback.Result.SourceDatabase.OperaDatabaseType = DatabaseHealthCheckerInterfaces.OperaDatabaseTypes.SqlServer;
            HealthCheckerFeedback.Result.SourceDatabase.SetSqlServerDatabaseDetails(Database.ServerName, Database.DatabaseName);
            // No module filter gives "ALL"; otherwise each entry goes through GetModuleName, so
            // codes become names and full names pass through unchanged, e.g. {"N", "Payroll"}
            // gives "Nominal Ledger,Payroll".
            HealthCheckerFeedback.Result.Modules = IncludedModules.Length == 0 ? "ALL" : string.Join(",", IncludedModules.Select(m => GetModuleName(m)));
            // "ALL" is written when no rules are selected or when the count of selected rules
            // equals the total rule count. Otherwise the display texts follow the collection's own
            // order, not the order of IncludedRules.
            HealthCheckerFeedback.Result.Rules = IncludedRules.Length == 0 || IncludedRules.Length == DatabaseHealthCheckerInterfaces.HealthCheckerRuleCollection.Rules.Count
                 ? "ALL" : string.Join(",", DatabaseHealthCheckerInterfaces.HealthCheckerRuleCollection.Rules.Values.Where(r => IncludedRules.Contains(r.Rule)).Select(r => r.DisplayText));
        }

        /// <summary>
        /// Determines the number of database tables being checked
        /// </summary>
        private int GetTableCount()
        {
            // Each module adds its table count once when it is named by its full name or its
            // one-character code, or when IncludedModules is empty. Matching is exact and
            // case-sensitive, and naming a module twice (as "N" and "Nominal Ledger") still adds
            // it once. With no filter the sum is 374; with {"N", "S"} it is 25 + 24 = 49.
            int tableC = 0;
            if (IncludedModules.Length == 0 || IncludedModules.Contains("Bill of Materials") || IncludedModules.Contains("B")) { tableC += 3; } //BOM
            if (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A")) { tableC += 22; } //CB, PL, SL, NL
            if (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9")) { tableC += 13; } //WT
            if (IncludedModules.Length == 0 || IncludedModules.Contains("Email Payslips") || IncludedModules.Contains("*")) { tableC += 1; } //CY
            if (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F")) { tableC += 13; } //FA
            if (IncludedModules.Length == 0 || IncludedModules.Contains("Gateway") || IncludedModules.Contains("K")) { tableC += 1; } //IA
            if (IncludedModules.Length == 0 || IncludedModules.Contains("Import Export") || IncludedModules.Contains("V")) { tableC += 3; } //MX
            if (IncludedModules.Length == 0 || IncludedModules.Contains("Invoicing/SOP") || IncludedModules.Contains("I")) { tableC += 4; } //IN
            if (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J")) { tableC += 19; } //JC
            if (IncludedModules.Length == 0 || IncludedModules.Contains("Landed Costs") || IncludedModules.Contains("~")) { tableC += 4; } //LC
            if (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N")) { tableC += 25; } //NL
            if (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W")) { tableC += 58; } //PY
            if (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H")) { tableC += 18; } //HS
            if (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P")) { tableC += 21; } //PL
            if (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D")) { tableC += 12; } //PO
            if (IncludedModules.Length == 0 || IncludedModules.Contains("Reporter") || IncludedModules.Contains("R")) { tableC += 2; } //RP
            if (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S")) { tableC += 24; } //SL
            if (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X")) { tableC += 37; } //PS
            if (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T")) { tableC += 42; } //ST
            if (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C")) { tableC += 25; } //SC
            if (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Retro Report") || IncludedModules.Contains("4")) { tableC += 1; } //ZZ
            if (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y")) { tableC += 18; } //GC
            // The verbatim string is a single backslash, the code for this module.
            if (IncludedModules.Length == 0 || IncludedModules.Contains("Web Xchange") || IncludedModules.Contains(@"\")) { tableC += 8; } //WX

            return tableC;
        }

        /// <summary>
        /// Get the name of the provided module code
        /// </summary>
        private string GetModuleName(string code)
        {
            // Starting from the input means an unmatched value, including a full module name,
            // comes back unchanged.
            string moduleName = code;

            // The cases use the same codes as GetTableCount and are matched exactly, so a
            // lowercase code such as "n" is not mapped.
            switch (code)
            {
                case "B":
                    moduleName = "Bill of Materials";
                    break;
                case "A":
                    moduleName = "Cashbook";
                    break;
                case "9":
                    moduleName = "Edition";
                    break;
                case "*":
                    moduleName = "Email Payslips";
                    break;
                case "F":
                    moduleName = "Fixed Assets";
                    break;
                case "K":
                    moduleName = "Gateway";
                    break;
                case "V":
                    moduleName = "Import Export";
                    break;
                case "I":
                    moduleName = "Invoicing/SOP";
                    break;
                case "J":
                    moduleName = "Job Costing";
                    break;
                case "~":
                    moduleName = "Landed Costs";
                    break;
                case "N":
                    moduleName = "Nominal Ledger";
                    break;
                case "W":
                    moduleName = "Payroll";
                    break;
                case "H":
                    moduleName = "Personnel";
                    break;
                case "P":
                    moduleName = "Purchase Ledger";
                    break;
                case "D":
                    moduleName = "Purchase Order Processing";
                    break;
                case "R":
                    moduleName = "Reporter";
                    break;
                case "S":
                    moduleName = "Sales Ledger";
                    break;
                case "X":
                    moduleName = "Sales Pipeline Management";
                    break;
                case "T":
                    moduleName = "Service Management";
                    break;
                case "C":
                    moduleName = "Stock Control";
                    break;
                case "4":
                    moduleName = "Stock Retro Report";
                    break;
                case "Y":
                    moduleName = "System";
                    break;
                // Verbatim literal holding one backslash, the same value as "\\".
                case @"\":
                    moduleName = "Web Xchange";
                    break;

            }

            return moduleName;
        }
    }
}
