/*
 * Publishes the FixedAssetsLocations set of a per-company context as two OData GET actions: a
 * queryable list and a single-row lookup by key. Each action applies the same sequence. It checks
 * that the company is viable and the matching "HasDatabase" policy, then obtains a context from
 * ZenraLin. It schedules that context's return for when the response completes and then checks the
 * "HasTableFloc" policy. An includeDeleted value of "y" lifts EF Core global query filters.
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
    [Authorize(Policy = "HasTableFloc", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class FixedAssetsLocationsController : ODataController
    {
        IAuthorizationService _authzService;

        /// <summary>
        /// Taken from CustomAppSettings at construction and written only to the CustomPageSize
        /// response header; the attribute's page size of 10000 does not depend on it.
        /// </summary>
        private int CustomPageSize = 0;

        public FixedAssetsLocationsController(IAuthorizationService authzService, Microsoft.Extensions.Options.IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// Since the result type is IQueryable, a failure sets Response.StatusCode and returns null
        /// instead of an action result.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<FixedAssetsLocation> Get(string __systemid, string __companyid, string includeDeleted = "")
    
                {
            
            bool authresult = false;
            string __id = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // && short-circuits, so the "HasDatabase" policy for this company code is asked only
            // when IsViableCompany returns true.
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
            // The returned query is run after the action exits, so ZenraLin gets the context back
            // only once the response completes. Placing this ahead of the table policy check means
            // a 401 there still returns the context.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(___context);
            }); 
            authresult = _authzService.AuthorizeAsync(User, null, "HasTableFloc").Result.Succeeded;
            if (!authresult)
            {
                Response.StatusCode = 401;
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // "y" in either case disables EF Core global query filters; the empty default and all
            // other values do not.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return ___context.FixedAssetsLocations.IgnoreQueryFilters();
            }
            else
            {
                return ___context.FixedAssetsLocations;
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
            authresult = _authzService.AuthorizeAsync(User, null, "HasTableFloc").Result.Succeeded;
            if (!authresult)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // The string form of RecordId must equal key exactly, so "3" matches but "03" does
                // not. A missing row reaches Ok as null.
                return Ok(___context.FixedAssetsLocations.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                return Ok(___context.FixedAssetsLocations.FirstOrDefault(x => x.RecordId.ToString() == key));
            }

        }
    }
}
