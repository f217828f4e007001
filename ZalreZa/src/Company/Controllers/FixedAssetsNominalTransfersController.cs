/*
 * Serves fixed-asset nominal transfer rows from a per-company database over OData, either as a
 * queryable set or as the single row whose RecordId matches a key. Both actions run the same order
 * of steps: check that the company is viable and the caller holds its database policy, get a
 * company context, register its return for after the response, check the table policy, add a
 * page-size header, then choose filtered or unfiltered rows. Each request gets its own context,
 * and only the completion callback shares it.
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
    [Authorize(Policy = "HasTableFnoml", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]  //For swagger
    public class FixedAssetsNominalTransfersController : ODataController
    {
        private IAuthorizationService _authzService;

        int CustomPageSize = 0;
        public FixedAssetsNominalTransfersController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<FixedAssetsNominalTransfer> Get(string __systemid, string __companyid, string includeDeleted = "") //includeDeleted = "y"
        {
            bool c1 = false;
            string cc = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The policy name is "HasDatabase" followed by the company code string, so each
            // company has its own policy. The && skips the authorization call when the company is
            // not viable, and .Result blocks until the check finishes.
            c1 = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&  _authzService.AuthorizeAsync(User, "HasDatabase" + cc).Result.Succeeded;
            if (c1 == false) { Response.StatusCode = 401; return null; }

            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { Response.StatusCode = 404; return null; }

            // This is registered before the table check, so a context taken above is handed back
            // even if that check then rejects the call. The returned IQueryable is only run while
            // the response is written, so the context has to stay open until the response
            // completes.
            Response.OnCompleted(async () =>
            {
                //This runs after the response is sent to the client
                ZenraLin.ReturnCompanyContext(__context);
            });

            c1 = _authzService.AuthorizeAsync(User, "HasTableFnoml").Result.Succeeded;
            if (c1 == false) { Response.StatusCode = 401; return null; }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.FixedAssetsNominalTransfers.IgnoreQueryFilters();
            }
            else
            {
                return __context.FixedAssetsNominalTransfers;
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

            c1 = _authzService.AuthorizeAsync(User, "HasTableFnoml").Result.Succeeded;
            if (c1 == false) { return this.StatusCode(401); }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // AsEnumerable loads the rows into memory and compares each RecordId, as text,
                // with key. If no row matches, FirstOrDefault yields null and Ok is given that
                // null.
                return Ok(__context.FixedAssetsNominalTransfers.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                return Ok(__context.FixedAssetsNominalTransfers.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
        }

    }
}
