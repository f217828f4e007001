using System.Data;
using System.Globalization;
using System.Threading;
using Xunit;

namespace Migrator.Tests
{
    /// <summary>
    /// The literals the migrator's database helpers build from a source row for the rows they
    /// insert (CoreDatabaseHelper.GetValueList).
    /// </summary>
    public class SqlValueTests
    {
        [Fact]
        public void A_decimal_read_under_a_comma_culture_keeps_its_point()
        {
            var table = new DataTable();
            table.Columns.Add("price", typeof(decimal));
            table.Rows.Add(12.5m);
            var reader = table.CreateDataReader();
            reader.Read();
            // The destination company's helper; the FoxPro one needs OleDb, which is not on these machines.
            var helperType = typeof(Pegasus.Opera3SE.OperaMigrator.Migrator).Assembly.GetType("Pegasus.Opera3SE.OperaMigrator.Helpers.SQLServerDatabaseHelper");
            object helper = System.Activator.CreateInstance(helperType, "Data Source=localhost;Initial Catalog=Opera3SECompany00A", "destination Company");
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");

                var values = (string[])helperType.GetMethod("GetValueList").Invoke(helper, new object[] { reader, new[] { "price" } });

                Assert.Equal(new[] { "12.5" }, values);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
