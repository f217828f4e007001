/*
 * Serves a company's nominal transaction records, either as a lazy OData query over the whole set
 * or as one record found by its record id. Both actions check the system and company pair, then
 * the company's database policy, then obtain a company context. They schedule that context's
 * return for when the response completes, and only then check the transaction table policy before
 * reading. In both, includeDeleted set to y in any case lifts the model's global query filters.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.AspNetCore.OData;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using ZalreZa.OData.Company.Context;
using System.Linq;

namespace ZalreZa.OData.Company.Controllers
{
    [Authorize(Policy = "HasTableNtran", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class NominalTransactionsController : ODataController
    {
        IAuthorizationService? _authzService;
        int CustomPageSize = 0;
        public NominalTransactionsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // Set once per controller instance and only echoed back in the CustomPageSize response
            // header.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        // ODATA endpoint
        // Sets custom page size
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<NominalTransaction>? Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string name = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The database policy name is formed from the combined system and company string, and
            // it is only checked when the company is viable.
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + name).Result.Succeeded;
            if (!isAuthorized)
            {
                // The status set on Response is what tells the client why the request failed; the
                // null return carries no data.
                Response.StatusCode = 401;
                return null;
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            // The release is deferred because the returned query is enumerated while the response
            // body is written. Registering it before the table check means a 401 below still
            // returns the context.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableNtran").Result.Succeeded;
            if (!isAuthorized)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // IgnoreQueryFilters removes every global filter on the set, not just the one for
            // deleted rows.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.NominalTransactions
                    .IgnoreQueryFilters();
            }
            return __context.NominalTransactions;
        }

        // OPEN API endpoint
        // Ok 200
        // NoContent 204
        // BadRequest 400
        // Unauthorized 401
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string name = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + name).Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(StatusCodes.Status401Unauthorized);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(StatusCodes.Status404NotFound);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableNtran").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(StatusCodes.Status401Unauthorized);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // key is compared with the text form of RecordId, so for a record whose id prints
                // as 42, "42" matches but " 42" does not. When nothing matches, Ok receives null.
                return Ok(__context.NominalTransactions
                    .IgnoreQueryFilters()
                    .AsEnumerable()
                    .FirstOrDefault(x =>
                        x.RecordId.ToString() == key
                    ));
            }
            // The rows are brought into memory first, so the whole filtered set is read before the
            // first match is picked.
            return Ok(__context.NominalTransactions
                .AsEnumerable()
                .FirstOrDefault(x =>
                    x.RecordId.ToString() == key
                ));
        }
    }
}
