/*
 * Serves StockHistoricalStocks from a company's database context through OData. One action hands
 * back the entity set for the query layer to compose on, and the other finds the first row whose
 * RecordId text equals the key. Each request first needs a viable company and the "HasDatabase"
 * policy for the company code string, then the "HasTableChval" policy, which the class attribute
 * also demands.
 */
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using ZalreZa.OData.Company.Models;
using Microsoft.EntityFrameworkCore;
using ZalreZa.Helpers;
using System;
using Microsoft.Extensions.Options;

namespace ZalreZa.OData.Company.Controllers
{
    [Authorize(Policy = "HasTableChval", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class StockHistoricalStocksController : ODataController
    {
        IAuthorizationService _authzService;
        int CustomPageSize = 0;
        public StockHistoricalStocksController(IAuthorizationService authzService, IOptions<ZalreZa.Helpers.CustomAppSettings> options)
        {
            _authzService = authzService;

            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<StockHistoricalStock> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool success = false;
            string sCompanyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // && short-circuits, so when IsViableCompany rejects the company the database policy
            // is never evaluated; both failures give the same 401.
            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCodeString).Result.Succeeded;

            // The collection action cannot return an IActionResult, so a failure sets the status
            // code directly and returns null.
            if (!success) { Response.StatusCode = 401; return null; }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { Response.StatusCode = 404; return null; } ;
            // Every path past this point holds a borrowed context, so this callback has to be
            // registered before any later return.
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
            success = _authzService.AuthorizeAsync(User, "HasTableChval").Result.Succeeded;
            if (!success) { Response.StatusCode = 401; return null; }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The set is returned unexecuted, so filtering and paging from the query attribute are
            // added before it runs; only the "y" flag decides whether global query filters apply.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.StockHistoricalStocks.IgnoreQueryFilters();
            else
                return __context.StockHistoricalStocks;
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool success = false;
            string sCompanyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCodeString).Result.Succeeded;
            if (!success) { return StatusCode(401); }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { return StatusCode(404); }

            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });



            success = _authzService.AuthorizeAsync(User, "HasTableChval").Result.Succeeded;
            if (!success) { return StatusCode(401); }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Both branches compare RecordId.ToString() with key after AsEnumerable, so this is
            // plain string equality done in memory, and the first matching row wins.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(__context.StockHistoricalStocks.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => (x.RecordId).ToString() == key));
            else
                return Ok(__context.StockHistoricalStocks.AsEnumerable().FirstOrDefault(x => (x.RecordId).ToString() == key));
        }
    }
}
