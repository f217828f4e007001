/*
 * Serves one company database's cost code rate table over OData: the whole collection, one row
 * found by cost code and rate, and the job detail or work-in-progress rows linked to one row.
 * Every action runs the same steps in order: check that the system and company pair is viable and
 * passes that database's policy, borrow a company context from ZenraLin, schedule the context's
 * return for when the response completes, check a table policy, add the CustomPageSize header,
 * then query. The context lives only for one request.
 */
#region Using Directives

#pragma warning disable IDE0022

using System;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Formatter;
using Microsoft.AspNetCore.OData.Deltas;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Results;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using ZalreZa.OData.Company.Models;
using ZalreZa.Helpers;
using Microsoft.Extensions.Options;


#pragma warning restore IDE0022

#endregion Using Directives

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Before any action runs, the HasTableJccost policy must pass under the basic or Negotiate
    /// scheme; the linked-row actions then need their own table policy as well.
    /// </summary>
    [ApiExplorerSettings(GroupName = "Company")]
    [Authorize(Policy = "HasTableJccost", AuthenticationSchemes = "basic,Negotiate")]
    public class CostingCostCodeRatesController : ODataController
    {
    /// <summary>
    /// Checks policies inside the actions, where the database policy name depends on the requested
    /// company.
    /// </summary>
    private IAuthorizationService _authzService;
    /// <summary>
    /// In this controller it is only echoed in the CustomPageSize response header.
    /// </summary>
    private int CustomPageSize = 0;

    public CostingCostCodeRatesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
    {
        _authzService = authzService;
        CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
    }

        /// <summary>
        /// Returns the query itself rather than rows, so the rows are read while the response is
        /// written. A refusal can only set Response.StatusCode and return null, because this return
        /// type cannot carry an action result.
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        public IQueryable<CostingCostCodeRate> Get(string __systemid, string __companyid, string includeDeleted = "")
        {

            bool _isauthorised = false;
            string _systemcompany = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // Result blocks until the policy is decided, and && skips the policy call for a
            // company that is not viable.
            _isauthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _systemcompany).Result.Succeeded;

            if (!_isauthorised){
                Response.StatusCode = 401;
                return null;
            }
            // A null context is reported as 404, and nothing is registered for return because
            // nothing was borrowed.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null){
                Response.StatusCode = 404;
                return null;
            }

            // This is registered before the table check, so a caller refused there still gets the
            // context handed back. It runs only once the response is complete, after the returned
            // query has been enumerated.
            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
                });

            _isauthorised = _authzService.AuthorizeAsync(User, "HasTableJccost").Result.Succeeded;

            if (!_isauthorised){
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Only y or Y bypasses EF Core's global query filters; any other value, including the
            // empty default, keeps them.
            if (includeDeleted.ToLowerInvariant() == "y"){
                return __context.CostingCostCodeRates.IgnoreQueryFilters<CostingCostCodeRate>();
            }
            else {
                return __context.CostingCostCodeRates;
            }

        }

        /// <summary>
        /// A key that matches no row passes null to Ok rather than giving 404.
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        public IActionResult Get(string __systemid, string __companyid, string keyCostCode = " ", string keyCostRate = " ", string includeDeleted = "")
        {

            bool _isauthorised = false;
            string _systemcompany = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            _isauthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _systemcompany).Result.Succeeded;

            if (!_isauthorised){
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null){
                return StatusCode(404);
        
            }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
                });

            _isauthorised = _authzService.AuthorizeAsync(User, "HasTableJccost").Result.Succeeded;

            if (!_isauthorised){
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y"){
                // AsEnumerable reads every row into memory and compares each key's ToString() with
                // exact, case-sensitive equality. A key sent as abc will not find a row whose code
                // prints as ABC, and the single-space defaults only match keys that print as one
                // space.
                return Ok(__context.CostingCostCodeRates.IgnoreQueryFilters<CostingCostCodeRate>().AsEnumerable().FirstOrDefault(x => x.CostCode.ToString() == keyCostCode && x.CostRate.ToString() == keyCostRate));
            }
            else {
                return Ok(__context.CostingCostCodeRates.AsEnumerable().FirstOrDefault(x => x.CostCode.ToString() == keyCostCode && x.CostRate.ToString() == keyCostRate));
            }

        }

        /// <summary>
        /// Hidden from API descriptions; the caller needs both HasTableJccost and HasTableJcline.
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingJobDetails(string __systemid, string __companyid, string keyCostCode = " ", string keyCostRate = " ", string includeDeleted = "")
        {

            bool _isauthorised = false;
            string _systemcompany = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            _isauthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _systemcompany).Result.Succeeded;

            if (!_isauthorised){
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null){
                return StatusCode(404);
        
            }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
                });

            _isauthorised = _authzService.AuthorizeAsync(User, "HasTableJcline").Result.Succeeded;

            if (!_isauthorised){
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Include loads the linked collection with its parent, and the parent is matched in
            // memory with query filters applied. If no parent matches, ?. gives null for Ok.
            return Ok(__context.CostingCostCodeRates.Include("CostingJobDetails").AsEnumerable().FirstOrDefault(x => x.CostCode.ToString() == keyCostCode && x.CostRate.ToString() == keyCostRate)?.CostingJobDetails);
        }

        /// <summary>
        /// Same steps for work-in-progress rows, guarded by HasTableJwipr.
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingWorkInProgressItems(string __systemid, string __companyid, string keyCostCode = " ", string keyCostRate = " ", string includeDeleted = "")
        {

            bool _isauthorised = false;
            string _systemcompany = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            _isauthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _systemcompany).Result.Succeeded;

            if (!_isauthorised){
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null){
                return StatusCode(404);
        
            }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
                });

            _isauthorised = _authzService.AuthorizeAsync(User, "HasTableJwipr").Result.Succeeded;

            if (!_isauthorised){
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            return Ok(__context.CostingCostCodeRates.Include("CostingWorkInProgressItems").AsEnumerable().FirstOrDefault(x => x.CostCode.ToString() == keyCostCode && x.CostRate.ToString() == keyCostRate)?.CostingWorkInProgressItems);
        }

    }
}
