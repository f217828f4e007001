using Xunit;
using ZalreZa.Helpers;

namespace DataConnector.Tests
{
    /// <summary>
    /// The formatting rules behind the calculated quantities and values of the company tables.
    /// </summary>
    public class FormatTests
    {
        [Fact]
        public void FactoredQuantity_IsUnitsSlashRemainder()
        {
            Assert.Equal("2/01", OperaServiceHelper.PgfnFormatQty(25m, "F", 12m, 2m));
            Assert.Equal("-2/01", OperaServiceHelper.PgfnFormatQty(-25m, "F", 12m, 2m));
        }

        [Fact]
        public void Value_UsesFirstDecimalPlacesOnlyWithACheckCode()
        {
            Assert.Equal(12.345m, OperaServiceHelper.PgfnFormatVal(12345m, "EUR", 3m, 2m));
            Assert.Equal(123.45m, OperaServiceHelper.PgfnFormatVal(12345m, "", 3m, 2m));
        }
    }
}
