/*
 * Returns fixed-asset transaction rows from the selected company's database through OData, either
 * as a queryable set or as the one row whose RecordId equals a key. The two Get actions share a
 * fixed sequence: company and database-policy check, context lookup, deferred context return,
 * table-policy check, page-size header, then the filtered or unfiltered set. A failure at each
 * stage stops the sequence, with 401 for authorization and 404 for a missing context.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using ZalreZa.Helpers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;

namespace ZalreZa.OData.Company.Controllers
{
    [Authorize(Policy = "HasTableFtran", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]  //For swagger
    public class FixedAssetsTransactionsController : ODataController
    {
        private IAuthorizationService _authzService;

        int CustomPageSize = 0;
        public FixedAssetsTransactionsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<FixedAssetsTransaction> Get(string __systemid, string __companyid, string includeDeleted = "") //includeDeleted = "y"
        {
            bool c1 = false;
            string cc = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // Both conditions must hold. The company must pass IsViableCompany, and the user must
            // satisfy the policy named "HasDatabase" plus the code string built from both ids.
            c1 = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&  _authzService.AuthorizeAsync(User, "HasDatabase" + cc).Result.Succeeded;
            // The collection action returns null after setting the status, so the status code
            // alone tells the client why the request failed.
            if (c1 == false) { Response.StatusCode = 401; return null; }

            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { Response.StatusCode = 404; return null; }

            // The callback runs after the client has the response, so the context is still
            // available while the returned query is enumerated and written out.
            Response.OnCompleted(async () =>
            {
                //This runs after the response is sent to the client
                ZenraLin.ReturnCompanyContext(__context);
            });

            c1 = _authzService.AuthorizeAsync(User, "HasTableFtran").Result.Succeeded;
            if (c1 == false) { Response.StatusCode = 401; return null; }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.FixedAssetsTransactions.IgnoreQueryFilters();
            }
            else
            {
                return __context.FixedAssetsTransactions;
            }
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, String key, string includeDeleted = "") //includeDeleted = "y"
        {
            bool c1 = false;
            string cc = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            c1 = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + cc).Result.Succeeded;
            if (c1 == false) { return this.StatusCode(401); }

            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { return this.StatusCode(404); }

            Response.OnCompleted(async () =>
            {
                //This runs after the response is sent to the client
                ZenraLin.ReturnCompanyContext(__context);
            });

            c1 = _authzService.AuthorizeAsync(User, "HasTableFtran").Result.Succeeded;
            if (c1 == false) { return this.StatusCode(401); }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // Unlike the collection action, this one runs the query here. It returns the first
                // in-memory row whose RecordId text equals key, or null inside Ok when no row
                // matches.
                return Ok(__context.FixedAssetsTransactions.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                return Ok(__context.FixedAssetsTransactions.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
        }

    }
}
