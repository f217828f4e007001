/*
 * Serves OData reads of personnel absence reasons for the company picked by __systemid and
 * __companyid. All three actions follow one sequence: a company viability and per-company database
 * policy check, a CompanyContext taken from ZenraLin and handed back through Response.OnCompleted,
 * a table policy check, then the CustomPageSize header and the query. The collection Get returns
 * an unexecuted IQueryable, while the keyed Get and GetPersonnelAbsenceRecords load rows and match
 * key against ReasonCode as text.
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
    /// The HasTableHsreas policy, under basic or Negotiate authentication, must pass before any
    /// action in this class runs.
    /// </summary>
    [ApiExplorerSettings(GroupName = "Company")]
    [Authorize(Policy = "HasTableHsreas", AuthenticationSchemes = "basic,Negotiate")]
    public class PersonnelAbsenceReasonsController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Filled in the constructor from CustomAppSettings and only echoed to the client in a
        /// CustomPageSize response header; the queries here do not use it.
        /// </summary>
        private int CustomPageSize = 0;

        public PersonnelAbsenceReasonsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            this._authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        
        /// <summary>
        /// Because the return type is IQueryable and not IActionResult, failures are reported by
        /// setting Response.StatusCode directly and returning null.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PersonnelAbsenceReason> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            CompanyContext __context = null;

            bool success = false;

            string companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // The && skips the policy call for a company that fails IsViableCompany; the policy
            // name is "HasDatabase" followed by the company code string.
            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&
                this._authzService.AuthorizeAsync(this.User, "HasDatabase" + companyCodeString).Result.Succeeded;
            if (!success)
            {
                Response.StatusCode = 401;
                return null;
            }

            // These checks run before the context is requested, so a user without database rights
            // gets 401 even for a company whose context comes back null (404).
            __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if(__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }

            // The IQueryable is enumerated only after this method returns, so the context is
            // returned to ZenraLin once the response has completed, not here.
            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Registering OnCompleted before this check means a 401 here still hands the context
            // back once the response finishes.
            success = this._authzService.AuthorizeAsync(this.User, "HasTableHsreas").Result.Succeeded;
            if (!success)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Only "y" or "Y" lifts the context's global query filters; the default empty string
            // and any other value keep them.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.PersonnelAbsenceReasons.IgnoreQueryFilters<PersonnelAbsenceReason>();
            }

            return __context.PersonnelAbsenceReasons;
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

            success = this._authzService.AuthorizeAsync(this.User, "HasTableHsreas").Result.Succeeded;
            if (!success)
            {
                return this.StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // AsEnumerable pulls the rows into memory and the key is compared with
                // ReasonCode.ToString(), so a code whose text is 7 matches key "7" but not "07";
                // with no match, Ok receives null.
                return Ok(__context.PersonnelAbsenceReasons.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.ReasonCode.ToString() == key));
            }

            return Ok(__context.PersonnelAbsenceReasons.AsEnumerable().FirstOrDefault(x => x.ReasonCode.ToString() == key));
        }

									// Hooks for PersonnelAbsenceReasons/PersonnelAbsenceRecords

        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPersonnelAbsenceRecords(string __systemid, string __companyid, string key, string includeDeleted = "")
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

            // Reading absence records needs HasTableHabtrn here, on top of the class-level
            // HasTableHsreas policy.
            success = this._authzService.AuthorizeAsync(this.User, "HasTableHabtrn").Result.Succeeded;
            if (!success)
            {
                return this.StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Include loads each reason's PersonnelAbsenceRecords in the same query so the
            // collection returned below is filled; the context's query filters stay in force here.
            PersonnelAbsenceReason reason = __context.PersonnelAbsenceReasons.Include("PersonnelAbsenceRecords").AsEnumerable().FirstOrDefault(x => x.ReasonCode.ToString() == key);
            // Unlike the keyed Get, a missing reason gives 404 rather than passing null to Ok.
            if (reason == null)
            {
                return this.StatusCode(404);
            }

            return Ok(reason.PersonnelAbsenceRecords);
        }

    }
}
