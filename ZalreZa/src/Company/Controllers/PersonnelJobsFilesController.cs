/*
 * Serves personnel job file rows for one company, as a list query, as one row by JobCode, and as
 * the related PersonnelJobDetails of one row. Every action repeats the same guard sequence:
 * viability plus a per-company database policy, fetching a company context, a completion hook that
 * hands it back, then a table policy. After that it adds a CustomPageSize header and returns data.
 * The list and single-row actions honour includeDeleted by bypassing global query filters.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using ZalreZa.OData.Company.Models;
using ZalreZa.Helpers;
using System.Data;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.Authorization;
using System.Security.Claims;
using ZalreZa.OData.Company.Context;
using Microsoft.Extensions.Options;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Controllers
{
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableHjobs")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PersonnelJobsFilesController : ODataController
    {
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        public PersonnelJobsFilesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // A null setting converts to 0. A value that cannot convert throws while the
            // controller is being constructed, before any action runs.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PersonnelJobsFile> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool authorised = false;
            // The database policy name is HasDatabase joined to this code, so each company code is
            // checked on its own. The && stops at a non-viable company, which reports 401 rather
            // than 404.
            string dbSchemaCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // need this to validate user has db access
            authorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbSchemaCode).Result.Succeeded;
            if (!authorised)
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
            // The hand-back is tied to response completion rather than to the end of the action.
            // The IQueryable returned below is only executed later, during serialisation, and
            // needs the context until then. Registering before the table check means a 401 there
            // still releases it.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            authorised = _authzService.AuthorizeAsync(User, "HasTableHjobs").Result.Succeeded;
            if (!authorised)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Lowercasing makes "Y" equivalent to "y". An empty or other value leaves the filters
            // in place.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.PersonnelJobsFiles.IgnoreQueryFilters();
            else
                return __context.PersonnelJobsFiles;
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool authorised = false;
            string dbSchemaCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // need this to validate user has db access
            authorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbSchemaCode).Result.Succeeded;
            if (!authorised)
            {
                return StatusCode(401);
            }


            // As in the list action, the context is handed back once the response finishes.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            authorised = _authzService.AuthorizeAsync(User, "HasTableHjobs").Result.Succeeded;
            if (!authorised)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Every row is pulled into memory and JobCode's ToString result is compared exactly
            // with key. With no match, FirstOrDefault yields null and that null is passed to Ok.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(__context.PersonnelJobsFiles.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => (x.JobCode).ToString() == key));
            else
                return Ok(__context.PersonnelJobsFiles.AsEnumerable().FirstOrDefault(x => (x.JobCode).ToString() == key));
        }

        #region navigation
        /// <summary>
        /// Gets the related Hjhtrn records.
        /// </summary>
        /// <param name="key">The id of the Hjobs record.</param>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPersonnelJobDetails(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool authorised = false;
            string dbSchemaCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // need this to validate user has db access
            authorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbSchemaCode).Result.Succeeded;
            if (!authorised)
            {
                return StatusCode(401);
            }


            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Here the policy checked is HasTableHjhtrn. The class attribute already requires
            // HasTableHjobs, so a caller needs both policies to read the related rows.
            authorised = _authzService.AuthorizeAsync(User, "HasTableHjhtrn").Result.Succeeded;
            if (!authorised)
            {
                return StatusCode(401);
            }


            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Include loads PersonnelJobDetails together with each job file before the in-memory
            // key match. The ?. operator turns a key with no matching job file into a null result
            // instead of an exception.
            return Ok(__context.PersonnelJobsFiles.Include("PersonnelJobDetails").AsEnumerable().FirstOrDefault(x => (x.JobCode).ToString() == key)?.PersonnelJobDetails);
        }
        #endregion
    }
}
