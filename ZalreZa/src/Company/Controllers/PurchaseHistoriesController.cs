/*
 * Serves purchase history rows for one company, either as a list query or as a single row matched
 * on RecordId. Both actions check that the company is viable and that the caller passes its
 * per-company database policy before taking a company context. A completion hook then hands the
 * context back, and the HasTableHpanal policy is checked before a CustomPageSize header is added
 * and data returned. A "y" in includeDeleted returns rows without the entity's global query
 * filters.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using ZalreZa.OData.Company.Models;
using ZalreZa.Helpers;
using System.Data;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.Authorization;
using System.Security.Claims;
using ZalreZa.OData.Company.Context;
using Microsoft.Extensions.Options;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Controllers
{
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableHpanal")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PurchaseHistoriesController : ODataController
    {
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        public PurchaseHistoriesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // A null setting yields 0 here. The number is only sent back in the CustomPageSize
            // header.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PurchaseHistory> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool authorised = false;
            // The code is appended to HasDatabase to pick a policy for this company. A non-viable
            // company short-circuits the && and is answered with 401.
            string dbSchemaCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // need this to validate user has db access
            authorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbSchemaCode).Result.Succeeded;
            if (!authorised)
            {
                Response.StatusCode = 401;
                return null;
            }


            // Nothing has been taken yet on the 401 path above. A null context ends the request
            // with 404 and needs no hand-back.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            // The hand-back waits for response completion because the IQueryable returned below is
            // enumerated after the action ends. Placing it before the table check also covers the
            // 401 exit there.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            authorised = _authzService.AuthorizeAsync(User, "HasTableHpanal").Result.Succeeded;
            if (!authorised)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // "Y" and "y" both bypass the filters. Anything else, including the empty default,
            // keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.PurchaseHistories.IgnoreQueryFilters();
            else
                return __context.PurchaseHistories;
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool authorised = false;
            string dbSchemaCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // need this to validate user has db access
            authorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbSchemaCode).Result.Succeeded;
            if (!authorised)
            {
                return StatusCode(401);
            }


            // The context is returned to the pool after the response completes.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            authorised = _authzService.AuthorizeAsync(User, "HasTableHpanal").Result.Succeeded;
            if (!authorised)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The lookup loads all rows and compares RecordId's string form with key exactly. For
            // example, key "42" matches a RecordId that prints as 42, while " 42" does not. A miss
            // passes null to Ok.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(__context.PurchaseHistories.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => (x.RecordId).ToString() == key));
            else
                return Ok(__context.PurchaseHistories.AsEnumerable().FirstOrDefault(x => (x.RecordId).ToString() == key));
        }
    }
}
