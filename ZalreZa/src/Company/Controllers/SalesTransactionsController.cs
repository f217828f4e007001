/*
 * Serves sales transactions over OData for the company chosen by the route's system and company
 * ids, together with two collections attached to a single transaction. Each action checks company
 * viability and the per-company HasDatabase policy, borrows a company context from ZenraLin,
 * schedules its return for when the response completes, checks a table policy, sets the
 * CustomPageSize header and then queries. Get returns the table or one record and can lift EF Core
 * query filters through includeDeleted. The two navigation actions each need their own table
 * policy on top of the class-level HasTableStran.
 */
using System;
using System.Linq;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Automatically generated controllers for database context ZalreZa.OData.Company
    ///</summary>
    [Authorize(Policy = "HasTableStran", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class SalesTransactionsController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Copied from CustomAppSettings per instance and written to the CustomPageSize header; the
        /// query attribute's page size of 10000 is a separate value.
        /// </summary>
        private int CustomPageSize = 0;

        public SalesTransactionsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        /// <summary>
        /// The returned IQueryable is only composed here and is enumerated when the response is
        /// written. The context must therefore outlive this method until the response completes.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<ZalreZa.OData.Company.Models.SalesTransaction> Get([FromRoute]string __systemid, [FromRoute]string __companyid, string includeDeleted = "")
        {
            bool viable = false;
            var policyName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // Company viability is checked first and short-circuits the HasDatabase policy lookup;
            // either failing gives 401 and a null return.
            viable = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + policyName).Result.Succeeded;
            if (!viable)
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
            // Must be registered before the HasTableStran check, whose early return would
            // otherwise leave the context out; a 404 never obtained one.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            viable = _authzService.AuthorizeAsync(User, "HasTableStran").Result.Succeeded;
            if (!viable)
            {
                Response.StatusCode = 401;
                return null;
            }

            HeaderDictionaryExtensions.Append(Response.Headers, "CustomPageSize", CustomPageSize.ToString());

            // ToLowerInvariant accepts y or Y; any other value, including the empty default, keeps
            // the query filters applied.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.SalesTransactions.IgnoreQueryFilters();
            }
            return __context.SalesTransactions;

        }
        /// <summary>
        /// Returns one transaction whose RecordId, as text, equals key exactly; a missing record
        /// gives Ok with a null value.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get([FromRoute]string __systemid, [FromRoute]string __companyid, [FromRoute] string key, string includeDeleted = "")
        {
            bool viable = false;
            var policyName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            viable = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + policyName).Result.Succeeded;
            if (!viable)
            {
                return StatusCode(401);
            }
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            viable = _authzService.AuthorizeAsync(User, "HasTableStran").Result.Succeeded;
            if (!viable)
            {
                return StatusCode(401);
            }

            HeaderDictionaryExtensions.Append(Response.Headers, "CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // IgnoreQueryFilters applies to the lookup itself, so a record hidden by the
                // global filters can still be found by key.
                return Ok(__context.SalesTransactions.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            return Ok(__context.SalesTransactions.FirstOrDefault(x => x.RecordId.ToString() == key));

        }
        /// <summary>
        /// Returns only the SalesAllocations of one transaction. Include loads them with the
        /// parent, FirstOrDefault picks the parent by the text form of RecordId, and ?. turns a
        /// missing parent into Ok(null). IgnoreApi hides the action from the API explorer.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi =true)]
        public IActionResult GetSalesAllocations([FromRoute]string __systemid, [FromRoute]string __companyid, [FromRoute] string key, string includeDeleted = "")
        {
            bool viable = false;
            var policyName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            viable = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + policyName).Result.Succeeded;
            if (!viable)
            {
                return StatusCode(401);
            }
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Allocation rows need HasTableSalloc in addition to the class-level HasTableStran.
            viable = _authzService.AuthorizeAsync(User, "HasTableSalloc").Result.Succeeded;
            if (!viable)
            {
                return StatusCode(401);
            }

            HeaderDictionaryExtensions.Append(Response.Headers, "CustomPageSize", CustomPageSize.ToString());

            return Ok(__context.SalesTransactions.Include(s => s.SalesAllocations).FirstOrDefault(x => x.RecordId.ToString() == key)?.SalesAllocations);

        }
        /// <summary>
        /// Same shape as GetSalesAllocations but loads SalesRectfdAllocTrans, and a missing
        /// transaction likewise gives Ok wrapping null.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi =true)]
        public IActionResult GetSalesRectfdAllocTrans([FromRoute]string __systemid, [FromRoute]string __companyid, [FromRoute] string key, string includeDeleted = "")
        {
            bool viable = false;
            var policyName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            viable = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + policyName).Result.Succeeded;
            if (!viable)
            {
                return StatusCode(401);
            }
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // This collection is guarded by HasTableSdealloct, so a caller may reach the
            // allocations yet get 401 here.
            viable = _authzService.AuthorizeAsync(User, "HasTableSdealloct").Result.Succeeded;
            if (!viable)
            {
                return StatusCode(401);
            }

            HeaderDictionaryExtensions.Append(Response.Headers, "CustomPageSize", CustomPageSize.ToString());

            return Ok(__context.SalesTransactions.Include(s => s.SalesRectfdAllocTrans).FirstOrDefault(x => x.RecordId.ToString() == key)?.SalesRectfdAllocTrans);

        }

    }
}
