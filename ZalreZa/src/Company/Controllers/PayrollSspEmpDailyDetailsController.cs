/*
 * Provides read access to PayrollSspEmpDailyDetail records of a chosen company through OData, as a
 * full query or as one record found by RecordId. Each action rejects the request with 401 when the
 * company or its database policy fails, and with 404 when ZenraLin yields no CompanyContext.
 * Otherwise it books the context's return for response completion, enforces the "HasTableWesspt"
 * policy, sets the CustomPageSize header and builds its result. Whether global query filters apply
 * depends on includeDeleted.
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
    /// <summary>
    /// The framework applies this policy with the basic and Negotiate schemes before an action
    /// runs; each action then evaluates the same policy itself after the company context has been
    /// acquired.
    /// </summary>
    [Authorize(Policy = "HasTableWesspt", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PayrollSspEmpDailyDetailsController : Microsoft.AspNetCore.OData.Routing.Controllers.ODataController
    {
        private IAuthorizationService _authzService = null;
        private int CustomPageSize = 0;
        public PayrollSspEmpDailyDetailsController(IAuthorizationService authzService, IOptions<Helpers.CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [Helpers.CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PayrollSspEmpDailyDetail> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool flagValidateSystemCompany = false;
            string CompanycodeString = Helpers.OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // Evaluation stops at IsViableCompany when it returns false, so the per-database
            // policy, whose name is "HasDatabase" followed by the company code string, is checked
            // only for viable pairs.
            flagValidateSystemCompany = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanycodeString).Result.Succeeded;
            if (!flagValidateSystemCompany)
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
            // Registering the return here, before the table check, means the context goes back to
            // ZenraLin both on the later 401 and after a successful response has been serialized.
            Response.OnCompleted(async () => ZenraLin.ReturnCompanyContext(__context));
            bool flagValidateTable = false;
            flagValidateTable = _authzService.AuthorizeAsync(User, "HasTableWesspt").Result.Succeeded;
            if (!flagValidateTable)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Any casing of "y" drops the entity's global query filters from the returned query;
            // every other value, including the empty default, keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.PayrollSspEmpDailyDetails.IgnoreQueryFilters();
            else
                return __context.PayrollSspEmpDailyDetails;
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
            flagValidateTable = _authzService.AuthorizeAsync(User, "HasTableWesspt").Result.Succeeded;
            if (!flagValidateTable)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The IEnumerable cast turns FirstOrDefault into an in-memory scan in which each
            // RecordId is converted to text and compared with key. Key "7" matches RecordId 7, and
            // if nothing matches, Ok is called with null.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(((IEnumerable<PayrollSspEmpDailyDetail>)context.PayrollSspEmpDailyDetails.IgnoreQueryFilters()).FirstOrDefault(x => x.RecordId.ToString() == key));
            else
                return Ok(((IEnumerable<PayrollSspEmpDailyDetail>)context.PayrollSspEmpDailyDetails).FirstOrDefault(x => x.RecordId.ToString() == key));
        }
    }
}
