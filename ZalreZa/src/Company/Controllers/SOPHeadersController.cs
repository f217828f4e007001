/*
 * Serves SOP header rows from a per-company database context as OData: the collection, one header
 * matched by document number, and three related collections of a single header (stock tracking
 * rows, allocations and transactions). Every action runs the same sequence. It checks the company
 * database policy built from the system and company ids, gets a context from ZenraLin, and
 * registers the context's return for after the response completes. It then checks a table policy,
 * adds the CustomPageSize header, and queries. The related-collection actions check the policy for
 * the related table, while the class attribute still demands HasTableIhead, so they need both.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.OData.Edm;
using Microsoft.OData.ModelBuilder;
namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Enforced before any action runs; the actions repeat this check only after the company
    /// context is obtained.
    /// </summary>
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableIhead")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class SOPHeadersController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Read once per controller instance from CustomAppSettings and only echoed as a response
        /// header.
        /// </summary>
        private int CustomPageSize = 0;

        public SOPHeadersController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<SOPHeader> Get(string __systemid, string __companyid, string includeDeleted = "")
         {

            // IsViableCompany rejecting the ids leaves this false, giving 401 with no context
            // requested.
            bool authorized = false;
            var codeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            if (OperaServiceHelper.IsViableCompany(__systemid, __companyid))
                authorized = _authzService.AuthorizeAsync(User, "HasDatabase" + codeString).Result.Succeeded;
            if (!authorized)
            {
                Response.StatusCode = 401;
                return null;
            }

            // A null context stops the request with 404 before any release callback is registered,
            // so nothing is handed back for it.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }

            // Placed before the table check so that the 401 path also returns the context; it runs
            // once the response has been sent, after the returned IQueryable has been enumerated
            // for the body.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            authorized = _authzService.AuthorizeAsync(User, "HasTableIhead").Result.Succeeded;
            if (!authorized)
            {
                Response.StatusCode = 401;
                return null;
            }

            // Sent only on success paths, since each failure returns before this line.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // A case-insensitive "y" bypasses the global query filters; for example "Y" includes
            // filtered rows while "yes" or an empty string does not.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.SOPHeaders.IgnoreQueryFilters();
            else
                return __context.SOPHeaders;
        }

        /// <summary>
        /// Single-entity lookup; like the collection Get it registers a release of the context.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
         {

            bool authorized = false;
            var codeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            if (OperaServiceHelper.IsViableCompany(__systemid, __companyid))
                authorized = _authzService.AuthorizeAsync(User, "HasDatabase" + codeString).Result.Succeeded;
            if (!authorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {

                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Checked only after the context is acquired and its release registered, so a 401 here
            // still frees the context.
            authorized = _authzService.AuthorizeAsync(User, "HasTableIhead").Result.Succeeded;
            if (!authorized)
            {

                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Matching is done in memory on DocumentNumber.ToString(), an exact ordinal text
            // comparison with key; a key with different spacing or case matches nothing and
            // Ok(null) is returned.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(__context.SOPHeaders.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.DocumentNumber.ToString() == key));
            else
                return Ok(__context.SOPHeaders.AsEnumerable().FirstOrDefault(x => x.DocumentNumber.ToString() == key));
        }

        /// <summary>
        /// Hidden from the API description; returns the StockTrackingOfItems rows of one header,
        /// guarded by HasTableCtrack as well as the class-level HasTableIhead.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockTrackingOfItems(string __systemid, string __companyid, string key, string includeDeleted = "")
        {

            bool authorized = false;
            var codeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            if (OperaServiceHelper.IsViableCompany(__systemid, __companyid))
                authorized = _authzService.AuthorizeAsync(User, "HasDatabase" + codeString).Result.Succeeded;
            if (!authorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {

                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            authorized = _authzService.AuthorizeAsync(User, "HasTableCtrack").Result.Succeeded;
            if (!authorized)
            {

                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Include eager-loads the navigation by name so the collection is filled when the
            // header is materialized; ?. returns null when no header matches.
            return Ok(__context.SOPHeaders.Include("StockTrackingOfItems").AsEnumerable().FirstOrDefault(x => x.DocumentNumber.ToString() == key)?.StockTrackingOfItems);

        }

        /// <summary>
        /// Same pattern as GetStockTrackingOfItems, but for SOPAllocations under the HasTableIalloc
        /// policy.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSOPAllocations(string __systemid, string __companyid, string key, string includeDeleted = "")
        {

            bool authorized = false;
            var codeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            if (OperaServiceHelper.IsViableCompany(__systemid, __companyid))
                authorized = _authzService.AuthorizeAsync(User, "HasDatabase" + codeString).Result.Succeeded;
            if (!authorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {

                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            authorized = _authzService.AuthorizeAsync(User, "HasTableIalloc").Result.Succeeded;
            if (!authorized)
            {

                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            return Ok(__context.SOPHeaders.Include("SOPAllocations").AsEnumerable().FirstOrDefault(x => x.DocumentNumber.ToString() == key)?.SOPAllocations);

        }

        /// <summary>
        /// Returns the SOPTransactions of the matched header; the table policy is HasTableItran,
        /// the same one SOPTransactionsController demands for direct access.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSOPTransactions(string __systemid, string __companyid, string key, string includeDeleted = "")
        {

            bool authorized = false;
            var codeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            if (OperaServiceHelper.IsViableCompany(__systemid, __companyid))
                authorized = _authzService.AuthorizeAsync(User, "HasDatabase" + codeString).Result.Succeeded;
            if (!authorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {

                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            authorized = _authzService.AuthorizeAsync(User, "HasTableItran").Result.Succeeded;
            if (!authorized)
            {

                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // The header lookup uses the filtered SOPHeaders set, so a header hidden by any global
            // query filter yields null here.
            return Ok(__context.SOPHeaders.Include("SOPTransactions").AsEnumerable().FirstOrDefault(x => x.DocumentNumber.ToString() == key)?.SOPTransactions);

        }


    }
}
