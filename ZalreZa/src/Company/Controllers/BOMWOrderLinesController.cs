/*
 * Exposes the BOMWOrderLines set of a per-company database context over OData, either as a whole
 * queryable collection or as one row looked up by RecordId. Both actions run the same gate in the
 * same order. First the company must be viable and the caller must pass a database policy built
 * from the system and company ids. Then a context is borrowed, and finally the table policy is
 * checked, so a 401 or 404 stops the request before any row is read.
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
    [Authorize(Policy = "HasTableCline", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class BOMWOrderLinesController : ODataController
    {
        IAuthorizationService _authzService;
        /// <summary>
        /// Set once per controller instance from the CustomPageSize setting and only echoed in a
        /// response header; the query attribute's page size is the literal 10000.
        /// </summary>
        int CustomPageSize = 0;
        public BOMWOrderLinesController(IAuthorizationService authzService, IOptions<ZalreZa.Helpers.CustomAppSettings> options)
        {
            _authzService = authzService;

            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<BOMWOrderLine> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool success = false;
            string sCompanyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCodeString).Result.Succeeded;

            if (!success) { Response.StatusCode = 401; return null; }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { Response.StatusCode = 404; return null; } ;
            // The context is handed back only when the response completes because the IQueryable
            // returned below runs its query later, while the body is written. It is registered
            // before the table check so that a 401 from that check still returns it.
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
            success = _authzService.AuthorizeAsync(User, "HasTableCline").Result.Succeeded;
            if (!success) { Response.StatusCode = 401; return null; }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Any casing of "y" (for example "Y") calls IgnoreQueryFilters, so rows excluded by
            // the context's global query filters are included. Any other value, including the
            // empty default, keeps the filters.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.BOMWOrderLines.IgnoreQueryFilters();
            else
                return __context.BOMWOrderLines;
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



            success = _authzService.AuthorizeAsync(User, "HasTableCline").Result.Succeeded;
            if (!success) { return StatusCode(401); }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // After AsEnumerable the match happens in memory, comparing RecordId as text, ordinal
            // and case-sensitive. RecordId 42 matches key "42" but not "042", and with no match Ok
            // receives null.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(__context.BOMWOrderLines.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => (x.RecordId).ToString() == key));
            else
                return Ok(__context.BOMWOrderLines.AsEnumerable().FirstOrDefault(x => (x.RecordId).ToString() == key));
        }
    }
}
