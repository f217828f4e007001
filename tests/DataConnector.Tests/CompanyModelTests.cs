using DataConnectorServices;
using Microsoft.EntityFrameworkCore;
using Microsoft.OData.Edm;
using Xunit;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;

namespace DataConnector.Tests
{
    /// <summary>
    /// Answers the DC.* replies ZalreZa asks for: one company C01A and the system database.
    /// </summary>
    internal class FakeServerComms : ISEServerComms
    {
        public string[] GetDBConnections() => new[]
        {
            "S|127.0.0.1|opera3sesystem|True|sa|pw",
            "C01A|127.0.0.1|opera3secompanya|True|sa|pw",
        };
        public string GetDBAvailability(string key) => null;
        public string GetUserPermissions(string user) => null;
        public bool IsActivated(bool forceRefresh) => true;
    }

    [Collection("ZalreZa connections")]
    public class CompanyModelTests
    {
        static CompanyModelTests()
        {
            new OperaServiceHelper().Init(new FakeServerComms());
        }

        [Fact]
        public void CompanyModelsBuild()
        {
            IEdmModel edm = new ZenraLin().GetEdmModelForCompany();
            Assert.NotNull(edm.EntityContainer.FindEntitySet("StockItems"));

            CompanyContext context = ZenraLin.GetCompanyContext("1", "A");
            Assert.NotNull(context.Model.FindEntityType(typeof(ZalreZa.OData.Company.Models.StockItem)));
        }

        /// <summary>
        /// Records not live (state other than 1) stay hidden unless a controller's includeDeleted=Y
        /// turns the query filters off.
        /// </summary>
        [Fact]
        public void CompanyQueries_HideRecordsNotLive_UnlessFiltersIgnored()
        {
            CompanyContext context = ZenraLin.GetCompanyContext("1", "A");

            Assert.Contains("WHERE [a].[state] = CAST(1 AS smallint)", context.CashbookTypes.ToQueryString());
            Assert.DoesNotContain("[state] =", context.CashbookTypes.IgnoreQueryFilters().ToQueryString());
        }

        [Fact]
        public void UnknownCompany_GetsNoContext()
        {
            Assert.Null(ZenraLin.GetCompanyContext("1", "B"));
            Assert.Null(ZenraLin.GetCompanyContext("1", "a"));
        }
    }
}
