/*
 * Serves personnel training records over OData, either as the whole queryable set or as one record
 * picked by its RecordId. Each action first checks that the system/company pair is viable and
 * passes its "HasDatabase" policy, then borrows a company context from ZenraLin, schedules its
 * return for when the response completes, and checks the training table's policy last. A
 * successful call adds the CustomPageSize header from configuration, and includeDeleted decides
 * whether the context's query filters are bypassed.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Dynamic;


using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData;
using Microsoft.AspNetCore.OData.Extensions;
using Microsoft.AspNetCore.OData.Routing;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.Extensions.Options;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.OData;
using Microsoft.OData.Edm;

using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Under either the basic or the Negotiate scheme, a request must already meet this table
    /// policy before an action runs. The actions check it again only after the company context has
    /// been obtained.
    /// </summary>
    [Authorize(Policy = "HasTableHtrtrn", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
       public class PersonnelTrainingRecordsController : ODataController
    {
        // authorization service
        private IAuthorizationService _authzService;

        // page size parameter to control odata maxtop
        private Int32 CustomPageSize = 0;

        //injected constructor
        public PersonnelTrainingRecordsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PersonnelTrainingRecord> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            // ensure database/company supplied is authorized and viable
            Boolean isAuthorized = false;
            string code = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // "HasDatabase" plus the company code string names a per-company policy. Because of
            // the short-circuit, that policy is never evaluated when the company isn't viable.
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + code).Result.Succeeded;
            if (!isAuthorized)
            {
                Response.StatusCode = 401;
                return null;
            }
            
            // retrieve company context
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            { 
                Response.StatusCode = 404;
                return null;
            }            
            // The return is deferred because the IQueryable handed back runs its query after this
            // method exits. Registering it before the table check means a 401 there still releases
            // the context.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
                
            // authorize viewing personneltrainingrecord
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableHtrtrn").Result.Succeeded;
            if (!isAuthorized)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The comparison is case-insensitive, so "Y" also includes rows hidden by the global
            // query filters, while the empty default leaves the filters on.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.PersonnelTrainingRecords.IgnoreQueryFilters();
            }
            else
            {
                return __context.PersonnelTrainingRecords;
            }
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            // ensure database/company supplied is authorized and viable
            Boolean isAuthorized = false;
            string code = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + code).Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
               
            // retrieve company context
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            { 
                return StatusCode(404);
            }
            // The context is handed back once the response has completed.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
                   
            // authorize viewing personneltrainingrecord
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableHtrtrn").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // RecordId is matched by its text form, for example key "7" finds the record whose
                // RecordId prints as "7" but "07" does not. A miss still returns Ok with a null
                // value.
                return Ok(__context.PersonnelTrainingRecords.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                return Ok(__context.PersonnelTrainingRecords.FirstOrDefault(x => x.RecordId.ToString() == key));
            }
        }
    }
}
