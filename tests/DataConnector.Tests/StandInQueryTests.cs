/*
 * Runs ZalreZa's company model against a SqlServerStandIn server started in-process on a free
 * port. The constructor creates database companyb, points OperaServiceHelper at it through
 * StandInComms, builds the atype and aentry tables from the model's own create script and inserts
 * a few rows. One test queries through a pooled CompanyContext with LINQ. The other hosts the
 * OData controllers in a WebApplication whose authentication handler admits every request, and
 * queries over HTTP. xUnit builds a new instance per test, so each test gets its own server and
 * temporary folder, released in Dispose.
 */
using System.Net;
using System.Net.Sockets;
using System.Security.Claims;
using System.Text.Encodings.Web;
using System.Text.Json;
using DataConnectorServices;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.OData;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Microsoft.OData.Json;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Xunit;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;

namespace DataConnector.Tests
{
    /// <summary>
    /// Company tables read through ZalreZa's CompanyContext and its OData controllers from the SQL
    /// Server stand-in (stubs/SqlServer), with the connection the server would list.
    /// </summary>
    [Collection("ZalreZa connections")]
    public sealed class StandInQueryTests : IDisposable
    {
        private sealed class StandInComms : ISEServerComms
        {
            private readonly int _port;
            public StandInComms(int port) { _port = port; }
            /// <summary>
            /// The one connection listed is C02B, the key GetCompanyContext("2", "B") looks up, as
            /// C01A serves ("1", "A") in CompanyModelTests; the host field uses SQL Server's
            /// "address,port" form so it reaches the server's chosen port.
            /// </summary>
            public string[] GetDBConnections() => new[] { $"C02B|127.0.0.1,{_port}|companyb|True|sa|secret" };
            public string GetDBAvailability(string key) => null;
            public string GetUserPermissions(string user) => null;
            public bool IsActivated(bool forceRefresh) => true;
        }

        private readonly string _folder = Directory.CreateTempSubdirectory("dc-sql").FullName;
        private readonly SqlServerStandIn.StandInServer _server;

        public StandInQueryTests()
        {
            // Port 0 lets the server pick its own port, read back through _server.Port; it accepts
            // the same user and password that Execute and StandInComms use.
            _server = SqlServerStandIn.Program.Start(0, _folder, SqlServerStandIn.Program.ParseUsers("sa:secret"), null);
            Execute("master", "CREATE DATABASE [companyb]");
            // Init comes after the database exists and before any context is asked for, since
            // contexts take their connection from the comms' list.
            new OperaServiceHelper().Init(new StandInComms(_server.Port));

            // The tables as the company model maps them (its calculated placeholders are no columns).
            CompanyContext context = ZenraLin.GetCompanyContext("2", "B");
            string script = context.Database.GenerateCreateScript();
            // The context came from the pool, so it is handed back once the script is taken.
            ZenraLin.ReturnCompanyContext(context);
            foreach (string table in new[] { "atype", "aentry" })
            {
                int start = script.IndexOf("CREATE TABLE [" + table + "]");
                // Each statement is cut from its CREATE TABLE up to the next GO, then filtered
                // line by line.
                string create = script.Substring(start, script.IndexOf("GO", start) - start);
                Execute("companyb", string.Join("\n", create.Split('\n').Where(line => !line.Contains("_Calculation_"))));
            }
            // P2 has state 2, so query filters hide it; T1 is live but the tests exclude it by
            // code. The live rows are P1, R1 and T1, three of four. P1's description carries
            // trailing spaces to show trimming.
            Execute("companyb", "INSERT INTO [atype] ([ay_cbtype], [id], [datecreated], [datemodified], [state], [ay_desc], [ay_type]) VALUES " +
                                "('P1', 1, '2026-01-01', '2026-01-01', 1, 'Payments      ', 'P'), ('P2', 2, '2026-01-01', '2026-01-01', 2, 'Old payments', 'P'), " +
                                "('R1', 3, '2026-01-01', '2026-01-01', 1, 'Receipts', 'R'), ('T1', 4, '2026-01-01', '2026-01-01', 1, 'Transfers', 'T')");
            // The only entry belongs to R1, so the distinct-types query and R1's navigation each
            // find exactly one row.
            Execute("companyb", "INSERT INTO [aentry] ([ae_cbtype], [ae_entref], [datecreated], [datemodified], [state], [ae_value], [ae_recbal]) VALUES " +
                                "('R1', 'REC001', '2026-01-01', '2026-01-01', 1, 12345, 0)");
        }

        private void Execute(string database, string sql)
        {
            // Each call opens its own connection to the named catalog, closed when the method
            // returns.
            using var connection = new SqlConnection($"Data Source=127.0.0.1,{_server.Port};Initial Catalog={database};User ID=sa;Password=secret;Encrypt=False");
            connection.Open();
            new SqlCommand(sql, connection).ExecuteNonQuery();
        }

        public void Dispose()
        {
            // The server is disposed before its folder is deleted; an IOException from the delete
            // is ignored and leaves the folder behind.
            _server.Dispose();
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        [Fact]
        public void CompanyTable_FilterOrderTopCount_ReadFromStandIn()
        {
            // The context is borrowed from the pool and handed back in the finally block, whatever
            // the asserts do.
            CompanyContext context = ZenraLin.GetCompanyContext("2", "B");
            try
            {
                var rows = context.CashbookTypes
                    .Where(t => t.CashbookTypeCode != "T1")
                    .OrderByDescending(t => t.CashbookTypeCode)
                    .Take(5)
                    .ToList();

                // Live rows only, text read back without its padding, the type shown by name.
                Assert.Equal(new[] { "R1", "P1" }, rows.Select(r => r.CashbookTypeCode));
                Assert.Equal("Payments", rows[1].Description);
                // TypeDisplayText shows ay_type by name: R as Receipt and P as Payment.
                Assert.Equal(new[] { "Receipt", "Payment" }, rows.Select(r => r.TypeDisplayText));
                Assert.Equal(3, context.CashbookTypes.Count());
                Assert.Equal(4, context.CashbookTypes.IgnoreQueryFilters().Count());

                // The entries' distinct types: a calculated field in a select list that isn't "SELECT [",
                // with a joined subquery after its FROM (its rewrite once went round for ever).
                var types = Task.Run(() => context.CashbookEntries.Select(e => e.CashbookType).Distinct().ToList());
                // The query runs on another task with a one-minute bound, so a rewrite that never
                // ends fails the test instead of hanging it.
                Assert.True(types.Wait(TimeSpan.FromMinutes(1)));
                // Single requires exactly one distinct type, R1's, since only one entry exists.
                Assert.Equal("Receipt", types.Result.Single().TypeDisplayText);
            }
            finally
            {
                ZenraLin.ReturnCompanyContext(context);
            }
        }
    
        /// <summary>
        /// Lets every request in with every permission: DataConnector's own sign-in needs the SE
        /// server, so here the OData layer alone is answered.
        /// </summary>
        private sealed class EveryoneHandler : AuthenticationHandler<AuthenticationSchemeOptions>
        {
            public EveryoneHandler(IOptionsMonitor<AuthenticationSchemeOptions> options, ILoggerFactory logger, UrlEncoder encoder)
                : base(options, logger, encoder) { }

            /// <summary>
            /// Every request authenticates as a principal named test under the requested scheme;
            /// the handler is registered under both "basic" and "Negotiate".
            /// </summary>
            protected override Task<AuthenticateResult> HandleAuthenticateAsync() =>
                Task.FromResult(AuthenticateResult.Success(new AuthenticationTicket(
                    new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim(ClaimTypes.Name, "test") }, "basic")), Scheme.Name)));
        }

        /// <summary>
        /// ZalreZa's controllers and OData models hosted with the route components and query
        /// options DataConnector's Program gives them, answering from the stand-in.
        /// </summary>
        [Fact]
        public async Task ODataQueries_OnCompanyTables_AnsweredFromStandIn()
        {
            var zenraLin = new ZenraLin();
            // Port 0 lets the OS choose; the listener is stopped so the web app can bind the same
            // number.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var builder = WebApplication.CreateBuilder();
            builder.Services.AddAuthentication("basic")
                .AddScheme<AuthenticationSchemeOptions, EveryoneHandler>("basic", null)
                .AddScheme<AuthenticationSchemeOptions, EveryoneHandler>("Negotiate", null);
            builder.Services.AddAuthorization(options =>
            {
                // One policy per company table's physical name, plus HasDatabaseC02B for the
                // company database; each is met by any authenticated user, which the handler
                // always provides.
                foreach (string name in zenraLin.AllCompanyTablePhysicalNames().Select(t => "HasTable" + t).Append("HasDatabaseC02B"))
                {
                    options.AddPolicy(name, policy => policy.RequireAuthenticatedUser());
                }
            });
            // AddApplicationPart brings in the controllers from ZenraLin's assembly. The company
            // route's {__systemid} and {__companyid} take 2 and B from the paths below. SetMaxTop
            // allows $top up to 10,000.
            builder.Services.AddControllers().AddApplicationPart(typeof(ZenraLin).Assembly).AddOData(options =>
                options.Select().Filter().OrderBy().SetMaxTop(10_000).Count().Expand()
                    .AddRouteComponents("odata/C/{__systemid}/{__companyid}", zenraLin.GetEdmModelForCompany(),
                        services => services.AddSingleton<IStreamBasedJsonWriterFactory>(_ => DefaultStreamBasedJsonWriterFactory.Default))
                    .AddRouteComponents("odata/S", zenraLin.GetEdmModelForSystem(),
                        services => services.AddSingleton<IStreamBasedJsonWriterFactory>(_ => DefaultStreamBasedJsonWriterFactory.Default)));
            await using var app = builder.Build();
            app.Urls.Add($"http://127.0.0.1:{port}");
            app.UseAuthentication();
            app.UseAuthorization();
            app.MapControllers();
            await app.StartAsync();

            // The base address ends with a slash so the relative paths below append to
            // /odata/C/2/B/ rather than replacing its last segment.
            using var http = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{port}/odata/C/2/B/") };
            using var types = JsonDocument.Parse(await http.GetStringAsync(
                "CashbookTypes?$filter=CashbookTypeCode ne 'T1'&$orderby=CashbookTypeCode desc&$top=5&$count=true&$select=CashbookTypeCode,Description"));
            // $count counts the filtered rows before $top: P1 and R1 pass both ne 'T1' and the
            // state filter, giving 2.
            Assert.Equal(2, types.RootElement.GetProperty("@odata.count").GetInt32());
            Assert.Equal(new[] { "R1", "P1" }, types.RootElement.GetProperty("value").EnumerateArray().Select(t => t.GetProperty("CashbookTypeCode").GetString()));

            // The entry's stored value 12345 is shown to 2 places; its cashbook type joined on the type code.
            using var entries = JsonDocument.Parse(await http.GetStringAsync(
                "CashbookEntries?$expand=CashbookType($select=Description)&$select=EntryReference,Value"));
            JsonElement entry = entries.RootElement.GetProperty("value")[0];
            Assert.Equal("REC001", entry.GetProperty("EntryReference").GetString());
            Assert.Equal(123.45m, entry.GetProperty("Value").GetDecimal());
            Assert.Equal("Receipts", entry.GetProperty("CashbookType").GetProperty("Description").GetString());

            // A type's entries through the navigation action; a type that isn't there gives no content.
            using var typeEntries = JsonDocument.Parse(await http.GetStringAsync("CashbookTypes('R1')/CashbookEntries"));
            Assert.Equal("REC001", typeEntries.RootElement.GetProperty("value")[0].GetProperty("EntryReference").GetString());
            Assert.Equal(HttpStatusCode.NoContent, (await http.GetAsync("CashbookTypes('ZZ')/CashbookEntries")).StatusCode);

            await app.StopAsync();
        }
}
}
