/*
 * Serves read-only OData queries over a company's PersonnelDisciplines, looked up by
 * DisciplineCode, and over the PersonnelDisciplineRecords of one discipline. Each action checks
 * the company and its database policy, then borrows a CompanyContext from ZenraLin. The context is
 * returned when the response completes. Each action then checks its own table policy before adding
 * the CustomPageSize header and returning data.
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
    /// This applies to all three actions, so the related-records action also needs HasTableHdiscp
    /// on top of the HasTableHdttrn policy it checks.
    /// </summary>
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableHdiscp")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PersonnelDisciplinesController : ODataController
    {
        private IAuthorizationService _authzService;
        private Int32 CustomPageSize = 0;

        public PersonnelDisciplinesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            this.CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PersonnelDiscipline> Get([FromRoute]String __systemid, [FromRoute]String __companyid, String includeDeleted = "")
        {
            Boolean permgood = false;
            String companycode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The HasDatabase policy is asked only when IsViableCompany is true. Its name is built
            // from the same system and company values that later pick the context.
            permgood = (OperaServiceHelper.IsViableCompany(__systemid, __companyid)) && (_authzService.AuthorizeAsync(this.User, "HasDatabase" + companycode).Result.Succeeded);
            if (!permgood)
            {
                Response.StatusCode = 401;
                return null;
            }
            // A null context ends the request with 404 before any return callback is registered.
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            // The callback is registered before the table check so that the borrowed context is
            // returned on every later exit. Waiting for completion keeps the context alive while
            // the returned IQueryable is executed.
            Response.OnCompleted(async () =>
                {
                     ZenraLin.ReturnCompanyContext(__context);
                });
            permgood = _authzService.AuthorizeAsync(this.User, "HasTableHdiscp").Result.Succeeded;
            if (!permgood)
            {
                Response.StatusCode = 401;
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Lowercasing means "Y" and "y" both bypass the global query filters. An empty or any
            // other value leaves them in force.
            if ((includeDeleted.ToLowerInvariant()) == "y")
            {
                return __context.PersonnelDisciplines.IgnoreQueryFilters();
            }
            else
            {
                return __context.PersonnelDisciplines;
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
            permgood = _authzService.AuthorizeAsync(this.User, "HasTableHdiscp").Result.Succeeded;
            if (!permgood)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if ((includeDeleted.ToLowerInvariant()) == "y")
            {
                // DisciplineCode is converted to text and compared in memory, row by row, until
                // the first match. For example, key "A1" matches only a code whose ToString() is
                // exactly "A1".
                return Ok(__context.PersonnelDisciplines.IgnoreQueryFilters().AsEnumerable().Where(x => x.DisciplineCode.ToString() == key).FirstOrDefault());
            }
            else
            {
                return Ok(__context.PersonnelDisciplines.AsEnumerable().Where(x => x.DisciplineCode.ToString() == key).FirstOrDefault());
            }
        }

        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPersonnelDisciplineRecords([FromRoute]String __systemid, [FromRoute]String __companyid, [FromRoute]string key, String includeDeleted = "")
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
            // This action checks HasTableHdttrn for the related records' table, not the
            // HasTableHdiscp policy the other actions use.
            permgood = _authzService.AuthorizeAsync(this.User, "HasTableHdttrn").Result.Succeeded;
            if (!permgood)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Include loads PersonnelDisciplineRecords with the discipline, so the navigation is
            // filled on the in-memory match. An unknown key gives null through ?.
            return Ok(__context.PersonnelDisciplines.Include("PersonnelDisciplineRecords").AsEnumerable().Where(x => x.DisciplineCode.ToString() == key).FirstOrDefault()?.PersonnelDisciplineRecords);
        }
    }
}
