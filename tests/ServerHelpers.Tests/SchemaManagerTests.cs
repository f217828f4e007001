using System.Data.SqlClient;
using System.Net;
using System.Net.Sockets;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;
using Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseSchemaModels;
using Xunit;

namespace ServerHelpers.Tests
{
    public class SchemaManagerTests
    {
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static object Scalar(string connectionString, string sql)
        {
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                return new SqlCommand(sql, connection).ExecuteScalar();
            }
        }

        [Fact]
        public void UpdateDatabaseSchema_OnEmptyDatabases_CreatesSystemAndCompanySchemas()
        {
            int port = FreePort();
            using (SqlServerStandIn.Start(port))
            {
                string server = $"Data Source=127.0.0.1,{port};User ID=sa;Password=sa";
                Scalar(server, "CREATE DATABASE O3SYS");
                Scalar(server, "CREATE DATABASE O3COMP");

                ICoreDatabaseSchemaManager system = new SystemDatabaseSchemaManager { ConnectionString = server + ";Initial Catalog=O3SYS" };
                Assert.True(system.SchemaIsOutOfDate());
                var systemResult = system.UpdateDatabaseSchema();
                Assert.True(systemResult.Status == UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.Success, systemResult.SummaryLog);
                Assert.False(system.SchemaIsOutOfDate());
                Assert.Equal(1, (int)Scalar(system.ConnectionString, "SELECT COUNT(*) FROM seqco WHERE sysid = ' 0' AND co_code = 'Z'"));

                ICompanyDatabaseSchemaManager company = new CompanyDatabaseSchemaManager { ConnectionString = server + ";Initial Catalog=O3COMP" };
                var companyResult = company.UpdateDatabaseSchema();
                Assert.True(companyResult.Status == UpdateDatabaseSchemaResult.UpdateDatabaseSchemaResultStatus.Success, companyResult.SummaryLog);
                Assert.False(company.SchemaIsOutOfDate());
                Assert.Equal(0, (int)Scalar(company.ConnectionString, "SELECT COUNT(*) FROM sname"));
            }
        }
    }
}
