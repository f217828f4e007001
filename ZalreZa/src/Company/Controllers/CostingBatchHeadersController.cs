/*
 * Serves costing batch header rows from a per-company database context as OData, as a collection
 * query, as a single row looked up by batch number, and as the detail lines of one batch. Each
 * action checks access to the company database through a policy whose name is built from the
 * system and company ids. It then obtains a context from ZenraLin, registers the context's return
 * for when the response has completed, and checks a table-level policy before touching any data.
 * The CustomPageSize setting is read in the constructor and echoed in a response header by every
 * action that passes both checks.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.OData.Edm;
using Microsoft.OData.ModelBuilder;
namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Applies to every action, so the detail-lines action needs both this policy and the
    /// HasTableJbline policy it checks itself.
    /// </summary>
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableJbhead")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class CostingBatchHeadersController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Copied from the CustomPageSize app setting at construction and only sent back as a
        /// header, separate from the PageSize of 10000 on each action's query attribute.
        /// </summary>
        private int CustomPageSize = 0;

        public CostingBatchHeadersController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<CostingBatchHeader> Get(string __systemid, string __companyid, string includeDeleted = "")
         {

            // Stays false when IsViableCompany rejects the ids, so an unknown company ends in 401
            // rather than 404.
            bool authorized = false;
            var codeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            if (OperaServiceHelper.IsViableCompany(__systemid, __companyid))
                authorized = _authzService.AuthorizeAsync(User, "HasDatabase" + codeString).Result.Succeeded;
            if (!authorized)
            {
                // The return type is IQueryable, so failures are reported by setting the status
                // code on Response and returning null instead of an action result.
                Response.StatusCode = 401;
                return null;
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }

            // Registered before the table check so the context is returned even when that check
            // sends 401; the callback runs after the response is sent, which lets the deferred
            // query be enumerated against the context first.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            authorized = _authzService.AuthorizeAsync(User, "HasTableJbhead").Result.Succeeded;
            if (!authorized)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Only "y", in any case, turns this on; IgnoreQueryFilters drops the model's global
            // query filters, and any other value keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.CostingBatchHeaders.IgnoreQueryFilters();
            else
                return __context.CostingBatchHeaders;
        }

        /// <summary>
        /// Single-batch lookup; the context is released once the response completes.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
         {

            bool authorized = false;
            var codeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            if (OperaServiceHelper.IsViableCompany(__systemid, __companyid))
                authorized = _authzService.AuthorizeAsync(User, "HasDatabase" + codeString).Result.Succeeded;
            if (!authorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {

                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            authorized = _authzService.AuthorizeAsync(User, "HasTableJbhead").Result.Succeeded;
            if (!authorized)
            {

                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // AsEnumerable moves the match into memory; the key must equal the text of BatchNumber
            // exactly, and when no row matches the action returns Ok(null).
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(__context.CostingBatchHeaders.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.BatchNumber.ToString() == key));
            else
                return Ok(__context.CostingBatchHeaders.AsEnumerable().FirstOrDefault(x => x.BatchNumber.ToString() == key));
        }

        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingBatchDetails(string __systemid, string __companyid, string key, string includeDeleted = "")
        {

            bool authorized = false;
            var codeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            if (OperaServiceHelper.IsViableCompany(__systemid, __companyid))
                authorized = _authzService.AuthorizeAsync(User, "HasDatabase" + codeString).Result.Succeeded;
            if (!authorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {

                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            authorized = _authzService.AuthorizeAsync(User, "HasTableJbline").Result.Succeeded;
            if (!authorized)
            {

                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Eager-loads CostingBatchDetails by name; when no batch matches, ?. yields null and
            // the action returns Ok(null).
            return Ok(__context.CostingBatchHeaders.Include("CostingBatchDetails").AsEnumerable().FirstOrDefault(x => x.BatchNumber.ToString() == key)?.CostingBatchDetails);

        }


    }
}
