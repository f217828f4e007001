/*
 * Exposes fixed-asset option rows for one company through OData, as a whole set or as one row
 * picked by RecordId. Each Get checks company viability and the per-company database policy, then
 * gets a CompanyContext, schedules its return once the response is sent, and repeats the
 * class-level table policy. After that it sets the CustomPageSize header and applies or bypasses
 * the model's global query filters, depending on includeDeleted.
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
    [Authorize(Policy = "HasTableFparm", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]  //For swagger
    public class FixedAssetsOptionsController : ODataController
    {
        private IAuthorizationService _authzService;

        int CustomPageSize = 0;
        public FixedAssetsOptionsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // The setting is converted once per controller instance. Both actions echo it
            // unchanged in the CustomPageSize response header, and it stays 0 until this runs.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<FixedAssetsOption> Get(string __systemid, string __companyid, string includeDeleted = "") //includeDeleted = "y"
        {
            bool c1 = false;
            string cc = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            c1 = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&  _authzService.AuthorizeAsync(User, "HasDatabase" + cc).Result.Succeeded;
            if (c1 == false) { Response.StatusCode = 401; return null; }

            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { Response.StatusCode = 404; return null; }

            Response.OnCompleted(async () =>
            {
                //This runs after the response is sent to the client
                ZenraLin.ReturnCompanyContext(__context);
            });

            // This is the same policy the class attribute names, checked again here after the
            // context has been obtained.
            c1 = _authzService.AuthorizeAsync(User, "HasTableFparm").Result.Succeeded;
            if (c1 == false) { Response.StatusCode = 401; return null; }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // "y" in any casing switches to IgnoreQueryFilters, which drops every global query
            // filter on the entity. Any other value, including the empty default, keeps the
            // filters.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.FixedAssetsOptions.IgnoreQueryFilters();
            }
            else
            {
                return __context.FixedAssetsOptions;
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

            c1 = _authzService.AuthorizeAsync(User, "HasTableFparm").Result.Succeeded;
            if (c1 == false) { return this.StatusCode(401); }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // Matching happens in memory after the rows are enumerated, by comparing
                // RecordId.ToString() with key exactly, so "5" matches RecordId 5 but " 5" does
                // not.
                return Ok(__context.FixedAssetsOptions.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                return Ok(__context.FixedAssetsOptions.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
        }

    }
}
