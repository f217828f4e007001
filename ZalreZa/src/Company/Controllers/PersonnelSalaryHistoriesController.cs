/*
 * Serves OData reads of personnel salary history rows for the company picked by __systemid and
 * __companyid. Both actions check company viability and the per-company database policy, take a
 * CompanyContext from ZenraLin, arrange for it to be handed back when the response completes,
 * check HasTableHsltrn, then set the CustomPageSize header. The collection Get returns an
 * unexecuted IQueryable, and the keyed Get matches key against RecordId as text.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Formatter;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.Extensions.Options;
using ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// The HasTableHsltrn policy, under basic or Negotiate authentication, must pass before either
    /// action runs; the actions check it again after taking a context.
    /// </summary>
    [ApiExplorerSettings(GroupName = "Company")]
    [Authorize(Policy = "HasTableHsltrn", AuthenticationSchemes = "basic,Negotiate")]
    public class PersonnelSalaryHistoriesController : ODataController
    {
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        public PersonnelSalaryHistoriesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            this._authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        
        /// <summary>
        /// Failures set Response.StatusCode and return null, since an IQueryable return cannot
        /// carry a status result.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PersonnelSalaryHistory> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            CompanyContext __context = null;

            bool success = false;

            string companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&
                this._authzService.AuthorizeAsync(this.User, "HasDatabase" + companyCodeString).Result.Succeeded;
            if (!success)
            {
                Response.StatusCode = 401;
                return null;
            }

            __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if(__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }

            // The context must outlive this method because the returned query runs later, so it is
            // handed back to ZenraLin only after the response completes, including when the table
            // check below fails.
            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });

            success = this._authzService.AuthorizeAsync(this.User, "HasTableHsltrn").Result.Succeeded;
            if (!success)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // "y" in either case lifts the global query filters configured for
            // PersonnelSalaryHistories; anything else, including the empty default, keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.PersonnelSalaryHistories.IgnoreQueryFilters<PersonnelSalaryHistory>();
            }

            return __context.PersonnelSalaryHistories;
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool success = false;

            string companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&
                this._authzService.AuthorizeAsync(this.User, "HasDatabase" + companyCodeString).Result.Succeeded;
            if (!success)
            {
                return this.StatusCode(401);
            }

            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return this.StatusCode(404);
            }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });

            success = this._authzService.AuthorizeAsync(this.User, "HasTableHsltrn").Result.Succeeded;
            if (!success)
            {
                return this.StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // Rows are enumerated in memory and matched by RecordId.ToString(), so key "42"
                // finds RecordId 42 but "042" finds nothing, and Ok then receives null.
                return Ok(__context.PersonnelSalaryHistories.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }

            return Ok(__context.PersonnelSalaryHistories.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
        }
    }
}
