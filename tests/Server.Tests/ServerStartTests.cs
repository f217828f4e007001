/*
 * Starts the real server executable under mono-service with a private registry and no configured
 * SQL Server, then tests its commands through the client library. RunningServer is an xUnit
 * collection fixture, so one server process and one joined client serve every test in the
 * collection. The constructor writes both registries, starts the process, polls PingServer until
 * it stops answering "unreachable", and then joins. The client has a single link to the server, so
 * tests that disturb the session join again before they end. Dispose leaves, kills the process if
 * it still runs and deletes the lock file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.OperaClientDLL.Managed;
using Xunit;

namespace Server.Tests
{
    /// <summary>
    /// Starts the server as README says (mono-service, its own registry with "Reliable Timeout" = 0
    /// and no "Core SQL Server", so it starts not configured) and joins it through the client library.
    /// </summary>
    public sealed class RunningServer : IDisposable
    {
        private readonly Process _server;
        /// <summary>
        /// A unique lock file per run, passed to mono-service with -l and deleted in Dispose.
        /// </summary>
        private readonly string _lockFile = Path.Combine(Path.GetTempPath(), "o3se-test-" + Guid.NewGuid().ToString("N") + ".lock");

        /// <summary>
        /// The server runs from the test output folder, which is also where the tests drop report
        /// files.
        /// </summary>
        public string ExeDirectory { get; } = AppDomain.CurrentDomain.BaseDirectory;
        public Connection Client { get; } = new Connection();
        /// <summary>
        /// The last ping of the startup loop, kept for PingServer_AnswersNotConfigured.
        /// </summary>
        public SimpleMessage FirstPing { get; }

        public RunningServer()
        {
            // The server's registry: a folder of its own.
            string registry = Path.Combine(Path.GetTempPath(), "o3se-test-registry-" + Guid.NewGuid().ToString("N"));
            // Mono's file registry keeps each key as a folder holding values.xml;
            // MONO_REGISTRY_PATH below points the server at this root.
            string keyFolder = Path.Combine(registry, "LocalMachine", "software", "pegasus", "o3 se");
            Directory.CreateDirectory(keyFolder);
            File.WriteAllText(Path.Combine(keyFolder, "values.xml"), "<values>\n<value name=\"Reliable Timeout\" type=\"string\">0</value>\n</values>\n");

            // The client library (this process) reads where the server is from its registry.
            using (var key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).CreateSubKey(@"SOFTWARE\Pegasus\O3 SE"))
            {
                // The client library connects to this address, which must match where the server
                // listens.
                key.SetValue("Client Target", "net.tcp://localhost:51999/Opera");
                key.SetValue("Reliable Timeout", "0");
            }

            // Made before the start so the Reports area exists; the report tests write their files
            // into it.
            Directory.CreateDirectory(Path.Combine(ExeDirectory, "ReportDefinitions"));
            // --no-daemon keeps mono-service as this child process, so Kill and HasExited act on
            // the server itself.
            var start = new ProcessStartInfo("mono-service", $"--no-daemon -l:{_lockFile} -d:{ExeDirectory} Pegasus.Opera3SE.exe")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
            _server = Process.Start(start);
            // Both streams are redirected and read with empty handlers, so a full pipe cannot
            // block the server.
            _server.OutputDataReceived += (s, e) => { };
            _server.ErrorDataReceived += (s, e) => { };
            _server.BeginOutputReadLine();
            _server.BeginErrorReadLine();

            // Wait (at most a minute) until the server answers.
            var watch = Stopwatch.StartNew();
            // Sleeps before each ping; stops on any answer other than unreachable, after one
            // minute, or if the process has exited.
            do
            {
                Thread.Sleep(1000);
                FirstPing = Client.PingServer();
            }
            while (FirstPing.MessageText == "Service is unreachable." && watch.Elapsed < TimeSpan.FromMinutes(1) && !_server.HasExited);

            // A join that times out is retried inside FreshServerJoin.
            Join();
        }

        /// <summary>Joins as sam, retrying while the fresh server's first session opens.</summary>
        public void Join()
        {
            FreshServerJoin.JoinAsSam(Client);
        }

        public void Dispose()
        {
            // LeaveServer can throw if the link is already gone; the process is stopped either
            // way.
            try { Client.LeaveServer(); } catch { }
            if (!_server.HasExited)
            {
                _server.Kill();
                // Waits up to 10 seconds so the process is gone before the lock file is deleted.
                _server.WaitForExit(10000);
            }
            File.Delete(_lockFile);
        }
    }

    [CollectionDefinition("Running server")]
    public class RunningServerCollection : ICollectionFixture<RunningServer> { }

    [Collection("Running server")]
    public class ServerStartTests
    {
        private readonly RunningServer _server;

        public ServerStartTests(RunningServer server)
        {
            _server = server;
        }

        /// <summary>
        /// Sync commands send their result back as the reply.
        /// </summary>
        private MessageBase Run(string command, MessageBase details) => _server.Client.DoServerCommand(command, "Sync", details);

        /// <summary>
        /// Builds a message from name/value pairs; a trailing name with no value is dropped.
        /// </summary>
        private static NamedStringsMessage Items(params string[] nameValues)
        {
            var message = new NamedStringsMessage();
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
            {
                message.AddItem(nameValues[i], nameValues[i + 1]);
            }
            return message;
        }

        [Fact]
        public void PingServer_AnswersNotConfigured()
        {
            // Startup registry has no Core SQL Server, so the server answers that it is not
            // configured.
            Assert.False(_server.FirstPing.Success);
            Assert.Equal("Service is not yet configured.", _server.FirstPing.MessageText);
        }

        [Fact]
        public void JoinServer_WrongPassword_IsRefusedWithTheServersMessage()
        {
            var refused = new Connection().JoinServer("Core", "sam", "not-sam", true);
            // The client library has one link to the server: join again for the other tests.
            _server.Join();

            // The assertions come after the join, so a failure still leaves the shared client
            // joined.
            Assert.False(refused.Success);
            Assert.Equal("SAM username or password is invalid.", refused.MessageText);
        }

        [Fact]
        public void GetServerVersion_AnswersTheExesVersion()
        {
            var reply = (SimpleMessage)Run("Opera.GetServerVersion", Items());

            Assert.True(reply.Success);
            Assert.Equal(typeof(Pegasus.Opera3SE.Program).Assembly.GetName().Version.ToString(), reply.MessageText);
        }

        [Fact]
        public void GetIsConfigured_SaysNo()
        {
            // This command takes an EmptyMessage and answers NamedStringsMessage instead of a
            // SimpleMessage.
            var reply = (NamedStringsMessage)Run("Config.GetIsConfigured", new EmptyMessage());

            Assert.Equal("0", reply.GetItem("Configured"));
        }

        [Fact]
        public void GetCommands_ListsTheLoadedCommands()
        {
            var reply = (SimpleMessage)Run("Config.GetCommands", Items("Format", "names"));

            // With Format=names the reply lists one command name per line.
            var names = reply.MessageText.Split('\n');
            Assert.Contains("Config.GetCommands", names);
            Assert.Contains("ServerFile.ListFiles", names);
        }

        [Fact]
        public void UnknownCommand_IsAnsweredWithTheServersMessage()
        {
            var reply = (SimpleMessage)Run("No.SuchCommand", Items());

            Assert.False(reply.Success);
            Assert.Equal("Command rejected: the command does not exist.", reply.MessageText);
        }

        [Fact]
        public void WhoAmI_AsyncWithTheSessionId_SaysWhoInItsProgress()
        {
            var progress = new ManualResetEvent(false);
            ProgressMessage received = null;
            // Keeps the first progress message and releases the wait.
            ProgressReceivedHandler handler = e => { received = e.Message; progress.Set(); };
            _server.Client.ProgressReceived += handler;
            try
            {
                // Async only queues the command; its result arrives later through
                // ProgressReceived.
                var queued = (SimpleMessage)_server.Client.DoServerCommand("UserSession.WhoAmI", "Async", Items("Sid", "1"));

                Assert.True(queued.Success, queued.MessageText);
                // Waits at most 30 seconds for the progress callback.
                Assert.True(progress.WaitOne(TimeSpan.FromSeconds(30)));
                Assert.True(received.Success, received.MessageText1);
                // The who-am-I text starts with user type and name: Core|sam|.
                Assert.StartsWith("Core|sam|", received.MessageText1);
            }
            finally
            {
                _server.Client.ProgressReceived -= handler;
                // The server's callback with the progress takes the client's next call on the session: join again.
                _server.Join();
            }
        }

        [Fact]
        public void ServerFiles_InTheStandardReportsArea()
        {
            string folder = Path.Combine(_server.ExeDirectory, "ReportDefinitions");
            File.WriteAllText(Path.Combine(folder, "TESTREP.FRX"), "x");
            File.WriteAllText(Path.Combine(folder, "TESTREP.FRT"), "y");

            // Exists answers one index=flag line per ServerN name: TESTREP is found (0=1), NOREP
            // is not (1=0).
            var exists = (SimpleMessage)Run("ServerFile.Exists", Items("Area", "Reports", "DefaultOnly", "1", "Server0", "TESTREP", "Server1", "NOREP"));
            var list = (SimpleMessage)Run("ServerFile.ListFiles", Items("Area", "Reports", "Filter", "TESTREP.*"));
            // Rename and Delete act on the company and common areas only: any other area answers 0.
            var rename = (SimpleMessage)Run("ServerFile.Rename", Items("Area", "Reports", "Server0", "TESTREP.FRX", "NewServer0", "OTHER.FRX"));
            var delete = (SimpleMessage)Run("ServerFile.Delete", Items("Area", "Reports", "Server0", "TESTREP.FRX"));

            Assert.Equal("0=1\n1=0".Replace("\n", Environment.NewLine), exists.MessageText);
            // ListFiles answers one path per line in no fixed order, so the test compares sorted
            // file names.
            Assert.Equal(new[] { "TESTREP.FRT", "TESTREP.FRX" }, list.MessageText.Split(new[] { Environment.NewLine }, StringSplitOptions.None).Select(Path.GetFileName).OrderBy(n => n));
            Assert.False(rename.Success);
            // Rename answers with an empty name for index 0 when it refuses.
            Assert.Equal("0=", rename.MessageText);
            Assert.False(delete.Success);
            // The refused Delete leaves the file in place.
            Assert.True(File.Exists(Path.Combine(folder, "TESTREP.FRX")));
        }

        [Fact]
        public void ServerFileGet_BringsTheReportsFilesToTheClient()
        {
            string folder = Path.Combine(_server.ExeDirectory, "ReportDefinitions");
            // Get looks for the report's pair as .frx and .frt (Exists as .FRX and .FRT).
            File.WriteAllText(Path.Combine(folder, "GETREP.frx"), "frx content");
            File.WriteAllText(Path.Combine(folder, "GETREP.frt"), "frt content");
            // A random folder that does not exist yet; Get must write the pair there as MYREP.frx
            // and MYREP.frt.
            string target = Path.Combine(Path.GetTempPath(), "o3se-get-" + Guid.NewGuid().ToString("N"), "MYREP");

            // Server0 names the report without extension; Client0 is the target path, also without
            // extension.
            var reply = (SimpleMessage)Run("ServerFile.Get", Items("Area", "Reports", "Options", "DefaultOnly", "Server0", "GETREP", "Client0", target));

            Assert.True(reply.Success, reply.MessageText);
            Assert.Equal("frx content", File.ReadAllText(target + ".frx"));
            Assert.Equal("frt content", File.ReadAllText(target + ".frt"));
        }
    }
}
