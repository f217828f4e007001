/*
 * Serves costing department rows over OData for one company database, chosen by __systemid and
 * __companyid. Every action runs the same gate in order: the company must pass IsViableCompany and
 * the user must satisfy the HasDatabase policy for its code, then a company context is borrowed
 * from ZenraLin, then a table policy is checked. The borrowed context is handed back in a
 * response-completed callback. The collection Get returns an unexecuted queryable, while the keyed
 * and navigation actions pick one department in memory by its code.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System;
using System.Linq;

namespace ZalreZa.OData.Company.Controllers
{
    [Authorize(Policy = "HasTableJdept", AuthenticationSchemes = "basic,Negotiate")] // Default policy if we don't want the individual methods to override.
    [ApiExplorerSettings(GroupName = "Company")]
    public class CostingDepartmentsController : ODataController
    {
        /// <summary>
        /// Evaluates named policies against the current User at run time, on top of the class-level
        /// attribute.
        /// </summary>
        private IAuthorizationService _authzService;
        /// <summary>
        /// Read once per controller instance from app settings; in this controller it is only
        /// echoed back in the CustomPageSize response header.
        /// </summary>
        private int CustomPageSize = 0;

        public CostingDepartmentsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<CostingDepartment> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            // Added extra security so Database CompanyX must be in your claims list to use this function.
            Boolean succeeded = false;
            String cc = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The && short-circuits, so the database policy is evaluated only for a viable
            // company; .Result waits synchronously for the async check.
            succeeded = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, $"HasDatabase{cc}").Result.Succeeded;
            // No context has been borrowed yet, so nothing needs handing back on this path.
            if (!succeeded) { Response.StatusCode = 401; return null; }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { Response.StatusCode = 404; return null; }
            // Registered before the table check, so the context is also returned on the 401 path.
            // It runs only after the response completes, because the IQueryable returned below is
            // enumerated while the response is written and needs the context until then.
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
            var authorizationResult = _authzService.AuthorizeAsync(User, "HasTableJdept");
            succeeded = authorizationResult.Result.Succeeded;
            if (!succeeded)
            {
                Response.StatusCode = 401;
                return null;
            }
            else
            {
                Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
                // Only "y" in any case opts in, so "Y" works while "yes" or the empty default
                // keeps the filtered set.
                if (includeDeleted.ToLowerInvariant() == "y")
                {
                    // Drops the model-level query filters for this set, so rows those filters
                    // would hide are included.
                    return __context.CostingDepartments.IgnoreQueryFilters();
                }
                else
                {
                    return __context.CostingDepartments;
                }
            }
        }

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
            var authorizationResult = _authzService.AuthorizeAsync(User, "HasTableJdept");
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
                    // AsEnumerable moves the lookup into memory: each row's code is turned into a
                    // string and compared ordinally to key, so case and padding must match. For
                    // example, key "d01" does not find code "D01". With no match, null is passed
                    // to Ok.
                    return Ok(__context.CostingDepartments.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.CostingDepartmentCode.ToString() == key));
                }
                else
                {
                    return Ok(__context.CostingDepartments.AsEnumerable().FirstOrDefault(x => x.CostingDepartmentCode.ToString() == key));
                }
            }
        }

        // Navigation Functions

        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingJobHeaders(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            // Added extra security so Database CompanyX must be in your claims list to use this function.
            Boolean succeeded = false;
            String cc = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            succeeded = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, $"HasDatabase{cc}").Result.Succeeded;
            if (!succeeded) { return StatusCode(401); }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { return StatusCode(404); }
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
            // Checks the job header table policy, and the class attribute still requires
            // HasTableJdept, so the caller needs both.
            var authorizationResult = _authzService.AuthorizeAsync(User, "HasTableJchead");
            succeeded = authorizationResult.Result.Succeeded;
            if (!succeeded)
            {
                return StatusCode(401);
            }
            else
            {
                Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
                // Include loads each department's CostingJobHeaders with it; ?. yields null when
                // no department matches key, otherwise the whole related collection is returned.
                return Ok(__context.CostingDepartments.Include("CostingJobHeaders").AsEnumerable().FirstOrDefault(x => x.CostingDepartmentCode.ToString() == key)?.CostingJobHeaders);
            }
        }

        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingEstimateHeaders(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            // Added extra security so Database CompanyX must be in your claims list to use this function.
            Boolean succeeded = false;
            String cc = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            succeeded = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, $"HasDatabase{cc}").Result.Succeeded;
            if (!succeeded) { return StatusCode(401); }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { return StatusCode(404); }
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
            // Requires HasTableJehead in addition to the class-level HasTableJdept.
            var authorizationResult = _authzService.AuthorizeAsync(User, "HasTableJehead");
            succeeded = authorizationResult.Result.Succeeded;
            if (!succeeded)
            {
                return StatusCode(401);
            }
            else
            {
                Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
                return Ok(__context.CostingDepartments.Include("CostingEstimateHeaders").AsEnumerable().FirstOrDefault(x => x.CostingDepartmentCode.ToString() == key)?.CostingEstimateHeaders);
            }
        }
    }
}
