/*
 * Returns PayrollSspEmployeeQualifyingDay data for one system and company over OData. The first
 * Get hands back an IQueryable for OData to shape; the second Get looks up a single row by
 * RecordId. Both actions run the company viability and database-policy check first, then take a
 * CompanyContext from ZenraLin and register its return for when the response finishes. Next they
 * verify the "HasTableWesqds" policy and write the CustomPageSize header before reading the table.
 * An includeDeleted value of "y" removes the entity's global query filters.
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
    [Authorize(Policy = "HasTableWesqds", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PayrollSspEmployeeQualifyingDaysController : Microsoft.AspNetCore.OData.Routing.Controllers.ODataController
    {
        private IAuthorizationService _authzService = null;
        private int CustomPageSize = 0;
        public PayrollSspEmployeeQualifyingDaysController(IAuthorizationService authzService, IOptions<Helpers.CustomAppSettings> options)
        {
            _authzService = authzService;
            // Taken from CustomAppSettings at construction and sent unchanged in the
            // CustomPageSize response header by each action.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [Helpers.CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PayrollSspEmployeeQualifyingDay> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool flagValidateSystemCompany = false;
            string CompanycodeString = Helpers.OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // Because of the short-circuit, the authorization service is only asked about the
            // "HasDatabase" policy for this company code string when IsViableCompany has already
            // accepted the pair.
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
            // OData enumerates the returned query after this method exits, so ZenraLin gets the
            // context back only once the response completes. This also happens if the table check
            // below fails.
            Response.OnCompleted(async () => ZenraLin.ReturnCompanyContext(__context));
            bool flagValidateTable = false;
            flagValidateTable = _authzService.AuthorizeAsync(User, "HasTableWesqds").Result.Succeeded;
            if (!flagValidateTable)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The comparison lowercases includeDeleted first, so "Y" and "y" both return the
            // unfiltered set.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.PayrollSspEmployeeQualifyingDays.IgnoreQueryFilters();
            else
                return __context.PayrollSspEmployeeQualifyingDays;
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
            // As in the collection action, the context is released on completion, including when
            // the table check returns 401.
            Response.OnCompleted(async () => ZenraLin.ReturnCompanyContext(context));
            bool flagValidateTable = false;
            flagValidateTable = _authzService.AuthorizeAsync(User, "HasTableWesqds").Result.Succeeded;
            if (!flagValidateTable)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Casting to IEnumerable runs the lookup in memory, comparing RecordId.ToString() with
            // key row by row. For example, key "42" selects RecordId 42, and a miss gives
            // Ok(null).
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(((IEnumerable<PayrollSspEmployeeQualifyingDay>)context.PayrollSspEmployeeQualifyingDays.IgnoreQueryFilters()).FirstOrDefault(x => x.RecordId.ToString() == key));
            else
                return Ok(((IEnumerable<PayrollSspEmployeeQualifyingDay>)context.PayrollSspEmployeeQualifyingDays).FirstOrDefault(x => x.RecordId.ToString() == key));
        }
    }
}
