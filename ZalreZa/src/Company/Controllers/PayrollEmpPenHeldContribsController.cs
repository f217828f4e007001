/*
 * Serves OData reads of PayrollEmpPenHeldContribs rows for one company, chosen by system and
 * company id, either as a composable query or as a single row matched on RecordId. Both actions
 * follow the same order: a company viability and per-company database policy check, borrowing a
 * CompanyContext from ZenraLin, scheduling its return for when the response completes, a table
 * policy check, then a page-size header. The context stays in use after the action returns because
 * the query is enumerated later, while the response is written. An includeDeleted value of "y"
 * lifts the model's global query filters.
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
    /// This class-level policy runs before any action, and each action evaluates the same policy
    /// again after its company checks; either the basic or the Negotiate scheme can authenticate.
    /// </summary>
    [Authorize(Policy = "HasTableWephld", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PayrollEmpPenHeldContribsController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Read once per controller instance from CustomAppSettings and only echoed back in a
        /// response header; it does not page the results here.
        /// </summary>
        private int CustomPageSize = 0;

        public PayrollEmpPenHeldContribsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        
                /// <summary>
                /// Returns an unexecuted query so the OData options in the URL compose onto it;
                /// because this signature cannot carry an action result, a failed check sets the
                /// status code and returns null.
                /// </summary>
                [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PayrollEmpPenHeldContrib> Get(string __systemid, string __companyid, string includeDeleted = "")
        {

            bool blnIsAuthorised = false;
            string strCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // The && short-circuits, so the policy named "HasDatabase" plus the company code
            // string is only evaluated for a viable company; .Result blocks until the policy
            // finishes.
            blnIsAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + strCompanyCode).Result.Succeeded;

            if (blnIsAuthorised == false)
            {
                Response.StatusCode = 401;
                return null;
            }

            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            // A null context maps to 404, and on this path nothing is scheduled for return.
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
            // Registered before the table check so that a 401 from that check still hands the
            // context back; returning it any earlier would release it while the query is still
            // being enumerated.
            Response.OnCompleted(ReturnContext);

            blnIsAuthorised = _authzService.AuthorizeAsync(User, "HasTableWephld").Result.Succeeded;

            if (blnIsAuthorised == false)
            {
                Response.StatusCode = 401;
                return null;
            }

            // The header is added only once every check has passed, so failed responses do not
            // carry it.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // The comparison ignores case, so "y" and "Y" both match; any other value, including
            // the default empty string, keeps the filters.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.PayrollEmpPenHeldContribs.IgnoreQueryFilters();
            }
            else
            {
                return __context.PayrollEmpPenHeldContribs;
            }
        }
        
        /// <summary>
        /// The keyed lookup borrows a context and registers its return when the response completes.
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

            // Return the context on the way out
            async Task ReturnContext()
            {
                ZenraLin.ReturnCompanyContext(__context);
            }
            Response.OnCompleted(ReturnContext);

            blnIsAuthorised = _authzService.AuthorizeAsync(User, "HasTableWephld").Result.Succeeded;

            if (blnIsAuthorised == false)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // AsEnumerable moves the key match into memory: rows are read and each RecordId's
                // ToString() text must equal key exactly, so a numeric RecordId 42 matches "42"
                // but not "042"; with no match, Ok wraps null.
                return Ok(__context.PayrollEmpPenHeldContribs.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                // The same in-memory match, with the global filters still applied.
                return Ok(__context.PayrollEmpPenHeldContribs.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
        }
        
    }
}
#pragma warning restore 1591
