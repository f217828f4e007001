/*
 * Serves one company's discipline records over OData. Each request names a system and a company,
 * passes a company check and two authorization policies, and borrows a context from ZenraLin. It
 * then returns either the whole set as a query or one row by key. The context is handed back to
 * ZenraLin in a Response.OnCompleted callback, so every path after that registration returns it.
 * The includeDeleted flag decides whether EF Core global query filters apply.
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
    [Authorize(Policy = "HasTableHdttrn", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PersonnelDisciplineRecordsController : ODataController
    {
        /// <summary>
        /// Evaluates named policies at run time. This is needed because the database policy name
        /// depends on the request and cannot be fixed in an attribute.
        /// </summary>
        private IAuthorizationService _authzService;
        /// <summary>
        /// Configured page size, read in the constructor and echoed to clients in a CustomPageSize
        /// header.
        /// </summary>
        int CustomPageSize = 0;

        public PersonnelDisciplineRecordsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// Returns the set as an unexecuted query. On any failed check it sets the status code and
        /// returns null instead.
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        public IQueryable<PersonnelDisciplineRecord> Get(string __systemid, string __companyid, string includeDeleted="")
        {
            bool auth = false;
            string CompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The && short-circuits, so the database policy is only evaluated for a company that
            // IsViableCompany accepts. .Result waits synchronously for the policy outcome.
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
            // The returned query runs after this action ends, so the context must stay open until
            // the response completes. Registering here, before the table check, also gives the
            // context back when that check fails.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

			auth = _authzService.AuthorizeAsync(User, "HasTableHdttrn").Result.Succeeded;
			if (!auth)
			{
    				Response.StatusCode = StatusCodes.Status401Unauthorized;
				return null;
			}

            // The header carries the configured value, which is separate from the PageSize of
            // 10000 on the attribute.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

			// The comparison ignores case, so "Y" and "y" both lift every global query filter on
			// the set, not just one. Any other value, including the default empty string, keeps
			// them.
			if (includeDeleted.ToLowerInvariant() == "y") { 
            return __context.PersonnelDisciplineRecords.IgnoreQueryFilters();
			}
			else { 
			return __context.PersonnelDisciplineRecords; 
			}
        }
		
        /// <summary>
        /// Looks up one record by key. The key is compared with the text form of RecordId, so it
        /// must equal that text exactly; for example, a key with a leading space never matches.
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

			auth = _authzService.AuthorizeAsync(User, "HasTableHdttrn").Result.Succeeded;
			if (!auth)
			{
    				return StatusCode(StatusCodes.Status401Unauthorized);
			}

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

			if (includeDeleted.ToLowerInvariant() == "y") {
            // Ok wraps whatever FirstOrDefault yields, so a missing record gives a null body
            // rather than a 404 from this method.
            return Ok(__context.PersonnelDisciplineRecords.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key));
			}
			else {
			return Ok(__context.PersonnelDisciplineRecords.FirstOrDefault(x => x.RecordId.ToString() == key));
			}
		}
    }
}
