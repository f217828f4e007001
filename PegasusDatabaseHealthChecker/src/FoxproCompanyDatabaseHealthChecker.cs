/*
 * Runs a health check over a Foxpro company database and fills in the feedback header that names
 * the database, modules and rules being checked. CheckDatabase gives the feedback log a step
 * total, runs the base check, and then validates the tables only if the connection is valid and
 * opens, closing it afterwards. The step total comes from GetTableCount, which adds a fixed table
 * count for each selected module. GetModuleName turns one-character module codes into display
 * names for the feedback.
 */
using System;
using System.Linq;
using Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseConnectionDetails;
using Pegasus.Opera3SE.DatabaseHealthChecker.Feedback;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;

namespace Pegasus.Opera3SE.DatabaseHealthChecker.HealthCheckers
{
    partial class FoxproCompanyDatabaseHealthChecker: CoreHealthChecker
    {
        FoxproDatabaseConnection Database { get; set; }
        /// <summary>
        /// Holds the zero point of OLE Automation (variant) dates, so a variant date stored as zero
        /// converts to this value.
        /// </summary>
        DateTime VariantBlankDate = new DateTime(1899, 12, 30);

        public FoxproCompanyDatabaseHealthChecker(FoxproDatabaseConnection databaseConnection)
        {
            Database = databaseConnection;
        }

        public override void CheckDatabase()
        {
            // The step total is the table count for the selected modules plus one, and it is
            // logged before any checking starts. For example, with only Cashbook ("A") selected it
            // is 22 + 1 = 23.
            HealthCheckerFeedback.LogProcessStart(GetTableCount() + 1);

            base.CheckDatabase();

            // The && short-circuits, so OpenConnection is only tried on a connection that passed
            // validation. If either call fails, no tables are validated, but LogProcessEnd below
            // still runs.
            if (Database.IsDatabaseConnectionValid(OperaDatabaseType) && Database.OpenConnection())
            {
                // Check that all tables needed are there and are where they are supposed to be
                ValidateAllTables();

                // Closes the connection only when it was opened, which keeps the open and close
                // calls paired.
                Database.CloseConnection();
            }

            HealthCheckerFeedback.LogProcessEnd();
        }

        protected override void InitialiseFeedback()
        {
            // The base values are set first, so the Foxpro-specific type and location assigned
            // below replace whatever the base put there.
            base.InitialiseFeedback();

            HealthCheckerFeedback.Result.SourceDatabase.OperaDatabaseType = OperaDatabaseTypes.Foxpro;
            HealthCheckerFeedback.Result.SourceDatabase.SetFoxproDatabaseDetails(Database.DatabaseFolder, Database.CompanyLetter);
            // An empty module list means every module. Otherwise each code is mapped to its name,
            // so {"A","N"} becomes "Cashbook,Nominal Ledger". Codes that are not recognised pass
            // through unchanged.
            if (IncludedModules.Length == 0)
                HealthCheckerFeedback.Result.Modules = "ALL";
            else
                HealthCheckerFeedback.Result.Modules = String.Join(",", IncludedModules.Select(m => GetModuleName(m)));

            // Reports "ALL" when no rules were picked or the number picked equals the number of
            // known rules. Otherwise it lists the display texts in the collection's order, not the
            // order in IncludedRules.
            if (IncludedRules.Length == 0 || IncludedRules.Length == HealthCheckerRuleCollection.Rules.Count)
                HealthCheckerFeedback.Result.Rules = "ALL";
            else
                HealthCheckerFeedback.Result.Rules = String.Join(",", HealthCheckerRuleCollection.Rules.Values
                    .Where(r => IncludedRules.Contains(r.Rule)).Select(r => r.DisplayText));
        }

        /// <summary>
        /// Find the number of tables in the database (based on the selected modules)
        /// </summary>
        private int GetTableCount()
        {
            // Each module counts once if it appears by full name or by its one-character code, so
            // listing both adds its tables only once. An empty list adds every block, 374 tables
            // in total, so CheckDatabase logs 375 steps. A code that matches no block adds
            // nothing.
            int retVal = 0;

            if (IncludedModules.Length == 0 || IncludedModules.Contains("Bill of Materials") || IncludedModules.Contains("B"))
                retVal += 3;

            if (IncludedModules.Length == 0 || IncludedModules.Contains("Cashbook") || IncludedModules.Contains("A"))
                retVal += 22;

            if (IncludedModules.Length == 0 || IncludedModules.Contains("Edition") || IncludedModules.Contains("9"))
                retVal += 13;

            if (IncludedModules.Length == 0 || IncludedModules.Contains("Email Payslips") || IncludedModules.Contains("*"))
                retVal += 1;

            if (IncludedModules.Length == 0 || IncludedModules.Contains("Fixed Assets") || IncludedModules.Contains("F"))
                retVal += 13;

            if (IncludedModules.Length == 0 || IncludedModules.Contains("Gateway") || IncludedModules.Contains("K"))
                retVal += 1;

            if (IncludedModules.Length == 0 || IncludedModules.Contains("Import Export") || IncludedModules.Contains("V"))
                retVal += 3;

            if (IncludedModules.Length == 0 || IncludedModules.Contains("Invoicing/SOP") || IncludedModules.Contains("I"))
                retVal += 4;

            if (IncludedModules.Length == 0 || IncludedModules.Contains("Job Costing") || IncludedModules.Contains("J"))
                retVal += 19;

            if (IncludedModules.Length == 0 || IncludedModules.Contains("Landed Costs") || IncludedModules.Contains("~"))
                retVal += 4;

            if (IncludedModules.Length == 0 || IncludedModules.Contains("Nominal Ledger") || IncludedModules.Contains("N"))
                retVal += 25;

            // Payroll adds 58 tables, the largest single share of the total.
            if (IncludedModules.Length == 0 || IncludedModules.Contains("Payroll") || IncludedModules.Contains("W"))
                retVal += 58;

            if (IncludedModules.Length == 0 || IncludedModules.Contains("Personnel") || IncludedModules.Contains("H"))
                retVal += 18;

            if (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Ledger") || IncludedModules.Contains("P"))
                retVal += 21;

            if (IncludedModules.Length == 0 || IncludedModules.Contains("Purchase Order Processing") || IncludedModules.Contains("D"))
                retVal += 12;

            if (IncludedModules.Length == 0 || IncludedModules.Contains("Reporter") || IncludedModules.Contains("R"))
                retVal += 2;

            if (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Ledger") || IncludedModules.Contains("S"))
                retVal += 24;

            if (IncludedModules.Length == 0 || IncludedModules.Contains("Sales Pipeline Management") || IncludedModules.Contains("X"))
                retVal += 37;

            if (IncludedModules.Length == 0 || IncludedModules.Contains("Service Management") || IncludedModules.Contains("T"))
                retVal += 42;

            if (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Control") || IncludedModules.Contains("C"))
                retVal += 25;

            if (IncludedModules.Length == 0 || IncludedModules.Contains("Stock Retro Report") || IncludedModules.Contains("4"))
                retVal += 1;

            if (IncludedModules.Length == 0 || IncludedModules.Contains("System") || IncludedModules.Contains("Y"))
                retVal += 18;

            // The verbatim string @"\" is a single backslash character, which is the Web Xchange
            // code.
            if (IncludedModules.Length == 0 || IncludedModules.Contains("Web Xchange") || IncludedModules.Contains(@"\"))
                retVal += 8;

            return retVal;
        }

        private string GetModuleName(string code)
        {
            // Defaults to the input, so unknown codes and strings that are already full names come
            // back unchanged.
            string retVal = code;
            // These cases pair each code with the same name that GetTableCount accepts, so a code
            // and its name refer to the same module in both methods.
            switch (code)
            {
                case "B":
                    retVal = "Bill of Materials";
                    break;
                case "A":
                    retVal = "Cashbook";
                    break;
                case "9":
                    retVal = "Edition";
                    break;
                case "*":
                    retVal = "Email Payslips";
                    break;
                case "F":
                    retVal = "Fixed Assets";
                    break;
                case "K":
                    retVal = "Gateway";
                    break;
                case "V":
                    retVal = "Import Export";
                    break;
                case "I":
                    retVal = "Invoicing/SOP";
                    break;
                case "J":
                    retVal = "Job Costing";
                    break;
                case "~":
                    retVal = "Landed Costs";
                    break;
                case "N":
                    retVal = "Nominal Ledger";
                    break;
                case "W":
                    retVal = "Payroll";
                    break;
                case "H":
                    retVal = "Personnel";
                    break;
                case "P":
                    retVal = "Purchase Ledger";
                    break;
                case "D":
                    retVal = "Purchase Order Processing";
                    break;
                case "R":
                    retVal = "Reporter";
                    break;
                case "S":
                    retVal = "Sales Ledger";
                    break;
                case "X":
                    retVal = "Sales Pipeline Management";
                    break;
                case "T":
                    retVal = "Service Management";
                    break;
                case "C":
                    retVal = "Stock Control";
                    break;
                case "4":
                    retVal = "Stock Retro Report";
                    break;
                case "Y":
                    retVal = "System";
                    break;
                // Again a single backslash, matching the Web Xchange check in GetTableCount.
                case @"\":
                    retVal = "Web Xchange";
                    break;
            }
            return retVal;
        }
    }
}
