/*
 * Serves SOP transaction rows from a per-company database context as OData, either as a whole
 * collection or as one row matched by RecordId. Both actions check the company database policy
 * named from the system and company ids, obtain a context from ZenraLin, and schedule its return
 * for after the response completes. They then recheck HasTableItran and add the CustomPageSize
 * header before querying.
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
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableItran")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class SOPTransactionsController : ODataController
    {
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        public SOPTransactionsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<SOPTransaction> Get(string __systemid, string __companyid, string includeDeleted = "")
         {

            bool authorized = false;
            var codeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The policy name is "HasDatabase" followed by the code string from
            // MakeCompanyCodeString, so each company has its own policy; non-viable ids skip the
            // check and end in 401.
            if (OperaServiceHelper.IsViableCompany(__systemid, __companyid))
                authorized = _authzService.AuthorizeAsync(User, "HasDatabase" + codeString).Result.Succeeded;
            if (!authorized)
            {
                Response.StatusCode = 401;
                return null;
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }

            // Deferred to response completion because the returned IQueryable is only enumerated
            // while the body is written; registering it before the second check also covers that
            // 401.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            authorized = _authzService.AuthorizeAsync(User, "HasTableItran").Result.Succeeded;
            if (!authorized)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // "y" in any case switches to IgnoreQueryFilters, so rows excluded by the model's
            // global query filters are returned too.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.SOPTransactions.IgnoreQueryFilters();
            else
                return __context.SOPTransactions;
        }

        /// <summary>
        /// A release callback is registered for the context in this action.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
         {

            // Returns StatusCode results instead of setting Response.StatusCode, since this
            // action's return type is IActionResult.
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

            authorized = _authzService.AuthorizeAsync(User, "HasTableItran").Result.Succeeded;
            if (!authorized)
            {

                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Rows are enumerated in memory until the first whose RecordId text equals key
            // exactly; for example key "7" matches a RecordId whose text is "7", but " 7" or "07"
            // does not and gives Ok(null).
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(__context.SOPTransactions.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            else
                return Ok(__context.SOPTransactions.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
        }


    }
}
