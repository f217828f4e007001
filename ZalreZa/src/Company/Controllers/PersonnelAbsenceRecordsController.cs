/*
 * Serves read-only OData queries over a company's PersonnelAbsenceRecords set, and over the
 * PayrollSspEmpDailyDetails of one record. Every action runs the same steps in order. It confirms
 * the company is viable and that the caller holds that company's database policy. It then borrows
 * a CompanyContext from ZenraLin and schedules its return for when the response completes. Finally
 * it checks a table-level policy, adds the CustomPageSize header and returns data.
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
    /// This attribute applies to every action in the class. The related-details action checks its
    /// own table policy, so a caller of that action needs both that policy and HasTableHabtrn.
    /// </summary>
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableHabtrn")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PersonnelAbsenceRecordsController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Set once in the constructor and used only as the value of the CustomPageSize response
        /// header.
        /// </summary>
        private Int32 CustomPageSize = 0;

        public PersonnelAbsenceRecordsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            this.CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PersonnelAbsenceRecord> Get([FromRoute]String __systemid, [FromRoute]String __companyid, String includeDeleted = "")
        {
            Boolean permgood = false;
            String companycode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The && short-circuits, so the HasDatabase policy is evaluated only for a viable
            // company. That policy's name is the prefix followed by the built company code.
            // .Result blocks the request thread until authorization finishes.
            permgood = (OperaServiceHelper.IsViableCompany(__systemid, __companyid)) && (_authzService.AuthorizeAsync(this.User, "HasDatabase" + companycode).Result.Succeeded);
            if (!permgood)
            {
                Response.StatusCode = 401;
                return null;
            }
            // A null context ends the request with 404, and no return callback is registered
            // because there is nothing to give back.
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            // Registered straight after the context is acquired, so every later exit gives it
            // back, including the 401 below. It must wait for the response to finish because the
            // returned IQueryable is not executed until the response is written.
            Response.OnCompleted(async () =>
                {
                     ZenraLin.ReturnCompanyContext(__context);
                });
            // A failure here still returns the context through the callback above.
            permgood = _authzService.AuthorizeAsync(this.User, "HasTableHabtrn").Result.Succeeded;
            if (!permgood)
            {
                Response.StatusCode = 401;
                return null;
            }
            // Only the successful paths reach this line, so the 401 and 404 exits send no
            // CustomPageSize header.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Case-insensitive match on exactly "y": "Y" or "y" turns off the entity's global
            // query filters. The default empty string, "yes" or "n" all keep the filters.
            if ((includeDeleted.ToLowerInvariant()) == "y")
            {
                return __context.PersonnelAbsenceRecords.IgnoreQueryFilters();
            }
            else
            {
                return __context.PersonnelAbsenceRecords;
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
            permgood = _authzService.AuthorizeAsync(this.User, "HasTableHabtrn").Result.Succeeded;
            if (!permgood)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if ((includeDeleted.ToLowerInvariant()) == "y")
            {
                // AsEnumerable moves the Where into memory, so rows are pulled from the database
                // and tested one by one until the first match. The key is compared with RecordId's
                // string form, so a RecordId of 42 matches "42" but not "042". When nothing
                // matches, Ok receives null.
                return Ok(__context.PersonnelAbsenceRecords.IgnoreQueryFilters().AsEnumerable().Where(x => x.RecordId.ToString() == key).FirstOrDefault());
            }
            else
            {
                return Ok(__context.PersonnelAbsenceRecords.AsEnumerable().Where(x => x.RecordId.ToString() == key).FirstOrDefault());
            }
        }

        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPayrollSspEmpDailyDetails([FromRoute]String __systemid, [FromRoute]String __companyid, [FromRoute]string key, String includeDeleted = "")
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
            // This action checks the HasTableWesspt policy for the related table instead of the
            // class's table policy.
            permgood = _authzService.AuthorizeAsync(this.User, "HasTableWesspt").Result.Succeeded;
            if (!permgood)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The string Include eager-loads the navigation so that it is filled on the record
            // matched in memory. The ?. yields null when no record has the key.
            return Ok(__context.PersonnelAbsenceRecords.Include("PayrollSspEmpDailyDetails").AsEnumerable().Where(x => x.RecordId.ToString() == key).FirstOrDefault()?.PayrollSspEmpDailyDetails);
        }
    }
}
