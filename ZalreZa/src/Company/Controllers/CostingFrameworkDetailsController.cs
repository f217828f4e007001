/*
 * Serves read-only OData queries over the company context's CostingFrameworkDetails set, either as
 * a whole queryable or as a single row picked by RecordId. Both actions pass through the same gate
 * in order: a company viability and per-database policy check, then a context from
 * ZenraLin.GetCompanyContext, then a table policy check. Only after that do they add the
 * CustomPageSize header and return data. The context stays in use until the response completes,
 * and ReturnCompanyContext is called on it at that point.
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
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableJpline")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class CostingFrameworkDetailsController : ODataController
    {
        /// <summary>
        /// Drives the policy checks made inside each action, which run on top of the class-level
        /// Authorize attribute.
        /// </summary>
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        public CostingFrameworkDetailsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options
        )
        {
            _authzService = authzService;
            // Read once per controller instance and only echoed to the client in a response
            // header. The paging actually applied comes from the PageSize on each action's
            // attribute.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }


        // GET: CostingFrameworkDetails
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<CostingFrameworkDetail> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool __authorised = false;
            string __pnDatabase = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // Each system and company pair gets its own policy because the company code string is
            // appended to the name. Since && short-circuits, a company that fails IsViableCompany
            // never reaches the authorization service.
            __authorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + __pnDatabase).Result.Succeeded;
            if (!__authorised)
            {
                // The return type is IQueryable, so a failure is signalled by setting the status
                // on the response and returning null instead of a result object.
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
                // Registered as soon as the context is known to exist, so every later exit,
                // including the table check's 401, still reaches ReturnCompanyContext. It has to
                // wait for completion because the returned IQueryable is only enumerated after the
                // action returns, while the response is written.
                Response.OnCompleted(async () =>
                {
                    ZenraLin.ReturnCompanyContext(__context);
                });
            }


            __authorised = _authzService.AuthorizeAsync(User, "HasTableJpline").Result.Succeeded;
            if (!__authorised)
            {
                Response.StatusCode = (int) System.Net.HttpStatusCode.Unauthorized;
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Only y or Y selects the unfiltered set. IgnoreQueryFilters drops the model's global
            // query filters for this one query, and any other value, including the default empty
            // string, keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.CostingFrameworkDetails.IgnoreQueryFilters();
            }
            return __context.CostingFrameworkDetails;
        }


        // GET: CostingFrameworkDetails 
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


            __authorised = _authzService.AuthorizeAsync(User, "HasTableJpline").Result.Succeeded;
            if (!__authorised)
            {
                return StatusCode((int) System.Net.HttpStatusCode.Unauthorized);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // The cast to IEnumerable makes FirstOrDefault run in memory over the enumerated
                // rows and compare the text form of RecordId. For example, key 42 matches RecordId
                // 42, while 042 matches nothing and Ok carries null.
                return Ok(((IEnumerable<CostingFrameworkDetail>)__context.CostingFrameworkDetails.IgnoreQueryFilters()).FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            return Ok(((IEnumerable<CostingFrameworkDetail>)__context.CostingFrameworkDetails).FirstOrDefault(x => x.RecordId.ToString() == key));
        }
    }
}
