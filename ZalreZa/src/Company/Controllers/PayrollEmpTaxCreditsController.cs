/*
 * Serves PayrollEmpTaxCredit rows from one company's database over OData, either as a queryable
 * set or as the single record whose RecordId matches a key. Both Get actions run the same steps in
 * the same order. They check the system/company pair and its database policy, get a CompanyContext
 * from ZenraLin and schedule its return for when the response completes. Then they check the table
 * policy, add the CustomPageSize header and query the context.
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
    [Authorize(Policy = "HasTableWetxc", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PayrollEmpTaxCreditsController : Microsoft.AspNetCore.OData.Routing.Controllers.ODataController
    {
        private IAuthorizationService _authzService = null;
        private int CustomPageSize = 0;
        public PayrollEmpTaxCreditsController(IAuthorizationService authzService, IOptions<Helpers.CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [Helpers.CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PayrollEmpTaxCredit> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool flagValidateSystemCompany = false;
            string CompanycodeString = Helpers.OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The && short-circuits, so the policy named "HasDatabase" plus the company code
            // string is only evaluated when IsViableCompany accepts the pair. If either check
            // fails, the request ends with 401 before any context is acquired.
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
            // The returned IQueryable is not executed until OData writes the response, so the
            // context must stay usable until then. Because this is registered before the table
            // check, the context is also handed back when that check returns 401.
            Response.OnCompleted(async () => ZenraLin.ReturnCompanyContext(__context));
            bool flagValidateTable = false;
            flagValidateTable = _authzService.AuthorizeAsync(User, "HasTableWetxc").Result.Succeeded;
            if (!flagValidateTable)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Any casing of "y" skips the entity's global query filters; the default empty string
            // and any other value keep them applied.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.PayrollEmpTaxCredits.IgnoreQueryFilters();
            else
                return __context.PayrollEmpTaxCredits;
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
            flagValidateTable = _authzService.AuthorizeAsync(User, "HasTableWetxc").Result.Succeeded;
            if (!flagValidateTable)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The IEnumerable cast makes FirstOrDefault run in memory over the streamed rows,
            // comparing each RecordId's string form with key. For example, key "15" matches
            // RecordId 15, and when no row matches, Ok receives null.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(((IEnumerable<PayrollEmpTaxCredit>)context.PayrollEmpTaxCredits.IgnoreQueryFilters()).FirstOrDefault(x => x.RecordId.ToString() == key));
            else
                return Ok(((IEnumerable<PayrollEmpTaxCredit>)context.PayrollEmpTaxCredits).FirstOrDefault(x => x.RecordId.ToString() == key));
        }
    }
}
