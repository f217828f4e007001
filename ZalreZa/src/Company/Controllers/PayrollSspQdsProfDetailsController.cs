/*
 * Exposes SSP qualifying-day profile detail rows over OData for one company, either as a queryable
 * set or as a single row matched by RecordId. Both actions check company viability and the
 * company's database policy, obtain the company context, and register its return for response
 * completion. They then check the HasTableWsqddt table policy, add the CustomPageSize header, and
 * query. Global query filters are lifted only when includeDeleted is "y" in any case.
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
    [Authorize(Policy = "HasTableWsqddt", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PayrollSspQdsProfDetailsController : ODataController
    {
        IAuthorizationService _authzService;
        int CustomPageSize = 0;

        public PayrollSspQdsProfDetailsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options) 
        {
            _authzService = authzService;
            // Converted once per controller instance and sent back unchanged in the CustomPageSize
            // header, which is added only after every check passes.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// Failures set Response.StatusCode and return null, because the IQueryable return type
        /// cannot carry a status result. The query itself runs later, when the OData attribute
        /// applies client options and the response is written.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<Models.PayrollSspQdsProfDetail> Get(string __systemid, string __companyid, string includeDeleted="")
        {
            var includeDeletedRecs = includeDeleted;

            bool ok = false;
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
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
            // Registered before the table check so the context is also returned when that check
            // fails with 401. The return is deferred to completion because the returned query
            // still needs the context while the response is written.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(context);
            });

            // Repeats the class-level table policy through the injected service, after the company
            // checks have passed.
            ok = _authzService.AuthorizeAsync(User, "HasTableWsqddt").Result.Succeeded;
            if (!ok)
            {
                Response.StatusCode = 401;  // Unauthorised
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // The empty default and any value other than "y" or "Y" keep the global query filters.
            if (includeDeletedRecs.ToLowerInvariant() == "y")
            {
                var result = context.PayrollSspQdsProfDetails.IgnoreQueryFilters();
                return result;
            }
            else
            {
                var result = context.PayrollSspQdsProfDetails;
                return result;
            }
        }

        /// <summary>
        /// Single detail lookup by RecordId; the context is returned to the pool when the response completes.
        /// </summary>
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

            ok = _authzService.AuthorizeAsync(User, "HasTableWsqddt").Result.Succeeded;
            if (!ok)
            {
                return StatusCode(401);  // Unauthorised
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeletedRecs.ToLowerInvariant() == "y")
            {
                // Rows are pulled into memory and matched as text on RecordId.ToString(), so key
                // "12" matches a RecordId that formats as "12" but not "012"; no match gives
                // Ok(null).
                var result = context.PayrollSspQdsProfDetails.IgnoreQueryFilters().AsEnumerable().Where(x => x.RecordId.ToString() == key).FirstOrDefault();
                return Ok(result);
            }
            else
            {
                var result = context.PayrollSspQdsProfDetails.AsEnumerable().Where(x => x.RecordId.ToString() == key).FirstOrDefault();
                return Ok(result);
            }
        }

    }
}
