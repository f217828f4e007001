/*
 * Serves nominal calendar header rows from a per-company database context as OData, as the full
 * set or one row by record id. Each request must pass a viability check on the company, the
 * "HasDatabase" policy for the derived company code and then the "HasTableNclndh" table policy. A
 * context is borrowed from ZenraLin after the first check and handed back through a
 * response-completion callback, so it outlives any query returned for serialization. The
 * configured page size is echoed in a CustomPageSize header.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using ZalreZa.Helpers;

using ZalreZa.OData.Company.Models;


namespace ZalreZa.OData.Company.Controllers
{
    [Authorize(Policy = "HasTableNclndh", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")] 
    public class NominalCalendarHeadersController : Microsoft.AspNetCore.OData.Routing.Controllers.ODataController
    {
        IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        public NominalCalendarHeadersController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // A null setting becomes 0 through Convert.ToInt32; the value only feeds a response
            // header.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<NominalCalendarHeader> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool authzResult = false;
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // Short-circuit evaluation skips the policy check for a non-viable company, and
            // .Result waits synchronously for the outcome.
            authzResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;
            if (!authzResult)
            {
               Response.StatusCode = 401; //Unauthorised
                return null;
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
               Response.StatusCode = 404; //Not found
                return null;
            }
            // The context is released only once the response has completed, because the list query
            // is enumerated after the action returns; placing this before the table check keeps
            // the 401 path from holding it.
            Response.OnCompleted(async () =>
            {
               ZenraLin.ReturnCompanyContext(__context);
            });
            // The caller must also satisfy this policy, which the class attribute already names.
            authzResult = _authzService.AuthorizeAsync(User, "HasTableNclndh").Result.Succeeded;
            if (!authzResult)
            {
               Response.StatusCode = 401; //Unauthorised
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // "y" in either case lifts the EF Core global query filters; anything else keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
               return __context.NominalCalendarHeaders.IgnoreQueryFilters();
            }
            else
            {
               return __context.NominalCalendarHeaders; 
            }

        }

        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool authzResult = false;
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            authzResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;
            if (!authzResult)
            {
               return StatusCode(401); //Unauthorised
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
               return StatusCode(404); //Not found;
            }
            Response.OnCompleted(async () =>
            {
               ZenraLin.ReturnCompanyContext(__context);
            });
            authzResult = _authzService.AuthorizeAsync(User, "HasTableNclndh").Result.Succeeded;
            if (!authzResult)
            {
               return StatusCode(401); //Unauthorised
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
               return Ok(__context.NominalCalendarHeaders.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key)); 
            }
            else
            {
               // FirstOrDefault executes here and returns null when no header has that record id;
               // Ok wraps the result either way.
               return Ok(__context.NominalCalendarHeaders.FirstOrDefault(x => x.RecordId.ToString() == key)); 
            }

        }

	}
}
