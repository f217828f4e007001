/*
 * Serves read-only OData queries over a company's costing contracts, and over the estimate headers
 * and job headers attached to one contract. Every action follows the same order. It checks that
 * the system/company pair is viable and that the caller holds that company's database policy. It
 * then borrows a company data context from ZenraLin and schedules its return for when the response
 * completes. Finally it checks the table policy for the entity being read, adds the page-size
 * header and runs the query.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Formatter;
using Microsoft.AspNetCore.OData.Routing.Controllers;

using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;

using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Groups these endpoints under Company in API explorer output; the class-level table policy
    /// must succeed, using basic or Negotiate authentication, before any action body runs.
    /// </summary>
    [ApiExplorerSettings(GroupName = "Company")]
    [Authorize(Policy = "HasTableJcntr", AuthenticationSchemes = "basic,Negotiate")]
    public class CostingContractsController : ODataController
    {
        /// <summary>
        /// Evaluates named policies per request, including company-specific names built at run
        /// time, which a fixed attribute cannot express.
        /// </summary>
        private IAuthorizationService _authzService;
        /// <summary>
        /// Read once from application settings when the controller is built, and sent to clients in
        /// a CustomPageSize response header by every action.
        /// </summary>
        private Int32 CustomPageSize = 0;

        public CostingContractsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        // GET: /odata/Company(__systemid='{__systemid}',__companyid='{__companyid}')/CostingContracts
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<CostingContract> Get(
            [FromODataUri] String __systemid, 
            [FromODataUri] String __companyid,
            String includeDeleted = "")
        {
            Boolean Authz = false;
            // The company code is appended to HasDatabase to name the per-company policy checked
            // next.
            var cc = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // The && short-circuits, so the per-company policy is only evaluated for a viable
            // company; both failures give the same 401.
            Authz = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + cc).Result.Succeeded;
            if (Authz == false)
            {
                // The action returns IQueryable rather than an action result, so failure is
                // reported by setting the status code and returning null.
                Response.StatusCode = StatusCodes.Status401Unauthorized;
                return null;
            }

            // The context is only acquired after the company-level check has passed, so a caller
            // denied there never takes one.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = StatusCodes.Status404NotFound;
                return null;
            }

            // Registered before the table check so the context is handed back on every later path,
            // including the 401 below; deferring to completion keeps it open while OData
            // enumerates the returned query after this method exits.
            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });

            Authz = _authzService.AuthorizeAsync(User, "HasTableJcntr").Result.Succeeded;
            if (Authz == false)
            {
                Response.StatusCode = StatusCodes.Status401Unauthorized;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Matches case-insensitively, so y or Y lifts the model's global query filters for
            // this query; the empty default or any other text, such as yes, keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.CostingContracts.IgnoreQueryFilters();
            else
                return __context.CostingContracts;
        }

        // GET: /odata/Company(__systemid='{__systemid}',__companyid='{__companyid}')/CostingContracts('{ContractReference}')
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(
            [FromODataUri] String __systemid, 
            [FromODataUri] String __companyid, 
            [FromODataUri] String key,
            String includeDeleted = "")
        {
            Boolean Authz = false;
            var cc = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            Authz = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + cc).Result.Succeeded;
            if (Authz == false)
                return StatusCode(StatusCodes.Status401Unauthorized);

            var _context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (_context == null)
                return StatusCode(StatusCodes.Status404NotFound);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(_context);
            });

            Authz = _authzService.AuthorizeAsync(User, "HasTableJcntr").Result.Succeeded;
            if (Authz == false)
                return StatusCode(StatusCodes.Status401Unauthorized);

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // AsEnumerable moves matching into memory, where each ContractReference is turned to
            // text and compared exactly with the key, so a key of 42 matches a reference whose
            // ToString gives 42.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(_context.CostingContracts.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.ContractReference.ToString() == key));
            else
                return Ok(_context.CostingContracts.AsEnumerable().FirstOrDefault(x => x.ContractReference.ToString() == key));
        }

        // GET: /odata/Company(__systemid='{__systemid}',__companyid='{__companyid}')/CostingContracts('{ContractReference}')/CostingEstimateHeaders
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingEstimateHeaders(
            [FromODataUri] String __systemid,
            [FromODataUri] String __companyid,
            [FromODataUri] String key,
            String includeDeleted = "")
        {
            Boolean Authz = false;
            var cc = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            Authz = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + cc).Result.Succeeded;
            if (Authz == false)
                return StatusCode(StatusCodes.Status401Unauthorized);

            var _context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (_context == null)
                return StatusCode(StatusCodes.Status404NotFound);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(_context);
            });

            // Reading estimate headers requires that table's policy, on top of the class-level
            // contracts policy already checked by the attribute.
            Authz = _authzService.AuthorizeAsync(User, "HasTableJehead").Result.Succeeded;
            if (Authz == false)
                return StatusCode(StatusCodes.Status401Unauthorized);

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Include loads each contract's estimate headers so the matched contract's collection
            // is populated; the null-conditional yields null when no contract matches the key.
            return Ok(_context.CostingContracts.Include("CostingEstimateHeaders").AsEnumerable().FirstOrDefault(x => x.ContractReference.ToString() == key)?.CostingEstimateHeaders);
        }

        // GET: /odata/Company(__systemid='{__systemid}',__companyid='{__companyid}')/CostingContracts('{ContractReference}')/CostingJobHeaders
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingJobHeaders(
            [FromODataUri] String __systemid,
            [FromODataUri] String __companyid,
            [FromODataUri] String key,
            String includeDeleted = "")
        {
            Boolean Authz = false;
            var cc = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            Authz = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + cc).Result.Succeeded;
            if (Authz == false)
                return StatusCode(StatusCodes.Status401Unauthorized);

            var _context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (_context == null)
                return StatusCode(StatusCodes.Status404NotFound);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(_context);
            });

            // Job headers are guarded by their own table policy in addition to the class-level
            // contracts policy.
            Authz = _authzService.AuthorizeAsync(User, "HasTableJchead").Result.Succeeded;
            if (Authz == false)
                return StatusCode(StatusCodes.Status401Unauthorized);

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Same in-memory lookup as the estimate-header action, returning the matched
            // contract's job headers or null when no contract matches.
            return Ok(_context.CostingContracts.Include("CostingJobHeaders").AsEnumerable().FirstOrDefault(x => x.ContractReference.ToString() == key)?.CostingJobHeaders);
        }
    }
}
