/*
 * Serves OData reads of PayrollEmpPensionDetails rows for one company, as a composable query, as a
 * single row by RecordId, or as the PayrollEmpPenHeldContribs collection of one such row. Each
 * action checks company viability and a per-company database policy, borrows a CompanyContext from
 * ZenraLin, schedules its return for when the response completes, checks a table policy, then adds
 * a page-size header. Returning the context is deferred because results are enumerated while the
 * response is written. The navigation action has to pass the pension-detail policy on the class
 * and the held-contribution policy inside its body.
 */
#nullable enable
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Results;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.Extensions.Options;
using Microsoft.OData.Edm;
using Microsoft.EntityFrameworkCore;

using ZalreZa.OData.Company.Models;

#pragma warning disable 1591

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// This class-level policy applies to every action here, including the navigation action, whose
    /// body adds a second table policy.
    /// </summary>
    [Authorize(Policy = "HasTableWepen", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PayrollEmpPensionDetailsController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Comes from configuration and is only echoed back in a response header.
        /// </summary>
        private int CustomPageSize = 0;

        public PayrollEmpPensionDetailsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        
                /// <summary>
                /// On failure it sets the status and returns null, because an IQueryable return
                /// cannot carry a status result.
                /// </summary>
                [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PayrollEmpPensionDetail> Get(string __systemid, string __companyid, string includeDeleted = "")
        {

            bool blnIsAuthorised = false;
            string strCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // The per-company policy name is "HasDatabase" joined with the company code string,
            // and it is skipped when IsViableCompany is false.
            blnIsAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + strCompanyCode).Result.Succeeded;

            if (blnIsAuthorised == false)
            {
                Response.StatusCode = 401;
                return null;
            }

            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }

            // Return the context on the way out
            async Task ReturnContext()
            {
                ZenraLin.ReturnCompanyContext(__context);
            }
            // Scheduled before the table check so that the later 401 path still returns the
            // borrowed context.
            Response.OnCompleted(ReturnContext);

            blnIsAuthorised = _authzService.AuthorizeAsync(User, "HasTableWepen").Result.Succeeded;

            if (blnIsAuthorised == false)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Only "y", in any case, lifts the global query filters; an empty or other value
            // leaves them applied.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.PayrollEmpPensionDetails.IgnoreQueryFilters();
            }
            else
            {
                return __context.PayrollEmpPensionDetails;
            }
        }
        
        /// <summary>
        /// This keyed lookup hands the borrowed context back once the response completes.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {

            bool blnIsAuthorised = false;
            string strCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            blnIsAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + strCompanyCode).Result.Succeeded;

            if (blnIsAuthorised == false)
            {
                return StatusCode(401);
            }

            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }
            // This lambda form does the same as the local function above: it returns the context
            // synchronously and reports a completed task.
            Response.OnCompleted(() => { ZenraLin.ReturnCompanyContext(__context); return Task.CompletedTask; });

            blnIsAuthorised = _authzService.AuthorizeAsync(User, "HasTableWepen").Result.Succeeded;

            if (blnIsAuthorised == false)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // Rows are materialised and compared in memory by RecordId.ToString() against key;
                // Ok is returned even when no row matches, with a null value.
                return Ok(__context.PayrollEmpPensionDetails.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                return Ok(__context.PayrollEmpPensionDetails.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
        }

        /// <summary>
        /// Hidden from API descriptions. It resolves the parent row by key and returns that row's
        /// PayrollEmpPenHeldContribs collection.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPayrollEmpPenHeldContribs(string __systemid, string __companyid, string key, string includeDeleted = "")
        {

            bool blnIsAuthorised = false;
            string strCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            blnIsAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + strCompanyCode).Result.Succeeded;

            if (blnIsAuthorised == false)
            {
                return StatusCode(401);
            }

            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }
            Response.OnCompleted(() => { ZenraLin.ReturnCompanyContext(__context); return Task.CompletedTask; });

            // This checks the held-contribution table policy rather than this controller's own, so
            // the caller needs both.
            blnIsAuthorised = _authzService.AuthorizeAsync(User, "HasTableWephld").Result.Succeeded;

            if (blnIsAuthorised == false)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Include loads the child collection with the parents; ?. yields null when no parent
            // matches key, so an unknown key gives Ok(null), while a parent with no children gives
            // an empty collection.
            return Ok(__context.PayrollEmpPensionDetails.Include("PayrollEmpPenHeldContribs").AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key)?.PayrollEmpPenHeldContribs);
        }
    }
}
#pragma warning restore 1591
