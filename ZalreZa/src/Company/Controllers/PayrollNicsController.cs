/*
 * Serves OData reads of PayrollNics for one company, either as a queryable collection or as the
 * single row whose RecordId matches key. Both actions validate the company and its HasDatabase
 * policy, obtain a context from Helpers.ZenraLin, and queue its return for when the response
 * finishes. They then require HasTableWenic before reading. The includeDeleted flag, when y, runs
 * the read without the entity's global query filters.
 */
using System.Linq;
using Microsoft.OData.Edm;
using Microsoft.OData.UriParser;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.AspNetCore.OData.Extensions;
using Microsoft.EntityFrameworkCore;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;

namespace ZalreZa.OData.Company.Controllers
{
    [Authorize(Policy="HasTableWenic", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PayrollNicsController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Holds the configured page size taken from CustomAppSettings; it only feeds the
        /// CustomPageSize response header.
        /// </summary>
        private int CustomPageSize = 0;

        public PayrollNicsController(IAuthorizationService authzService, Microsoft.Extensions.Options.IOptions<Helpers.CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = System.Convert.ToInt32(options.Value.CustomPageSize);
        }

        [Helpers.CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PayrollNic> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            var authorized = false;
            var company = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // Both conditions must hold, and the policy check is skipped entirely when the company
            // is not viable.
            authorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase" + company)).Result.Succeeded;

            if (!authorized)
            {
                // Failing here happens before a context is borrowed, so there is nothing to hand
                // back.
                Response.StatusCode = 401;
                return null;
            } 
            var __context = Helpers.ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            // Queued before the last authorization so the context is returned whether that check
            // passes or fails, and only after the response, which the deferred query still needs.
            Response.OnCompleted(async () =>
                {
                    Helpers.ZenraLin.ReturnCompanyContext(__context);
                });

            // Table-level policy, evaluated per request in addition to the class attribute.
            authorized = _authzService.AuthorizeAsync(User, "HasTableWenic").Result.Succeeded;
            if (!authorized)
            {
                Response.StatusCode = 401;
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // ToLowerInvariant makes "Y" and "y" equivalent; every other value keeps filtering.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.PayrollNics.IgnoreQueryFilters();
            }
            // Left as IQueryable so CustomEnableQuery can apply the client's query options and the
            // 10000-row page size before execution.
            return __context.PayrollNics;
        }
        // need a routine to get a single record, we will pass in the primary key fields that were used to generate the location (Uri) on the GET operation
        [Helpers.CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            // Like the collection Get, this action hands the context back only after the response
            // has completed.
            var authorized = false;
            var company = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            authorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase" + company)).Result.Succeeded;

            if (!authorized)
            {
                return StatusCode(401);
            }
            var __context = Helpers.ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }
            Response.OnCompleted(async () =>
                {
                    Helpers.ZenraLin.ReturnCompanyContext(__context);
                });
            authorized = _authzService.AuthorizeAsync(User, "HasTableWenic").Result.Succeeded;
            if (!authorized)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // RecordId is compared through ToString after loading rows into memory. If
                // RecordId is numeric, key "12" matches a value 12, but "012" matches nothing. Ok
                // then wraps either the row or null.
                return Ok(__context.PayrollNics.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x =>
                     x.RecordId.ToString() == key
                ));
            }
            // Filtered variant of the lookup above, so rows hidden by the global query filters are
            // never returned.
            return Ok(__context.PayrollNics.AsEnumerable().FirstOrDefault(x =>
                     x.RecordId.ToString() == key
                ));
        }
    }
}
