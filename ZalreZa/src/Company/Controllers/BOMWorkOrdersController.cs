/*
 * Serves work-order header records of one company database, chosen by system and company
 * identifiers, as OData reads: the whole set, one record by reference, or the lines of one record.
 * Each action runs the same sequence: check company viability and the per-company database policy,
 * obtain a company context from ZenraLin, queue its hand-back for when the response completes,
 * check a table policy, add the page-size header, then query. The includeDeleted flag decides
 * whether the entity's global query filters apply.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;



namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Requests must satisfy this table policy under basic or Negotiate authentication before any
    /// action runs, and each action checks a table policy again after its database check.
    /// </summary>
    [Authorize(Policy = "HasTableChead", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    
	  public  class BOMWorkOrdersController : ODataController
    {

        private readonly IAuthorizationService _authzService;
        /// <summary>
        /// Read once per controller instance from CustomAppSettings through Convert.ToInt32 and
        /// used only as the CustomPageSize response header value.
        /// </summary>
        private Int32 CustomPageSize = 0;

        public BOMWorkOrdersController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        // GET
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<ZalreZa.OData.Company.Models.BOMWorkOrder> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool success = false;
            // Appending this company code to "HasDatabase" forms the policy name, so the policy
            // checked depends on the requested system and company.
            string dbn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // The && short-circuits, so the database policy is never evaluated for a company that
            // fails IsViableCompany; .Result waits synchronously for the authorization outcome.
            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&
              _authzService.AuthorizeAsync(User, "HasDatabase" + dbn).Result.Succeeded;
            if (!success)
            {
                // If user doesn't have at least one permission in the named database or one of the databases does not exist, return Access Denied
                base.Response.StatusCode = 401;
                // The status is set on the response directly because this action returns a
                // queryable, not an IActionResult.
                return null;
            }

            // A null context means none could be obtained for this company, which is answered with
            // 404 before anything needs handing back.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context==null)
            {
                base.Response.StatusCode = 404;
                return null;
            }

            // Registered right after the context is obtained so that every later exit, including
            // the table-permission 401, still hands it back; it must wait for completion because
            // the returned queryable is only enumerated after the action returns.
            base.Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            success = _authzService.AuthorizeAsync(User, "HasTableChead").Result.Succeeded;


            if (!success)
            {
                // Give up now since we know user doesn't have any permission in the named table
                base.Response.StatusCode = 401;
                return null;
            }

            HeaderDictionaryExtensions.Append(base.Response.Headers, "CustomPageSize", CustomPageSize.ToString());

            // ToLowerInvariant makes both "Y" and "y" select IgnoreQueryFilters, which drops every
            // global query filter on the entity; any other value, including the empty default,
            // keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.BOMWorkOrders.IgnoreQueryFilters();
            else
                return __context.BOMWorkOrders;

        }

        // GET
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool success = false;
            string dbn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbn).Result.Succeeded;
             if (!success)
            {
                // If user doesn't have at least one permission in the named database, return Access Denied
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context==null)
            {
                return StatusCode(404);
            }

            base.Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            success = _authzService.AuthorizeAsync(User, "HasTableChead").Result.Succeeded;
            if (!success)
            {
                // Give up now since we know user doesn't have any permission in the named table
                return StatusCode(401);
            }

            HeaderDictionaryExtensions.Append(base.Response.Headers, "CustomPageSize", CustomPageSize.ToString());

            // AsEnumerable loads the rows into memory and the match compares string forms, so key
            // "1042" matches a WorksOrderReference whose ToString() is "1042"; when nothing
            // matches, null is passed to Ok rather than a 404.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(__context.BOMWorkOrders.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x=> x.WorksOrderReference.ToString() == key));
            else
                return Ok(__context.BOMWorkOrders.AsEnumerable().FirstOrDefault(x=> x.WorksOrderReference.ToString() == key));
        }

        /* Suppressed */
        [ApiExplorerSettings(IgnoreApi = true)]
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult GetBOMWOrderLines(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool success = false;
            string dbn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbn).Result.Succeeded;
            if (!success)
            {
                return StatusCode(401);
            }

            // An OnCompleted release is registered in the single-record and line actions, as in
            // the collection Get.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context==null)
            {
                return StatusCode(404);
            }

            base.Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Reading lines requires the lines-table policy instead of the header one;
            // includeDeleted is accepted but not used, so only the filtered header set is
            // searched.
            success = _authzService.AuthorizeAsync(User, "HasTableCline").Result.Succeeded;
if (!success)
            {
                return StatusCode(401);
            }

            HeaderDictionaryExtensions.Append(base.Response.Headers, "CustomPageSize", CustomPageSize.ToString());

            // Include loads BOMWOrderLines together with the matched header, and ?. yields null
            // when no header has that reference.
            return Ok(__context.BOMWorkOrders.Include("BOMWOrderLines").AsEnumerable().FirstOrDefault(x=> x.WorksOrderReference.ToString() == key)?.BOMWOrderLines);
        }

    }
}
