/*
 * Provides the extra fields for fixed-asset transactions from a per-company database via OData,
 * either as a queryable set or as a single row chosen by RecordId. Requests pass a company
 * viability and database-policy check, then a context lookup, and then the table policy. The
 * context is returned after the response completes, and a CustomPageSize header is added. The
 * includeDeleted flag decides whether the model's global query filters apply to the rows returned.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using ZalreZa.Helpers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;

namespace ZalreZa.OData.Company.Controllers
{
    [Authorize(Policy = "HasTableFtrex", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]  //For swagger
    public class FixedAssetsTransactionsExtrasController : ODataController
    {
        private IAuthorizationService _authzService;

        int CustomPageSize = 0;
        public FixedAssetsTransactionsExtrasController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<FixedAssetsTransactionsExtra> Get(string __systemid, string __companyid, string includeDeleted = "") //includeDeleted = "y"
        {
            bool c1 = false;
            string cc = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            c1 = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&  _authzService.AuthorizeAsync(User, "HasDatabase" + cc).Result.Succeeded;
            if (c1 == false) { Response.StatusCode = 401; return null; }

            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { Response.StatusCode = 404; return null; }

            // Registering the return here, before the table check, means every context obtained by
            // this action is handed back, whether it ends in 401 or in data.
            Response.OnCompleted(async () =>
            {
                //This runs after the response is sent to the client
                ZenraLin.ReturnCompanyContext(__context);
            });

            // The table policy is checked inside the action as well as on the class, but only
            // after the context has been obtained.
            c1 = _authzService.AuthorizeAsync(User, "HasTableFtrex").Result.Succeeded;
            if (c1 == false) { Response.StatusCode = 401; return null; }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Only "y", compared after ToLowerInvariant, bypasses the global query filters.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.FixedAssetsTransactionsExtras.IgnoreQueryFilters();
            }
            else
            {
                return __context.FixedAssetsTransactionsExtras;
            }
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, String key, string includeDeleted = "") //includeDeleted = "y"
        {
            bool c1 = false;
            string cc = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            c1 = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + cc).Result.Succeeded;
            if (c1 == false) { return this.StatusCode(401); }

            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { return this.StatusCode(404); }

            Response.OnCompleted(async () =>
            {
                //This runs after the response is sent to the client
                ZenraLin.ReturnCompanyContext(__context);
            });

            c1 = _authzService.AuthorizeAsync(User, "HasTableFtrex").Result.Succeeded;
            if (c1 == false) { return this.StatusCode(401); }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // When key matches no RecordId as text, FirstOrDefault yields null, and Ok wraps
                // that null. A match found in memory is returned as the single entity.
                return Ok(__context.FixedAssetsTransactionsExtras.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                return Ok(__context.FixedAssetsTransactionsExtras.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
        }

    }
}
