/*
 * Serves nominal budget rows from a per-company database context as OData, either as a whole set
 * or as one row looked up by nominal account code. Both actions check that the company is viable
 * and that the caller holds the "HasDatabase" policy for the combined company code. They then
 * borrow a context from ZenraLin, arrange for it to be returned when the response completes, and
 * check the "HasTableNbudg" table policy last. The configured page size goes back in a
 * CustomPageSize header.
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
    [Authorize(Policy = "HasTableNbudg", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")] 
    public class NominalBudgetsController : Microsoft.AspNetCore.OData.Routing.Controllers.ODataController
    {
        IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        public NominalBudgetsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // Convert.ToInt32 gives 0 for a null setting; the value is only echoed in a header.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<NominalBudget> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool authzResult = false;
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // The database policy is skipped when the company is not viable, and .Result waits
            // synchronously for the authorization outcome.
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
            // The returned IQueryable is enumerated after the action ends, so the context is
            // handed back only on response completion; this runs before the table check so the 401
            // path still releases it.
            Response.OnCompleted(async () =>
            {
               ZenraLin.ReturnCompanyContext(__context);
            });
            // Repeats the class-level table policy inside the action after the company-specific
            // check.
            authzResult = _authzService.AuthorizeAsync(User, "HasTableNbudg").Result.Succeeded;
            if (!authzResult)
            {
               Response.StatusCode = 401; //Unauthorised
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Case-insensitive, so "Y" and "y" both drop the EF Core global query filters.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
               return __context.NominalBudgets.IgnoreQueryFilters();
            }
            else
            {
               return __context.NominalBudgets; 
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
            authzResult = _authzService.AuthorizeAsync(User, "HasTableNbudg").Result.Succeeded;
            if (!authzResult)
            {
               return StatusCode(401); //Unauthorised
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
               // FirstOrDefault executes at once and returns null when no budget has that account
               // code; Ok wraps whatever it gets.
               return Ok(__context.NominalBudgets.IgnoreQueryFilters().FirstOrDefault(x => x.NominalAccountCode.ToString() == key)); 
            }
            else
            {
               return Ok(__context.NominalBudgets.FirstOrDefault(x => x.NominalAccountCode.ToString() == key)); 
            }

        }

	}
}
