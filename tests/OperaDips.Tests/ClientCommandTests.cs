using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Win32;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.OperaClientDLL.Managed;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("OperaDips.Tests.ClientCommandsFirst", "OperaDips.Tests")]

namespace OperaDips.Tests
{
    /// <summary>
    /// The client's commands run before the tests that load the server into this process: after them, under Mono, the
    /// server went on waiting for the reply to its first progress callback (its reply came in as a call it could not
    /// dispatch). The tests run one collection at a time (xunit.runner.json).
    /// </summary>
    public sealed class ClientCommandsFirst : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections) =>
            testCollections.OrderBy(c => c.DisplayName.Contains(nameof(ClientCommandTests)) ? 0 : 1);
    }

    /// <summary>
    /// The server started configured on the SQL Server stand-in (stubs/SqlServer, a free port), with Opera system 0
    /// and company A created through the client library as a SAM user does it, then joined as system 0's standard
    /// Opera user MANAGER (027's seeding, no password), the only user type the OperaDips commands allow.
    /// </summary>
    public sealed class OperaServer : IDisposable
    {
        private Process _sqlServer;
        private Process _server;
        private readonly string _work = Path.Combine(Path.GetTempPath(), "o3se-operadips-" + Guid.NewGuid().ToString("N"));

        private string _coreConnectionString;
        public Connection Client { get; } = new Connection();

        public OperaServer()
        {
            // A fixture whose constructor throws is not disposed, so the processes it started are stopped here.
            try
            {
                StartServer();
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        private void StartServer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string dll = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll"));
            _sqlServer = Start("dotnet", $"\"{dll}\" --port {port} --data \"{Path.Combine(_work, "sql")}\" --users sa:Secret1", null);
            string sqlServer = $"localhost,{port}";
            _coreConnectionString = $"Data Source={sqlServer};Initial Catalog=Core;User ID=sa;Password=Secret1;Pooling=false;Enlist=false";
            Execute($"Data Source={sqlServer};Initial Catalog=master;User ID=sa;Password=Secret1", "CREATE DATABASE [Core]");

            var encrypt = typeof(Pegasus.Opera3SE.Program).Assembly.GetType("Pegasus.Opera3SE.Cryptography").GetMethod("Encrypt", new[] { typeof(string), typeof(string) });
            string credentials = (string)encrypt.Invoke(null, new object[] { "User ID=sa;Password=Secret1", "Core" });
            string keyFolder = Path.Combine(_work, "registry", "LocalMachine", "software", "pegasus", "o3 se");
            Directory.CreateDirectory(keyFolder);
            File.WriteAllText(Path.Combine(keyFolder, "values.xml"), "<values>\n<value name=\"Reliable Timeout\" type=\"string\">0</value>\n"
                + $"<value name=\"Core SQL Server\" type=\"string\">{sqlServer}</value>\n<value name=\"Core SQL Database\" type=\"string\">Core</value>\n"
                + $"<value name=\"Core SQL Credentials\" type=\"string\">{credentials}</value>\n</values>\n");
            using (var key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).CreateSubKey(@"SOFTWARE\Pegasus\O3 SE"))
            {
                key.SetValue("Client Target", "net.tcp://localhost:51999/Opera");
                key.SetValue("Reliable Timeout", "0");
            }

            _server = Start("mono-service", $"--no-daemon -l:{Path.Combine(_work, "lock")} -d:{AppDomain.CurrentDomain.BaseDirectory} Pegasus.Opera3SE.exe", Path.Combine(_work, "registry"));
            var watch = Stopwatch.StartNew();
            while (!Client.PingServer().Success && watch.Elapsed < TimeSpan.FromMinutes(2) && !_server.HasExited)
            {
                Thread.Sleep(1000);
            }

            Server.Tests.FreshServerJoin.JoinAsSam(Client);
            // The data folders Config.Initial sets and makes from its DataPath (this server was configured through its registry).
            foreach (string folder in new[] { "Backup/Sys_0", "Common/BackupTemp", "ReportDefinitions", "Repository", "Temp" })
            {
                Directory.CreateDirectory(Path.Combine(_work, "data", folder));
            }
            var folders = new NamedStringsMessage();
            folders.AddItem("Opera.Folders|Dynamic", Path.Combine(_work, "data"));
            folders.AddItem("Opera.Folders|Common", Path.Combine(_work, "data", "Common"));
            Assert.True(((SimpleMessage)Client.DoServerCommand("Config.SetSettings", "Sync", folders)).Success);
            var system = new NamedStringsMessage();
            system.AddItem("ServerName", sqlServer);
            system.AddItem("SystemName", "Main");
            system.AddItem("SystemNumber", "0");
            var company = new NamedStringsMessage();
            company.AddItem("SystemNumber", "0");
            company.AddItem("CompanyCode", "A");
            var created = (SimpleMessage)Client.DoServerCommand("Opera.CreateSystem", "Sync", system);
            Assert.True(created.Success, created.MessageText);
            created = (SimpleMessage)Client.DoServerCommand("Opera.CreateCompany", "Sync", company);
            Assert.True(created.Success, created.MessageText);
            Client.LeaveServer();
            SimpleMessage join = Client.JoinServer("Opera/ 0", "MANAGER", "0", true);
            Assert.True(join.Success, join.MessageText);
        }

        private static void Execute(string connectionString, string sql)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The server's own log of one command run (its correlation id), once the command has logged how it ended.
        /// The ending row can come late under load (the stand-in's Core database takes one writer at a time, and
        /// another connection's write can hold it up to its one-minute transaction timeout), so this waits three.
        /// </summary>
        public string Log(string correlationId)
        {
            var watch = Stopwatch.StartNew();
            string log = string.Empty;
            while (!log.Contains("Error|") && !log.Contains("Fatal|") && watch.Elapsed < TimeSpan.FromMinutes(3))
            {
                Thread.Sleep(500);
                log = string.Empty;
                using (var connection = new SqlConnection(_coreConnectionString))
                using (var command = new SqlCommand("SELECT LogLevel, Message, Exception FROM LogEntries WHERE Keys = @keys ORDER BY Id", connection))
                {
                    command.Parameters.AddWithValue("@keys", correlationId);
                    connection.Open();
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            log += $"{reader[0]}|{reader[1]}|{reader[2]}\n";
                        }
                    }
                }
            }
            return log;
        }

        private Process Start(string program, string arguments, string registry)
        {
            var start = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            if (registry != null)
            {
                start.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
            }
            var process = Process.Start(start);
            process.ErrorDataReceived += (s, e) => { };
            process.BeginErrorReadLine();
            if (registry == null)
            {
                string line;
                while ((line = process.StandardOutput.ReadLine()) != null && !line.Contains("listening")) { }
            }
            else
            {
                process.OutputDataReceived += (s, e) => { };
                process.BeginOutputReadLine();
            }
            return process;
        }

        public void Dispose()
        {
            foreach (var process in new[] { _server, _sqlServer })
            {
                if (process != null && !process.HasExited)
                {
                    process.Kill();
                }
                process.WaitForExit(10000);
            }
            try { Directory.Delete(_work, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// An OperaDips command sent through the client library as the Opera client sends it (Async): the server queues
    /// it, runs it in the background and reports through the client's progress callback. Under Mono a session's
    /// callbacks stop after the first one (the server's callback waits for a reply Mono's client never sends), so one
    /// command is sent per run and what it did is read from the server's log.
    /// </summary>
    public class ClientCommandTests : IClassFixture<OperaServer>
    {
        private readonly OperaServer _server;

        public ClientCommandTests(OperaServer server)
        {
            _server = server;
        }

        [Fact]
        public void SalesTransfer_SentAsync_StopsAtActivationCheck_AndReportsItsOwnFailure()
        {
            var progress = new ManualResetEvent(false);
            string progressFor = null;
            _server.Client.ProgressReceived += e => { progressFor = e.CorrelationId; progress.Set(); };
            var details = new NamedStringsMessage();
            foreach (string parameter in new[] { "TargetCompanyId=A", "TargetSystemId=0", "SourceCompanyId=A", "InputBy=MANAGER", "OPAInUse=false",
                "IgnoreAdvanced=false", "ReportOnly=false", "FileSaveLocation=/tmp", "PublisherDescription=Test", "ReportDesignName=NominalSalesTransferReport" })
            {
                details.AddItem(parameter.Split('=')[0], parameter.Split('=')[1]);
            }

            var queued = Assert.IsType<SimpleMessage>(_server.Client.DoServerCommand("NominalSalesTransferProcess", "Async", details));

            Assert.True(queued.Success, queued.MessageText);
            Assert.True(progress.WaitOne(TimeSpan.FromSeconds(60)));
            Assert.Equal(queued.CorrelationId, progressFor);
            string log = _server.Log(queued.CorrelationId);
            Assert.Contains("Error|Failed Nominal Ledger Sales Transfer.|System.Exception: Activations must not be empty.", log);
            Assert.DoesNotContain("Fatal|", log);
        }
    }
}
