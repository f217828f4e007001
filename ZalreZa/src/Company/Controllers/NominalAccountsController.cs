/*
 * Serves nominal account data for one company, either as a whole queryable set, a single account
 * chosen by its two-part key, or one related collection of a single account. Every action runs the
 * same gate in order: check that the system and company pair is viable and that the user holds
 * that company's database policy, borrow a company context from ZenraLin, schedule its return for
 * when the response completes, then check the table policy the data needs. Only after all checks
 * pass does an action add the CustomPageSize header and query the context. The single-account and
 * related-collection actions match on both NominalAccountCode and CostCentreCode.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing;
using Microsoft.AspNetCore.OData.Routing.Attributes;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.Extensions.Options;
using System.Net.Http.Headers;
using System.Linq;
using System;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// The class policy applies to every action on top of the checks each action makes itself, so
    /// the related-collection actions need both this policy and their own table policy.
    /// </summary>
    [Authorize(Policy = "HasTableNacnt", AuthenticationSchemes = "basic,Negotiate")]
   
    [ApiExplorerSettings(GroupName = "Company")]
    public class NominalAccountsController : ODataController
    {

        /// <summary>
        /// Used for the per-company database policy and the per-table policies, since those policy
        /// names are built or chosen inside each action.
        /// </summary>
        IAuthorizationService _authzService;

        /// <summary>
        /// Read once in the constructor and sent back on every successful response as a header; it
        /// does not change the page size set on the query attributes.
        /// </summary>
        int CustomPageSize = 0;



        public NominalAccountsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // Convert.ToInt32 turns a null setting into 0; if the setting is text, it must parse
            // as an integer or constructing the controller throws.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }


        // GET /NominalAccounts
        [CustomEnableQuery(PageSize = 10000)]

        public IQueryable<NominalAccount> Get(string __systemid, string __companyid, string includeDeleted = "")
        {

            bool hasAuth = false;

            // The same system and company pair picks both the policy name checked next and the
            // context fetched below.
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // The && lets the policy lookup run only for a viable company. The database policy
            // name is "HasDatabase" followed by this company code string.
            hasAuth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;

            if (!hasAuth)
            {
                // This action returns IQueryable rather than IActionResult, so it reports refusal
                // by setting the status code on the response and returning null.
                Response.StatusCode = 401;
                return null;
            }

            // A null context means the company could not be opened, reported as 404 after
            // authorization has already passed.
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }

            // The context is handed back only after the response completes, because the returned
            // IQueryable runs later, when the query attribute applies the client's options.
            // Registering the callback before the table check means the context still goes back
            // when that check fails with 401.
            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // The table policy is checked only once a context is held. The callback registered
            // above covers this early exit.
            hasAuth = _authzService.AuthorizeAsync(User, "HasTableNacnt").Result.Succeeded;

            if (!hasAuth)
            {
                Response.StatusCode = 401;
                return null;
            }


            // Append adds another value if a header of this name is already present; it is reached
            // only on success.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // The comparison ignores case, so "Y" or "y" both lift the context's global query
            // filters, which brings back rows those filters hide, and any other value, including
            // the default empty string, keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.NominalAccounts.IgnoreQueryFilters();

            // Returned unexecuted so filtering, ordering and paging requested by the client become
            // part of the query.
            return __context.NominalAccounts;
        }

        // GET /NominalAccounts(keyvalues)
        [CustomEnableQuery(PageSize = 10000)]

        public IActionResult Get(string __systemid, string __companyid, string keyNominalAccountCode = " ", string keyCostCentreCode = " ", string includeDeleted = "")
        {

            bool hasAuth = false;

            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // Same gate as the collection action, but this action can return its refusal as a
            // StatusCode result.
            hasAuth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;

            if (!hasAuth)
                return StatusCode(401);

            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Same table policy as the class attribute and the collection action, since the result
            // is a nominal account row itself.
            hasAuth = _authzService.AuthorizeAsync(User, "HasTableNacnt").Result.Succeeded;

            if (!hasAuth)
                return StatusCode(401);

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Rows are brought into memory with AsEnumerable, then both key fields are turned into
            // strings and compared exactly. For example, keyNominalAccountCode "4000" with
            // keyCostCentreCode " " matches only a row whose codes give exactly "4000" and " ".
            // When no row matches, null is passed to Ok.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(__context.NominalAccounts.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.NominalAccountCode.ToString() == keyNominalAccountCode && x.CostCentreCode.ToString() == keyCostCentreCode));

            else   
                return Ok(__context.NominalAccounts.AsEnumerable().FirstOrDefault(x => x.NominalAccountCode.ToString() == keyNominalAccountCode && x.CostCentreCode.ToString() == keyCostCentreCode));
        }


		
        /// <summary>
        /// The related-collection actions share the same gate and key match, differ only in the
        /// table policy and the navigation loaded, and are hidden from the API explorer.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCashbookNominalTransfers(string __systemid, string __companyid, string keyNominalAccountCode = " ", string keyCostCentreCode = " ", string includeDeleted = "")
        {

            bool hasAuth = false;

            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            hasAuth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;

            if (!hasAuth)
                return StatusCode(401);

            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Reading cashbook transfers needs this table policy as well as the class policy on
            // nominal accounts.
            hasAuth = _authzService.AuthorizeAsync(User, "HasTableAnoml").Result.Succeeded;

            if (!hasAuth)
                return StatusCode(401);


            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Include loads the named navigation before the rows are enumerated, and ?. turns an
            // unmatched key into a null result rather than an exception. The string must match the
            // navigation property name on NominalAccount.
            return Ok(__context.NominalAccounts.Include("CashbookNominalTransfers").AsEnumerable().FirstOrDefault(x => x.NominalAccountCode.ToString() == keyNominalAccountCode && x.CostCentreCode.ToString() == keyCostCentreCode)?.CashbookNominalTransfers);
        }
		
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetNominalTransactions(string __systemid, string __companyid, string keyNominalAccountCode = " ", string keyCostCentreCode = " ", string includeDeleted = "")
        {

            bool hasAuth = false;

            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            hasAuth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;

            if (!hasAuth)
                return StatusCode(401);

            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // The nominal transactions collection is guarded by its own table policy.
            hasAuth = _authzService.AuthorizeAsync(User, "HasTableNtran").Result.Succeeded;

            if (!hasAuth)
                return StatusCode(401);


            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Loads transactions for every account before filtering in memory, then returns only
            // the matched account's collection, or null.
            return Ok(__context.NominalAccounts.Include("NominalTransactions").AsEnumerable().FirstOrDefault(x => x.NominalAccountCode.ToString() == keyNominalAccountCode && x.CostCentreCode.ToString() == keyCostCentreCode)?.NominalTransactions);
        }
		
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCashbookRecurringEntries(string __systemid, string __companyid, string keyNominalAccountCode = " ", string keyCostCentreCode = " ", string includeDeleted = "")
        {

            bool hasAuth = false;

            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            hasAuth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;

            if (!hasAuth)
                return StatusCode(401);

            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Recurring cashbook entries have their own table policy, checked only after the
            // context is held.
            hasAuth = _authzService.AuthorizeAsync(User, "HasTableArhead").Result.Succeeded;

            if (!hasAuth)
                return StatusCode(401);


            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Same shape as the other related reads. An unmatched key gives null through ?.
            return Ok(__context.NominalAccounts.Include("CashbookRecurringEntries").AsEnumerable().FirstOrDefault(x => x.NominalAccountCode.ToString() == keyNominalAccountCode && x.CostCentreCode.ToString() == keyCostCentreCode)?.CashbookRecurringEntries);
        }
		
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetNominalHistories(string __systemid, string __companyid, string keyNominalAccountCode = " ", string keyCostCentreCode = " ", string includeDeleted = "")
        {

            bool hasAuth = false;

            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            hasAuth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;

            if (!hasAuth)
                return StatusCode(401);

            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // History rows need their own table policy in addition to the class policy.
            hasAuth = _authzService.AuthorizeAsync(User, "HasTableNhist").Result.Succeeded;

            if (!hasAuth)
                return StatusCode(401);


            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The Include name and the property read after ?. must name the same navigation, or
            // the collection returned is not the one loaded.
            return Ok(__context.NominalAccounts.Include("NominalHistories").AsEnumerable().FirstOrDefault(x => x.NominalAccountCode.ToString() == keyNominalAccountCode && x.CostCentreCode.ToString() == keyCostCentreCode)?.NominalHistories);
        }
		
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetNominalPreJournals(string __systemid, string __companyid, string keyNominalAccountCode = " ", string keyCostCentreCode = " ", string includeDeleted = "")
        {

            bool hasAuth = false;

            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            hasAuth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;

            if (!hasAuth)
                return StatusCode(401);

            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Pre-journal rows are guarded by their own table policy.
            hasAuth = _authzService.AuthorizeAsync(User, "HasTableNdetl").Result.Succeeded;

            if (!hasAuth)
                return StatusCode(401);


            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Matches on both key parts, so an account code alone without its cost centre finds
            // nothing unless the cost centre key is " ".
            return Ok(__context.NominalAccounts.Include("NominalPreJournals").AsEnumerable().FirstOrDefault(x => x.NominalAccountCode.ToString() == keyNominalAccountCode && x.CostCentreCode.ToString() == keyCostCentreCode)?.NominalPreJournals);
        }
		
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetNominalAccountNotes(string __systemid, string __companyid, string keyNominalAccountCode = " ", string keyCostCentreCode = " ", string includeDeleted = "")
        {

            bool hasAuth = false;

            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            hasAuth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;

            if (!hasAuth)
                return StatusCode(401);

            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Notes are gated by their own table policy, separate from the account table.
            hasAuth = _authzService.AuthorizeAsync(User, "HasTableZnotes").Result.Succeeded;

            if (!hasAuth)
                return StatusCode(401);


            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Returns the matched account's notes collection, or null when the two-part key
            // matches no row.
            return Ok(__context.NominalAccounts.Include("NominalAccountNotes").AsEnumerable().FirstOrDefault(x => x.NominalAccountCode.ToString() == keyNominalAccountCode && x.CostCentreCode.ToString() == keyCostCentreCode)?.NominalAccountNotes);
        }
		
    }
}
