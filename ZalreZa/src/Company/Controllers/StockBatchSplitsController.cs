/*
 * Exposes stock batch split rows over OData for one company, using the same sequence in both
 * actions: company and database-policy check, company context from ZenraLin, return of that
 * context once the response has finished, then the table policy check. The keyless Get hands back
 * a query that is composed and executed after it returns. The keyed Get looks up one row by
 * RecordId itself. Passing includeDeleted as "y" in either case drops the model's query filters.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.AspNetCore.OData.Results;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System.Linq;
using System.Net;
using static System.Convert;

namespace ZalreZa.OData.Company.Controllers
{
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableCsplit")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class StockBatchSplitsController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Left at 0 unless the constructor's conversion yields another value.
        /// </summary>
        private int CustomPageSize = 0;

        public StockBatchSplitsController(IAuthorizationService authzService, IOptions<ZalreZa.Helpers.CustomAppSettings> options)
        {
            _authzService = authzService;
            // Convert.ToInt32 turns a null setting into 0, so the header would then read 0.
            CustomPageSize = System.Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<StockBatchSplit> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string PolicyName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // The database policy name is "HasDatabase" joined to MakeCompanyCodeString's result,
            // so access is granted per company rather than for the whole service.
            isAuthorized = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + PolicyName).Result.Succeeded);

            if (!isAuthorized)
            {
                // The return type is a query, so failure is signalled by setting the status and
                // returning null.
                Response.StatusCode = 401;
                return null;
            }

            // A null context means no company context could be obtained and is reported as 404,
            // after the company has already passed the policy check.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            // Without this callback the obtained context would never be handed back to ZenraLin,
            // including on the 401 path that follows.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Repeats the class-level table policy, evaluated here only once the company checks
            // have passed.
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableCsplit").Result.Succeeded;

            if (!isAuthorized)
            {
                Response.StatusCode = 401;
                return null;
            }

            // Added only after every check succeeds, so failed requests never carry the header.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.StockBatchSplits.IgnoreQueryFilters();
            }
            else
            {
                return __context.StockBatchSplits;
            }
        }


        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string PolicyName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            isAuthorized = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + PolicyName).Result.Succeeded);

            if (!isAuthorized)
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

            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableCsplit").Result.Succeeded;

            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // The filter compares RecordId as text against key; a key with different spacing
                // or formatting from that text finds nothing and yields Ok with null.
                return Ok(__context.StockBatchSplits.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                return Ok(__context.StockBatchSplits.FirstOrDefault(x => x.RecordId.ToString() == key));
            }
        }
    }
}
