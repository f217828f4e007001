/*
 * Serves one company's employee pattern records over OData, in the same shape as the other company
 * controllers. A request first passes the company viability check and a database policy built from
 * the company code. It then gets a context from ZenraLin and must also pass the HasTableHewpr
 * policy. The context goes back to ZenraLin only when the response completes, because the
 * collection result is a deferred query that still needs it.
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
    [Authorize(Policy = "HasTableHewpr", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PersonnelEmployeePatternsController : ODataController
    {
        /// <summary>
        /// Used for policies checked inside the actions rather than by attributes.
        /// </summary>
        private IAuthorizationService _authzService;
        /// <summary>
        /// Set from CustomAppSettings in the constructor and only ever written out as a response
        /// header.
        /// </summary>
        int CustomPageSize = 0;

        public PersonnelEmployeePatternsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// Returns all patterns as a query for the OData layer to shape. A null return paired with
        /// a status code marks each failure.
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        public IQueryable<PersonnelEmployeePattern> Get(string __systemid, string __companyid, string includeDeleted="")
        {
            bool auth = false;
            string CompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The company must be viable and the user must hold the policy named "HasDatabase"
            // plus the company code; both must hold.
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&  _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCode).Result.Succeeded;
            if (!auth)
            {
                Response.StatusCode = StatusCodes.Status401Unauthorized;
                return null;
            }

            var __context = ZenraLin.GetCompanyContext(__systemid,__companyid);
            // A null context means ZenraLin could not supply one for this system and company,
            // which is reported as 404.
            if (__context is null)
            {
                Response.StatusCode = StatusCodes.Status404NotFound;
                return null;
            }
            // Registered immediately after the context is obtained, so even the later 401 on the
            // table policy returns it.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

			auth = _authzService.AuthorizeAsync(User, "HasTableHewpr").Result.Succeeded;
			if (!auth)
			{
    				Response.StatusCode = StatusCodes.Status401Unauthorized;
				return null;
			}

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

			// Only "y" in any case turns off the global query filters, and it turns off all of
			// them on this set.
			if (includeDeleted.ToLowerInvariant() == "y") { 
            return __context.PersonnelEmployeePatterns.IgnoreQueryFilters();
			}
			else { 
			return __context.PersonnelEmployeePatterns; 
			}
        }
		
        /// <summary>
        /// Single-row lookup. The key is matched against RecordId converted to text, with no
        /// parsing of the key.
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

			auth = _authzService.AuthorizeAsync(User, "HasTableHewpr").Result.Succeeded;
			if (!auth)
			{
    				return StatusCode(StatusCodes.Status401Unauthorized);
			}

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

			if (includeDeleted.ToLowerInvariant() == "y") {
            // When nothing matches, FirstOrDefault gives null and Ok still reports success with an
            // empty body.
            return Ok(__context.PersonnelEmployeePatterns.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key));
			}
			else {
			return Ok(__context.PersonnelEmployeePatterns.FirstOrDefault(x => x.RecordId.ToString() == key));
			}
		}
    }
}
