/*
 * Serves SSP qualifying-day profile headers over OData for one company, keyed by
 * SspQualifyingDayPatternCode, along with the employee qualifying-day and profile-detail
 * collections linked to a header. Each action checks company viability and the company's database
 * policy, obtains the company context, registers its return for when the response completes,
 * checks a table policy, adds the CustomPageSize header and then queries. The two navigation
 * actions also require the related table's policy on top of the class-level header policy. Only
 * the two Get actions can lift global query filters.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using System;
using System.Linq;
using Microsoft.Extensions.Options;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using ZalreZa.OData.Company.Context;

namespace ZalreZa.OData.Company.Controllers
{
    [Authorize(Policy = "HasTableWsqdhr", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PayrollSspQdsProfHeadersController : ODataController
    {
        IAuthorizationService _authzService;
        /// <summary>
        /// Taken from configuration in the constructor and only echoed to clients in the
        /// CustomPageSize header; it does not change the PageSize of 10000 on the query attributes.
        /// </summary>
        int CustomPageSize = 0;

        public PayrollSspQdsProfHeadersController(IAuthorizationService authzService, IOptions<CustomAppSettings> options) 
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// Hands back an unexecuted query for the OData attribute to shape. On failure it sets the
        /// status code on Response and returns null, since an IQueryable cannot carry a status
        /// result.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<Models.PayrollSspQdsProfHeader> Get(string __systemid, string __companyid, string includeDeleted="")
        {
            var includeDeletedRecs = includeDeleted;

            bool ok = false;
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // IsViableCompany runs first and && skips the per-company policy check when it fails;
            // the policy name is HasDatabase plus the company code.
            ok = OperaServiceHelper.IsViableCompany(__systemid, __companyid)
                            && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;
            if (!ok)
            {
                Response.StatusCode = 401;  // Unauthorised
                return null;
            }


            var context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (context == null)
            {
                Response.StatusCode = 404;   // 404 - Not Found
                return null;
            }
            // Deferred to completion because the returned query still uses the context while the
            // response is written. Registering before the table check also returns the context
            // when that check ends in 401.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(context);
            });

            ok = _authzService.AuthorizeAsync(User, "HasTableWsqdhr").Result.Succeeded;
            if (!ok)
            {
                Response.StatusCode = 401;  // Unauthorised
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Only "y" or "Y" lifts the global query filters; the empty default keeps them.
            if (includeDeletedRecs.ToLowerInvariant() == "y")
            {
                var result = context.PayrollSspQdsProfHeaders.IgnoreQueryFilters();
                return result;
            }
            else
            {
                var result = context.PayrollSspQdsProfHeaders;
                return result;
            }
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted="")
        {
            var includeDeletedRecs = includeDeleted;

            bool ok = false;
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            ok = OperaServiceHelper.IsViableCompany(__systemid, __companyid)
                            && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;
            if (!ok)
            {
                return StatusCode(401);  // Unauthorised
            }

            var context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (context == null)
            {
                return StatusCode(404);   // 404 - Not Found
            }
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(context);
            });

            ok = _authzService.AuthorizeAsync(User, "HasTableWsqdhr").Result.Succeeded;
            if (!ok)
            {
                return StatusCode(401);  // Unauthorised
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeletedRecs.ToLowerInvariant() == "y")
            {
                // Matching is done in memory on the code's ToString() text, so the key must equal
                // that text exactly, including case for a text code; FirstOrDefault yields null
                // when nothing matches, which is passed to Ok.
                var result = context.PayrollSspQdsProfHeaders.IgnoreQueryFilters().AsEnumerable().Where(x => x.SspQualifyingDayPatternCode.ToString() == key).FirstOrDefault();
                return Ok(result);
            }
            else
            {
                var result = context.PayrollSspQdsProfHeaders.AsEnumerable().Where(x => x.SspQualifyingDayPatternCode.ToString() == key).FirstOrDefault();
                return Ok(result);
            }
        }

        [ApiExplorerSettings(IgnoreApi=true)]
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult GetPayrollSspEmployeeQualifyingDays(string __systemid, string __companyid, string key, string includeDeleted="")
        {
            bool ok = false;
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            ok = OperaServiceHelper.IsViableCompany(__systemid, __companyid)
                            && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;
            if (!ok)
            {
                return StatusCode(401);  // Unauthorised
            }
            var context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (context == null)
            {
                return StatusCode(404);   // 404 - Not Found
            }
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(context);
            });
            // Employee qualifying days are guarded by their own table's policy, HasTableWesqds, so
            // a caller needs it as well as the class-level header policy.
            ok = _authzService.AuthorizeAsync(User, "HasTableWesqds").Result.Succeeded;
            if (!ok)
            {
                return StatusCode(401);  // Unauthorised
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Include loads each header's employee qualifying days before the in-memory key match;
            // ?. gives null instead of throwing when no header matches.
            var result = context.PayrollSspQdsProfHeaders.Include("PayrollSspEmployeeQualifyingDays").AsEnumerable().Where(x => x.SspQualifyingDayPatternCode.ToString() == key);
            return Ok(result.FirstOrDefault()?.PayrollSspEmployeeQualifyingDays);
        }

        [ApiExplorerSettings(IgnoreApi=true)]
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult GetPayrollSspQdsProfDetails(string __systemid, string __companyid, string key, string includeDeleted="")
        {
            bool ok = false;
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            ok = OperaServiceHelper.IsViableCompany(__systemid, __companyid)
                            && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;
            if (!ok)
            {
                return StatusCode(401);  // Unauthorised
            }
            var context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (context == null)
            {
                return StatusCode(404);   // 404 - Not Found
            }
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(context);
            });
            // Uses the detail table's policy, the same one the detail controller requires, on top
            // of the class-level header policy.
            ok = _authzService.AuthorizeAsync(User, "HasTableWsqddt").Result.Succeeded;
            if (!ok)
            {
                return StatusCode(401);  // Unauthorised
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Includes the detail rows, matches the header by the text of its pattern code, and
            // returns that header's detail collection, or null when no header matches.
            var result = context.PayrollSspQdsProfHeaders.Include("PayrollSspQdsProfDetails").AsEnumerable().Where(x => x.SspQualifyingDayPatternCode.ToString() == key);
            return Ok(result.FirstOrDefault()?.PayrollSspQdsProfDetails);
        }

    }
}
