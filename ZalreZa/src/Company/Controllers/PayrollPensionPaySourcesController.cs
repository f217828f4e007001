/*
 * Serves company-scoped OData reads of pension pay sources: the full collection, one source by its
 * code, and the employee pension details linked to one source. Every action runs the same gate in
 * order: a viability check with a per-company database policy, obtaining a company context, then a
 * table policy. It stops with 401 or 404 at the first failure. The context is returned through a
 * response-completion callback, so queries built on it can still run while the response is
 * written. The configured page size goes back in a header, and includeDeleted of y in any case
 * lifts global query filters.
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
    /// This class-level policy gates every action, including the details action, which then also
    /// needs its own table policy.
    /// </summary>
    [Authorize(Policy = "HasTableWpnps", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PayrollPensionPaySourcesController : ODataController
    {
        private IAuthorizationService _authzService ;

        int CustomPageSize = 0;
        /// <summary>
        /// The page size is read once per controller instance from configuration and only echoed in
        /// the CustomPageSize response header; the 10000-row paging comes from the query attribute.
        /// </summary>
        public PayrollPensionPaySourcesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            this._authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }


        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PayrollPensionPaySource> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool succeeded = false;
            string securityCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The per-company policy name is HasDatabase followed by the helper's company code
            // string, and it is not evaluated when the company is not viable.
            succeeded = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&  _authzService.AuthorizeAsync(User, "HasDatabase"+securityCode).Result.Succeeded;
            if (!succeeded)
            {
                Response.StatusCode = 401;
                return null;
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            // Registered before the table check, so a 401 from that check still hands the context
            // back after the response completes.
            Response.OnCompleted(async () => ZenraLin.ReturnCompanyContext(__context));

            succeeded = _authzService.AuthorizeAsync(User, "HasTableWpnps").Result.Succeeded;
            if (!succeeded)
            {
                Response.StatusCode = 401;
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Lower-cased before comparing, so Y and y both bypass global query filters; any other
            // value, including the empty default, keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.PayrollPensionPaySources.IgnoreQueryFilters();
            }
            return __context.PayrollPensionPaySources;
        }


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
            Response.OnCompleted(async () => ZenraLin.ReturnCompanyContext(__context));
            succeeded = _authzService.AuthorizeAsync(User, "HasTableWpnps").Result.Succeeded;
            if (!succeeded)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // When no source matches, FirstOrDefault gives null and the action returns Ok
                // wrapping null rather than a 404.
                return Ok(__context.PayrollPensionPaySources.IgnoreQueryFilters().FirstOrDefault(x=> x.PensionPaySourceCode.ToString() == key));
            }
            return Ok(__context.PayrollPensionPaySources.FirstOrDefault(x=> x.PensionPaySourceCode.ToString() == key));
        }

        /// <summary>
        /// Hidden from the API explorer; it eagerly includes the PayrollEmpPensionDetails
        /// navigation so the source's collection is loaded before it is returned.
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
            // As in the other actions, the context is registered for return before the table
            // check, so a 401 below still releases it.
            Response.OnCompleted(async () => ZenraLin.ReturnCompanyContext(__context));
            succeeded = _authzService.AuthorizeAsync(User, "HasTableWepen").Result.Succeeded;
            if (!succeeded)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Requires the HasTableWepen policy rather than HasTableWpnps; includeDeleted is
            // ignored here, and an unknown key makes FirstOrDefault return null, so the result
            // is Ok with a null body.
            return Ok(__context.PayrollPensionPaySources.Include("PayrollEmpPensionDetails").FirstOrDefault(x=> x.PensionPaySourceCode.ToString() == key)?.PayrollEmpPensionDetails);
        }

    }
}
