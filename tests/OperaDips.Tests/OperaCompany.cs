using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Pegasus.Opera3SE;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using ServerHelpers.Tests;
using Xunit;

namespace OperaDips.Tests
{
    /// <summary>
    /// The tests that touch the process-wide activations cache run one after another.
    /// </summary>
    [CollectionDefinition("Activations")]
    public class ActivationsCollection : ICollectionFixture<OperaCompany>
    {
    }

    /// <summary>
    /// System 0 and company A made once, on the SQL Server stand-in, by the server's own creation path (the helpers
    /// Opera.CreateSystem and Opera.CreateCompany call: Opera.MakeDatabase, the post-update sequences and the company's
    /// SEQCO row), then backed up; each process test starts from a restored copy. Made on first use only.
    /// </summary>
    public sealed class OperaCompany : IDisposable
    {
        private static readonly Type CommandsManager = typeof(Program).Assembly.GetType("Pegasus.Opera3SE.Commands.CommandsManager");
        private readonly string _backup = Path.Combine(Path.GetTempPath(), "operadips-" + Guid.NewGuid().ToString("N"));
        private SqlServerStandIn _standIn;
        private string _server;

        public string CompanyConnection => _server + ";Initial Catalog=O3COMPC00A;Enlist=false";

        public string SystemConnection => _server + ";Initial Catalog=O3SYS;Enlist=false";

        /// <summary>
        /// Core objects on a fresh copy of system 0 and company A.
        /// </summary>
        public TestCoreObjects Fresh()
        {
            if (_standIn == null)
            {
                Create();
            }
            SqlConnection.ClearAllPools();
            foreach (string database in new[] { "O3SYS", "O3COMPC00A" })
            {
                Execute(_server, $"DROP DATABASE {database}");
                Execute(_server, $"RESTORE DATABASE {database} FROM DISK = @file", Path.Combine(_backup, database + ".bak"));
            }
            // The company's folders a report is spooled to, as Opera.CreateCompany makes them.
            string companyPath = Path.Combine(_backup, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(companyPath, "PDF", "Spool"));
            return new TestCoreObjects(_server) { CompanyPath = companyPath };
        }

        private void Create()
        {
            // The client library leaves Transaction.Current set after its calls (under Mono).
            System.Transactions.Transaction.Current = null;
            Assert.Null(new ServerHost().LoadError);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            _standIn = SqlServerStandIn.Start(port);
            _server = $"Data Source=127.0.0.1,{port};User ID=sa;Password=sa";
            Execute(_server, "CREATE DATABASE O3SYS");
            Execute(_server, "CREATE DATABASE O3COMPC00A");
            var core = new TestCoreObjects(_server);
            CallHelper(core, null, "Opera.MakeDatabase", "DatabaseKeys=S", "DatabaseType=System", "SeedCompServerName=127.0.0.1," + port, "SeedCompDbName=Opera3SECompany00Z");
            CallHelper(core, "PostSystemUpdate", "Opera.MakeDatabase", "DatabaseKeys=S", "DatabaseType=System");
            CallHelper(core, null, "Opera.MakeDatabase", "DatabaseKeys=C00A", "DatabaseType=Company");
            CallHelper(core, "PostCompanyUpdate", "Opera.MakeDatabase", "DatabaseKeys=C00A", "DatabaseType=Company");
            CallHelper(core, null, "Opera.CreateCompany", "ServerName=127.0.0.1," + port, "SystemNumber=0", "CompanyCode=A");
            Execute(_server, "BACKUP DATABASE O3SYS TO DISK = @file", Path.Combine(_backup, "O3SYS.bak"));
            Execute(_server, "BACKUP DATABASE O3COMPC00A TO DISK = @file", Path.Combine(_backup, "O3COMPC00A.bak"));
        }

        private static void CallHelper(TestCoreObjects core, string sequence, string name, params string[] parameters)
        {
            var header = new CommonRequestHeader { CommandName = name, CorrelationId = Guid.NewGuid().ToString(), UserName = "sam", UserType = "Core", RunMode = "Sync" };
            var details = Details(parameters);
            var result = sequence == null
                ? CommandsManager.GetMethod("CallHelper", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { header, details, core })
                : CommandsManager.GetMethod("CallHelperSequence", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { sequence, header, details, core });
            Assert.True(((SimpleMessage)result).Success, name + ": " + ((SimpleMessage)result).MessageText + string.Join("\n", core.Log));
        }

        public static NamedStringsMessage Details(IEnumerable<string> parameters)
        {
            var details = new NamedStringsMessage();
            foreach (string parameter in parameters)
            {
                details.AddItem(parameter.Substring(0, parameter.IndexOf('=')), parameter.Substring(parameter.IndexOf('=') + 1));
            }
            return details;
        }

        /// <summary>
        /// Runs SQL with its values as parameters @p0, @p1... (or @file); answers the first column of the first row.
        /// </summary>
        public static object Execute(string connectionString, string sql, params object[] values)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue(sql.Contains("@file") ? "@file" : "@p" + i, values[i] ?? DBNull.Value);
                }
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        public void Dispose()
        {
            _standIn?.Dispose();
            try { Directory.Delete(_backup, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// A process run as the server runs it: its IServerCommand.Execute with core objects on a fresh system 0 and
    /// company A, the request sent Async by an Opera user, behind the activation check. The test's own call fills the
    /// activations cache with the flags the process reads (in this process only); it is emptied again after the test.
    /// </summary>
    public abstract class ProcessTests : IDisposable
    {
        private readonly OperaCompany _opera;
        protected readonly TestCoreObjects Core;
        private int _lastId = 1000;

        protected ProcessTests(OperaCompany opera)
        {
            _opera = opera;
            Core = opera.Fresh();
        }

        protected SimpleMessage Run(IServerCommand process, string flags, params string[] parameters)
        {
            Activate(flags);
            var details = OperaCompany.Details(new[] { "TargetCompanyId=A", "TargetSystemId=0", "InputBy=MANAGER" }.Concat(parameters));
            return Assert.IsType<SimpleMessage>(process.Execute(Header(process.GetType().Name), details, Core));
        }

        /// <summary>
        /// The activation flags the process reads (e.g. MN, nominal ledger), in this test's process only.
        /// </summary>
        protected static void Activate(string flags)
        {
            DipActivationsCache.SetCache(new DipActivationsCachable { ActivationFlags = flags.Split(',').ToDictionary(f => f, f => true) });
        }

        protected static CommonRequestHeader Header(string commandName) => new CommonRequestHeader
        {
            CommandName = commandName, RunMode = "Async", UserType = "Opera", UserName = "MANAGER", UserSessionId = "sid-test", CorrelationId = "cid" + Guid.NewGuid().ToString("N")
        };

        /// <summary>
        /// The progress the process sent last (the client's final one).
        /// </summary>
        protected ProgressMessage FinalProgress => Core.Progress.Last();

        protected string Log => string.Join("\n", Core.Log);

        protected string CompanyConnection => _opera.CompanyConnection;

        protected object Company(string sql, params object[] values) => OperaCompany.Execute(_opera.CompanyConnection, sql, values);

        /// <summary>
        /// The first column of the company's rows a query selects, joined by commas.
        /// </summary>
        protected string Rows(string sql)
        {
            using (var connection = new SqlConnection(_opera.CompanyConnection))
            using (var command = new SqlCommand(sql, connection))
            {
                connection.Open();
                var rows = new List<string>();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rows.Add(Convert.ToString(reader[0]));
                    }
                }
                return string.Join(",", rows);
            }
        }

        protected object SystemSql(string sql, params object[] values) => OperaCompany.Execute(_opera.SystemConnection, sql, values);

        /// <summary>
        /// Inserts a row of the test's own in a company (or the system's) table: the named columns' values as parameters, a record id
        /// above those the company hands out unless given, the record dates set and the state (1, in use) unless given, the other columns left to their defaults.
        /// </summary>
        protected void Insert(string table, object row, bool inSystem = false)
        {
            var values = row.GetType().GetProperties().ToDictionary(c => c.Name, c => c.GetValue(row));
            if (!values.ContainsKey("id"))
            {
                values["id"] = ++_lastId;
            }
            values["datecreated"] = values["datemodified"] = new DateTime(2026, 12, 1);
            if (!values.ContainsKey("state"))
            {
                values["state"] = 1;
            }
            OperaCompany.Execute(inSystem ? _opera.SystemConnection : _opera.CompanyConnection,
                $"INSERT INTO [{table}] ({string.Join(", ", values.Keys.Select(c => "[" + c + "]"))}) VALUES ({string.Join(", ", values.Keys.Select((c, i) => "@p" + i))})", values.Values.ToArray());
        }

        protected static readonly DateTime Day = new DateTime(2026, 12, 10);

        protected static DateTime Month(int month) => new DateTime(2026, month, 1);

        /// <summary>
        /// Company A's nominal ledger: the year 2026 in twelve monthly periods, the given one current; journals numbered
        /// from 7; control, suspense, stock, sales, purchase and profit and loss accounts of a balance sheet and a
        /// profit and loss type.
        /// </summary>
        protected void NominalLedger(decimal period)
        {
            Insert("nparm", new
            {
                np_year = 2026m, np_perno = period, np_periods = 12m, np_eoy = new DateTime(2026, 12, 31), np_nexjrnl = 1m,
                np_dca = "C100", np_dsa = "C110", np_cca = "D100", np_csa = "D110", np_pla = "P100", np_stsusp = "K110", np_lcsusp = "K120",
                np_per1 = Month(1), np_per2 = Month(2), np_per3 = Month(3), np_per4 = Month(4), np_per5 = Month(5), np_per6 = Month(6),
                np_per7 = Month(7), np_per8 = Month(8), np_per9 = Month(9), np_per10 = Month(10), np_per11 = Month(11), np_per12 = Month(12)
            });
            Insert("idtab", new { id_description = "Nominal journal", id_numericid = 7m, id_max_number = 9999999m });
            Insert("ntype", new { nt_type = "B", nt_desc = "Balance sheet", nt_class = "A", nt_cat = "D" });
            Insert("ntype", new { nt_type = "P", nt_desc = "Profit and loss", nt_class = "I", nt_cat = "C" });
            Insert("nsubt", new { ns_type = "B", ns_subt = "10", ns_desc = "Current" });
            Insert("nsubt", new { ns_type = "P", ns_subt = "20", ns_desc = "Trading" });
            foreach (string account in new[] { "C100", "C110", "D100", "D110", "F100" })
            {
                Insert("nacnt", new { na_acnt = account, na_type = "B", na_subt = "10", na_desc = account });
            }
            foreach (string account in new[] { "E100", "K100", "K110", "K120", "P100" })
            {
                Insert("nacnt", new { na_acnt = account, na_type = "P", na_subt = "20", na_desc = account });
            }
        }

        /// <summary>
        /// What the nominal ledger holds posted to an account.
        /// </summary>
        protected decimal Posted(string account) => Convert.ToDecimal(Company("SELECT SUM(nt_value) FROM ntran WHERE nt_acnt = @p0", account));

        public void Dispose()
        {
            DipActivationsCache.ResetCache();
        }
    }
}
