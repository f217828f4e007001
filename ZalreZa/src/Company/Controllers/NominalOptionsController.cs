/*
 * Exposes nominal option rows of one company database through OData, as a whole set or as one row
 * chosen by RecordId. Both actions check the company's viability and its per-company database
 * policy, obtain a context from ZenraLin and register its return for when the response completes,
 * check the HasTableNparm policy again, and add a CustomPageSize header. includeDeleted set to "y"
 * in any case drops the entity's global query filters.
 */
#pragma warning disable CS8619 // Nullability of reference types in value doesn't match target type.
#pragma warning disable CS0162 // Unreachable code detected

using ZalreZa.OData.Company.Context;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using System.Net;
using ZalreZa.OData.Company.Models;
using ZalreZa.Helpers;
using Microsoft.Extensions.Options;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Controllers
{
    
    /// <summary>
    /// Every action also needs the HasTableNparm policy under the basic or Negotiate scheme before
    /// it runs.
    /// </summary>
    [Authorize(Policy = "HasTableNparm", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class NominalOptionsController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Only reported in the CustomPageSize header; queries are paged by the 10000 given to
        /// CustomEnableQuery.
        /// </summary>
        private int CustomPageSize = default;

        public NominalOptionsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// On failure it writes 401 or 404 straight to the response and returns null, because the
        /// IQueryable return type cannot carry a status result.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<NominalOption>? Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            
            bool isAuthorised = false;
            
            string CompanyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            isAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCodeString).Result.Succeeded;

            if (!isAuthorised)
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
            
            // Registered before the table check so the context is handed back on the 401 path
            // below as well, and only once the response is complete.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });


            // Same policy as the class attribute, evaluated after the per-company check has
            // passed.
            isAuthorised = _authzService.AuthorizeAsync(User, "HasTableNparm").Result.Succeeded;

            if (!isAuthorised)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", this.CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.NominalOptions.IgnoreQueryFilters();
            }
            else
            {
                // Returned unexecuted so the query options are applied to the database query.
                return __context.NominalOptions;
            }
        }

        /// <summary>
        /// Looks up a single option row by key and reports failures as 401 or 404 status results.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool isAuthorised = false;
            
            string CompanyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            isAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCodeString).Result.Succeeded;

            if (!isAuthorised)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode((int)HttpStatusCode.NotFound);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            isAuthorised = _authzService.AuthorizeAsync(User, "HasTableNparm").Result.Succeeded;

            if (!isAuthorised)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            Response.Headers.Append("CustomPageSize", this.CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // After AsEnumerable the match runs in memory over every row: RecordId is
                // converted to a string and must equal key exactly, so a RecordId of 7 matches key
                // "7" but not "07"; with no match, Ok receives null.
                return Ok(__context.NominalOptions.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                return Ok(__context.NominalOptions.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
        }
    }
}
