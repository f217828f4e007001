/*
 * Exposes PayrollP32Payment rows of one company as an OData source, offering the whole set or one
 * row looked up by key. Each action gates the request in stages: company viability plus the
 * per-database policy, then a pooled context, then the "HasTableWp32py" table policy. Between the
 * context and the table check, each action registers a completion callback that gives the context
 * back to the pool. The configured page size is copied into a response header before the entities
 * are read. A "y" flag in either case reads the set without the context's query filters.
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
    /// The same policy named here is checked again inside both actions, and the authentication
    /// schemes listed are basic and Negotiate.
    /// </summary>
    [Authorize(Policy = "HasTableWp32py", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PayrollP32PaymentsController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Holds the configured value converted to an Int32 at construction; its only use here is
        /// the CustomPageSize header.
        /// </summary>
        private Int32 CustomPageSize = 0;
        public PayrollP32PaymentsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PayrollP32Payment> Get(String __systemid, String __companyid,
            String includeDeleted = "")
        {
            var ___lbReturn = false;
            String ___strDatabase = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The company must be viable before the database policy is even asked, because &&
            // stops at the first false; either failure ends in 401.
            ___lbReturn = OperaServiceHelper.IsViableCompany(__systemid, __companyid) == true && _authzService.AuthorizeAsync(this.User, "HasDatabase" + ___strDatabase).Result.Succeeded;
            if (___lbReturn == false)
            {
                this.Response.StatusCode = 401;
                // The listing signature returns entities rather than a result object, so a refusal
                // is signalled by the response status and a null set.
                return null;
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                this.Response.StatusCode = 404;
                return null;
            }

            this.Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // This check comes after the callback is registered, so a 401 here still releases the
            // pooled context once the response finishes.
            ___lbReturn = _authzService.AuthorizeAsync(this.User, "HasTableWp32py").Result.Succeeded;
            if (___lbReturn == false)
            {
                this.Response.StatusCode = 401;
                return null;
            }

            this.Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // ToLowerInvariant makes the flag case-insensitive: "y" or "Y" bypasses the filters,
            // and anything else, the empty default included, leaves them applied.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // Returning the IQueryable without enumerating it defers the database query until
                // the response is produced, which happens before the completion callback hands the
                // context back.
                return __context.PayrollP32Payments.IgnoreQueryFilters();
            }

            return __context.PayrollP32Payments;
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

            // The pooled context is returned to the pool once the response completes.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return this.StatusCode(404);
            }

            this.Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            ___lbReturn = _authzService.AuthorizeAsync(this.User, "HasTableWp32py").Result.Succeeded;
            if (___lbReturn == false)
            {
                return this.StatusCode(401);
            }

            this.Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // The match is on RecordId converted to a string, so a key of "7" finds the row
                // whose RecordId is 7; FirstOrDefault executes immediately and yields null when
                // nothing matches.
                return this.Ok(__context.PayrollP32Payments.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == keyparse));
            }

            return this.Ok(__context.PayrollP32Payments.FirstOrDefault(x => x.RecordId.ToString() == keyparse));
        }
    }
}
