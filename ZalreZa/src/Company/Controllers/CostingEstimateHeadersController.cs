/*
 * Serves costing estimate headers over OData for one company database, keyed by the pair of
 * estimate number and phase. Each action requires a viable company and the HasDatabase policy for
 * its code. It then borrows a ZenraLin context, returned in a response-completed callback, and
 * checks a table policy. The keyed and navigation actions match both key parts as strings in
 * memory, and the navigation action returns the matching header's CostingEstimateDetails.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using System;
using System.Linq;

namespace ZalreZa.OData.Company.Controllers
{
    [Authorize(Policy = "HasTableJehead", AuthenticationSchemes = "basic,Negotiate")] // Default policy if we don't want the individual methods to override.
    [ApiExplorerSettings(GroupName = "Company")]
    public class CostingEstimateHeadersController : ODataController
    {
        /// <summary>
        /// Used to evaluate the per-company database policy and the table policies inside each
        /// action.
        /// </summary>
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        public CostingEstimateHeadersController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<CostingEstimateHeader> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            // Added extra security so Database CompanyX must be in your claims list to use this function.
            Boolean succeeded = false;
            String cc = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // Short-circuits, so HasDatabase is only evaluated when IsViableCompany holds; the
            // async result is awaited synchronously.
            succeeded = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, $"HasDatabase{cc}").Result.Succeeded;
            if (!succeeded) { Response.StatusCode = 401; return null; }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { Response.StatusCode = 404; return null; }
            // Keeps the context borrowed until the response is finished, since the queryable
            // returned below is enumerated during serialization. It is registered before the table
            // check, so the 401 path also releases it.
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
            var authorizationResult = _authzService.AuthorizeAsync(User, "HasTableJehead");
            succeeded = authorizationResult.Result.Succeeded;
            if (!succeeded)
            {
                Response.StatusCode = 401;
                return null;
            }
            else
            {
                Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
                // Only "y" or "Y" lifts the query filters; the empty default keeps them.
                if (includeDeleted.ToLowerInvariant() == "y")
                {
                    return __context.CostingEstimateHeaders.IgnoreQueryFilters();
                }
                else
                {
                    return __context.CostingEstimateHeaders;
                }
            }
        }

        /// <summary>
        /// Both key parts default to a single space, so an omitted part only matches rows whose
        /// value stringifies to " ". For example, a request giving only keyEstimateNumber "E100"
        /// finds a header only if its Phase is " ".
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string keyEstimateNumber = " ", string keyPhase = " ",
            string includeDeleted = "")
        {
            // Added extra security so Database CompanyX must be in your claims list to use this function.
            Boolean succeeded = false;
            String cc = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            succeeded = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, $"HasDatabase{cc}").Result.Succeeded;
            if (!succeeded) { return StatusCode(401); }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { return StatusCode(404); }
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
            var authorizationResult = _authzService.AuthorizeAsync(User, "HasTableJehead");
            succeeded = authorizationResult.Result.Succeeded;
            if (!succeeded)
            {
                return StatusCode(401);
            }
            else
            {
                Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
                if (includeDeleted.ToLowerInvariant() == "y")
                {
                    // Both parts must match exactly as ordinal strings after ToString on each
                    // loaded row; the first row meeting both is returned, or null when none does.
                    return Ok(__context.CostingEstimateHeaders.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.EstimateNumber.ToString() == keyEstimateNumber && x.Phase.ToString() == keyPhase));
                }
                else
                {
                    return Ok(__context.CostingEstimateHeaders.AsEnumerable().FirstOrDefault(x => x.EstimateNumber.ToString() == keyEstimateNumber && x.Phase.ToString() == keyPhase));
                }
            }
        }

       // Navigation Functions

        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingEstimateDetails(string __systemid, string __companyid, string keyEstimateNumber = " ", string keyPhase = " ",
            string includeDeleted = "")
        {
            // Added extra security so Database CompanyX must be in your claims list to use this function.
            Boolean succeeded = false;
            String cc = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            succeeded = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, $"HasDatabase{cc}").Result.Succeeded;
            if (!succeeded) { return StatusCode(401); }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { return StatusCode(404); }
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
            // Checks the detail table policy, HasTableJeline, while the class attribute still
            // requires HasTableJehead, so the caller needs both.
            var authorizationResult = _authzService.AuthorizeAsync(User, "HasTableJeline");
            succeeded = authorizationResult.Result.Succeeded;
            if (!succeeded)
            {
                return StatusCode(401);
            }
            else
            {
                Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
                // Include loads the related CostingEstimateDetails with each header before the
                // in-memory match. ?. yields null when no header has this estimate number and
                // phase, otherwise the header's full detail collection is returned.
                return Ok(__context.CostingEstimateHeaders.Include("CostingEstimateDetails").AsEnumerable().FirstOrDefault(x => x.EstimateNumber.ToString() == keyEstimateNumber
                   && x.Phase.ToString() == keyPhase)?.CostingEstimateDetails);
            }
        }
    }
}
