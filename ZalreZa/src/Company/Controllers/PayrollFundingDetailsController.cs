/*
 * Exposes PayrollFundingDetail rows for one system/company pair through two OData Get actions: one
 * returns a filterable query over the whole set, the other returns one record located by RecordId.
 * Each action validates the company and its database policy, then acquires a CompanyContext from
 * ZenraLin. It arranges for ZenraLin to take the context back after the response completes, then
 * checks the "HasTableWfund" policy before touching the data. The includeDeleted argument decides
 * whether the entity's global query filters apply.
 */
#pragma warning restore 1591

using ZalreZa.Helpers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Results;
using Microsoft.Extensions.Options;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Primitives;
using Microsoft.OData.UriParser;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreZa.OData.Company.Models;
using ZalreZa.OData.Company.Context;
using Microsoft.AspNetCore.OData.Formatter;

namespace ZalreZa.OData.Company.Controllers
{
    [Authorize(Policy = "HasTableWfund", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PayrollFundingDetailsController : Microsoft.AspNetCore.OData.Routing.Controllers.ODataController
    {
        private IAuthorizationService _authzService = null;
        private int CustomPageSize = 0;
        public PayrollFundingDetailsController(IAuthorizationService authzService, IOptions<Helpers.CustomAppSettings> options)
        {
            _authzService = authzService;
            // Converted once when the controller is built and only echoed back in the
            // CustomPageSize response header; no result is limited by it here.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [Helpers.CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PayrollFundingDetail> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool flagValidateSystemCompany = false;
            string CompanycodeString = Helpers.OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // A pair that IsViableCompany rejects never reaches the authorization service, because
            // && stops at the first false operand; both failures give 401.
            flagValidateSystemCompany = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanycodeString).Result.Succeeded;
            if (!flagValidateSystemCompany)
            {
                Response.StatusCode = 401;
                return null;
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                // A null context means ZenraLin supplied nothing for this pair, so the action
                // answers 404 without registering a return callback.
                Response.StatusCode = 404;
                return null;
            }
            // Deferring ZenraLin.ReturnCompanyContext to response completion keeps the context
            // alive while the lazy query below is enumerated during serialization.
            Response.OnCompleted(async () => ZenraLin.ReturnCompanyContext(__context));
            bool flagValidateTable = false;
            flagValidateTable = _authzService.AuthorizeAsync(User, "HasTableWfund").Result.Succeeded;
            if (!flagValidateTable)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Only "y" in either case bypasses the global query filters; an omitted argument
            // arrives as the empty default and stays filtered.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.PayrollFundingDetails.IgnoreQueryFilters();
            else
                return __context.PayrollFundingDetails;
        }
        
        [Helpers.CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool flagValidateSystemCompany = false;
            string CompanycodeString = Helpers.OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            flagValidateSystemCompany = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanycodeString).Result.Succeeded;
            if (!flagValidateSystemCompany)
            {
                return StatusCode(401);
            }
            CompanyContext context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (context == null)
            {
                return StatusCode(404);
            }
            Response.OnCompleted(async () => ZenraLin.ReturnCompanyContext(context));
            bool flagValidateTable = false;
            flagValidateTable = _authzService.AuthorizeAsync(User, "HasTableWfund").Result.Succeeded;
            if (!flagValidateTable)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The cast to IEnumerable moves the match out of the database query, so each RecordId
            // is turned into text and compared with key in memory. The first equal row is
            // returned, or null inside Ok when none is equal.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(((IEnumerable<PayrollFundingDetail>)context.PayrollFundingDetails.IgnoreQueryFilters()).FirstOrDefault(x => x.RecordId.ToString() == key));
            else
                return Ok(((IEnumerable<PayrollFundingDetail>)context.PayrollFundingDetails).FirstOrDefault(x => x.RecordId.ToString() == key));
        }
    }
}
