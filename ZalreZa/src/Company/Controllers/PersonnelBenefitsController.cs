/*
 * Serves read-only OData queries over a company's PersonnelBenefits set, either the whole
 * collection or the first row for an EmployeeReference. Both actions gate access in two stages: a
 * per-company database policy first, then the HasTableHbenft policy. A CompanyContext is borrowed
 * from ZenraLin between the two stages and returned through a response-completion callback.
 * Setting includeDeleted to "y" in any case turns off the entity's global query filters.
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
    /// This class-level policy is enforced before any action runs, in addition to the checks each
    /// action makes itself.
    /// </summary>
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableHbenft")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PersonnelBenefitsController : ODataController
    {
        private IAuthorizationService _authzService;
        private Int32 CustomPageSize = 0;

        public PersonnelBenefitsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            this.CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PersonnelBenefit> Get([FromRoute]String __systemid, [FromRoute]String __companyid, String includeDeleted = "")
        {
            Boolean permgood = false;
            String companycode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // This runs before any context is borrowed, so a caller without the company's database
            // policy never causes a context to be taken.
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
            // Returning the context only after the response completes keeps it available while the
            // deferred collection query is executed. It also covers the 401 exit below.
            Response.OnCompleted(async () =>
                {
                     ZenraLin.ReturnCompanyContext(__context);
                });
            permgood = _authzService.AuthorizeAsync(this.User, "HasTableHbenft").Result.Succeeded;
            if (!permgood)
            {
                Response.StatusCode = 401;
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // ToLowerInvariant lets "Y" and "y" both select the unfiltered set. Any other value,
            // including the default "", keeps the filters.
            if ((includeDeleted.ToLowerInvariant()) == "y")
            {
                return __context.PersonnelBenefits.IgnoreQueryFilters();
            }
            else
            {
                return __context.PersonnelBenefits;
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
            permgood = _authzService.AuthorizeAsync(this.User, "HasTableHbenft").Result.Succeeded;
            if (!permgood)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if ((includeDeleted.ToLowerInvariant()) == "y")
            {
                // The key is compared with EmployeeReference's string form, and FirstOrDefault
                // keeps only the first row found in memory. If several rows share a reference,
                // only one of them is returned, and the others can be reached only through the
                // collection query.
                return Ok(__context.PersonnelBenefits.IgnoreQueryFilters().AsEnumerable().Where(x => x.EmployeeReference.ToString() == key).FirstOrDefault());
            }
            else
            {
                return Ok(__context.PersonnelBenefits.AsEnumerable().Where(x => x.EmployeeReference.ToString() == key).FirstOrDefault());
            }
        }
    }
}
