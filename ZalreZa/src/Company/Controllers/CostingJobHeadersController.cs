/*
 * Serves one company database's job header table over OData: the collection, one header found by
 * job number and phase, and three collections linked to a header: job details, work-in-progress
 * items and purchase line details. Each action runs the same gates in order: a viable system and
 * company pair plus that company's HasDatabase policy, a company context borrowed from ZenraLin,
 * the context's return scheduled for response completion, a table policy, the CustomPageSize
 * header, then the query. Each linked collection needs its own table's policy on top of the
 * class-level HasTableJchead, so a caller may read headers and still be refused their lines.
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
    /// HasTableJchead must pass under the basic or Negotiate scheme before any in-action check
    /// runs.
    /// </summary>
    [ApiExplorerSettings(GroupName = "Company")]
    [Authorize(Policy = "HasTableJchead", AuthenticationSchemes = "basic,Negotiate")]
    public class CostingJobHeadersController : ODataController
    {
    /// <summary>
    /// Decides the named policies inside each action, including a database policy named after the
    /// requested company.
    /// </summary>
    private IAuthorizationService _authzService;
    /// <summary>
    /// Written only to the CustomPageSize header, and only on the success path.
    /// </summary>
    private int CustomPageSize = 0;

    public CostingJobHeadersController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
    {
        _authzService = authzService;
        CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
    }

        /// <summary>
        /// The query is returned unexecuted so that query options apply before rows are read.
        /// Because of that, refusals set the status code directly and return null.
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        public IQueryable<CostingJobHeader> Get(string __systemid, string __companyid, string includeDeleted = "")
        {

            bool _isauthorised = false;
            string _systemcompany = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // Result waits synchronously for the policy. A non-viable company short-circuits the
            // && and no policy is evaluated.
            _isauthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _systemcompany).Result.Succeeded;

            if (!_isauthorised){
                Response.StatusCode = 401;
                return null;
            }
            // With no context there is nothing to hand back, so the 404 leaves before any return
            // is scheduled.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null){
                Response.StatusCode = 404;
                return null;
            }

            // This must come before the table check and the return. The context goes back to
            // ZenraLin only after the response, including enumeration of the returned query, has
            // finished.
            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
                });

            // This check comes after the context is borrowed, so a refused caller still checks one
            // out, and the callback above returns it.
            _isauthorised = _authzService.AuthorizeAsync(User, "HasTableJchead").Result.Succeeded;

            if (!_isauthorised){
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // A case-insensitive y drops the model's global query filters; any other value keeps
            // them.
            if (includeDeleted.ToLowerInvariant() == "y"){
                return __context.CostingJobHeaders.IgnoreQueryFilters<CostingJobHeader>();
            }
            else {
                return __context.CostingJobHeaders;
            }

        }

        /// <summary>
        /// Looks up one header by JobNumber and Phase. Refusals return StatusCode results, and a
        /// miss passes null to Ok.
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        public IActionResult Get(string __systemid, string __companyid, string keyJobNumber = " ", string keyPhase = " ", string includeDeleted = "")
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

            _isauthorised = _authzService.AuthorizeAsync(User, "HasTableJchead").Result.Succeeded;

            if (!_isauthorised){
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y"){
                // Every header is read and each key's ToString() must equal the request text
                // exactly. If a row's JobNumber prints as J1 and its Phase as 01, the request must
                // send J1 and 01; a phase of 1 finds nothing.
                return Ok(__context.CostingJobHeaders.IgnoreQueryFilters<CostingJobHeader>().AsEnumerable().FirstOrDefault(x => x.JobNumber.ToString() == keyJobNumber && x.Phase.ToString() == keyPhase));
            }
            else {
                return Ok(__context.CostingJobHeaders.AsEnumerable().FirstOrDefault(x => x.JobNumber.ToString() == keyJobNumber && x.Phase.ToString() == keyPhase));
            }

        }

        /// <summary>
        /// Job detail rows of one header, hidden from API descriptions and guarded by
        /// HasTableJcline on top of HasTableJchead.
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingJobDetails(string __systemid, string __companyid, string keyJobNumber = " ", string keyPhase = " ", string includeDeleted = "")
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

            // Include fetches the details with each header, and the header is matched in memory
            // under the query filters. A missing header becomes null through ?. before reaching
            // Ok.
            return Ok(__context.CostingJobHeaders.Include("CostingJobDetails").AsEnumerable().FirstOrDefault(x => x.JobNumber.ToString() == keyJobNumber && x.Phase.ToString() == keyPhase)?.CostingJobDetails);
        }

        /// <summary>
        /// Work-in-progress rows of one header, guarded by HasTableJwipr.
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingWorkInProgressItems(string __systemid, string __companyid, string keyJobNumber = " ", string keyPhase = " ", string includeDeleted = "")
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

            // Same shape as the job detail lookup, but loading the CostingWorkInProgressItems
            // navigation.
            return Ok(__context.CostingJobHeaders.Include("CostingWorkInProgressItems").AsEnumerable().FirstOrDefault(x => x.JobNumber.ToString() == keyJobNumber && x.Phase.ToString() == keyPhase)?.CostingWorkInProgressItems);
        }

        /// <summary>
        /// Purchase line details of one header, guarded by HasTablePline. As in the other linked
        /// lookups, the header match applies query filters.
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPurchasePirLinesDetails(string __systemid, string __companyid, string keyJobNumber = " ", string keyPhase = " ", string includeDeleted = "")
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

            _isauthorised = _authzService.AuthorizeAsync(User, "HasTablePline").Result.Succeeded;

            if (!_isauthorised){
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // The key match happens in memory, so the database query carries no key condition.
            // Headers and their included lines are read until the first header matches.
            return Ok(__context.CostingJobHeaders.Include("PurchasePirLinesDetails").AsEnumerable().FirstOrDefault(x => x.JobNumber.ToString() == keyJobNumber && x.Phase.ToString() == keyPhase)?.PurchasePirLinesDetails);
        }

    }
}
