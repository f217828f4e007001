/*
 * Serves the CostingWorkInProgressItems entity set, whose rows are CostingWorkInProgress models,
 * over OData for one company. It returns the whole set, one item by RecordId, or the
 * SOPTransactions linked to one item. Each action checks company viability and the HasDatabase
 * policy for that company. It then borrows a company context from ZenraLin and schedules its
 * return for when the response completes. Finally it checks a table policy before building the
 * query.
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
    /// HasTableJwipr is enforced for every action by this attribute. The SOPTransactions action
    /// adds HasTableItran on top of it.
    /// </summary>
    [Authorize(Policy = "HasTableJwipr", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class CostingWorkInProgressItemsController : ODataController
    {
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        public CostingWorkInProgressItemsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // Read once per controller instance. The value is only echoed in the CustomPageSize
            // header after the checks pass.
            CustomPageSize = System.Convert.ToInt32(options.Value.CustomPageSize);
        }
        // GET: OData/CostingWorkInProgressItems    GET: OData/CCDBNAME/CompanyCode/CostingWorkInProgressItems
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<CostingWorkInProgress> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool allowed = false;
            string uniqueKey = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            allowed = OperaServiceHelper.IsViableCompany(__systemid, __companyid)
                   && _authzService.AuthorizeAsync(this.User, "HasDatabase" + uniqueKey).Result.Succeeded;
            if (!allowed)
            {
                Response.StatusCode = 401; //UnAuthorized
                // With an IQueryable return type, the status is set on Response and null is
                // returned, since no status result can be returned.
                return null;
            }
            //Get Dynamic Connection 
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context is null)
            {
                Response.StatusCode = 404; //Not Found
                return null;
            }
            // Returning the context in OnCompleted keeps it open until the response body, built
            // from the deferred query, has been written. Registering before the table check also
            // covers that 401 path.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            allowed = _authzService.AuthorizeAsync(this.User, "HasTableJwipr").Result.Succeeded;
            if (!allowed)
            {
                Response.StatusCode = 401; //UnAuthorized
                return null;
            }
            Response.Headers.Append(key: "CustomPageSize", value: CustomPageSize.ToString());
            // A case-insensitive "y" bypasses the EF Core global query filters on this set.
            // Anything else keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.CostingWorkInProgressItems.IgnoreQueryFilters();
            else
                return __context.CostingWorkInProgressItems;
        }

        //GET: OData/CostingWorkInProgressItems(key={key[CostingWorkInProgress.RecordId]})
        //GET: OData/CCDBNAME/CompanyCode/CostingWorkInProgressItems(key={key[CostingWorkInProgress.RecordId]})
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool allowed = false;
            string uniqueKey = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            allowed = OperaServiceHelper.IsViableCompany(__systemid, __companyid)
                   && _authzService.AuthorizeAsync(this.User, "HasDatabase" + uniqueKey).Result.Succeeded;
            // Failures before the borrow return 401 with no context to give back.
            if (!allowed)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context is null)
            {
                return StatusCode(404); //Not Found
            }
            // From here on, every exit, including the 401 below, leaves the context to be returned
            // after the response.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            allowed = _authzService.AuthorizeAsync(this.User, "HasTableJwipr").Result.Succeeded;
            if (!allowed)
            {
                return StatusCode(401);
            }
            Response.Headers.Append(key: "CustomPageSize", value: CustomPageSize.ToString());
            // All rows are read into memory and matched on RecordId's exact string form: key "7"
            // finds RecordId 7, but "07" does not. No match passes null to Ok.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(__context.CostingWorkInProgressItems.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            else
                return Ok(__context.CostingWorkInProgressItems.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
        }

        /// <summary>
        /// Hidden from API explorer output. This action returns the SOPTransactions collection of
        /// the item whose RecordId matches key.
        /// </summary>
        [ApiExplorerSettings(IgnoreApi = true)]
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult GetSOPTransactions(string __systemid, string __companyid, string key, string includeDeleted = "")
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

            // The returned rows come from the SOP transaction table, so HasTableItran is required
            // as well as the class-level HasTableJwipr.
            allowed = _authzService.AuthorizeAsync(this.User, "HasTableItran").Result.Succeeded;
            if (!allowed)
            {
                return StatusCode(401);
            }

            Response.Headers.Append(key: "CustomPageSize", value: CustomPageSize.ToString());

            // Include loads SOPTransactions for each item before the in-memory match on RecordId.
            // If no item matches, ?. yields null and Ok gets null rather than an empty list.
            return Ok(__context.CostingWorkInProgressItems.Include("SOPTransactions").AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key)?.SOPTransactions);
        }
    }
}
