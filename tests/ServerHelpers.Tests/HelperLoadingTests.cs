using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Pegasus.Opera3SE;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseSchemaModels;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.IMS.Messages;
using Xunit;

namespace ServerHelpers.Tests
{
    public class HelperLoadingTests
    {
        /// <summary>
        /// Every member used through this type is static and reached with NonPublic binding flags.
        /// </summary>
        private static readonly Type _commandsManager = typeof(Program).Assembly.GetType("Pegasus.Opera3SE.Commands.CommandsManager");

        /// <summary>
        /// Loads the commands and helpers as the server's start does (once for the class).
        /// </summary>
        private static readonly Lazy<bool> _loaded = new Lazy<bool>(() =>
        {
            // The logging connection string is set to null before LoadCommands runs with false.
            // Lazy runs this once; because Lazy keeps the exception, a failure here is rethrown to
            // every test that reads Value.
            typeof(Program).Assembly.GetType("Pegasus.Opera3SE.Logging.LoggingManager").GetMethod("SetConnectionString", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, new object[] { null });
            _commandsManager.GetMethod("LoadCommands", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { false });
            return true;
        });

        /// <summary>
        /// The names the plug-in's helper classes declare: every class exported as IServerHelper.
        /// </summary>
        private static List<string> DeclaredHelperNames()
        {
            // Helper classes are taken from the assembly found through one of its helper types.
            // Each exported helper must carry exactly one ServerHelperAttribute, or Single throws.
            return typeof(OperaServiceHelpers.Opera_MakeDatabase).Assembly.GetTypes()
                .Where(t => t.GetCustomAttributes(typeof(ExportAttribute), false).Cast<ExportAttribute>().Any(e => e.ContractType == typeof(IServerHelper)))
                .Select(t => ((ServerHelperAttribute)t.GetCustomAttributes(typeof(ServerHelperAttribute), false).Single()).Name)
                .ToList();
        }

        /// <summary>
        /// A reply of any other message type makes this cast throw InvalidCastException. Tests
        /// expecting other replies call CallHelperReply instead.
        /// </summary>
        private static SimpleMessage CallHelper(string name, NamedStringsMessage details, ICoreObjects coreObjects) => (SimpleMessage)CallHelperReply(name, details, coreObjects);

        private static MessageBase CallHelperReply(string name, NamedStringsMessage details, ICoreObjects coreObjects)
        {
            // The header names the helper as the command and a Core user "sam" in Sync mode. A new
            // GUID gives each call its own correlation id.
            var header = new CommonRequestHeader { CommandName = name, CorrelationId = Guid.NewGuid().ToString(), UserName = "sam", UserType = "Core", RunMode = "Sync" };
            // Anything the helper call throws arrives wrapped in a TargetInvocationException from
            // Invoke.
            return (MessageBase)_commandsManager.GetMethod("CallHelper", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { header, details, coreObjects });
        }

        private static SimpleMessage CallHelperSequence(string sequence, string name, NamedStringsMessage details, ICoreObjects coreObjects)
        {
            var header = new CommonRequestHeader { CommandName = name, CorrelationId = Guid.NewGuid().ToString(), UserName = "sam", UserType = "Core", RunMode = "Sync" };
            // The sequence name goes first. The tests pass PostSystemUpdate or PostCompanyUpdate
            // with the same helper name and details as the main call.
            return (SimpleMessage)_commandsManager.GetMethod("CallHelperSequence", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { sequence, header, details, coreObjects });
        }

        /// <summary>
        /// Opens a new connection for each statement and returns the first column of the first row.
        /// ExecuteScalar gives null when no rows come back, as for CREATE DATABASE.
        /// </summary>
        private static object Scalar(string connectionString, string sql)
        {
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                return new SqlCommand(sql, connection).ExecuteScalar();
            }
        }

        /// <summary>
        /// Reads every entity set of the context's model (once a query has loaded its types) from its table.
        /// </summary>
        private static void LoadEverySet(DbContext db)
        {
            // Each object-space entity type is mapped back to its CLR type and its whole set is
            // loaded. A mapped column missing from its table therefore makes Load throw.
            var objectTypes = (ObjectItemCollection)((IObjectContextAdapter)db).ObjectContext.MetadataWorkspace.GetItemCollection(DataSpace.OSpace);
            foreach (var type in objectTypes.GetItems<EntityType>())
                db.Set(objectTypes.GetClrType(type)).Load();
        }

        [Fact]
        public void LoadCommands_FindsEveryPluginHelperByName()
        {
            // Reading Value runs the one-time load, or rethrows the error it met.
            Assert.True(_loaded.Value);

            // The server keeps the helpers it found (name and where it loaded each from) in _helperInfo.
            var helperInfo = (IEnumerable)_commandsManager.GetField("_helperInfo", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // Each entry's Name property is read by reflection, whatever the entry's type is.
            var loaded = helperInfo.Cast<object>().Select(h => (string)h.GetType().GetProperty("Name").GetValue(h)).ToList();
            var declared = DeclaredHelperNames();
            // The lower bound stops an empty scan from passing. The message lists every declared
            // helper that was not loaded.
            Assert.True(declared.Count > 30, $"only {declared.Count} helper classes");
            Assert.True(!declared.Except(loaded).Any(), "not loaded: " + string.Join(", ", declared.Except(loaded)));
        }

        [Fact]
        public void MakeDatabase_ThroughTheServer_CreatesSystemAndCompanyDatabases()
        {
            Assert.True(_loaded.Value);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            using (SqlServerStandIn.Start(port))
            {
                string server = $"Data Source=127.0.0.1,{port};User ID=sa;Password=sa";
                // The system and company databases are created empty here, before any helper runs.
                Scalar(server, "CREATE DATABASE O3SYS");
                Scalar(server, "CREATE DATABASE O3COMPC00A");
                // core collects log lines, which are appended to the failure messages below.
                var core = new TestCoreObjects(server);

                // As Opera.CreateSystem asks for the main system.
                var system = new NamedStringsMessage();
                // Keys "S" with type "System" ask for the system database. The seed server and
                // database name given here are later expected on company Z.
                system.AddItem("DatabaseKeys", "S");
                system.AddItem("DatabaseType", "System");
                system.AddItem("SeedCompServerName", "127.0.0.1," + port);
                system.AddItem("SeedCompDbName", "Opera3SECompany00Z");
                var systemResult = CallHelper("Opera.MakeDatabase", system, core);
                Assert.True(systemResult.Success, systemResult.MessageText + string.Join("\n", core.Log));
                // The post-update sequence runs as a separate call after the main helper succeeds.
                var postSystem = CallHelperSequence("PostSystemUpdate", "Opera.MakeDatabase", system, core);
                Assert.True(postSystem.Success, postSystem.MessageText + string.Join("\n", core.Log));
                // Company Z of system ' 0' must record the seed database name passed above.
                Assert.Equal("Opera3SECompany00Z", Scalar(core.GetOperaSystemConnectionString("S"), "SELECT co_databasename FROM seqco WHERE sysid = ' 0' AND co_code = 'Z'"));

                // As Opera.CreateCompany asks for company A of the main system.
                var company = new NamedStringsMessage();
                company.AddItem("DatabaseKeys", "C00A");
                company.AddItem("DatabaseType", "Company");
                var companyResult = CallHelper("Opera.MakeDatabase", company, core);
                Assert.True(companyResult.Success, companyResult.MessageText);
                var postCompany = CallHelperSequence("PostCompanyUpdate", "Opera.MakeDatabase", company, core);
                Assert.True(postCompany.Success, postCompany.MessageText + string.Join("\n", core.Log));
                // The new company database must have an sname table with no rows in it.
                Assert.Equal(0, (int)Scalar(core.GetOperaCompanyConnectionString("C00A"), "SELECT COUNT(*) FROM sname"));

                // The ORM reads what was created, through its own open path: every column it maps, navigations included.
                using (var db = new CompanyDatabase(core))
                {
                    // OpenDatabase returns false on failure and keeps the details in
                    // LastException.
                    Assert.True(db.OpenDatabase(0, "A"), db.LastException.Details);
                    // Include makes EF read the related tables as well, so their mapped columns
                    // are exercised. Both queries are expected to return nothing.
                    Assert.Empty(db.SalesAccounts.Include(a => a.CustomerRegion).ToList());
                    Assert.Empty(db.CashbookTransactionsLines.Include(l => l.CashbookEntry).ToList());
                    // It runs after the queries above, so the model's types are loaded and every
                    // entity set is covered.
                    LoadEverySet(db);
                }
                using (var db = new SystemDatabase(core))
                {
                    Assert.True(db.OpenDatabase(), db.LastException.Details);
                    // The system context must see company Z with the seed database name.
                    Assert.Equal("Opera3SECompany00Z", db.SystemCompanyControls.Single(c => c.CompanyId == "Z").DatabaseName);
                    LoadEverySet(db);
                }
            }
        }

        private static SimpleMessage ValidateLogon(string userType, string userName, string password, ICoreObjects coreObjects)
        {
            // As the server's join asks it (MessageRx.JoinServer), naming the Opera user in the details.
            var details = new NamedStringsMessage();
            // The details ask for the password to be checked (ignorePassword "N") and give fixed
            // address and Windows user values.
            details.AddItem("userType", userType);
            details.AddItem("userName", userName);
            details.AddItem("password", password);
            details.AddItem("ignorePassword", "N");
            details.AddItem("addressAsName", "N:localhost");
            details.AddItem("windowsUser", "unknown");
            return CallHelper("Opera.ValidateLogon", details, coreObjects);
        }

        [Fact]
        public void ValidateLogon_StandardUsersOfSystemZero_TemplatesForAnAddedSystem() => OnSystemZero(core =>
        {
            // The created system's MANAGER has no password set (count1 0).
            var logon = ValidateLogon("Opera/ 0", "MANAGER", "0", core);
            Assert.True(logon.Success, logon.MessageText);
            // A wrong password must give exactly this reply text.
            Assert.Equal("Invalid username/password.", ValidateLogon("Opera/ 0", "MANAGER", "1", core).MessageText);

            // Opera.CreateSystem 1 populates the added system from system 0's users (its templates).
            var added = new NamedStringsMessage();
            added.AddItem("SystemNumber", "1");
            Assert.True(CallHelper("Opera.PopulateAdditionalSystem", added, core).Success, string.Join("\n", core.Log));
            // The same credentials now work on system 1, which shows the users were copied across.
            logon = ValidateLogon("Opera/ 1", "MANAGER", "0", core);
            Assert.True(logon.Success, logon.MessageText);
        });

        /// <summary>
        /// Runs the test on system 0 (with its company Z and standard users), made on the SQL Server stand-in.
        /// </summary>
        private static void OnSystemZero(Action<TestCoreObjects> test)
        {
            Assert.True(_loaded.Value);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            using (SqlServerStandIn.Start(port))
            {
                string server = $"Data Source=127.0.0.1,{port};User ID=sa;Password=sa";
                // Only the system database is created. These tests have no company database.
                Scalar(server, "CREATE DATABASE O3SYS");
                var core = new TestCoreObjects(server);
                var system = new NamedStringsMessage();
                system.AddItem("DatabaseKeys", "S");
                system.AddItem("DatabaseType", "System");
                system.AddItem("SeedCompServerName", "127.0.0.1," + port);
                system.AddItem("SeedCompDbName", "Opera3SECompany00Z");
                Assert.True(CallHelper("Opera.MakeDatabase", system, core).Success, string.Join("\n", core.Log));
                test(core);
            }
        }

        [Fact]
        public void SchemaManagers_AfterACancelledUpdate_TheNextUpdateIsNotCancelled()
        {
            var cancelled = UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.Cancelled;
            foreach (ICoreDatabaseSchemaManager manager in new ICoreDatabaseSchemaManager[] { new SystemDatabaseSchemaManager(), new CompanyDatabaseSchemaManager() })
            {
                // A feedback handler that sets Cancel makes the update come back Cancelled.
                FeedbackDelegate cancel = (feedback, args) => args.Cancel = true;
                manager.ProcessFeedback += cancel;
                Assert.Equal(cancelled, manager.UpdateDatabaseSchema().Status);
                // Detaching the handler means the second call's status shows whether the cancel
                // outlived the first update.
                manager.ProcessFeedback -= cancel;
                // No connection string: the next update fails, but it is not cancelled.
                Assert.NotEqual(cancelled, manager.UpdateDatabaseSchema().Status);
            }
        }

        [Fact]
        public void UpdateSeqcoFromBackup_CompanyNotInSeqco_DoesNotFail() => OnSystemZero(core =>
        {
            var restored = new NamedStringsMessage();
            // The system number ' 0' has a leading space, and company "B" is one that system 0
            // does not have.
            restored.AddItem("SystemNumber", " 0");
            restored.AddItem("CompanyCode", "B");
            restored.AddItem("CompanyInfo", "Name|B");
            var reply = CallHelperReply("Opera.UpdateSeqcoFromBackup", restored, core);
            // Any reply except a failed SimpleMessage passes, including another message type or
            // null.
            Assert.False(reply is SimpleMessage failed && !failed.Success, string.Join("\n", core.Log));
        });

        [Fact]
        public void SaveCompanyDetailInfo_SavesAndSaysSo() => OnSystemZero(core =>
        {
            var company = new NamedStringsMessage();
            // The system code here is "0" with no leading space.
            company.AddItem("SystemCode", "0");
            company.AddItem("CompanyCode", "Z");
            company.AddItem("CompanyName", "Renamed");
            var saved = CallHelper("Opera.SaveCompanyDetailInfo", company, core);
            Assert.True(saved.Success, saved.MessageText);
            // Trim drops any padding from the stored name before it is compared.
            Assert.Equal("Renamed", ((string)Scalar(core.GetOperaSystemConnectionString("S"), "SELECT co_name FROM seqco WHERE co_code = 'Z'")).Trim());
        });

        [Fact]
        public void GetUsersAndRoles_FilteredByUserId_FindsTheUser() => OnSystemZero(core =>
        {
            var filter = new NamedStringsMessage();
            filter.AddItem("filter", "userid");
            // The filter value is MANAGER's id from sequser, converted to text.
            filter.AddItem("filterValue", Convert.ToString(Scalar(core.GetOperaSystemConnectionString("S"), "SELECT id FROM sequser WHERE [user] = 'MANAGER'")));
            var reply = CallHelperReply("Perm.GetUsersAndRoles", filter, core);
            // The ?. turns a reply of another type into null, and Assert.True then fails on it.
            Assert.True((reply as UserRolesMessage)?.Success, string.Join("\n", core.Log));
        });
    }
}
