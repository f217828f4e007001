/*
 * Serves PayrollNominalTransfer rows of one company through OData, either as a queryable set or as
 * a single row chosen by key. Both actions follow the same order. They check that the company is
 * viable and that the user holds its per-database policy, then take a pooled company context and
 * register its return for when the response completes. Next they check the table policy, add a
 * page size header, and read the set with or without the context's query filters. The constructor
 * reads the page size from app settings once for each controller instance.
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
    /// Requests must satisfy the "HasTableWnoml" policy under the basic or Negotiate scheme before
    /// either action runs, and both actions check that same policy again for the current user.
    /// </summary>
    [Authorize(Policy = "HasTableWnoml", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PayrollNominalTransfersController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Set in the constructor from configuration; the actions only echo it to clients in a
        /// CustomPageSize response header.
        /// </summary>
        private Int32 CustomPageSize = 0;
        public PayrollNominalTransfersController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PayrollNominalTransfer> Get(String __systemid, String __companyid,
            String includeDeleted = "")
        {
            var ___lbReturn = false;
            String ___strDatabase = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The && short-circuits, so the database policy is evaluated only for a viable
            // company; the policy name is the prefix plus the company code string, so a code of
            // "ABC" gives "HasDatabaseABC".
            ___lbReturn = OperaServiceHelper.IsViableCompany(__systemid, __companyid) == true && _authzService.AuthorizeAsync(this.User, "HasDatabase" + ___strDatabase).Result.Succeeded;
            if (___lbReturn == false)
            {
                this.Response.StatusCode = 401;
                // An IQueryable signature cannot carry a status result, so the action sets the
                // status directly and returns null.
                return null;
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                this.Response.StatusCode = 404;
                return null;
            }

            // Registered only once a non-null context exists, so every later exit, the
            // table-policy refusal included, still hands the context back after the response is
            // written.
            this.Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            ___lbReturn = _authzService.AuthorizeAsync(this.User, "HasTableWnoml").Result.Succeeded;
            if (___lbReturn == false)
            {
                this.Response.StatusCode = 401;
                return null;
            }

            this.Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // The comparison ignores case, so "Y" and "y" both select the unfiltered set; any
            // other value, including the empty default, keeps the filters.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // IgnoreQueryFilters drops the context's global query filters; the set is returned
                // unexecuted, so the query runs while the response is built and the context is
                // still held.
                return __context.PayrollNominalTransfers.IgnoreQueryFilters();
            }

            return __context.PayrollNominalTransfers;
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

            // As in the listing action, a completion callback registered after the null check hands
            // the context taken here back to the pool on every path.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return this.StatusCode(404);
            }

            this.Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            ___lbReturn = _authzService.AuthorizeAsync(this.User, "HasTableWnoml").Result.Succeeded;
            if (___lbReturn == false)
            {
                return this.StatusCode(401);
            }

            this.Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // FirstOrDefault runs the query at once and compares the key with RecordId's
                // string form, so key "42" matches a RecordId of 42; Ok carries null when no row
                // matches.
                return this.Ok(__context.PayrollNominalTransfers.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == keyparse));
            }

            return this.Ok(__context.PayrollNominalTransfers.FirstOrDefault(x => x.RecordId.ToString() == keyparse));
        }
    }
}
