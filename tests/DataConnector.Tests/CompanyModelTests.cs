using DataConnectorServices;
using Microsoft.EntityFrameworkCore;
using Microsoft.OData.Edm;
using Xunit;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.SystemData.Context;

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
            // The currency's stored password is not served (currencies are reached through $expand).
            var currency = (IEdmStructuredType)edm.FindDeclaredType("ZalreZa.OData.Company.Models.SystemExchangeRate");
            Assert.NotNull(currency.FindProperty("CurrencyCode"));
            Assert.Null(currency.FindProperty("EmuPassword"));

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

        /// <summary>
        /// Every new system or company context (the pools make one whenever they are empty) shares
        /// EF's internal service provider; one per context ends in EF's many-service-providers error.
        /// </summary>
        [Fact]
        public void ManyContexts_ShareOneServiceProvider()
        {
            for (int i = 0; i < 25; i++)
            {
                using var context = new SystemContext();
                Assert.NotNull(context.Model);
                using var companyContext = new CompanyContext("1", "A");
                Assert.NotNull(companyContext.Model);
            }
        }

        /// <summary>
        /// A calculated system field beside a subquery whose FROM is no bracketed table (a list
        /// filter over OPENJSON): the rewrite ends, with the field expanded in the select list.
        /// </summary>
        [Fact]
        public void SystemCommandRewrite_EndsBeforeSubqueryOverJson()
        {
            var command = new Microsoft.Data.SqlClient.SqlCommand(
                "SELECT [s].[id], [s].[_Calculation_enumdisplay_sequser_ToolbarsizeDisplayText] FROM [sequser] AS [s] " +
                "WHERE [s].[id] IN (SELECT [p].[value] FROM OPENJSON(@p) WITH ([value] int '$') AS [p])");
            var rewrite = Task.Run(() => new SystemContextCommandListener().OnCommandExecuting(
                command, default, Guid.Empty, Guid.Empty, false, DateTimeOffset.Now));

            Assert.True(rewrite.Wait(TimeSpan.FromSeconds(10)));
            Assert.StartsWith("SELECT [s].[id], ((CASE [s].[toolbarsize] WHEN (1) THEN 'Small' WHEN (2) THEN 'Large' ELSE '' END)) as _Calculation_enumdisplay_sequser_ToolbarsizeDisplayText FROM [sequser] AS [s] ", command.CommandText);
            Assert.EndsWith("IN (SELECT [p].[value] FROM OPENJSON(@p) WITH ([value] int '$') AS [p])", command.CommandText);
        }

        [Fact]
        public void UnknownCompany_GetsNoContext()
        {
            Assert.Null(ZenraLin.GetCompanyContext("1", "B"));
            Assert.Null(ZenraLin.GetCompanyContext("1", "a"));
        }
    }
}
