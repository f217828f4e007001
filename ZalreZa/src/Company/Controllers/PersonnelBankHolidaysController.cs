/*
 * Serves read-only OData queries over a company's PersonnelBankHolidays set, as a whole collection
 * or one record chosen by RecordId. Each action checks that the company is viable and the caller
 * has its database policy before borrowing a CompanyContext from ZenraLin. The context is handed
 * back only after the response completes. The HasTableHbhols check runs next, and only then is
 * data returned with a CustomPageSize header.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using ZalreZa.OData.Company.Context;
using Microsoft.AspNetCore.Http;
using System;
using System.Linq;
using System.Net;
using Microsoft.Extensions.Options;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Every caller must already satisfy HasTableHbhols under basic or Negotiate authentication.
    /// The actions still repeat that policy check after borrowing the context.
    /// </summary>
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableHbhols")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PersonnelBankHolidaysController : ODataController
    {
        private IAuthorizationService _authzService;
        private Int32 CustomPageSize = 0;

        public PersonnelBankHolidaysController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // Converted once per controller instance and later only echoed back as a header value.
            this.CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PersonnelBankHoliday> Get([FromRoute]String __systemid, [FromRoute]String __companyid, String includeDeleted = "")
        {
            Boolean permgood = false;
            String companycode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // IsViableCompany is evaluated first, and the per-company HasDatabase policy is
            // checked only when it succeeds. The policy name joins "HasDatabase" with the code
            // built from system and company.
            permgood = (OperaServiceHelper.IsViableCompany(__systemid, __companyid)) && (_authzService.AuthorizeAsync(this.User, "HasDatabase" + companycode).Result.Succeeded);
            if (!permgood)
            {
                Response.StatusCode = 401;
                return null;
            }
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            // Placed before the table check, so the context is returned even when that check fails
            // with 401. The callback runs after the response completes, because the collection's
            // IQueryable is executed while the response is written.
            Response.OnCompleted(async () =>
                {
                     ZenraLin.ReturnCompanyContext(__context);
                });
            permgood = _authzService.AuthorizeAsync(this.User, "HasTableHbhols").Result.Succeeded;
            if (!permgood)
            {
                Response.StatusCode = 401;
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if ((includeDeleted.ToLowerInvariant()) == "y")
            {
                // IgnoreQueryFilters is chosen only when includeDeleted lowercases to "y". It
                // drops the global filters configured for the entity, so rows those filters hide
                // are also returned.
                return __context.PersonnelBankHolidays.IgnoreQueryFilters();
            }
            else
            {
                return __context.PersonnelBankHolidays;
            }
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get([FromRoute]String __systemid, [FromRoute]String __companyid, [FromRoute]string key, String includeDeleted = "")
        {
            Boolean permgood = false;
            String companycode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            permgood = (OperaServiceHelper.IsViableCompany(__systemid, __companyid)) && (_authzService.AuthorizeAsync(this.User, "HasDatabase" + companycode).Result.Succeeded);
            if (!permgood)
            {
                return StatusCode(401);
            }
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }
            Response.OnCompleted(async () =>
                {
                     ZenraLin.ReturnCompanyContext(__context);
                });
            permgood = _authzService.AuthorizeAsync(this.User, "HasTableHbhols").Result.Succeeded;
            if (!permgood)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if ((includeDeleted.ToLowerInvariant()) == "y")
            {
                // The match runs in memory against RecordId.ToString(), so the key must equal that
                // exact text. A missing record gives Ok(null) instead of a 404.
                return Ok(__context.PersonnelBankHolidays.IgnoreQueryFilters().AsEnumerable().Where(x => x.RecordId.ToString() == key).FirstOrDefault());
            }
            else
            {
                return Ok(__context.PersonnelBankHolidays.AsEnumerable().Where(x => x.RecordId.ToString() == key).FirstOrDefault());
            }
        }
    }
}
