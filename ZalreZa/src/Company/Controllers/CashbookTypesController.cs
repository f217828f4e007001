/*
 * Serves cashbook type records over OData for one company chosen by a system id and company id
 * pair. Every action runs the same order of steps. It checks that the company is viable and that
 * the user holds that company's database policy, then takes a context for the company and
 * schedules its return for when the response completes. It then checks a table policy, appends the
 * page-size header and answers. The list action hands back a deferred query, so the context must
 * outlive the action; the keyed and navigation actions read rows and pick the match in memory.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// The framework enforces this policy under either the basic or the Negotiate scheme before any
    /// action runs; the actions test it again through the authorization service, after the company
    /// database policy.
    /// </summary>
    [Authorize(Policy = "HasTableAtype", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class CashbookTypesController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Read from the app settings each time a controller instance is built; Convert.ToInt32
        /// turns a null setting into 0, and that 0 is then sent as the header value.
        /// </summary>
        private int CustomPageSize = 0;

        public CashbookTypesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = System.Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// Returns the company's cashbook types as an IQueryable. On failure it sets the status
        /// code and returns null rather than an action result, because this return type has no room
        /// for one.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<CashbookType> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            CompanyContext __context = null;

            bool bResult = false;

            string sCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The policy name is the literal prefix joined to whatever code string the helper
            // builds from the two ids, so each company has its own policy. The viability test runs
            // first and short-circuits, so a company that fails it gets 401, not 404, and no
            // authorization call is made.
            bResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && this._authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCode).Result.Succeeded;
            if (!bResult)
            {
                Response.StatusCode = 401;
                return null;

            }

            // The context is fetched only after both company checks pass, so a rejected caller
            // never takes one; a null result yields 404 and leaves nothing to hand back.
            __context = (CompanyContext)ZenraLin.GetCompanyContext(__systemid, __companyid);

            // The context from ZenraLin is handed back only by the OnCompleted callback
            // below. That callback runs after the deferred query has been sent. It is registered
            // before the table check, so a 401 from that check still returns the context.
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }

            // https://docs.microsoft.com/en-us/aspnet/core/fundamentals/app-state?view=aspnetcore-3.1#where-to-store-app-state
            //   Last one wins...
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            // Permission based approach.
            // https://docs.microsoft.com/en-us/aspnet/core/security/authorization/policies?view=aspnetcore-3.1#before-policy-based-authorization
            // https://docs.microsoft.com/en-us/aspnet/core/security/authorization/resourcebased?view=aspnetcore-6.0
            bResult = this._authzService.AuthorizeAsync(User, "HasTableAtype").Result.Succeeded;
            if (!bResult) 
            {
                Response.StatusCode = 401;
                return null;
            }

            // Needs to be exectued if we are returning value to client
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // ToLowerInvariant makes the flag case-insensitive: "Y" and "y" both switch on
            // IgnoreQueryFilters, which drops any global query filters the model defines for this
            // set, while "yes" or the empty default keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.CashbookTypes.IgnoreQueryFilters();
            }
            else
            {
                return __context.CashbookTypes;
            }

        }

        /// <summary>
        /// Looks up one cashbook type by key. AsEnumerable moves the filter into memory, so rows
        /// are read and each code's ToString is compared to the key exactly and case-sensitively:
        /// key "ab" does not find "AB", and "5" does not find "05". FirstOrDefault keeps the first
        /// match in read order and passes null to Ok when nothing matches.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool bResult = false;

            string sCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            bResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && this._authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCode).Result.Succeeded;
            if (!bResult)
            {
                return StatusCode(401);
            }

            var __context = (CompanyContext)ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                return StatusCode(404);
            }

            // Permission based approach.
            // https://docs.microsoft.com/en-us/aspnet/core/security/authorization/policies?view=aspnetcore-3.1#before-policy-based-authorization
            // https://docs.microsoft.com/en-us/aspnet/core/security/authorization/resourcebased?view=aspnetcore-6.0
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            bResult = this._authzService.AuthorizeAsync(User, "HasTableAtype").Result.Succeeded;
            if (!bResult) 
            {
                return StatusCode(401);
            }

            // Needs to be exectued if we are returning value to client
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return Ok(__context.CashbookTypes.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.CashbookTypeCode.ToString() == key));
            }
            else
            {
                return Ok(__context.CashbookTypes.AsEnumerable().FirstOrDefault(x => x.CashbookTypeCode.ToString() == key));
            }

        }


        /// <summary>
        /// Returns the entries of the cashbook type whose code's string form equals the key. It
        /// checks the entries table policy instead of the cashbook type one, so with the class
        /// attribute a caller needs both. The string Include loads the entries with each row; an
        /// unmatched key makes ?. yield null, which goes to Ok.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCashbookEntries(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool bResult = false;

            string sCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            bResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && this._authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCode).Result.Succeeded;
            if (!bResult)
            {
                return StatusCode(401);
            }

            var __context = (CompanyContext)ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                return StatusCode(404);
            }

            // Permission based approach.
            // https://docs.microsoft.com/en-us/aspnet/core/security/authorization/policies?view=aspnetcore-3.1#before-policy-based-authorization
            // https://docs.microsoft.com/en-us/aspnet/core/security/authorization/resourcebased?view=aspnetcore-6.0
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            bResult = this._authzService.AuthorizeAsync(User, "HasTableAentry").Result.Succeeded;
            if (!bResult) 
            {
                return StatusCode(401);
            }

            // Needs to be exectued if we are returning value to client
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            return Ok(__context.CashbookTypes.Include("CashbookEntries").AsEnumerable().FirstOrDefault(x => x.CashbookTypeCode.ToString() == key)?.CashbookEntries);

        }

        /// <summary>
        /// Same flow as the entries action, for the transaction lines navigation, gated by the
        /// transaction table policy.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCashbookTransactionsLines(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool bResult = false;

            string sCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            bResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && this._authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCode).Result.Succeeded;
            if (!bResult)
            {
                return StatusCode(401);
            }

            var __context = (CompanyContext)ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                return StatusCode(404);
            }

            // Permission based approach.
            // https://docs.microsoft.com/en-us/aspnet/core/security/authorization/policies?view=aspnetcore-3.1#before-policy-based-authorization
            // https://docs.microsoft.com/en-us/aspnet/core/security/authorization/resourcebased?view=aspnetcore-6.0
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            bResult = this._authzService.AuthorizeAsync(User, "HasTableAtran").Result.Succeeded;
            if (!bResult) 
            {
                return StatusCode(401);
            }

            // Needs to be exectued if we are returning value to client
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            return Ok(__context.CashbookTypes.Include("CashbookTransactionsLines").AsEnumerable().FirstOrDefault(x => x.CashbookTypeCode.ToString() == key)?.CashbookTransactionsLines);

        }

    }
}
