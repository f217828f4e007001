/*
 * Serves OData reads of personnel trainings for the company picked by __systemid and __companyid.
 * All three actions run the same guard sequence: company viability and the per-company database
 * policy, a CompanyContext from ZenraLin that is handed back via Response.OnCompleted, a table
 * policy, and the CustomPageSize header. The collection Get returns an unexecuted IQueryable, the
 * keyed Get returns one training matched on TrainingCode as text, and GetPersonnelTrainingRecords
 * returns that training's records.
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
    /// HasTableHtrain, under basic or Negotiate authentication, is enforced for every action before
    /// it runs.
    /// </summary>
    [ApiExplorerSettings(GroupName = "Company")]
    [Authorize(Policy = "HasTableHtrain", AuthenticationSchemes = "basic,Negotiate")]
    public class PersonnelTrainingsController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Set once from CustomAppSettings in the constructor; only sent back as a response header.
        /// </summary>
        private int CustomPageSize = 0;

        public PersonnelTrainingsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            this._authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        
        /// <summary>
        /// Failures are signalled by setting Response.StatusCode and returning null, because this
        /// action returns IQueryable rather than IActionResult.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PersonnelTraining> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            CompanyContext __context = null;

            bool success = false;

            string companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // The per-company policy name is "HasDatabase" plus the company code string; a
            // non-viable company short-circuits before AuthorizeAsync is called.
            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&
                this._authzService.AuthorizeAsync(this.User, "HasDatabase" + companyCodeString).Result.Succeeded;
            if (!success)
            {
                Response.StatusCode = 401;
                return null;
            }

            // A null context gives 404, reached only after the user passed the database check, so
            // unauthorised users see 401 first.
            __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if(__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }

            // Registered before the table check so the context is handed back even when that check
            // returns 401.
            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });

            success = this._authzService.AuthorizeAsync(this.User, "HasTableHtrain").Result.Succeeded;
            if (!success)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Only "y" or "Y" lifts the global query filters on PersonnelTrainings.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.PersonnelTrainings.IgnoreQueryFilters<PersonnelTraining>();
            }

            return __context.PersonnelTrainings;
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

            success = this._authzService.AuthorizeAsync(this.User, "HasTableHtrain").Result.Succeeded;
            if (!success)
            {
                return this.StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // The rows are brought into memory and compared on TrainingCode.ToString(), so key
                // text must match exactly: a code whose text is 12 matches "12" but not "012" or "
                // 12"; with no match, Ok gets null.
                return Ok(__context.PersonnelTrainings.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.TrainingCode.ToString() == key));
            }

            return Ok(__context.PersonnelTrainings.AsEnumerable().FirstOrDefault(x => x.TrainingCode.ToString() == key));
        }

									// Hooks for PersonnelTrainings/PersonnelTrainingRecords

        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPersonnelTrainingRecords(string __systemid, string __companyid, string key, string includeDeleted = "")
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

            // Reading training records requires HasTableHtrtrn, checked in addition to the
            // class-level HasTableHtrain.
            success = this._authzService.AuthorizeAsync(this.User, "HasTableHtrtrn").Result.Succeeded;
            if (!success)
            {
                return this.StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Include fills PersonnelTrainingRecords in the same query, so the collection returned
            // below holds the records, with the context's query filters in force.
            PersonnelTraining training = __context.PersonnelTrainings.Include("PersonnelTrainingRecords").AsEnumerable().FirstOrDefault(x => x.TrainingCode.ToString() == key);
            // A missing training gives 404 here, whereas the keyed Get passes null to Ok.
            if (training == null)
            {
                return this.StatusCode(404);
            }

            return Ok(training.PersonnelTrainingRecords);
        }

    }
}
