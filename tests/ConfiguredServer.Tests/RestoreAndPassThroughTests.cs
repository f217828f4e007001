using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Threading;
using Pegasus.Opera3SE.IMS.Messages;
using Xunit;
using static ConfiguredServer.Tests.ConfiguredServer;

namespace ConfiguredServer.Tests
{
    /// <summary>
    /// Company A's database on the SQL Server stand-in, changed and read back through the client: a backup restored
    /// over later changes, and the SQL pass-through's manual transactions.
    /// </summary>
    [Collection("Configured server")]
    public class RestoreAndPassThroughTests
    {
        private readonly ConfiguredServer _server;

        public RestoreAndPassThroughTests(ConfiguredServer server)
        {
            _server = server;
        }

        [Fact]
        public void CompanyBackedUpThenChanged_RestoredThroughTheClient_IsAsAtTheBackup_AndOpen()
        {
            Assert.True(_server.OperaSystemAndCompanyA.Value.Item2.Success);
            var backup = Items("SystemNumber", "0", "CompanyCodes", "A");
            var backedUp = (SimpleMessage)_server.Client.DoServerCommand("Opera.BackupCompanies", "Sync", backup);
            // The backup and the restore send their progress to the client while they run, Sync as they are. Under Mono
            // the server waits for the client's answer to such a callback and takes the client's next call on that
            // session for it, so the client joins again (a new session) after each.
            _server.JoinAsSam();
            var list = (SimpleMessage)_server.Client.DoServerCommand("Opera.ListBackups", "Sync", Items("SystemNumber", "0"));
            Company("INSERT INTO ntype (id, nt_type) VALUES (901, 'After the backup')");
            var restore = Items("SystemNumber", "0", "BackupFile", list.MessageText.Split('>')[0] + ".zip");

            var restored = (SimpleMessage)_server.Client.DoServerCommand("Opera.RestoreCompanies", "Sync", restore);
            _server.JoinAsSam();

            Assert.True(backedUp.Success, backedUp.MessageText);
            Assert.True(restored.Success, restored.MessageText);
            Assert.Equal(0, Company("SELECT COUNT(*) FROM ntype WHERE id = 901"));
            // The restored company is upgraded in the background, then opened again.
            var watch = Stopwatch.StartNew();
            string state;
            while ((state = CompanyAState()) != "Open" && watch.Elapsed < TimeSpan.FromSeconds(60))
            {
                Thread.Sleep(500);
            }
            Assert.Equal("Open", state);
        }

        [Fact]
        public void PassThroughWithManualTransactions_RolledBackUpdateIsGone_CommittedUpdateStays()
        {
            Assert.True(_server.OperaSystemAndCompanyA.Value.Item2.Success);
            Company("DELETE FROM ntype WHERE id = 902; INSERT INTO ntype (id, nt_type) VALUES (902, 'Before')");
            _server.Client.LeaveServer();
            try
            {
                SimpleMessage join = _server.Client.JoinServer("Opera/ 0", "MANAGER", "0", true);
                Assert.True(join.Success, join.MessageText);
                var connect = (SimpleMessage)_server.Client.DoServerCommand("SqlStringConnect", "Sync", Items("ConnectionString", "OperaCompany=C00A", "OutputFolder", _server.DataPath));
                Assert.True(connect.Success, connect.MessageText);
                string handle = connect.MessageText;

                var rolledBackUpdate = (SimpleMessage)_server.Client.DoServerCommand("SqlExec", "Sync", Items("Handle", handle, "SetProps", "Transactions=2", "Statement", "UPDATE ntype SET nt_type = 'Rolled back' WHERE id = 902"));
                var rollBack = (SimpleMessage)_server.Client.DoServerCommand("SqlRollBack", "Sync", Items("Handle", handle));
                object afterRollBack = Company("SELECT nt_type FROM ntype WHERE id = 902");
                var committedUpdate = (SimpleMessage)_server.Client.DoServerCommand("SqlExec", "Sync", Items("Handle", handle, "Statement", "UPDATE ntype SET nt_type = 'Committed' WHERE id = 902"));
                var commit = (SimpleMessage)_server.Client.DoServerCommand("SqlCommit", "Sync", Items("Handle", handle));
                _server.Client.DoServerCommand("SqlDisconnect", "Sync", Items("Handle", handle));

                Assert.True(rolledBackUpdate.Success, rolledBackUpdate.MessageText);
                Assert.Equal("1", rollBack.MessageText);
                Assert.Equal("Before", afterRollBack);
                Assert.True(committedUpdate.Success, committedUpdate.MessageText);
                Assert.Equal("1", commit.MessageText);
                Assert.Equal("Committed", Company("SELECT nt_type FROM ntype WHERE id = 902"));
            }
            finally
            {
                _server.Client.LeaveServer();
                _server.JoinAsSam();
            }
        }

        /// <summary>Runs SQL on company A's database, as the server names it in Core; the first value it reads.</summary>
        private object Company(string sql)
        {
            var builder = new SqlConnectionStringBuilder(_server.CoreConnectionString) { InitialCatalog = (string)Core("SELECT SqlDatabaseName FROM DataRepositories WHERE Keys = 'C00A'") };
            using (var connection = new SqlConnection(builder.ConnectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        private string CompanyAState() => (string)Core("SELECT State FROM DataRepositories WHERE Keys = 'C00A'");

        private object Core(string sql)
        {
            using (var connection = new SqlConnection(_server.CoreConnectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }
    }
}
