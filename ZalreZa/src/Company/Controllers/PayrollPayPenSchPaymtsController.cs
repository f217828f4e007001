/*
 * Serves company-scoped OData reads of pension-scheme payment rows, either as a queryable
 * collection or as one row found by a two-part key. Both actions run the same gate in order: the
 * helper's viability check with a per-company database policy, then obtaining a company context,
 * then the table policy. They stop with 401 or 404 at the first failure. The context is handed
 * back through a response-completion callback, so a returned query can still run while the
 * response is written. The configured page size is echoed in a header, and includeDeleted of y in
 * any case lifts global query filters.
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
    /// Either listed scheme may authenticate the caller, and this policy applies to every action;
    /// each action also evaluates it itself after the company checks.
    /// </summary>
    [Authorize(Policy = "HasTableWpnpy", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PayrollPayPenSchPaymtsController : ODataController
    {
        private IAuthorizationService _authzService ;

        int CustomPageSize = 0;
        public PayrollPayPenSchPaymtsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            this._authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }


        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PayrollPayPenSchPaymt> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool succeeded = false;
            string securityCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // && short-circuits, so the policy named HasDatabase plus the company code string is
            // evaluated only for a company the helper accepts as viable.
            succeeded = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase"+securityCode).Result.Succeeded;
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
            // back once the response completes.
            Response.OnCompleted(async () => ZenraLin.ReturnCompanyContext(__context));

            succeeded = _authzService.AuthorizeAsync(User, "HasTableWpnpy").Result.Succeeded;
            if (!succeeded)
            {
                Response.StatusCode = 401;
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Lower-cased first, so Y or y includes rows hidden by global query filters, while the
            // empty default keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.PayrollPayPenSchPaymts.IgnoreQueryFilters();
            }
            return __context.PayrollPayPenSchPaymts;
        }


        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid,string keyPensionSchemeCode=" ",string keyPaymentProfCode=" ", string includeDeleted = "")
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
            succeeded = _authzService.AuthorizeAsync(User, "HasTableWpnpy").Result.Succeeded;
            if (!succeeded)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // FirstOrDefault yields null when nothing matches, so an unknown key gives Ok
                // wrapping null rather than a 404.
                return Ok(__context.PayrollPayPenSchPaymts.IgnoreQueryFilters().FirstOrDefault(x=> x.PensionSchemeCode.ToString() == keyPensionSchemeCode && x.PaymentProfCode.ToString() == keyPaymentProfCode));
            }
            return Ok(__context.PayrollPayPenSchPaymts.FirstOrDefault(x=> x.PensionSchemeCode.ToString() == keyPensionSchemeCode && x.PaymentProfCode.ToString() == keyPaymentProfCode));
        }
    }
}
