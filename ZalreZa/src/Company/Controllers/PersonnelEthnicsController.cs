/*
 * Serves one company's ethnic origin codes over OData, plus the employees linked to a code. Every
 * action runs the same sequence: company viability, the company database policy, a context from
 * ZenraLin, then a table policy. The context is returned to ZenraLin through Response.OnCompleted.
 * Rows are keyed by EthnicOriginCode. The employee lookup is guarded by the HasTableHname policy
 * instead of HasTableHethnc, so reading linked employees needs that table's permission.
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
    [Authorize(Policy = "HasTableHethnc", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PersonnelEthnicsController : ODataController
    {
        /// <summary>
        /// Checks the per-company and per-table policies from inside the actions.
        /// </summary>
        private IAuthorizationService _authzService;
        /// <summary>
        /// Copied into the CustomPageSize response header on each successful call.
        /// </summary>
        int CustomPageSize = 0;

        public PersonnelEthnicsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// Returns the code set as a deferred query, or null with a 401 or 404 status when a check
        /// fails.
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        public IQueryable<PersonnelEthnic> Get(string __systemid, string __companyid, string includeDeleted="")
        {
            bool auth = false;
            string CompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // If the company is not viable, the && stops before the database policy is evaluated.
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
            // Because the result is enumerated after the action returns, the context is only given
            // back once the response has completed.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

			auth = _authzService.AuthorizeAsync(User, "HasTableHethnc").Result.Succeeded;
			if (!auth)
			{
    				Response.StatusCode = StatusCodes.Status401Unauthorized;
				return null;
			}

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

			// Only "y" or "Y" bypasses the set's global query filters.
			if (includeDeleted.ToLowerInvariant() == "y") { 
            return __context.PersonnelEthnics.IgnoreQueryFilters();
			}
			else { 
			return __context.PersonnelEthnics; 
			}
        }
		
        /// <summary>
        /// Finds one code by comparing EthnicOriginCode's text form with the key, so the key must
        /// match that text exactly.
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

			auth = _authzService.AuthorizeAsync(User, "HasTableHethnc").Result.Succeeded;
			if (!auth)
			{
    				return StatusCode(StatusCodes.Status401Unauthorized);
			}

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

			if (includeDeleted.ToLowerInvariant() == "y") {
            // A miss yields Ok with a null value, not a 404 from this method.
            return Ok(__context.PersonnelEthnics.IgnoreQueryFilters().FirstOrDefault(x => x.EthnicOriginCode.ToString() == key));
			}
			else {
			return Ok(__context.PersonnelEthnics.FirstOrDefault(x => x.EthnicOriginCode.ToString() == key));
			}
		}

        /// <summary>
        /// Returns the employees linked to one ethnic code and is hidden from the API explorer. The
        /// table check uses the employee table's policy, HasTableHname.
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPersonnelEmployees(string __systemid, string __companyid, string key, string includeDeleted="")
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

			// This policy differs from the class attribute's HasTableHethnc because the data
			// returned here is employee rows.
			auth = _authzService.AuthorizeAsync(User, "HasTableHname").Result.Succeeded;
			if (!auth)
			{
    				return StatusCode(StatusCodes.Status401Unauthorized);
			}

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

			// Include makes EF Core load the related employees in the same query, so the
			// collection is filled when returned. If no code matches the key, the ?. yields null
			// and Ok returns a null body.
			return Ok(__context.PersonnelEthnics.Include(x=> x.PersonnelEmployees).FirstOrDefault(x => x.EthnicOriginCode.ToString() == key)?.PersonnelEmployees);

		}
    }
}
