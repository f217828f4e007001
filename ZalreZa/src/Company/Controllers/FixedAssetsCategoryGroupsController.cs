/*
 * Serves the FixedAssetsCategoryGroups set of a company database context through two OData GET
 * actions, one for the full set as a query and one for a single row by key. Each action first
 * requires a viable company and the "HasDatabase" policy for that company. It then takes a context
 * from ZenraLin, arranges for it to be returned when the response completes, and finally checks
 * the "HasTableFgroup" policy. A caller-supplied includeDeleted flag switches EF Core global query
 * filters off.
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
    [Authorize(Policy = "HasTableFgroup", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class FixedAssetsCategoryGroupsController : ODataController
    {
        IAuthorizationService _authzService;

        /// <summary>
        /// Converted from CustomAppSettings in the constructor. It is used only as the value of the
        /// CustomPageSize response header and is independent of the PageSize given to
        /// CustomEnableQuery.
        /// </summary>
        private int CustomPageSize = 0;

        public FixedAssetsCategoryGroupsController(IAuthorizationService authzService, Microsoft.Extensions.Options.IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// Returns an IQueryable, so errors cannot be sent as action results; the status code is
        /// set on Response and null is returned instead.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<FixedAssetsCategoryGroup> Get(string __systemid, string __companyid, string includeDeleted = "")
    
                {
            
            bool authresult = false;
            string __id = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // Because of &&, the "HasDatabase" + company code policy is consulted only when
            // IsViableCompany succeeds.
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
            // The query handed back is enumerated after this action returns, so the context must
            // outlive the action and is returned to ZenraLin only after the response completes.
            // This is registered before the table policy check so that a 401 there still releases
            // the context.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(___context);
            }); 
            authresult = _authzService.AuthorizeAsync(User, null, "HasTableFgroup").Result.Succeeded;
            if (!authresult)
            {
                Response.StatusCode = 401;
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // A case-insensitive "y" calls IgnoreQueryFilters; anything else, including the empty
            // default, leaves the filters in place.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return ___context.FixedAssetsCategoryGroups.IgnoreQueryFilters();
            }
            else
            {
                return ___context.FixedAssetsCategoryGroups;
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
            authresult = _authzService.AuthorizeAsync(User, null, "HasTableFgroup").Result.Succeeded;
            if (!authresult)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // The key is compared with RecordId converted to a string, so a RecordId printing
                // as "7" matches "7" but not " 7". An unmatched key passes null to Ok.
                return Ok(___context.FixedAssetsCategoryGroups.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                return Ok(___context.FixedAssetsCategoryGroups.FirstOrDefault(x => x.RecordId.ToString() == key));
            }

        }
    }
}
