/*
 * Serves the CostingSubcontractorTransactions entity set over OData for one company. It can return
 * the whole queryable set or a single row matched by RecordId. Each request first passes a company
 * check: the company must be viable and the user must satisfy the HasDatabase policy for the
 * company code string. It then borrows a company database context from ZenraLin and checks the
 * table policy. The context goes back to ZenraLin only when the response completes.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System.Linq;
using System.Net;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// The HasTableJsctr policy under the basic or Negotiate scheme is required before any action
    /// runs. The actions check it again themselves after the company checks.
    /// </summary>
    [Authorize(Policy = "HasTableJsctr", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class CostingSubcontractorTransactionsController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Set once in the constructor and sent back to the caller in a CustomPageSize response
        /// header after the checks pass.
        /// </summary>
        private int CustomPageSize = 0;

        public CostingSubcontractorTransactionsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = System.Convert.ToInt32(options.Value.CustomPageSize);
        }
        // GET: OData/CostingSubcontractorTransactions    GET: OData/CCDBNAME/CompanyCode/CostingSubcontractorTransactions
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<CostingSubcontractorTransaction> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool allowed = false;
            string uniqueKey = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The && short-circuits, so the HasDatabase policy is evaluated only for a viable
            // company. .Result blocks the request thread until authorization finishes.
            allowed = OperaServiceHelper.IsViableCompany(__systemid, __companyid)
                   && _authzService.AuthorizeAsync(this.User, "HasDatabase" + uniqueKey).Result.Succeeded;
            if (!allowed)
            {
                // The return type is IQueryable, so no status result can be returned. The status
                // is set on Response and null is returned instead.
                Response.StatusCode = 401; //UnAuthorized
                return null;
            }
            //Get Dynamic Connection 
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context is null)
            {
                Response.StatusCode = 404; //Not Found
                return null;
            }
            // This is registered before the table check, so the context is returned even when that
            // check fails. Deferring the return keeps the context open while the lazily executed
            // query is enumerated into the response.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            allowed = _authzService.AuthorizeAsync(this.User, "HasTableJsctr").Result.Succeeded;
            if (!allowed)
            {
                Response.StatusCode = 401; //UnAuthorized
                return null;
            }
            Response.Headers.Append(key: "CustomPageSize", value: CustomPageSize.ToString());
            // Any casing of "y" bypasses the EF Core global query filters on this set. The default
            // empty string keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.CostingSubcontractorTransactions.IgnoreQueryFilters();
            else
                return __context.CostingSubcontractorTransactions;
        }

        //GET: OData/CostingSubcontractorTransactions(key={key[CostingSubcontractorTransaction.RecordId]})
        //GET: OData/CCDBNAME/CompanyCode/CostingSubcontractorTransactions(key={key[CostingSubcontractorTransaction.RecordId]})
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool allowed = false;
            string uniqueKey = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            allowed = OperaServiceHelper.IsViableCompany(__systemid, __companyid)
                   && _authzService.AuthorizeAsync(this.User, "HasDatabase" + uniqueKey).Result.Succeeded;
            if (!allowed)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context is null)
            {
                return StatusCode(404); //Not Found
            }
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            allowed = _authzService.AuthorizeAsync(this.User, "HasTableJsctr").Result.Succeeded;
            if (!allowed)
            {
                return StatusCode(401);
            }
            Response.Headers.Append(key: "CustomPageSize", value: CustomPageSize.ToString());
            // The match runs in memory after AsEnumerable, so every row is read first. RecordId's
            // string form must equal key exactly: "42" finds RecordId 42, but "042" does not. No
            // match passes null to Ok.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(__context.CostingSubcontractorTransactions.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            else
                return Ok(__context.CostingSubcontractorTransactions.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
        }
    }
}
