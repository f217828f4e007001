/*
 * Serves read-only OData queries over the company context's CostingRates set, returning either the
 * full queryable or one rate picked by RecordId. Each action first checks company viability and
 * the per-database policy, then gets a context from ZenraLin.GetCompanyContext, then checks the
 * HasTableJrate policy. Only then does it add the CustomPageSize header and build the result.
 * ReturnCompanyContext is called on the context once the response completes, so the context
 * outlives the action itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.AspNetCore.OData.Deltas;
using Microsoft.AspNetCore.OData.Query;
using ZalreZa.OData.Company.Models;
using ZalreZa.OData.Company.Context;
using ZalreZa.Helpers;
using Microsoft.Extensions.Options;

namespace ZalreZa.OData.Company.Controllers
{
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableJrate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class CostingRatesController : ODataController
    {
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        public CostingRatesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options
        )
        {
            _authzService = authzService;
            // Sent back in the CustomPageSize header by both actions. It does not change how many
            // rows are returned.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }


        // GET: CostingRates
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<CostingRate> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool __authorised = false;
            string __pnDatabase = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The company code string is appended to "HasDatabase" to form a per-company policy
            // name. It is evaluated only when IsViableCompany returns true.
            __authorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + __pnDatabase).Result.Succeeded;
            if (!__authorised)
            {
                // Because this action returns IQueryable rather than IActionResult, the status is
                // written straight to the response and null is returned.
                Response.StatusCode = (int) System.Net.HttpStatusCode.Unauthorized;
                return null;
            }

            CompanyContext __context =
                ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                Response.StatusCode = (int) System.Net.HttpStatusCode.NotFound;
                return null;
            }
            else
            {
                // The queryable is executed later, during serialization, so the context cannot be
                // released before the response completes. Registering right after the null check
                // means the table-policy 401 path also gets the context back.
                Response.OnCompleted(async () =>
                {
                    ZenraLin.ReturnCompanyContext(__context);
                });
            }


            // This is the same policy the class attribute names, checked again once the context
            // exists.
            __authorised = _authzService.AuthorizeAsync(User, "HasTableJrate").Result.Succeeded;
            if (!__authorised)
            {
                Response.StatusCode = (int) System.Net.HttpStatusCode.Unauthorized;
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The check is case-insensitive, so Y and y behave the same. IgnoreQueryFilters then
            // drops the model's global query filters, while the default empty string leaves them
            // in place.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.CostingRates.IgnoreQueryFilters();
            }
            return __context.CostingRates;
        }


        // GET: CostingRates 
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool __authorised = false;
            string __pnDatabase = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            __authorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + __pnDatabase).Result.Succeeded;

            if (!__authorised)
            {
                return StatusCode((int) System.Net.HttpStatusCode.Unauthorized);
            }

            CompanyContext __context =
              ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                return StatusCode((int)System.Net.HttpStatusCode.NotFound);
            }
            else
            {
                Response.OnCompleted(async () =>
                {
                    ZenraLin.ReturnCompanyContext(__context);
                });
            }


            __authorised = _authzService.AuthorizeAsync(User, "HasTableJrate").Result.Succeeded;
            if (!__authorised)
            {
                return StatusCode((int) System.Net.HttpStatusCode.Unauthorized);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // After the cast to IEnumerable, FirstOrDefault runs in memory and compares
                // RecordId's text with key. For example, key 8 matches RecordId 8, but key 08 or
                // 8.0 does not, and Ok wraps null.
                return Ok(((IEnumerable<CostingRate>)__context.CostingRates.IgnoreQueryFilters()).FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            return Ok(((IEnumerable<CostingRate>)__context.CostingRates).FirstOrDefault(x => x.RecordId.ToString() == key));
        }
    }
}
