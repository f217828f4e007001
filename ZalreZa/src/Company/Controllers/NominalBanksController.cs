/*
 * Serves nominal bank rows from a per-company database context as OData: a list query, a lookup by
 * bank account and cost centre code pair, and the cashbook entries of one bank. Each action first
 * requires the company to pass OperaServiceHelper.IsViableCompany and the caller to pass the
 * "HasDatabase" policy for the company code built from both ids. It then borrows a context from
 * ZenraLin, schedules its return for when the response completes, and only then checks the table
 * policy. The configured page size is echoed to the client in a CustomPageSize header.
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
    [Authorize(Policy = "HasTableNbank", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")] 
    public class NominalBanksController : Microsoft.AspNetCore.OData.Routing.Controllers.ODataController
    {
        IAuthorizationService _authzService;
        /// <summary>
        /// Read once per controller instance; it is only sent back in a header and is separate from
        /// the PageSize of 10000 on each action's attribute.
        /// </summary>
        private int CustomPageSize = 0;

        public NominalBanksController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // Convert.ToInt32 turns a null setting into 0.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<NominalBank> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool authzResult = false;
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // The && short-circuits, so the database policy is not evaluated for a company that is
            // not viable; .Result blocks the request thread until the policy check finishes.
            authzResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;
            if (!authzResult)
            {
               // With an IQueryable return type the status has to be set on the response directly,
               // and null is returned in place of a result.
               Response.StatusCode = 401; //Unauthorised
                return null;
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
               Response.StatusCode = 404; //Not found
                return null;
            }
            // The IQueryable returned below is enumerated after this method returns, while the
            // response is written, so the context can only be handed back once the response has
            // completed. Registering here, before the table check, also releases it on the 401
            // path that follows.
            Response.OnCompleted(async () =>
            {
               ZenraLin.ReturnCompanyContext(__context);
            });
            // The class attribute names this same policy, so the caller must satisfy it as well as
            // the per-company database policy.
            authzResult = _authzService.AuthorizeAsync(User, "HasTableNbank").Result.Succeeded;
            if (!authzResult)
            {
               Response.StatusCode = 401; //Unauthorised
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Any casing of "y" bypasses the EF Core global query filters on the set; any other
            // value keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
               return __context.NominalBanks.IgnoreQueryFilters();
            }
            else
            {
               return __context.NominalBanks; 
            }

        }

        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string keyBankAccountCode = " ", string keyCostCentreCode = " ", string includeDeleted = "")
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
            authzResult = _authzService.AuthorizeAsync(User, "HasTableNbank").Result.Succeeded;
            if (!authzResult)
            {
               return StatusCode(401); //Unauthorised
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
               // FirstOrDefault runs the query here, before the action returns, and yields null
               // when no row matches; Ok wraps that null.
               return Ok(__context.NominalBanks.IgnoreQueryFilters().FirstOrDefault(x => x.BankAccountCode.ToString() == keyBankAccountCode && x.CostCentreCode.ToString() == keyCostCentreCode)); 
            }
            else
            {
               return Ok(__context.NominalBanks.FirstOrDefault(x => x.BankAccountCode.ToString() == keyBankAccountCode && x.CostCentreCode.ToString() == keyCostCentreCode)); 
            }

        }

        /// <summary>
        /// The caller needs the "HasTableAentry" policy checked below as well as the class-level
        /// "HasTableNbank" policy; IgnoreApi keeps this action out of the API description.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCashbookEntries(string __systemid, string __companyid, string keyBankAccountCode = " ", string keyCostCentreCode = " ", string includeDeleted = "")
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
            authzResult = _authzService.AuthorizeAsync(User, "HasTableAentry").Result.Succeeded;
            if (!authzResult)
            {
               return StatusCode(401); //Unauthorised
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Include loads the CashbookEntries navigation together with the matched bank, and the
            // null-conditional gives null instead of throwing when no bank matches the pair.
            return Ok(__context.NominalBanks.Include("CashbookEntries").FirstOrDefault(x => x.BankAccountCode.ToString() == keyBankAccountCode && x.CostCentreCode.ToString() == keyCostCentreCode)?.CashbookEntries); 
        }
	}
}
