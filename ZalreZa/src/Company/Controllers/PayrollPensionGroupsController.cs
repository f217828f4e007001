/*
 * Serves OData reads of the PayrollPensionGroups set in the company database chosen by system id
 * and company id. It can return the whole set as a query, one group by PensionGroupCode, or that
 * group's PayrollEmpPensionDetails. Each action checks company viability and a per-database
 * policy, then obtains a company context, then checks a table policy. A failed check gives 401 and
 * a missing context gives 404. The context is handed back when the response completes, after the
 * deferred query has been written.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using ZalreZa.OData.Company.Models;
using ZalreZa.OData.Company.Context;
using ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Being on the class, this policy applies to every action, so the navigation action needs both
    /// HasTableWpngp and HasTableWepen.
    /// </summary>
    [Authorize(Policy = "HasTableWpngp", AuthenticationSchemes = "basic" + "," + "Negotiate")]
    [ApiExplorerSettings(GroupName="Company")]
    public class PayrollPensionGroupsController : ODataController
    {
        /// <summary>
        /// Used for policies whose names are known only per request, such as HasDatabase followed
        /// by the database code.
        /// </summary>
        private IAuthorizationService _authzService;
        /// <summary>
        /// Only copied into the CustomPageSize response header by each action.
        /// </summary>
        private int CustomPageSize = 0;

        public PayrollPensionGroupsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        /// <summary>
        /// The set is returned as a deferred query; the context must stay available after return,
        /// which the OnCompleted callback ensures.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PayrollPensionGroup> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool authResult = false;
            string databaseCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // IsViableCompany short-circuits the policy check; .Result waits synchronously for
            // AuthorizeAsync.
            authResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + databaseCode).Result.Succeeded;
            if (!authResult)
            {
                Response.StatusCode = StatusCodes.Status401Unauthorized;
                return null;
            }
            
            // Fetched after the database check passes; a null context yields 404 with a null body,
            // because an IQueryable cannot carry a status result.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = StatusCodes.Status404NotFound;
                return null;
            }
            else
            {
                // Return the context to the cache after the request has been completed
                Response.OnCompleted(async () =>
                { ZenraLin.ReturnCompanyContext(__context); });
            }
            // Runs after the callback is registered, so the context is handed back even when this
            // check returns 401.
            authResult = _authzService.AuthorizeAsync(User, "HasTableWpngp").Result.Succeeded;
            if (!authResult)
            {
                Response.StatusCode = StatusCodes.Status401Unauthorized;
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // A case-insensitive "y" drops the model's global query filters; any other value,
            // including the empty default, keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.PayrollPensionGroups.IgnoreQueryFilters();
            }
            else
            {
                return __context.PayrollPensionGroups;
            }
        }

        /// <summary>
        /// Finds one group in memory by comparing PensionGroupCode.ToString() with key.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {   
			bool authResult = false;
            string databaseCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            authResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + databaseCode).Result.Succeeded;
            if (!authResult)
            {
                return StatusCode(StatusCodes.Status401Unauthorized);
            }
            
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(StatusCodes.Status404NotFound);
            }
            else
            {
                // Return the context to the cache after the request has been completed
                Response.OnCompleted(async () =>
                { ZenraLin.ReturnCompanyContext(__context); });
            }
            authResult = _authzService.AuthorizeAsync(User, "HasTableWpngp").Result.Succeeded;
            if (!authResult)
            {
                return StatusCode(StatusCodes.Status401Unauthorized);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // Every row read by AsEnumerable is tested in memory; the exact string match means
                // "abc" does not match "ABC", and no match gives Ok(null).
                return Ok(__context.PayrollPensionGroups.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.PensionGroupCode.ToString() == key));
            }
            else
            {
                return Ok(__context.PayrollPensionGroups.AsEnumerable().FirstOrDefault(x => x.PensionGroupCode.ToString() == key));
            }
        }

        /// <summary>
        /// Navigation action that returns the PayrollEmpPensionDetails of the group matching key,
        /// checking HasTableWepen in place of HasTableWpngp.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetPayrollEmpPensionDetails(string __systemid, string __companyid, string key, string includeDeleted = "")
        {   
			bool authResult = false;
            string databaseCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            authResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + databaseCode).Result.Succeeded;
            if (!authResult)
            {
                return StatusCode(StatusCodes.Status401Unauthorized);
            }
            
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(StatusCodes.Status404NotFound);
            }
            else
            {
                // Return the context to the cache after the request has been completed
                Response.OnCompleted(async () =>
                { ZenraLin.ReturnCompanyContext(__context); });
            }
            // HasTableWepen is checked in addition to the class-level HasTableWpngp.
            authResult = _authzService.AuthorizeAsync(User, "HasTableWepen").Result.Succeeded;
            if (!authResult)
            {
                return StatusCode(StatusCodes.Status401Unauthorized);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            
            // Include loads the details together with the groups; ?. yields null when no group
            // matches key.
            return Ok(__context.PayrollPensionGroups.Include("PayrollEmpPensionDetails").AsEnumerable().FirstOrDefault(x => x.PensionGroupCode.ToString() == key)?.PayrollEmpPensionDetails);
        }

    }
}
