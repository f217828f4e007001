/*
 * Serves nominal calendar detail rows from a per-company database context as OData, as the full
 * set or one row by record id. Access needs a viable company, the "HasDatabase" policy for the
 * company code made from the system and company ids, and the "HasTableNclndd" table policy,
 * checked in that order. The context comes from ZenraLin and goes back to it when the response
 * completes, including after a failed table check. Each successful call adds a CustomPageSize
 * header carrying the configured value.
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
    [Authorize(Policy = "HasTableNclndd", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")] 
    public class NominalCalendarDetailsController : Microsoft.AspNetCore.OData.Routing.Controllers.ODataController
    {
        IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        public NominalCalendarDetailsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // Convert.ToInt32 maps a null setting to 0; the number is only reported in a header.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<NominalCalendarDetail> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool authzResult = false;
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // A company that fails IsViableCompany never reaches the policy check; .Result blocks
            // until authorization completes.
            authzResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;
            if (!authzResult)
            {
               // An IQueryable action cannot return a status result, so the code sets the status
               // and returns null.
               Response.StatusCode = 401; //Unauthorised
                return null;
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
               Response.StatusCode = 404; //Not found
                return null;
            }
            // The list action returns an unexecuted query that is enumerated during serialization,
            // so the context must stay alive until the response completes; registering before the
            // table check also frees it on that 401.
            Response.OnCompleted(async () =>
            {
               ZenraLin.ReturnCompanyContext(__context);
            });
            authzResult = _authzService.AuthorizeAsync(User, "HasTableNclndd").Result.Succeeded;
            if (!authzResult)
            {
               Response.StatusCode = 401; //Unauthorised
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Matching "y" in any case bypasses the EF Core global query filters on the set.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
               return __context.NominalCalendarDetails.IgnoreQueryFilters();
            }
            else
            {
               return __context.NominalCalendarDetails; 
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
            authzResult = _authzService.AuthorizeAsync(User, "HasTableNclndd").Result.Succeeded;
            if (!authzResult)
            {
               return StatusCode(401); //Unauthorised
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
               return Ok(__context.NominalCalendarDetails.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key)); 
            }
            else
            {
               // FirstOrDefault runs immediately and yields null when no record id matches; Ok
               // wraps that null.
               return Ok(__context.NominalCalendarDetails.FirstOrDefault(x => x.RecordId.ToString() == key)); 
            }

        }

	}
}
