/*
 * Serves read-only OData endpoints for the pension schemes of one company database, chosen by the
 * system and company ids in each request. Every action runs the same steps in order: the company
 * must be viable, the caller must hold the database policy for that company, a company context
 * must be obtained (404 if none), its return is scheduled for response completion, a table policy
 * is checked, and the CustomPageSize header is added before the query. The collection and
 * single-key reads use the scheme policy and honour includeDeleted. The two navigation reads load
 * a related collection for one scheme code through Include, under the related table's policy.
 */
using System;
using ZalreZa.Helpers;
using System.Linq;
using System.Security.Claims;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Deltas;
using Microsoft.AspNetCore.OData.Extensions;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.AspNetCore.OData.Results;
using System.Data.Common;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.Extensions.Options;
using ZalreZa.OData.Company.Models;


 namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Class-level HasTableWpnsc policy; navigation actions below also demand the policy of the
    /// related table (HasTableWepen or HasTableWpnpy).
    /// </summary>
    [Authorize(Policy = "HasTableWpnsc", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PayrollPayPensionSchemesController : ODataController
    {
        /// <summary>
        /// Injected authorization service used for every per-action policy check; each result is
        /// read synchronously through .Result.
        /// </summary>
        private IAuthorizationService _authzService ;

        /// <summary>
        /// Set once in the constructor from CustomAppSettings; in this controller its only use is
        /// the value of the CustomPageSize response header.
        /// </summary>
        int CustomPageSize = 0;
        public PayrollPayPensionSchemesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            this._authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }


        /// <summary>
        /// Returns an IQueryable so the OData query options can still be applied before the query
        /// runs; each failed check sets Response.StatusCode and returns null instead of an action
        /// result.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PayrollPayPensionScheme> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool succeeded = false;
            string securityCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // Viability is checked first, and the company-specific "HasDatabase" policy is
            // evaluated only for a viable company.
            succeeded = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase"+securityCode).Result.Succeeded;
            if (!succeeded)
            {
                // The status is set on Response directly because this overload's return type is
                // IQueryable, not IActionResult.
                Response.StatusCode = 401;
                return null;
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                // No callback has been registered yet at this point, so there is no context to
                // hand back on this path.
                Response.StatusCode = 404;
                return null;
            }
            // The context is returned to the pool only when the response completes, because the
            // IQueryable is enumerated after this method returns.
            Response.OnCompleted(async () => ZenraLin.ReturnCompanyContext(__context));

            // This table check runs after the context is taken, so a 401 here still returns the
            // context through the callback registered above.
            succeeded = _authzService.AuthorizeAsync(User, "HasTableWpnsc").Result.Succeeded;
            if (!succeeded)
            {
                Response.StatusCode = 401;
                return null;
            }
            // The header is added only after all three checks pass, so error responses never carry
            // it.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // A case-insensitive "y" removes the soft-delete query filters; the empty default
            // keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.PayrollPayPensionSchemes.IgnoreQueryFilters();
            }
            return __context.PayrollPayPensionSchemes;
        }


        /// <summary>
        /// Single-entity read by scheme code, compared as text; returning IActionResult lets each
        /// failed check produce a bare StatusCode result.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid,string key, string includeDeleted = "")
        {
            bool succeeded = false;
            string securityCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            succeeded = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase"+securityCode).Result.Succeeded;
            if (!succeeded)
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }
            // This is registered before the table check, so every path after a context is obtained
            // gives it back when the response completes.
            Response.OnCompleted(async () => ZenraLin.ReturnCompanyContext(__context));
            succeeded = _authzService.AuthorizeAsync(User, "HasTableWpnsc").Result.Succeeded;
            if (!succeeded)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // PensionSchemeCode is compared as its string form against key; no matching scheme
                // returns Ok with a null body.
                return Ok(__context.PayrollPayPensionSchemes.IgnoreQueryFilters().FirstOrDefault(x=> x.PensionSchemeCode.ToString() == key));
            }
            // Without includeDeleted set to y, a row hidden by the query filters behaves like an
            // unknown code and gives Ok with a null body.
            return Ok(__context.PayrollPayPensionSchemes.FirstOrDefault(x=> x.PensionSchemeCode.ToString() == key));
        }

        /// <summary>
        /// Navigation read from one scheme to its employee pension details; it is hidden from the
        /// API explorer but follows the same check order as the other actions.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPayrollEmpPensionDetails(string __systemid, string __companyid,string key, string includeDeleted = "")
        {
            bool succeeded = false;
            string securityCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            succeeded = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase"+securityCode).Result.Succeeded;
            if (!succeeded)
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }
            Response.OnCompleted(async () => ZenraLin.ReturnCompanyContext(__context));
            succeeded = _authzService.AuthorizeAsync(User, "HasTableWepen").Result.Succeeded;
            if (!succeeded)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // This needs HasTableWepen, not the scheme policy; includeDeleted is ignored, and an
            // unmatched key gives a null result.
            return Ok(__context.PayrollPayPensionSchemes.Include("PayrollEmpPensionDetails").FirstOrDefault(x=> x.PensionSchemeCode.ToString() == key)?.PayrollEmpPensionDetails);
        }

        /// <summary>
        /// Navigation read from one scheme to its payment profile rows, hidden from the API
        /// explorer; the database check and context handling match the other actions.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPayrollPayPenSchPaymts(string __systemid, string __companyid,string key, string includeDeleted = "")
        {
            bool succeeded = false;
            string securityCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            succeeded = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase"+securityCode).Result.Succeeded;
            if (!succeeded)
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }
            Response.OnCompleted(async () => ZenraLin.ReturnCompanyContext(__context));
            // Payment profiles need the HasTableWpnpy policy in addition to the class-level scheme
            // policy.
            succeeded = _authzService.AuthorizeAsync(User, "HasTableWpnpy").Result.Succeeded;
            if (!succeeded)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The Include loads the PayrollPayPenSchPaymts collection for the scheme that matches
            // key; an unmatched key gives a null result.
            return Ok(__context.PayrollPayPensionSchemes.Include("PayrollPayPenSchPaymts").FirstOrDefault(x=> x.PensionSchemeCode.ToString() == key)?.PayrollPayPenSchPaymts);
        }

    }
}
