/*
 * Serves read-only OData queries over a company's costing types and, for one type, its cost codes.
 * It follows the same guarded order as the contracts controller: company viability and database
 * policy, then a borrowed company context returned when the response completes, then the table
 * policy, the page-size header and the query. Lookups by key compare the text form of CostType
 * with the key string.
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
    /// Every action first needs the costing-type table policy, under basic or Negotiate
    /// authentication.
    /// </summary>
    [ApiExplorerSettings(GroupName = "Company")]
    [Authorize(Policy = "HasTableJctype", AuthenticationSchemes = "basic,Negotiate")]
    public class CostingTypesController : ODataController
    {
        private IAuthorizationService _authzService;
        private Int32 CustomPageSize = 0;

        public CostingTypesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // Fixed per controller instance from settings; it only feeds the CustomPageSize
            // response header.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        // GET: /odata/Company(__systemid='{__systemid}',__companyid='{__companyid}')/CostingTypes
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<CostingType> Get(
            [FromODataUri] String __systemid, 
            [FromODataUri] String __companyid,
            String includeDeleted = "")
        {
            Boolean Authz = false;
            var cc = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // An unviable company skips the per-company policy lookup and returns 401 directly.
            Authz = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + cc).Result.Succeeded;
            if (Authz == false)
            {
                // With an IQueryable return type, denial is reported by setting the status code
                // here and returning null.
                Response.StatusCode = StatusCodes.Status401Unauthorized;
                return null;
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = StatusCodes.Status404NotFound;
                return null;
            }

            // Must be registered before any later early return so the context is released
            // whichever path ends the request; it runs after the response, once OData has finished
            // enumerating the query.
            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });

            Authz = _authzService.AuthorizeAsync(User, "HasTableJctype").Result.Succeeded;
            if (Authz == false)
            {
                Response.StatusCode = StatusCodes.Status401Unauthorized;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Only y, in either case, lifts the global query filters; the empty default and any
            // other text leave them applied.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.CostingTypes.IgnoreQueryFilters();
            else
                return __context.CostingTypes;
        }

        // GET: /odata/Company(__systemid='{__systemid}',__companyid='{__companyid}')/CostingTypes('{CostType}')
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

            // A null context means none could be obtained for this system and company, and this is
            // reported as 404.
            var _context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (_context == null)
                return StatusCode(StatusCodes.Status404NotFound);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(_context);
            });

            Authz = _authzService.AuthorizeAsync(User, "HasTableJctype").Result.Succeeded;
            if (Authz == false)
                return StatusCode(StatusCodes.Status401Unauthorized);

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // The key match runs in memory on CostType.ToString(), so the key must equal that text
            // exactly, including case.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(_context.CostingTypes.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.CostType.ToString() == key));
            else
                return Ok(_context.CostingTypes.AsEnumerable().FirstOrDefault(x => x.CostType.ToString() == key));
        }

        // GET: /odata/Company(__systemid='{__systemid}',__companyid='{__companyid}')/CostingTypes('{CostType}')/CostingCostCodes
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingCostCodes(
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

            // Cost codes are guarded by their own table policy, checked after the costing-type
            // policy from the class attribute.
            Authz = _authzService.AuthorizeAsync(User, "HasTableJccode").Result.Succeeded;
            if (Authz == false)
                return StatusCode(StatusCodes.Status401Unauthorized);

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Include loads each type's cost codes so the matched type's collection is populated;
            // the null-conditional yields null when no type has the key.
            return Ok(_context.CostingTypes.Include("CostingCostCodes").AsEnumerable().FirstOrDefault(x => x.CostType.ToString() == key)?.CostingCostCodes);
        }
    }
}
