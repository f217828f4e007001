/*
 * Exposes the FixedAssetsCategories set of a per-company database context through two read-only
 * OData GET actions: one returns the whole set as a query, and one returns a single row matched by
 * key. Both actions run the same steps in the same order. They check that the company is viable
 * and the "HasDatabase" policy, take a context from ZenraLin, register a callback that hands the
 * context back, and then check the "HasTableFcatg" policy. The includeDeleted flag decides whether
 * EF Core global query filters apply.
 */
using System.Linq;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using ZalreZa.Helpers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using ZalreZa.OData.Company.Context;
using System;

namespace ZalreZa.OData.Company.Controllers
{
    [Authorize(Policy = "HasTableFcatg", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class FixedAssetsCategoriesController : ODataController
    {
        IAuthorizationService _authzService;

        /// <summary>
        /// Read once per controller instance from CustomAppSettings and only echoed back in the
        /// CustomPageSize response header; it is not fed into the query attribute's page size.
        /// </summary>
        private int CustomPageSize = 0;

        public FixedAssetsCategoriesController(IAuthorizationService authzService, Microsoft.Extensions.Options.IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// Failures are signalled by setting Response.StatusCode and returning null, because this
        /// action returns a query rather than an IActionResult.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<FixedAssetsCategory> Get(string __systemid, string __companyid, string includeDeleted = "")
    
                {
            
            bool authresult = false;
            string __id = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The && short-circuits, so the policy named "HasDatabase" followed by the company
            // code string is evaluated only for a viable company.
            authresult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, null, "HasDatabase" + __id).Result.Succeeded;
            if (!authresult)
            {
                Response.StatusCode = 401;
                return null;
            }
            var ___context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (___context == null) {
                Response.StatusCode = 404;
                return null;
            }
            // The returned query is deferred and runs after this method exits, so the context goes
            // back to ZenraLin only when the response completes. Registering here, before the
            // table check, also returns it when that check ends in 401.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(___context);
            }); 
            authresult = _authzService.AuthorizeAsync(User, null, "HasTableFcatg").Result.Succeeded;
            if (!authresult)
            {
                Response.StatusCode = 401;
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Only "y" or "Y" bypasses EF Core global query filters; the default empty string or
            // any other value keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return ___context.FixedAssetsCategories.IgnoreQueryFilters();
            }
            else
            {
                return ___context.FixedAssetsCategories;
            }
                }

        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool authresult = false;
            string __id = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            authresult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, null, "HasDatabase" + __id).Result.Succeeded;
            if (!authresult)
            {
                return StatusCode(401);
            }
            var ___context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (___context == null) {
                return StatusCode(404);
            }                
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(___context);
            });
            authresult = _authzService.AuthorizeAsync(User, null, "HasTableFcatg").Result.Succeeded;
            if (!authresult)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // Matching compares strings, so a RecordId whose string form is "42" matches key
                // "42" but not "042". With no match, FirstOrDefault yields null and Ok is called
                // with that null.
                return Ok(___context.FixedAssetsCategories.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                return Ok(___context.FixedAssetsCategories.FirstOrDefault(x => x.RecordId.ToString() == key));
            }

        }
    }
}
