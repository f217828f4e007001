/*
 * Serves one company's job detail records over OData. The company is checked first, then the
 * "HasDatabase" plus company-code policy. A context is then borrowed from ZenraLin and the
 * HasTableHjhtrn policy is checked before any data is returned. The collection action hands back a
 * deferred query, so the context is released only when the response completes. The single-row
 * action matches RecordId by its text form.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System;
using System.Linq;

namespace ZalreZa.OData.Company.Controllers
{
    [Authorize(Policy = "HasTableHjhtrn", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PersonnelJobDetailsController : ODataController
    {
        /// <summary>
        /// Holds the authorization service used for the two policy checks in each action.
        /// </summary>
        private IAuthorizationService _authzService;
        /// <summary>
        /// Configured page size sent back in the CustomPageSize header.
        /// </summary>
        int CustomPageSize = 0;

        public PersonnelJobDetailsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// On success returns the job detail set unexecuted; on failure returns null after setting
        /// 401 or 404.
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        public IQueryable<PersonnelJobDetail> Get(string __systemid, string __companyid, string includeDeleted="")
        {
            bool auth = false;
            string CompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The database policy name is built per request from the company code, so it cannot be
            // a fixed attribute.
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&  _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCode).Result.Succeeded;
            if (!auth)
            {
                Response.StatusCode = StatusCodes.Status401Unauthorized;
                return null;
            }

            var __context = ZenraLin.GetCompanyContext(__systemid,__companyid);
            if (__context is null)
            {
                Response.StatusCode = StatusCodes.Status404NotFound;
                return null;
            }
            // Registered before the table check so the context is returned whether that check
            // passes or not.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

			auth = _authzService.AuthorizeAsync(User, "HasTableHjhtrn").Result.Succeeded;
			if (!auth)
			{
    				Response.StatusCode = StatusCodes.Status401Unauthorized;
				return null;
			}

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

			// "y" in any case removes all global query filters on the set; anything else leaves
			// them in place.
			if (includeDeleted.ToLowerInvariant() == "y") { 
            return __context.PersonnelJobDetails.IgnoreQueryFilters();
			}
			else { 
			return __context.PersonnelJobDetails; 
			}
        }
		
        /// <summary>
        /// The key is compared with RecordId.ToString(), so a numeric-looking key with padding or
        /// leading zeros will not match.
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted="")
        {
            bool auth = false;
            string CompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCode).Result.Succeeded;
            if (!auth)
            {
                return StatusCode(StatusCodes.Status401Unauthorized);
            }

            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid,__companyid);
            if (__context is null)
            {
                return StatusCode(StatusCodes.Status404NotFound);
            }
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

			auth = _authzService.AuthorizeAsync(User, "HasTableHjhtrn").Result.Succeeded;
			if (!auth)
			{
    				return StatusCode(StatusCodes.Status401Unauthorized);
			}

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

			if (includeDeleted.ToLowerInvariant() == "y") {
            // Ok with null is returned when no row matches.
            return Ok(__context.PersonnelJobDetails.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key));
			}
			else {
			return Ok(__context.PersonnelJobDetails.FirstOrDefault(x => x.RecordId.ToString() == key));
			}
		}
    }
}
