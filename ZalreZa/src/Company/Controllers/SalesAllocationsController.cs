/*
 * Serves sales allocation rows from one company database, both as an OData collection and as a
 * single-record lookup by key. Both actions gate the request in the same order. First they check
 * that the company is viable and that the caller holds the per-database policy. Then they borrow a
 * context from ZenraLin, schedule its return for when the response completes, and check the table
 * policy. Only then do they add the CustomPageSize header and choose whether the query keeps the
 * context's global query filters, based on includeDeleted.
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
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableSalloc")]
    public class SalesAllocationsController : ODataController
    {
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        public SalesAllocationsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        // GET: odata/SalesAllocations
        [CustomEnableQuery(PageSize = 10000)]

        public IQueryable<SalesAllocation> Get(string __systemid, string __companyid, String includeDeleted = "")
        {

            Boolean isAuthorised = false;
            string dbName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // The && short-circuits, so the "HasDatabase" policy is evaluated only for a viable
            // company. That policy's name is the prefix followed by the code string built above.
            // .Result waits on the authorization task before the method continues.
            isAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + dbName).Result.Succeeded;
            if (!isAuthorised)
            {
                // The return type here is IQueryable, not IActionResult, so the status is set on
                // the response directly and null is returned instead of data.
                Response.StatusCode = (int)HttpStatusCode.Unauthorized;
                return null;
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                Response.StatusCode = (int)HttpStatusCode.NotFound;
                return null;
            }

            // The queryable returned below is enumerated by the OData layer after this method
            // exits, so the context is handed back only once the response completes. Registering
            // here, before the table check, means the context is also returned when that check
            // fails.
            this.Response.OnCompleted(async () =>
            {

                ZenraLin.ReturnCompanyContext(__context);

            });

            isAuthorised = _authzService.AuthorizeAsync(this.User, "HasTableSalloc").Result.Succeeded;
            if (!isAuthorised)
            {
                Response.StatusCode = (int)HttpStatusCode.Unauthorized;
                return null;
            }

            HttpContext.Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // The comparison above is case-insensitive, so "Y" works too. IgnoreQueryFilters
                // drops any global query filters configured for this entity in the context's
                // model.
                return __context.SalesAllocations.IgnoreQueryFilters();
            }
            else
            {
                return __context.SalesAllocations;
            }

        }

        // GET: odata/SalesAllocations('key')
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

            isAuthorised = _authzService.AuthorizeAsync(this.User, "HasTableSalloc").Result.Succeeded;
            if (!isAuthorised)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            HttpContext.Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // AsEnumerable moves the match into memory, where RecordId.ToString() is compared
                // to key as exact strings: a RecordId of 42 matches "42" but not "042". With no
                // match, FirstOrDefault yields null and Ok wraps that null.
                return Ok(__context.SalesAllocations.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                return Ok(__context.SalesAllocations.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }

        }


    }
}
