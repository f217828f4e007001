/*
 * Drives the migrator through Migrator.Migrate, and calls non-public steps of its company database
 * migrator by reflection. Each test checks the result tree, the feedback events, or what reached
 * the server or a database. Every test instance makes its own GUID-named temp folder in the
 * constructor and deletes it in Dispose. GetCompanyMigrator prepares source and destination
 * folders and a ServerDouble that records each command name it receives. MigratorType and Invoke
 * reach internal types and methods by name, so a renamed member shows up only at run time, as a
 * null type or method.
 */
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaMigrator;
using Pegasus.Opera3SE.OperaMigrator.Feedback.CoreFeedback;
using Pegasus.OperaClientDLL.Managed;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;
using OperaORM.Tests;

namespace Migrator.Tests
{
    /// <summary>
    /// Migrations started through the migrator's public entry (Migrator.Migrate), and steps of its
    /// company database migrator. Feedback is process-wide (static), so these run in one class, one
    /// after the other.
    /// </summary>
    public class MigrateTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets its own folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "MigratorTests_" + Guid.NewGuid().ToString("N"));

        public MigrateTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // The recursive delete also removes log files and folders a test created.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void Missing_parameters_stop_the_migration_with_their_errors_in_the_result_and_the_log_file()
        {
            // A migrator with no source, destination or options set up beyond the two calls below.
            var migrator = new Pegasus.Opera3SE.OperaMigrator.Migrator();
            var feedback = new List<ProgressMessage>();
            migrator.FeedbackEvent += (severity, message, args) => feedback.Add(message);
            // Empty root and system paths, with company A given twice, give the first three
            // validation errors. No SQL instance, repository or common folder is set, which gives
            // the other three.
            migrator.Parameters.Source.SetSource(string.Empty, string.Empty, 0, 'A', 'A');
            var logFile = Path.Combine(folder, "migrate.html");
            // A log file name is set so the test can read the written errors back.
            migrator.Parameters.Destination.SetMigrateLogFilename(logFile);

            MigrateResult result = migrator.Migrate();

            // The validation task sits under the preparations task; Single fails if either is
            // missing or repeated.
            var validation = result.Tasks.Single(t => t.TaskName == "Migration preparations").Tasks.Single(t => t.TaskName == "Validating parameters");
            // Assert.Equal on sequences also checks the order in which the errors were reported.
            Assert.Equal(new[]
            {
                "No source Opera root path has been specified",
                "No source Opera system path has been specified",
                "Source companies must be unique",
                "Sql Server instance name has not been specified",
                "Opera Repository folder has not been specified",
                "Opera common folder has not been specified",
            }, validation.Feedback.Select(f => f.Message));
            // One error is counted for each of the six messages.
            Assert.Equal(6, result.ErrorCount);
            Assert.Empty(result.Companies);
            // The last feedback event raised during the run is marked Failed.
            Assert.True(feedback.Last().Failed);
            Assert.Equal(logFile, result.MigrateLogFile);
            Assert.Contains("Opera common folder has not been specified", File.ReadAllText(logFile));
        }

        [Fact]
        public void A_company_whose_FoxPro_source_cannot_be_opened_fails_alone_and_nothing_is_created_on_the_server()
        {
            // The source seqco.dbf is an empty file, so reading the company details cannot
            // succeed.
            var migrator = GetCompanyMigrator(out var server);
            var feedback = new List<ProgressMessage>();
            migrator.FeedbackEvent += (severity, message, args) => feedback.Add(message);

            MigrateResult result = migrator.Migrate();

            var company = Assert.Single(result.Companies);
            Assert.Equal('A', company.CompanyId);
            // Exactly one error-severity entry is expected across all of the company's tasks.
            var error = Assert.Single(company.Tasks.SelectMany(t => t.Feedback).Where(f => f.Severity == SeverityTypes.Error));
            Assert.StartsWith("Cannot get the company details. Reason: ", error.Message);
            Assert.Equal(1, result.ErrorCount);
            // Only the two commands that come before a company is opened reach the server, in this
            // order. Opera.CreateCompany is never sent, so nothing is created.
            Assert.Equal(new[] { "Opera.GetMyCompanies", "Config.GetServerPath" }, server.Commands);
            Assert.True(feedback.Last().Failed);
        }

        [Fact]
        public void A_listener_cancelling_at_the_start_ends_the_migration_before_any_company()
        {
            var migrator = GetCompanyMigrator(out _);
            var feedback = new List<ProgressMessage>();
            // The handler sets Cancel on the first event it gets, which stops the run before any
            // company is migrated.
            migrator.FeedbackEvent += (severity, message, args) => { feedback.Add(message); args.Cancel = true; };

            MigrateResult result = migrator.Migrate();

            Assert.True(result.ProcessCancelled);
            Assert.Empty(result.Companies);
            // The final event reports the cancellation.
            Assert.Equal("Migration cancelled", feedback.Last().MessageText1);
        }

        [Fact]
        public void A_company_database_whose_creation_failed_is_not_deleted_by_the_rollback()
        {
            var migrator = GetCompanyMigrator(out var server);
            // FeedbackHandler is process-wide, and its migrate start is logged here because the
            // steps below are called outside Migrate.
            FeedbackHandler.LogMigrateStart(1);
            // The true argument lets Activator use the non-public constructor. The steps take a
            // SourceCompanyDetails made the same way, plus the migrator's parameters.
            object companyMigrator = Activator.CreateInstance(MigratorType("Migrators.CompanyDatabaseMigrator"), true);
            var arguments = new object[] { Activator.CreateInstance(MigratorType("InputParameters.SourceCompanyDetails"), true), migrator.Parameters };

            // The server double answers Opera.CreateCompany with a failure.
            Assert.False((bool)Invoke(companyMigrator, "CreateDestinationCompanyDatabase", arguments));
            // After the failed create, RollbackChanges must send nothing, so the recorded commands
            // stay just the one create.
            Invoke(companyMigrator, "RollbackChanges", arguments);

            Assert.Equal(new[] { "Opera.CreateCompany" }, server.Commands);
        }

        [Fact]
        public void A_destination_table_with_rows_but_none_copied_gets_a_next_id_past_its_highest()
        {
            FeedbackHandler.LogMigrateStart(1);
            // The server started by SqlServerStandIn.Start is disposed at the end of the using
            // block.
            using (var server = SqlServerStandIn.Start())
            {
                using (var connection = new SqlConnection(server.ConnectionString("master")))
                {
                    connection.Open();
                    // Builds a company database with an empty nextid table and a zcodat table
                    // holding ids 1 and 7.
                    new SqlCommand("CREATE DATABASE Opera3SECompany00A", connection).ExecuteNonQuery();
                    connection.ChangeDatabase("Opera3SECompany00A");
                    new SqlCommand("CREATE TABLE nextid (id int PRIMARY KEY, tablename char(30), nextid int)", connection).ExecuteNonQuery();
                    new SqlCommand("CREATE TABLE zcodat (id int PRIMARY KEY)", connection).ExecuteNonQuery();
                    new SqlCommand("INSERT INTO zcodat (id) VALUES (1)", connection).ExecuteNonQuery();
                    new SqlCommand("INSERT INTO zcodat (id) VALUES (7)", connection).ExecuteNonQuery();
                }
                // The destination helper is created from a connection string and a description. It
                // is opened before the step and closed after it.
                object destination = Activator.CreateInstance(MigratorType("Helpers.SQLServerDatabaseHelper"), server.ConnectionString("Opera3SECompany00A"), "destination Company");
                Invoke(destination, "Open");

                object companyMigrator = Activator.CreateInstance(MigratorType("Migrators.CompanyDatabaseMigrator"), true);
                // An empty list of copied tables means no rows were migrated. The step must still
                // seed zcodat's next id from the rows already there: highest id 7, plus 1, gives
                // 8.
                Assert.True((bool)Invoke(companyMigrator, "PopulateNextIdTable", destination, new List<KeyValuePair<string, int>>()));
                Invoke(destination, "Close");

                using (var connection = new SqlConnection(server.ConnectionString("Opera3SECompany00A")))
                {
                    connection.Open();
                    // Only the row for zcodat is read.
                    Assert.Equal(8, new SqlCommand("SELECT nextid FROM nextid WHERE tablename = 'zcodat'", connection).ExecuteScalar());
                }
            }
        }

        /// <summary>
        /// Assembly.GetType(string) returns null when the name is not found.
        /// </summary>
        private static Type MigratorType(string name)
        {
            return typeof(Pegasus.Opera3SE.OperaMigrator.Migrator).Assembly.GetType("Pegasus.Opera3SE.OperaMigrator." + name);
        }

        private static object Invoke(object target, string method, params object[] arguments)
        {
            // Finds an instance method, public or not, by name. GetMethod throws
            // AmbiguousMatchException when the name is overloaded, and returns null when it is
            // missing, which ends in NullReferenceException.
            return target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, arguments);
        }

        /// <summary>
        /// A migrator of company A of a FoxPro system in a temporary folder, to an SE installation
        /// whose server the given double answers.
        /// </summary>
        private Pegasus.Opera3SE.OperaMigrator.Migrator GetCompanyMigrator(out ServerDouble server)
        {
            // Source root with a System folder beneath it.
            var root = Directory.CreateDirectory(Path.Combine(folder, "Opera")).FullName;
            var system = Directory.CreateDirectory(Path.Combine(root, "System")).FullName;
            // An empty seqco.dbf gives the migrator a file to open but no data to read.
            File.WriteAllBytes(Path.Combine(system, "seqco.dbf"), new byte[0]);
            var repository = Directory.CreateDirectory(Path.Combine(folder, "SE", "Repository")).FullName;
            var common = Directory.CreateDirectory(Path.Combine(folder, "SE", "Common")).FullName;
            var model = Directory.CreateDirectory(Path.Combine(folder, "Model")).FullName;
            // The file name the migrator forms for the data dictionary component of the live model
            var dataDictionaryFile = Path.Combine(model, "ServerSupportFiles\\DataDictionaryAssistant\\DataDictionaryAssistant.dll");
            // Makes the ServerSupportFiles\DataDictionaryAssistant folder under the model folder.
            Directory.CreateDirectory(Path.GetDirectoryName(dataDictionaryFile));
            // Copies this test assembly to that file name, so a file exists where the migrator
            // looks.
            File.Copy(typeof(MigrateTests).Assembly.Location, dataDictionaryFile);
            // The double answers Config.GetServerPath with this model folder.
            server = new ServerDouble(model);

            var migrator = new Pegasus.Opera3SE.OperaMigrator.Migrator();
            // Company A of system 0, read from the root and system folders made above.
            migrator.Parameters.Source.SetSource(root, system, 0, 'A');
            migrator.Parameters.Destination.SetCompanyDatabase("localhost", false, string.Empty, string.Empty);
            migrator.Parameters.Destination.SetOperaEnvironment(repository, common, "Data Source=localhost;Initial Catalog=OperaSystem", string.Empty);
            // The double is passed in as the server connection, so every command the migrator
            // sends is recorded.
            migrator.Parameters.Options.SetOperaServiceConnection(server);

            return migrator;
        }

        /// <summary>
        /// Answers the commands the migrator sends before it opens a company: no companies yet, and
        /// the live model folder.
        /// </summary>
        private class ServerDouble : IConnection
        {
            private readonly string modelFolder;

            public ServerDouble(string modelFolder)
            {
                this.modelFolder = modelFolder;
            }

            /// <summary>
            /// Command names in the order received, through either DoServerCommand overload.
            /// </summary>
            public List<string> Commands { get; } = new List<string>();

            public event ProgressReceivedHandler ProgressReceived;

            public MessageBase DoServerCommand(string commandName, string runMode, MessageBase requestDetails)
            {
                Commands.Add(commandName);
                // Opera.GetMyCompanies succeeds with empty text, meaning no companies, and
                // Config.GetServerPath answers the model folder. Any other command,
                // Opera.CreateCompany included, gets Success false with "Not expected".
                switch (commandName)
                {
                    case "Opera.GetMyCompanies":
                        return new SimpleMessage { Success = true, MessageText = string.Empty };
                    case "Config.GetServerPath":
                        return new SimpleMessage { Success = true, MessageText = modelFolder };
                    default:
                        return new SimpleMessage { Success = false, MessageText = "Not expected" };
                }
            }

            public MessageBase DoServerCommand(CommonRequestHeader requestHeader, MessageBase requestDetails)
            {
                // The header overload passes its command name and run mode on, so these calls are
                // recorded too.
                return DoServerCommand(requestHeader.CommandName, requestHeader.RunMode, requestDetails);
            }

            public SimpleMessage JoinServer(string securityType, string data1, string data2, bool replaceExistingUser)
            {
                // Joins, leaves and pings always succeed and are not recorded.
                return new SimpleMessage { Success = true };
            }

            public SimpleMessage LeaveServer()
            {
                return new SimpleMessage { Success = true };
            }

            public SimpleMessage PingServer()
            {
                return new SimpleMessage { Success = true };
            }
        }
    }
}
