using System.Data;
using System.Text;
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
            foreach (DataRow row in new DataTableReader(table).GetSchemaTable().Rows)
            {
                columns.AddColumn(row);
            }
            columns.AddNullColumnIfNeeded();

            byte[] header = columns.DbfHeaderStream(0, "result.dbf").GetContentsAndClear();

            // The second field entry follows the 32-byte table header and the first 32-byte field entry.
            Assert.Equal("NAME", Encoding.ASCII.GetString(header, 32, 11).TrimEnd('\0'));
            Assert.Equal("_NULLFLAGS", Encoding.ASCII.GetString(header, 64, 11).TrimEnd('\0'));
            Assert.Equal((byte)'0', header[64 + 11]);
        }
    }
}
