/*
 * Runs the SQL Server company health checker end to end. The checker comes from MEF composition
 * over its own assembly and is set up with SetDatabaseType, SetDatabaseDetails and, for the table
 * check, SetModuleList before CheckDatabase runs. One test seeds a database in a SqlServerStandIn
 * process with bad dates and a duplicate id and checks the per-table findings. Others point the
 * checker at a port nothing listens on, to get a connection failure and to test cancellation, and
 * one round-trips a saved result under a culture with another date separator.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Xunit;

namespace HealthChecker.Tests
{
    /// <summary>
    /// Runs the SQL Server company checker the way the migrator gets it: the IHealthChecker that
    /// PegasusDatabaseHealthChecker.dll exports through MEF.
    /// </summary>
    public class DatabaseHealthCheckerTests
    {
        private static IHealthChecker ComposeHealthChecker()
        {
            // GetExportedValue throws unless the catalog has exactly one IHealthChecker export, so
            // a missing or doubled export fails every test here.
            var catalog = new AssemblyCatalog(typeof(Pegasus.Opera3SE.DatabaseHealthChecker.DatabaseHealthChecker).Assembly);
            return new CompositionContainer(catalog).GetExportedValue<IHealthChecker>();
        }

        private static int FreePort()
        {
            // Port 0 makes the OS pick an unused port, and stopping the listener frees it again,
            // both for the server process to bind and as an address where no server answers.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void CompanyCheck_OnStandInDatabase_ReportsBadDatesDuplicatesAndMissingTables()
        {
            int port = FreePort();
            using (var standIn = SqlServerStandIn.Start(port))
            {
                // SqlClient takes the port after a comma, not a colon.
                string server = "127.0.0.1," + port;
                using (var connection = new SqlConnection($"Data Source={server};User ID=sa;Password=sa"))
                {
                    connection.Open();
                    // The connection string names no database, so HCTEST is created first and then
                    // switched to before the table is made.
                    Execute(connection, "CREATE DATABASE HCTEST");
                    connection.ChangeDatabase("HCTEST");
                    Execute(connection, "CREATE TABLE aalog (id int NULL, datecreated datetime NULL, datemodified datetime NULL, state smallint NULL, aa_date datetime2 NULL)");
                    // Each row exercises one finding: id 1 with a 1700 date (invalid, error), id 2
                    // with an 1800 date (suspect, warning), and id 2 again with a valid 2021 date,
                    // which makes the duplicate id.
                    Execute(connection, "INSERT INTO aalog (id, datecreated, datemodified, state, aa_date) VALUES (1, '2020-01-01', '2020-01-02', 1, '1700-06-01')");
                    Execute(connection, "INSERT INTO aalog (id, datecreated, datemodified, state, aa_date) VALUES (2, '2020-01-01', '2020-01-02', 1, '1800-06-01')");
                    Execute(connection, "INSERT INTO aalog (id, datecreated, datemodified, state, aa_date) VALUES (2, '2020-01-01', '2020-01-02', 1, '2021-06-01')");
                }

                var healthChecker = ComposeHealthChecker();
                healthChecker.SetDatabaseType(OperaDatabaseTypes.Company);
                healthChecker.SetDatabaseDetails(server, "HCTEST", true, "sa", "sa");
                healthChecker.SetModuleList("A");
                HealthCheckerResult result = healthChecker.CheckDatabase();

                // The connection succeeded, so every finding belongs to a table and none to the
                // database.
                Assert.Empty(result.DatabaseExceptions);
                Assert.Equal(HealthCheckerSourceDatabaseResult.SourceDatabaseTypes.SqlServer, result.SourceDatabase.SourceDatabaseType);
                var aalog = result.Tables.Single(t => t.TableName == "aalog");
                Assert.True(aalog.DoesTableExist);
                Assert.Contains(aalog.Exceptions, e => e.Severity == HealthCheckerException.ExceptionSeverityTypes.Error && e.ExceptionMessage.StartsWith("Invalid date '01/06/1700' in field 'aa_date'"));
                Assert.Contains(aalog.Exceptions, e => e.Severity == HealthCheckerException.ExceptionSeverityTypes.Warning && e.ExceptionMessage.StartsWith("Suspect date '01/06/1800' in field 'aa_date'"));
                Assert.Contains(aalog.Exceptions, e => e.Severity == HealthCheckerException.ExceptionSeverityTypes.Error && e.ExceptionMessage == "Duplicate values '2' found in 'id'. This should be unique.");
                // Two errors (the 1700 date and the duplicate id 2) and one warning (the 1800
                // date); the 2021 row adds nothing.
                Assert.Equal(2, aalog.ErrorCount);
                Assert.Equal(1, aalog.WarningCount);
                // The other Cashbook tables are not in this database.
                Assert.False(result.Tables.Single(t => t.TableName == "abatch").DoesTableExist);
            }
        }

        [Fact]
        public void CompanyCheck_WhenServerCannotBeReached_ReportsDatabaseErrorAndChecksNoTable()
        {
            var healthChecker = ComposeHealthChecker();
            healthChecker.SetDatabaseType(OperaDatabaseTypes.Company);
            // FreePort's port has no listener, so the connection is refused.
            healthChecker.SetDatabaseDetails("127.0.0.1," + FreePort(), "HCTEST", true, "sa", "sa");

            HealthCheckerResult result = healthChecker.CheckDatabase();

            // The failed connection is the one database exception, no table is checked, and the
            // total ErrorCount of 1 counts only that exception.
            var error = Assert.Single(result.DatabaseExceptions);
            Assert.StartsWith("Cannot connect to database 'HCTEST'", error.ExceptionMessage);
            Assert.Empty(result.Tables);
            Assert.Equal(1, result.ErrorCount);
        }

        [Fact]
        public void CompanyCheck_AfterACancelledCheck_RunsUncancelled()
        {
            var cancelled = ComposeHealthChecker();
            cancelled.SetDatabaseType(OperaDatabaseTypes.Company);
            cancelled.SetDatabaseDetails("127.0.0.1," + FreePort(), "HCTEST", true, "sa", "sa");
            bool cancelSent = false;
            // Only the first progress event sets Cancel, and cancelSent keeps later events from
            // setting it again.
            cancelled.HealthCheckerProgress += (feedback, args) => { if (!cancelSent) { args.Cancel = true; cancelSent = true; } };
            Assert.True(cancelled.CheckDatabase().ProcessCancelled);

            // A separately composed checker runs the same unreachable check without a handler; it
            // must not report ProcessCancelled, so the earlier cancel does not carry over.
            var healthChecker = ComposeHealthChecker();
            healthChecker.SetDatabaseType(OperaDatabaseTypes.Company);
            healthChecker.SetDatabaseDetails("127.0.0.1," + FreePort(), "HCTEST", true, "sa", "sa");

            Assert.False(healthChecker.CheckDatabase().ProcessCancelled);
        }

        [Fact]
        public void SavedResult_UnderACultureWithAnotherDateSeparator_ReadsBackItsDate()
        {
            var saved = new HealthCheckerResult();
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE writes dates with '.' rather than '/', so the file is written and read under a
            // separator other than the invariant one.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.True(saved.SaveToFile(file).FileSavedSuccessfully);
                var loaded = new HealthCheckerResult();
                Assert.True(loaded.LoadFromFile(file).FileOpenedSuccessfully);

                // The saved date is kept to the minute: subtracting Ticks % TicksPerMinute turns,
                // say, 10:15:42.5 into 10:15:00, which is what the loaded result must hold.
                Assert.Equal(saved.DateOfHealthCheck.AddTicks(-(saved.DateOfHealthCheck.Ticks % TimeSpan.TicksPerMinute)), loaded.DateOfHealthCheck);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                File.Delete(file);
            }
        }

        private static void Execute(SqlConnection connection, string sql)
        {
            using (var command = new SqlCommand(sql, connection))
                command.ExecuteNonQuery();
        }
    }
}
