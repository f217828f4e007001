/*
 * Checks that the CIS.WriteData server command, sent from a session joined as the CIS user, writes
 * customer rows into company A's sname table. Each test leaves the shared client's session and
 * joins as CIS. It then sends a NamedStringsMessage naming the database, table, key and field
 * values. A finally block rejoins as the Core user sam, so later tests in the "Configured server"
 * collection find the client as before. Replies are asserted only after that rejoin, and the first
 * test reads the table directly over SQL to prove its second write updated the row rather than
 * adding one.
 */
using System.Data.SqlClient;
using Pegasus.Opera3SE.IMS.Messages;
using Xunit;

namespace ConfiguredServer.Tests
{
    [Collection("Configured server")]
    public class CisWriteDataTests
    {
        private readonly ConfiguredServer _server;

        public CisWriteDataTests(ConfiguredServer server)
        {
            _server = server;
        }

        [Fact]
        public void WriteData_AsCis_AddsACustomerOfCompanyA_ThenUpdatesItsRow()
        {
            // The fixture's setup of the Opera system and company A must have succeeded; if it did
            // not, its message text is shown.
            Assert.True(_server.OperaSystemAndCompanyA.Value.Item2.Success, _server.OperaSystemAndCompanyA.Value.Item2.MessageText);
            SimpleMessage join, added, updated;
            _server.Client.LeaveServer();
            try
            {
                join = _server.Client.JoinServer("CIS", "cisu_test", "cisp_test", true);
                added = WriteCustomerName("First name");
                // This uses the same key, CIS001, as the write above, so this call finds the row
                // that call added.
                updated = WriteCustomerName("Second name");
            }
            finally
            {
                _server.Client.LeaveServer();
                _server.Client.JoinServer("Core", "sam", "sam", true);
            }

            Assert.True(join.Success, join.MessageText);
            Assert.True(added.Success, added.MessageText);
            Assert.True(updated.Success, updated.MessageText);
            // Copies the core connection settings and changes only the catalog, to company A's
            // database.
            var company = new SqlConnectionStringBuilder(_server.CoreConnectionString) { InitialCatalog = "Opera3SECompany00A" };
            using (var connection = new SqlConnection(company.ConnectionString))
            using (var command = new SqlCommand("SELECT COUNT(*), MAX(sn_name) FROM sname WHERE sn_account = 'CIS001'", connection))
            {
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    // A count of 1 shows the second write did not insert a second CIS001 row; with
                    // one row, MAX(sn_name) is simply that row's name.
                    Assert.Equal(1, reader.GetInt32(0));
                    Assert.Equal("Second name", reader.GetString(1));
                }
            }
        }

        [Fact]
        public void WriteData_AsCis_AddsACustomerGivenWithItsAccountField()
        {
            Assert.True(_server.OperaSystemAndCompanyA.Value.Item2.Success, _server.OperaSystemAndCompanyA.Value.Item2.MessageText);
            SimpleMessage added;
            _server.Client.LeaveServer();
            try
            {
                _server.Client.JoinServer("CIS", "cisu_test", "cisp_test", true);
                var details = new NamedStringsMessage();
                details.AddItem("Database", "C00A");
                details.AddItem("BaseTable", "sname");
                details.AddItem("BaseKey", "CIS002");
                details.AddItem("Username", "test");
                details.AddItem("sn_account", "CIS002");
                details.AddItem("sn_name", "Given account");
                added = (SimpleMessage)_server.Client.DoServerCommand("CIS.WriteData", "Sync", details);
            }
            finally
            {
                _server.Client.LeaveServer();
                _server.Client.JoinServer("Core", "sam", "sam", true);
            }

            Assert.True(added.Success, added.MessageText);
        }

        /// <summary>
        /// Sends only BaseKey and sn_name, with no sn_account item, unlike the second test, which
        /// also gives the account field.
        /// </summary>
        private SimpleMessage WriteCustomerName(string name)
        {
            var details = new NamedStringsMessage();
            details.AddItem("Database", "C00A");
            details.AddItem("BaseTable", "sname");
            details.AddItem("BaseKey", "CIS001");
            details.AddItem("Username", "test");
            details.AddItem("sn_name", name);
            return (SimpleMessage)_server.Client.DoServerCommand("CIS.WriteData", "Sync", details);
        }
    }
}
