/*
 * Serves costing estimate detail rows over OData for one company database named by __systemid and
 * __companyid. Both actions first require a viable company and the HasDatabase policy for its
 * code. They then borrow a context from ZenraLin, hand it back only after the response completes,
 * and check HasTableJeline. The collection Get returns a deferred queryable, and the keyed Get
 * finds a row in memory by RecordId.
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
    [Authorize(Policy = "HasTableJeline", AuthenticationSchemes = "basic,Negotiate")] // Default policy if we don't want the individual methods to override.
    [ApiExplorerSettings(GroupName = "Company")]
    public class CostingEstimateDetailsController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Copied from settings in the constructor and sent back as the CustomPageSize header on
        /// successful requests.
        /// </summary>
        private int CustomPageSize = 0;

        public CostingEstimateDetailsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<CostingEstimateDetail> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            // Added extra security so Database CompanyX must be in your claims list to use this function.
            Boolean succeeded = false;
            String cc = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            succeeded = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, $"HasDatabase{cc}").Result.Succeeded;
            // The status is set directly because this action returns a queryable rather than an
            // IActionResult.
            if (!succeeded) { Response.StatusCode = 401; return null; }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { Response.StatusCode = 404; return null; }
            // The callback must outlive the returned query, which runs only as the response is
            // written. It is registered before the table check, so a 401 below still releases the
            // context.
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
            var authorizationResult = _authzService.AuthorizeAsync(User, "HasTableJeline");
            succeeded = authorizationResult.Result.Succeeded;
            if (!succeeded)
            {
                Response.StatusCode = 401;
                return null;
            }
            else
            {
                Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
                // A case-insensitive "y" is the only value that widens the set; anything else,
                // including the empty default, keeps the query filters.
                if (includeDeleted.ToLowerInvariant() == "y")
                {
                    // Bypasses the model-level query filters, so rows they would exclude come back
                    // too.
                    return __context.CostingEstimateDetails.IgnoreQueryFilters();
                }
                else
                {
                    return __context.CostingEstimateDetails;
                }
            }
        }

        /// <summary>
        /// This single-row action registers a completion callback, like the collection
        /// Get.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            // Added extra security so Database CompanyX must be in your claims list to use this function.
            Boolean succeeded = false;
            String cc = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            succeeded = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, $"HasDatabase{cc}").Result.Succeeded;
            if (!succeeded) { return StatusCode(401); }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { return StatusCode(404); }
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
            var authorizationResult = _authzService.AuthorizeAsync(User, "HasTableJeline");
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
                    // Rows are read into memory and each RecordId is stringified and compared
                    // ordinally to key. For example, key "0042" will not match RecordId 42, whose
                    // string is "42". A miss passes null to Ok.
                    return Ok(__context.CostingEstimateDetails.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
                }
                else
                {
                    return Ok(__context.CostingEstimateDetails.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
                }
            }
        }
    }
}
