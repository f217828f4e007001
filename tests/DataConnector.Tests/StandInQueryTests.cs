using DataConnectorServices;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Xunit;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;

namespace DataConnector.Tests
{
    /// <summary>
    /// A company table read through ZalreZa's CompanyContext, as its OData controllers query it,
    /// from the SQL Server stand-in (stubs/SqlServer), with the connection the server would list.
    /// </summary>
    [Collection("ZalreZa connections")]
    public sealed class StandInQueryTests : IDisposable
    {
        private sealed class StandInComms : ISEServerComms
        {
            private readonly int _port;
            public StandInComms(int port) { _port = port; }
            public string[] GetDBConnections() => new[] { $"C02B|127.0.0.1,{_port}|companyb|True|sa|secret" };
            public string GetDBAvailability(string key) => null;
            public string GetUserPermissions(string user) => null;
            public bool IsActivated(bool forceRefresh) => true;
        }

        private readonly string _folder = Directory.CreateTempSubdirectory("dc-sql").FullName;
        private readonly SqlServerStandIn.StandInServer _server;

        public StandInQueryTests()
        {
            _server = SqlServerStandIn.Program.Start(0, _folder, SqlServerStandIn.Program.ParseUsers("sa:secret"), null);
            Execute("master", "CREATE DATABASE [companyb]");
            Execute("companyb", "CREATE TABLE [atype] ([ay_cbtype] nvarchar(2) NOT NULL, [id] int NOT NULL, [datecreated] datetime NOT NULL, " +
                                "[datemodified] datetime NOT NULL, [state] smallint NOT NULL, [ay_desc] nvarchar(30) NULL, [ay_type] nvarchar(1) NULL, " +
                                "[ay_banklst] bit NULL, [ay_crdtcrd] bit NULL, [ay_batched] bit NULL, [ay_entry] nvarchar(10) NULL, " +
                                "CONSTRAINT [PK_atype] PRIMARY KEY ([ay_cbtype]))");
            Execute("companyb", "INSERT INTO [atype] ([ay_cbtype], [id], [datecreated], [datemodified], [state], [ay_desc], [ay_type]) VALUES " +
                                "('P1', 1, '2026-01-01', '2026-01-01', 1, 'Payments      ', 'P'), ('P2', 2, '2026-01-01', '2026-01-01', 2, 'Old payments', 'P'), " +
                                "('R1', 3, '2026-01-01', '2026-01-01', 1, 'Receipts', 'R'), ('T1', 4, '2026-01-01', '2026-01-01', 1, 'Transfers', 'T')");
            new OperaServiceHelper().Init(new StandInComms(_server.Port));
        }

        private void Execute(string database, string sql)
        {
            using var connection = new SqlConnection($"Data Source=127.0.0.1,{_server.Port};Initial Catalog={database};User ID=sa;Password=secret;Encrypt=False");
            connection.Open();
            new SqlCommand(sql, connection).ExecuteNonQuery();
        }

        public void Dispose()
        {
            _server.Dispose();
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        [Fact]
        public void CompanyTable_FilterOrderTopCount_ReadFromStandIn()
        {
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
                Assert.Equal(new[] { "Receipt", "Payment" }, rows.Select(r => r.TypeDisplayText));
                Assert.Equal(3, context.CashbookTypes.Count());
                Assert.Equal(4, context.CashbookTypes.IgnoreQueryFilters().Count());
            }
            finally
            {
                ZenraLin.ReturnCompanyContext(context);
            }
        }
    }
}
