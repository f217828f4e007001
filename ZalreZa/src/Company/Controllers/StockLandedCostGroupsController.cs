/*
 * Serves StockLandedCostGroups from a per-company database context over OData, keyed by Code, and
 * also lists the StockLandedCostTypes belonging to one group. All three actions follow the same
 * sequence. Each checks company viability plus a "HasDatabase" policy for the company code string,
 * borrows the context and arranges its return at response completion, then checks a table policy
 * and writes a CustomPageSize header. The navigation action checks "HasTableClndct" on top of the
 * class-level "HasTableClndcg" policy, so a caller needs both to read types.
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
    [Authorize(Policy = "HasTableClndcg", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class StockLandedCostGroupsController : ODataController
    {
        IAuthorizationService _authzService;
        /// <summary>
        /// Filled from configuration in the constructor and only ever written out as the
        /// CustomPageSize response header.
        /// </summary>
        int CustomPageSize = 0;
        public StockLandedCostGroupsController(IAuthorizationService authzService, IOptions<ZalreZa.Helpers.CustomAppSettings> options)
        {
            _authzService = authzService;

            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<StockLandedCostGroup> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool success = false;
            string sCompanyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCodeString).Result.Succeeded;

            if (!success) { Response.StatusCode = 401; return null; }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            // A null context means none could be obtained for this system and company, which is
            // reported as 404 after the database policy has already passed.
            if (__context == null) { Response.StatusCode = 404; return null; } ;
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
            success = _authzService.AuthorizeAsync(User, "HasTableClndcg").Result.Succeeded;
            if (!success) { Response.StatusCode = 401; return null; }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Returning the set unexecuted lets the query attribute add filtering and paging
            // before the database is queried. IgnoreQueryFilters lifts the global filters for "y",
            // "Y" and so on.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.StockLandedCostGroups.IgnoreQueryFilters();
            else
                return __context.StockLandedCostGroups;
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



            success = _authzService.AuthorizeAsync(User, "HasTableClndcg").Result.Succeeded;
            if (!success) { return StatusCode(401); }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Code is compared as text against key, exactly and case-sensitively. A key that
            // differs only in case or trailing spaces finds nothing, and Ok receives null.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(__context.StockLandedCostGroups.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => (x.Code).ToString() == key));
            else
                return Ok(__context.StockLandedCostGroups.AsEnumerable().FirstOrDefault(x => (x.Code).ToString() == key));
        }

        /// <summary>
        /// Returns one group's StockLandedCostTypes collection and is left out of API explorer
        /// output.
        /// </summary>
        [ApiExplorerSettings(IgnoreApi = true)]
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult GetStockLandedCostTypes(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool success = false;
            string sCompanyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCodeString).Result.Succeeded;
            if (!success) { return StatusCode(401); }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { return StatusCode(404); }

            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });



            success = _authzService.AuthorizeAsync(User, "HasTableClndct").Result.Succeeded;
            if (!success) { return StatusCode(401); }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Include loads each group's types along with the group; ?. turns a key with no
            // matching Code into a null passed to Ok rather than an exception.
            return Ok(__context.StockLandedCostGroups.Include("StockLandedCostTypes").AsEnumerable().FirstOrDefault(x => (x.Code).ToString() == key)?.StockLandedCostTypes);
        }
    }
}
