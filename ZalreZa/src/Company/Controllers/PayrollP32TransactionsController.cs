/*
 * Provides PayrollP32Transaction rows of one company over OData, as a full set or as one row found
 * by key. Access is checked in layers. The company has to be viable, the user needs the
 * per-database policy and then the "HasTableWp32tr" table policy, and a missing context yields
 * 404. The pooled context is released through a response-completion callback that both actions
 * register before the table check. Each response carries the configured page size in a header, and
 * a "y" flag reads past the context's query filters.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Results;
using Microsoft.AspNetCore.OData.Routing;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System;
using System.Linq;
using System.Security.Claims;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Before any action runs, the user must pass this policy via basic or Negotiate
    /// authentication; both actions repeat the same policy check.
    /// </summary>
    [Authorize(Policy = "HasTableWp32tr", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PayrollP32TransactionsController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Filled once from CustomAppSettings in the constructor and written back out as the
        /// CustomPageSize header value on each successful path.
        /// </summary>
        private Int32 CustomPageSize = 0;
        public PayrollP32TransactionsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PayrollP32Transaction> Get(String __systemid, String __companyid,
            String includeDeleted = "")
        {
            var ___lbReturn = false;
            String ___strDatabase = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // Short-circuit evaluation means a non-viable company never reaches the database
            // policy; the policy name joins "HasDatabase" with the company code string.
            ___lbReturn = OperaServiceHelper.IsViableCompany(__systemid, __companyid) == true && _authzService.AuthorizeAsync(this.User, "HasDatabase" + ___strDatabase).Result.Succeeded;
            if (___lbReturn == false)
            {
                this.Response.StatusCode = 401;
                // With a queryable return type, the status code is set on the response and null
                // stands in for the set.
                return null;
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                this.Response.StatusCode = 404;
                return null;
            }

            // Registering the release right after the null check covers every remaining exit, so
            // the pooled context goes back once the response has completed.
            this.Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Placed after registration so that even when this table policy fails, the context
            // taken above is still returned to the pool.
            ___lbReturn = _authzService.AuthorizeAsync(this.User, "HasTableWp32tr").Result.Succeeded;
            if (___lbReturn == false)
            {
                this.Response.StatusCode = 401;
                return null;
            }

            this.Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Case is ignored, so either "y" or "Y" turns off the filters, while the empty default
            // or any other text keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // IgnoreQueryFilters bypasses the context's global query filters, and the
                // unexecuted query is evaluated later while the response is written.
                return __context.PayrollP32Transactions.IgnoreQueryFilters();
            }

            return __context.PayrollP32Transactions;
        }
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(String __systemid, String __companyid,
            String key,
            String includeDeleted = "")
        {
            String keyparse = key;

            var ___lbReturn = false;
            String ___strDatabase = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            ___lbReturn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) == true && _authzService.AuthorizeAsync(this.User, "HasDatabase" + ___strDatabase).Result.Succeeded;
            if (___lbReturn == false)
            {
                return this.StatusCode(401);
            }

            // A null context means no context was available for this system and company, and the
            // action answers 404 without registering a release.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return this.StatusCode(404);
            }

            this.Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            ___lbReturn = _authzService.AuthorizeAsync(this.User, "HasTableWp32tr").Result.Succeeded;
            if (___lbReturn == false)
            {
                return this.StatusCode(401);
            }

            this.Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // The key is compared with RecordId as a string, so "15" selects RecordId 15; the
                // lookup executes here, and Ok wraps null when there is no match.
                return this.Ok(__context.PayrollP32Transactions.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == keyparse));
            }

            return this.Ok(__context.PayrollP32Transactions.FirstOrDefault(x => x.RecordId.ToString() == keyparse));
        }
    }
}
