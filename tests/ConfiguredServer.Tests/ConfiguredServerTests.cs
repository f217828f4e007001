/*
 * Starts a local SQL Server process on a free port and creates an empty Core database on it. It
 * then starts the server under mono-service with a file-based registry that points it at Core,
 * waits for it to answer pings, and joins a client. xUnit shares this one fixture across every
 * test class in the "Configured server" collection, and those tests send commands through the
 * client and read rows straight from Core to check the replies. System 0 and company A are created
 * on first use, so every test that needs them sees the same replies. Dispose leaves the server,
 * stops both processes and deletes the work folder.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Win32;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.OperaClientDLL.Managed;
using Xunit;

namespace ConfiguredServer.Tests
{
    /// <summary>
    /// The SQL Server stand-in (stubs/SqlServer) on a free port with an empty Core database, and the server started
    /// configured on it: its registry names the Core SQL Server, database and credentials (encrypted by the server's
    /// own Cryptography class, as Config.Initial stores them). Its start runs the Core migrations and logs there.
    /// </summary>
    public sealed class ConfiguredServer : IDisposable
    {
        private readonly Process _sqlServer;
        private readonly Process _server;
        private readonly string _work = Path.Combine(Path.GetTempPath(), "o3se-configured-" + Guid.NewGuid().ToString("N"));

        public string CoreConnectionString { get; }
        public string DataPath => Path.Combine(_work, "data");
        public Connection Client { get; } = new Connection();

        public ConfiguredServer()
        {
            // Port 0 makes the OS choose a free port; the listener is stopped at once so that the
            // SQL process can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The path climbs from the test's output folder to the stubs' Debug net10.0 build, so
            // it resolves only with that layout and build.
            string dll = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll"));
            // A null registry makes Start block until the process prints its listening line, so
            // the CREATE DATABASE below finds the port open.
            _sqlServer = Start("dotnet", $"\"{dll}\" --port {port} --data \"{Path.Combine(_work, "sql")}\" --users sa:Secret1", null);
            using (var master = new SqlConnection($"Data Source=localhost,{port};Initial Catalog=master;User ID=sa;Password=Secret1"))
            using (var create = new SqlCommand("CREATE DATABASE [Core]", master))
            {
                master.Open();
                create.ExecuteNonQuery();
            }
            // Enlist=false keeps these connections out of any ambient transaction.
            CoreConnectionString = $"Data Source=localhost,{port};Initial Catalog=Core;User ID=sa;Password=Secret1;Enlist=false";

            // The server's own Encrypt(string, string) is found by reflection and called
            // statically with "Core" as its second argument, so the stored credentials are in the
            // form the server reads back.
            var encrypt = typeof(Pegasus.Opera3SE.Program).Assembly.GetType("Pegasus.Opera3SE.Cryptography").GetMethod("Encrypt", new[] { typeof(string), typeof(string) });
            string credentials = (string)encrypt.Invoke(null, new object[] { "User ID=sa;Password=Secret1", "Core" });
            // Mono's file registry keeps each key as a folder holding a values.xml, and the server
            // reads this tree once Start sets MONO_REGISTRY_PATH to _work/registry.
            string keyFolder = Path.Combine(_work, "registry", "LocalMachine", "software", "pegasus", "o3 se");
            Directory.CreateDirectory(keyFolder);
            File.WriteAllText(Path.Combine(keyFolder, "values.xml"), "<values>\n<value name=\"Reliable Timeout\" type=\"string\">0</value>\n"
                + $"<value name=\"Core SQL Server\" type=\"string\">localhost,{port}</value>\n<value name=\"Core SQL Database\" type=\"string\">Core</value>\n"
                + $"<value name=\"Core SQL Credentials\" type=\"string\">{credentials}</value>\n</values>\n");
            // These values go into the 32-bit view of the test process's own registry, with the
            // key created if it is absent, separate from the values.xml written for the server.
            using (var key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).CreateSubKey(@"SOFTWARE\Pegasus\O3 SE"))
            {
                key.SetValue("Client Target", "net.tcp://localhost:51999/Opera");
                key.SetValue("Reliable Timeout", "0");
            }

            string exeDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // -l puts mono-service's lock file in the work folder and -d is the test output folder
            // holding the exe; passing a registry folder makes Start set MONO_REGISTRY_PATH and
            // read output asynchronously instead of waiting for a line.
            _server = Start("mono-service", $"--no-daemon -l:{Path.Combine(_work, "lock")} -d:{exeDirectory} Pegasus.Opera3SE.exe", Path.Combine(_work, "registry"));
            // Configured, the server answers its ping once its start is through.
            var watch = Stopwatch.StartNew();
            // The loop stops on the first successful ping, after two minutes, or when the server
            // exits; it does not fail by itself, so a server that never came up shows in JoinAsSam
            // or in the tests.
            while (!Client.PingServer().Success && watch.Elapsed < TimeSpan.FromMinutes(2) && !_server.HasExited)
            {
                Thread.Sleep(1000);
            }
            JoinAsSam();
        }

        /// <summary>Joins the client as Core sam, as the fixture's start does.</summary>
        public void JoinAsSam()
        {
            Server.Tests.FreshServerJoin.JoinAsSam(Client);
        }

        /// <summary>The details of a command: its names and values, in turn.</summary>
        public static NamedStringsMessage Items(params string[] nameValues)
        {
            var message = new NamedStringsMessage();
            // The bound i + 1 < Length stops before a trailing name that has no value, so ("a",
            // "1", "b") adds only a=1.
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
            {
                message.AddItem(nameValues[i], nameValues[i + 1]);
            }
            return message;
        }

        /// <summary>
        /// Opera system 0 and company A, created through the client once for the tests that need them: the data folder
        /// settings Config.Initial writes from its DataPath (this server was configured through its registry), set by
        /// Config.SetSettings so that the running server takes them, then Opera.CreateSystem and Opera.CreateCompany as
        /// SAM sends them. Their replies.
        /// </summary>
        public Lazy<Tuple<SimpleMessage, SimpleMessage>> OperaSystemAndCompanyA => _operaSystemAndCompanyA ?? (_operaSystemAndCompanyA = new Lazy<Tuple<SimpleMessage, SimpleMessage>>(() =>
        {
            // Temp is made under DataPath before the settings are sent; the Dynamic folder is
            // DataPath itself and Common sits beneath it.
            Directory.CreateDirectory(Path.Combine(DataPath, "Temp"));
            var folders = new NamedStringsMessage();
            folders.AddItem("Opera.Folders|Dynamic", DataPath);
            folders.AddItem("Opera.Folders|Common", Path.Combine(DataPath, "Common"));
            Client.DoServerCommand("Config.SetSettings", "Sync", folders);
            var system = new NamedStringsMessage();
            // The system's server name is the Core connection's data source, "localhost,port", so
            // the system database goes on the same SQL process.
            system.AddItem("ServerName", new SqlConnectionStringBuilder(CoreConnectionString).DataSource);
            system.AddItem("SystemName", "Main");
            system.AddItem("SystemNumber", "0");
            var company = new NamedStringsMessage();
            company.AddItem("SystemNumber", "0");
            company.AddItem("CompanyCode", "A");
            // The system is created before the company because the company names system number 0.
            var systemReply = (SimpleMessage)Client.DoServerCommand("Opera.CreateSystem", "Sync", system);
            return Tuple.Create(systemReply, (SimpleMessage)Client.DoServerCommand("Opera.CreateCompany", "Sync", company));
        }));
        private Lazy<Tuple<SimpleMessage, SimpleMessage>> _operaSystemAndCompanyA;

        private Process Start(string program, string arguments, string registry)
        {
            // Both streams are redirected, so each must be read: stderr goes to the empty handler
            // below, and stdout is read either synchronously or asynchronously depending on the
            // branch.
            var start = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            if (registry != null)
            {
                start.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
            }
            var process = Process.Start(start);
            process.OutputDataReceived += (s, e) => { };
            process.ErrorDataReceived += (s, e) => { };
            process.BeginErrorReadLine();
            // For the SQL process, stdout is read line by line until a line contains "listening",
            // or until the stream ends if the process exits first.
            if (registry == null)
            {
                // The stand-in says when it listens (and writes little more).
                string line;
                while ((line = process.StandardOutput.ReadLine()) != null && !line.Contains("listening")) { }
            }
            else
            {
                process.BeginOutputReadLine();
            }
            return process;
        }

        public void Dispose()
        {
            // LeaveServer may throw when the client is not joined or the server is gone; that is
            // ignored so that both processes are still stopped.
            try { Client.LeaveServer(); } catch { }
            foreach (var process in new[] { _server, _sqlServer })
            {
                if (!process.HasExited)
                {
                    process.Kill();
                }
                // The server is handled before the SQL process, and each wait is capped at 10
                // seconds.
                process.WaitForExit(10000);
            }
            // Only an IOException is swallowed, such as a file still held by a process that is
            // exiting.
            try { Directory.Delete(_work, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Every class marked [Collection("Configured server")] shares this one ConfiguredServer, and
    /// xUnit does not run those classes in parallel with each other.
    /// </summary>
    [CollectionDefinition("Configured server")]
    public class ConfiguredServerCollection : ICollectionFixture<ConfiguredServer> { }

    [Collection("Configured server")]
    public class ConfiguredServerTests
    {
        private readonly ConfiguredServer _server;

        public ConfiguredServerTests(ConfiguredServer server)
        {
            _server = server;
        }

        [Fact]
        public void ConfiguredStart_LogsToCore_AndSettingsReadBackWhatWasSet()
        {
            // A value set is read straight back, and GetIsConfigured must report "1" for a server
            // started from its registry settings.
            var set = new NamedStringsMessage();
            set.AddItem("Test.Colour", "Blue");
            var setReply = (SimpleMessage)_server.Client.DoServerCommand("Config.SetSettings", "Sync", set);
            var get = new NamedStringsMessage();
            get.AddItem("Test.Colour", string.Empty);
            var getReply = (NamedStringsMessage)_server.Client.DoServerCommand("Config.GetSettings", "Sync", get);
            var configured = (NamedStringsMessage)_server.Client.DoServerCommand("Config.GetIsConfigured", "Sync", new EmptyMessage());

            Assert.True(setReply.Success, setReply.MessageText);
            Assert.Equal("Blue", getReply.GetItem("Test.Colour"));
            Assert.Equal("1", configured.GetItem("Configured"));
            using (var connection = new SqlConnection(_server.CoreConnectionString))
            using (var command = new SqlCommand("SELECT COUNT(*) FROM LogEntries WHERE Message LIKE 'EFManager%'", connection))
            {
                connection.Open();
                Assert.True((int)command.ExecuteScalar() > 0);
            }
        }

        [Fact]
        public void PlannedCommand_IsSavedAsAPlan_AndTheServerGoesOn()
        {
            var details = new NamedStringsMessage();
            details.AddItem("Foo", string.Empty);

            // The Planned mode saves the command as a plan named t1 instead of running it, and the
            // reply text is an id starting with "pln:"; the GetIsConfigured call afterwards shows
            // the server still answers.
            var planned = (SimpleMessage)_server.Client.DoServerCommand("Logging.SetLevelForCommand", "Planned:name=\"t1\" mode=\"none\"", details);
            var configured = (NamedStringsMessage)_server.Client.DoServerCommand("Config.GetIsConfigured", "Sync", new EmptyMessage());

            Assert.True(planned.Success, planned.MessageText);
            Assert.StartsWith("pln:", planned.MessageText);
            Assert.Equal("1", configured.GetItem("Configured"));
        }

        [Fact]
        public void OperaSystemAndCompany_CreatedThroughTheClient_AreListed_AndACompanyCodeInUseIsRefused()
        {
            // The first read of Value creates the system and the company; the second CreateCompany
            // for system 0 and code A must then be refused with the fixed text.
            var systemReply = _server.OperaSystemAndCompanyA.Value.Item1;
            var companyReply = _server.OperaSystemAndCompanyA.Value.Item2;
            var company = new NamedStringsMessage();
            company.AddItem("SystemNumber", "0");
            company.AddItem("CompanyCode", "A");
            var againReply = (SimpleMessage)_server.Client.DoServerCommand("Opera.CreateCompany", "Sync", company);
            var list = (SystemCompanyDetailsMessage)_server.Client.DoServerCommand("Opera.AllSystemsCompanies", "Sync", new NamedStringsMessage());

            Assert.True(systemReply.Success, systemReply.MessageText);
            Assert.True(companyReply.Success, companyReply.MessageText);
            Assert.Equal("Company database already exists", againReply.MessageText);
            var main = Assert.Single(list.SystemDetails);
            Assert.Equal("0", main.SystemCode);
            // C00A is the key for system 0 and company A, the same key the Core queries here use.
            Assert.Contains(main.CompanyDetails, c => c.CompositeKey == "C00A");
        }

        [Fact]
        public void GetDatabaseInfo_WhileTheSystemDatabaseIsUpdating_ListsItsState()
        {
            Assert.True(_server.OperaSystemAndCompanyA.Value.Item2.Success);
            DatabaseInfoMessage info;
            // The S row is set to Updating with a lock holder, and the finally puts it back to
            // Open so that later tests in the shared fixture do not find it locked.
            using (var connection = new SqlConnection(_server.CoreConnectionString))
            using (var updating = new SqlCommand("UPDATE DataRepositories SET State = 'Updating', StateLockedBy = 'Service|Service' WHERE Keys = 'S'", connection))
            using (var open = new SqlCommand("UPDATE DataRepositories SET State = 'Open', StateLockedBy = NULL WHERE Keys = 'S'", connection))
            {
                // As the server's start marks it while it checks the database's version.
                connection.Open();
                updating.ExecuteNonQuery();
                try
                {
                    info = (DatabaseInfoMessage)_server.Client.DoServerCommand("Config.GetDatabaseInfo", "Sync", new EmptyMessage());
                }
                finally
                {
                    open.ExecuteNonQuery();
                }
            }

            // The list must show the S database as Updating while company A stays Open.
            Assert.Contains(info.DatabaseInfoList, d => d.SystemCode == "S" && d.DatabaseState == "Updating");
            Assert.Contains(info.DatabaseInfoList, d => d.CompanyCode == "A" && d.DatabaseState == "Open");
        }
    }
}
