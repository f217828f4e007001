/*
 * Serves personnel marital status rows for one company, as a list query, as one row by StatusCode,
 * and as the PersonnelEmployees linked to one row. Each action checks company viability and a
 * per-company database policy, then takes a company context whose hand-back is scheduled for
 * response completion. It then checks the relevant table policy before touching data. Successful
 * calls also carry a CustomPageSize header. The list and single-row actions can bypass global
 * query filters when includeDeleted is "y".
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
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableHmarrd")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PersonnelMaritalStatusFilesController : ODataController
    {
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        public PersonnelMaritalStatusFilesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // This value is only copied into a response header. A null setting becomes 0 through
            // Convert.ToInt32.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PersonnelMaritalStatusFile> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool authorised = false;
            // This code decides which HasDatabase policy is evaluated, so access is checked per
            // company. When IsViableCompany fails, the policy is not evaluated at all and the
            // result is still 401.
            string dbSchemaCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // need this to validate user has db access
            authorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbSchemaCode).Result.Succeeded;
            if (!authorised)
            {
                Response.StatusCode = 401;
                return null;
            }


            // A null context means there is nothing to hand back, which is why the hook is only
            // registered after this check passes.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            // Registering here, ahead of the table check, lets the later 401 exit still release
            // the context. The hook fires after the response is sent, which keeps the context
            // alive while the returned unexecuted query is run.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            authorised = _authzService.AuthorizeAsync(User, "HasTableHmarrd").Result.Succeeded;
            if (!authorised)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Because of ToLowerInvariant, "Y" also matches. The default empty string keeps the
            // query filters.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.PersonnelMaritalStatusFiles.IgnoreQueryFilters();
            else
                return __context.PersonnelMaritalStatusFiles;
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


            // A completion hook returns this context, as in the list action.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            authorised = _authzService.AuthorizeAsync(User, "HasTableHmarrd").Result.Succeeded;
            if (!authorised)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Inside the lambda, StatusCode is the entity's property, not the controller's
            // StatusCode method used for the 401 and 404 results. Its string form is compared
            // ordinally with key after all rows are loaded, and a miss passes null to Ok.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(__context.PersonnelMaritalStatusFiles.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => (x.StatusCode).ToString() == key));
            else
                return Ok(__context.PersonnelMaritalStatusFiles.AsEnumerable().FirstOrDefault(x => (x.StatusCode).ToString() == key));
        }

        #region navigation
        /// <summary>
        /// Gets the related Hname records.
        /// </summary>
        /// <param name="key">The id of the Hmarrd record.</param>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPersonnelEmployees(string __systemid, string __companyid, string key, string includeDeleted = "")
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

            // The related rows need HasTableHname in addition to the HasTableHmarrd policy on the
            // class attribute.
            authorised = _authzService.AuthorizeAsync(User, "HasTableHname").Result.Succeeded;
            if (!authorised)
            {
                return StatusCode(401);
            }


            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Include brings the PersonnelEmployees collection in with each status row. If no
            // status row has a StatusCode that prints as key, ?. yields null rather than throwing.
            return Ok(__context.PersonnelMaritalStatusFiles.Include("PersonnelEmployees").AsEnumerable().FirstOrDefault(x => (x.StatusCode).ToString() == key)?.PersonnelEmployees);
        }
        #endregion
    }
}
