/*
 * Tests two parts of the pass-through layer: the DBF header built for a query result, and a SQL
 * data session that fails to open. The session test runs on SessionManager's static state in this
 * process, with no server.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Logging;
using Pegasus.Opera3SE.Sessions;
using Pegasus.Opera3SE.SPT;
using Xunit;

namespace Server.Tests
{
    public class PassThroughTests
    {
        [Fact]
        public void DbfHeader_OfAResultWithANullableColumn_NamesTheNullFlagsField()
        {
            var table = new DataTable();
            table.Columns.Add(new DataColumn("name", typeof(string)) { MaxLength = 20, AllowDBNull = true });
            var columns = new Columns();
            // Each row of the reader's schema table describes one column; the nullable column is
            // what the test expects AddNullColumnIfNeeded to answer with an extra field.
            foreach (DataRow row in new DataTableReader(table).GetSchemaTable().Rows)
            {
                columns.AddColumn(row);
            }
            columns.AddNullColumnIfNeeded();

            byte[] header = columns.DbfHeaderStream(0, "result.dbf").GetContentsAndClear();

            // The second field entry follows the 32-byte table header and the first 32-byte field entry.
            Assert.Equal("NAME", Encoding.ASCII.GetString(header, 32, 11).TrimEnd('\0'));
            Assert.Equal("_NULLFLAGS", Encoding.ASCII.GetString(header, 64, 11).TrimEnd('\0'));
            // In a DBF field entry the 11-byte NUL-padded name is followed by the type byte.
            Assert.Equal((byte)'0', header[64 + 11]);
        }

        /// <summary>
        /// The session's callbacks to the client go nowhere; creating a user session only needs an
        /// IToClientCall.
        /// </summary>
        private sealed class NoClient : IToClientCall
        {
            public void DoClientCommand(CommonRequestHeader requestHeader, MessageBase requestDetails) { }
        }

        [Fact]
        public void SqlCreateDataSession_ThatCannotConnect_LeavesTheCompanyFree()
        {
            // A null connection string keeps logging away from any database.
            LoggingManager.SetConnectionString(null);
            SessionManager.Init();
            string sid = Guid.NewGuid().ToString();
            SessionManager.CreateUserSession("Opera/ 0", "MANAGER", new NoClient(), sid, "localhost", false);

            // No SQL Server listens on port 1.
            int handle = SessionManager.SqlCreateDataSession(sid, "C00A", "Data Source=127.0.0.1,1;User ID=sa;Password=sa;Connect Timeout=2", Path.GetTempPath(), out string message);

            Assert.True(handle < 0, message);
            // Core|sam is not this session's user, so any hold on C00A left by the failed open
            // would show up here.
            Assert.False(SessionManager.IsKeyUsedByOtherUsers("Core|sam", "C00A"));
        }
    }
}
