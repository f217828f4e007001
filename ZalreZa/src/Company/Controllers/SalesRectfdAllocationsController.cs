/*
 * Serves sales allocation rows of the SalesRectfdAllocation type from one company database through
 * three actions: an OData collection, a single-record lookup, and the Transactions navigation of
 * one record. All three check company viability and the per-database policy, then borrow a
 * ZenraLin context and register its return for when the response completes, then check a table
 * policy before setting the CustomPageSize header. The collection and lookup check
 * "HasTableSdealloch", which also guards the whole class. The Transactions action checks
 * "HasTableSdealloct", so a caller needs both policies to reach it.
 */
#pragma warning disable CA2007


using System;
using System.Data;
using System.Linq;
using System.Net;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;

namespace ZalreZa.OData.Company.Controllers
{
    [ApiExplorerSettings(GroupName = "Company")]
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableSdealloch")]
    public class SalesRectfdAllocationsController : ODataController
    {
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        public SalesRectfdAllocationsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        // GET: odata/SalesRectfdAllocations
        [CustomEnableQuery(PageSize = 10000)]

        public IQueryable<SalesRectfdAllocation> Get(string __systemid, string __companyid, String includeDeleted = "")
        {

            Boolean isAuthorised = false;
            string dbName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // Evaluated with short-circuiting: a company that is not viable fails without the
            // "HasDatabase" policy being consulted. .Result blocks until the authorization task
            // finishes.
            isAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + dbName).Result.Succeeded;
            if (!isAuthorised)
            {
                // This action returns IQueryable rather than IActionResult, so the status is
                // written to the response and null is returned instead of a query.
                Response.StatusCode = (int)HttpStatusCode.Unauthorized;
                return null;
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                Response.StatusCode = (int)HttpStatusCode.NotFound;
                return null;
            }

            // The queryable returned at the end is enumerated after this method exits, so the
            // context goes back to ZenraLin only when the response completes. Registering before
            // the table check also returns it when that check fails.
            this.Response.OnCompleted(async () =>
            {

                ZenraLin.ReturnCompanyContext(__context);

            });

            isAuthorised = _authzService.AuthorizeAsync(this.User, "HasTableSdealloch").Result.Succeeded;
            if (!isAuthorised)
            {
                Response.StatusCode = (int)HttpStatusCode.Unauthorized;
                return null;
            }

            HttpContext.Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // IgnoreQueryFilters removes any global query filters configured for this entity.
                // This branch is chosen for "y" in any case; the empty default keeps them.
                return __context.SalesRectfdAllocations.IgnoreQueryFilters();
            }
            else
            {
                return __context.SalesRectfdAllocations;
            }

        }

        // GET: odata/SalesRectfdAllocations('key')
        [CustomEnableQuery(PageSize = 10000)]

        public IActionResult Get(string __systemid, string __companyid, string key, String includeDeleted = "")
        {

            Boolean isAuthorised = false;
            string dbName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            isAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + dbName).Result.Succeeded;
            if (!isAuthorised)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                return StatusCode((int)HttpStatusCode.NotFound);
            }

            this.Response.OnCompleted(async () =>
            {
            
                ZenraLin.ReturnCompanyContext(__context);
            
            });

            isAuthorised = _authzService.AuthorizeAsync(this.User, "HasTableSdealloch").Result.Succeeded;
            if (!isAuthorised)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            HttpContext.Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // Matching happens in memory on RecordId.ToString() == key as exact strings, so
                // RecordId 3 matches "3" but not "03". A miss produces Ok wrapping null.
                return Ok(__context.SalesRectfdAllocations.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                return Ok(__context.SalesRectfdAllocations.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }

        }

        // GET: odata/SalesRectfdAllocations('key')/Transactions
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetTransactions(string __systemid, string __companyid, string key, String includeDeleted = "")
        {

            // Returns the Transactions navigation of a single allocation. It is hidden from API
            // exploration and uses the same company gate and context handling as the lookup above.
            Boolean isAuthorised = false;
            string dbName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            isAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + dbName).Result.Succeeded;
            if (!isAuthorised)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                return StatusCode((int)HttpStatusCode.NotFound);
            }

            this.Response.OnCompleted(async () =>
            {
            
                ZenraLin.ReturnCompanyContext(__context);
            
            });

            // This action checks the "HasTableSdealloct" policy rather than the table policy of
            // the other two actions. The class-level attribute still requires "HasTableSdealloch",
            // so both must succeed.
            isAuthorised = _authzService.AuthorizeAsync(this.User, "HasTableSdealloct").Result.Succeeded;
            if (!isAuthorised)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            HttpContext.Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());


                // Include loads Transactions together with each allocation, and the matching row
                // is then found in memory on RecordId.ToString() == key. If no row matches, ?.
                // gives null and Ok wraps that null. This action does not call IgnoreQueryFilters,
                // so the global query filters stay in place.
                return Ok(__context.SalesRectfdAllocations.Include("Transactions").AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key)?.Transactions);

        }


    }
}
