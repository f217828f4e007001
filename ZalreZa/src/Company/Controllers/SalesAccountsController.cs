/*
 * Serves one company's sales accounts over OData for reading. It can return the whole account set,
 * a single account matched by its code, or any related collection of one account. Every action
 * runs the same sequence: the company must be viable and pass the per-company database policy, a
 * company context is looked up, a callback is registered to hand that context back after the
 * response completes, a table policy is checked, and only then is the CustomPageSize header added
 * and data returned. Failures before the data step end the request with 401 or 404, and the
 * hand-back callback is registered only after a context has been obtained. The set action returns
 * a query that runs later, during serialisation, while the key and navigation actions find their
 * account by streaming rows into memory and comparing codes as strings.
 */
using System;
using System.Linq;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.AspNetCore.OData.Formatter;
using Microsoft.Extensions.Options;
using ZalreZa.Helpers;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Every action needs this class-level policy as well as its own checks. A navigation action
    /// therefore needs both this policy and the policy for its related table.
    /// </summary>
    [Authorize(Policy = "HasTableSname", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class SalesAccountsController : ODataController
    {
        /// <summary>
        /// Supplied by dependency injection and used by every action. Each check calls
        /// AuthorizeAsync and waits on Result, so the request thread blocks until the policy
        /// handlers finish, and only Succeeded is read from the outcome.
        /// </summary>
        private IAuthorizationService _authzService;
        /// <summary>
        /// This value is sent back to clients in the CustomPageSize response header. It stays
        /// separate from the PageSize of 10000 on the query attribute.
        /// </summary>
        private int CustomPageSize = 0;

        /// <summary>
        /// ASP.NET Core activates a controller for each request, so this runs on every call.
        /// IOptions returns the bound settings object, so the same configured page size is read
        /// each time.
        /// </summary>
        public SalesAccountsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // Convert.ToInt32 gives 0 for a null setting and throws FormatException for text that
            // is not a number. A bad setting therefore stops the controller from being built.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize) ;
        }

        /// <summary>
        /// The query attribute applies the client's OData options to the returned IQueryable and
        /// limits each page to 10000 rows.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<SalesAccount> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            // auth first holds the outcome of the database-level checks and is later overwritten
            // by the table check. Its starting value of false means no check has passed yet.
            bool auth = false;
            // The company code is built from both route values. Access to a database is then
            // checked against the policy named "HasDatabase" plus that code, so each company has
            // its own policy.
            string CompanyCode = OperaServiceHelper.MakeCompanyCodeString( __systemid, __companyid);
            // The viability check runs first, and the && skips the per-database policy for a
            // company that is not viable. Both failures give the same 401.
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCode).Result.Succeeded;
            // Authorisation is checked before the context is looked up. A caller without rights
            // gets 401 whether or not the company has a database, so a 404 is only seen by
            // authorised callers.
            if (!auth) {
                // This action returns IQueryable rather than IActionResult, so failures are
                // reported by setting the status code and returning null.
                base.Response.StatusCode = 401; 
                // No context has been looked up at this point, so there is nothing to hand back
                // and no callback is registered.
                return null; 
            }

            // A default context means no database could be found for this company. That is
            // reported as 404.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            // Only a result equal to the default of CompanyContext counts as missing. Any other
            // context goes on to the hand-back registration and the table check.
            if (__context == default(CompanyContext)) 
            { 
                base.Response.StatusCode = 404; 
                // Returning here, before the OnCompleted registration, means no hand-back is
                // scheduled for a context that was never obtained.
                return null; 
            }
            else 
            { 
                // The IQueryable is only enumerated after the action returns, when OData
                // serialises the response. The context is therefore handed back in OnCompleted,
                // after the response is written, and not before the method ends.
                Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext( __context); }); 
            } 

            // The table policy is checked after the context lookup. Compared with the database
            // check, this order lets an unknown company give 404 before the table permission is
            // tested.
            auth = _authzService.AuthorizeAsync(User, "HasTableSname").Result.Succeeded;
            // The hand-back was registered before this check, so a 401 here still returns the
            // context to ZenraLin once the response completes.
            if (!auth) {
                base.Response.StatusCode = 401; 
                return null; 
            }
            // The configured page size is sent back so clients can see it. It is added only on
            // success, after all checks pass.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The match on "y" ignores case, so "Y" works as well. An empty string or any other
            // value keeps the query filters, which hide deleted rows by default.
            if(includeDeleted.ToLowerInvariant() == "y"){
                // IgnoreQueryFilters turns off every global query filter on this set, so deleted
                // rows come back along with the rest.
                return __context.SalesAccounts.IgnoreQueryFilters();
            }
            else{
            // The set is returned as an unexecuted query, not a list, so the options the query
            // attribute applies are composed onto it before anything is read from the database.
            return __context.SalesAccounts;
            }
        }

        /// <summary>
        /// Returns one account by its code. Unlike the set action it returns IActionResult, so each
        /// failure produces a status result directly instead of setting the status code and
        /// returning null. Its lookup also runs inside the action rather than during serialisation.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, [FromRoute]string key, string includeDeleted = "")
        {
            bool auth = false;
            string CompanyCode = OperaServiceHelper.MakeCompanyCodeString( __systemid, __companyid);
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCode).Result.Succeeded;
            if (!auth) {
                // StatusCode(401) gives a result with no body. No context has been taken yet, so
                // nothing needs handing back.
                return base.StatusCode(401); 
            }

            // The context is looked up only after both database-level checks pass, so a denied
            // caller never causes a lookup.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == default(CompanyContext)) 
            { 
                return base.StatusCode(404); 
            }

            // The hand-back is registered before the table policy check. The context is therefore
            // returned after the response completes in every later outcome: a 401 from that check,
            // a 200 with a match, or a 200 with null.
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            // This is the same policy name as the class-level attribute on the controller.
            auth = _authzService.AuthorizeAsync(User, "HasTableSname").Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }
            // The header is added only after every check succeeds, so a 401 or 404 from this
            // action never carries it. Example: with includeDeleted "Y", ToLowerInvariant gives
            // "y" and rows hidden by query filters are searched too. Key "A100" then matches only
            // an account whose code converts to exactly "A100".
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // AsEnumerable moves the matching into memory, so the object-to-string conversion runs
            // in .NET rather than being turned into SQL. The comparison is ordinal and
            // case-sensitive. When no code matches, FirstOrDefault returns null and Ok is called
            // with null.
            return includeDeleted.ToLowerInvariant() == "y" ?
            base.Ok(__context.SalesAccounts.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.SalesAccountCode.ToString() == key)) :
                base.Ok(__context.SalesAccounts.AsEnumerable().FirstOrDefault(x => x.SalesAccountCode.ToString() == key) );        }

        /// <summary>
        /// IgnoreApi hides this navigation action and the ones below from the API explorer, but
        /// they can still be reached through OData routing.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSalesHistories(string __systemid, string __companyid, [FromRoute]string key, string includeDeleted = "")
        {
            // Each navigation action from here on repeats this sequence and differs only in the
            // table policy name and the navigation property it loads. Each one returns the related
            // collection of the account whose code equals the key, not the account itself.
            bool auth = false;
            string CompanyCode = OperaServiceHelper.MakeCompanyCodeString( __systemid, __companyid);
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCode).Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }

            // A context is needed even though only one account is wanted, because the key match is
            // made over the whole SalesAccounts set.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == default(CompanyContext)) 
            { 
                return base.StatusCode(404); 
            }

            // Registered before the related-table check, so the context is handed back when that
            // check gives 401 as well.
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            // Each navigation action checks the policy for the table behind its related
            // collection, not the sales account table. The class-level policy is still required as
            // well.
            auth = _authzService.AuthorizeAsync(User, "HasTableHsanal").Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }
            // The header is added only once the related-table policy has passed, so a 401 from it
            // carries no CustomPageSize.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        // Include by string name loads the related collection along with each account, so the
        // navigation property is filled when it is read after the match in memory.
        return base.Ok(__context.SalesAccounts.Include("SalesHistories").AsEnumerable().FirstOrDefault(x => x.SalesAccountCode.ToString() == key)?.SalesHistories);

        }

        /// <summary>
        /// Example: for key "C1" with no account whose code converts to "C1", FirstOrDefault gives
        /// null. The ?. then stops before SalesAllocations is read, and Ok receives null rather
        /// than an empty collection.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSalesAllocations(string __systemid, string __companyid, [FromRoute]string key, string includeDeleted = "")
        {
            bool auth = false;
            string CompanyCode = OperaServiceHelper.MakeCompanyCodeString( __systemid, __companyid);
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCode).Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == default(CompanyContext)) 
            { 
                return base.StatusCode(404); 
            }

            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            auth = _authzService.AuthorizeAsync(User, "HasTableSalloc").Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        // The string passed to Include must name the same navigation that ?. reads afterwards. An
        // unknown name makes EF Core throw when the query is enumerated, and here that happens
        // inside the action.
        return base.Ok(__context.SalesAccounts.Include("SalesAllocations").AsEnumerable().FirstOrDefault(x => x.SalesAccountCode.ToString() == key)?.SalesAllocations);

        }

        /// <summary>
        /// The key arrives from the route as a string whatever type SalesAccountCode has. Each code
        /// is converted with ToString before comparison, so the route text must equal that
        /// rendering exactly.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSalesAnalysisSet(string __systemid, string __companyid, [FromRoute]string key, string includeDeleted = "")
        {
            bool auth = false;
            string CompanyCode = OperaServiceHelper.MakeCompanyCodeString( __systemid, __companyid);
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCode).Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == default(CompanyContext)) 
            { 
                return base.StatusCode(404); 
            }

            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            auth = _authzService.AuthorizeAsync(User, "HasTableSanal").Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        // The Include is part of the database query, which has no key condition. Related rows are
        // therefore loaded for every account read before the first match, not only for the
        // matching one.
        return base.Ok(__context.SalesAccounts.Include("SalesAnalysisSet").AsEnumerable().FirstOrDefault(x => x.SalesAccountCode.ToString() == key)?.SalesAnalysisSet);

        }

        /// <summary>
        /// Under OData convention routing, an action named Get plus a navigation property name
        /// answers requests for that property of one entity. The action name therefore has to stay
        /// in step with the RectSalesfdAllocations property.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetRectSalesfdAllocations(string __systemid, string __companyid, [FromRoute]string key, string includeDeleted = "")
        {
            bool auth = false;
            string CompanyCode = OperaServiceHelper.MakeCompanyCodeString( __systemid, __companyid);
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCode).Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == default(CompanyContext)) 
            { 
                return base.StatusCode(404); 
            }

            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            // Every policy in this controller is checked with User alone and no resource, so the
            // decision cannot depend on which account the key names.
            auth = _authzService.AuthorizeAsync(User, "HasTableSdealloch").Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        return base.Ok(__context.SalesAccounts.Include("RectSalesfdAllocations").AsEnumerable().FirstOrDefault(x => x.SalesAccountCode.ToString() == key)?.RectSalesfdAllocations);

        }

        /// <summary>
        /// Only the first account whose code matches is used. If two accounts' codes rendered to
        /// the same string, the related rows of the later one would never be returned by this
        /// action.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSalesDebtorsHistories(string __systemid, string __companyid, [FromRoute]string key, string includeDeleted = "")
        {
            bool auth = false;
            string CompanyCode = OperaServiceHelper.MakeCompanyCodeString( __systemid, __companyid);
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCode).Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == default(CompanyContext)) 
            { 
                return base.StatusCode(404); 
            }

            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            auth = _authzService.AuthorizeAsync(User, "HasTableShist").Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        return base.Ok(__context.SalesAccounts.Include("SalesDebtorsHistories").AsEnumerable().FirstOrDefault(x => x.SalesAccountCode.ToString() == key)?.SalesDebtorsHistories);

        }

        /// <summary>
        /// Guarded by HasTableSladlett, the policy for the table behind SalesCorrespContents.
        /// Passing it does not stand in for the account table, which the class-level policy still
        /// covers.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSalesCorrespContents(string __systemid, string __companyid, [FromRoute]string key, string includeDeleted = "")
        {
            bool auth = false;
            string CompanyCode = OperaServiceHelper.MakeCompanyCodeString( __systemid, __companyid);
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCode).Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == default(CompanyContext)) 
            { 
                return base.StatusCode(404); 
            }

            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            auth = _authzService.AuthorizeAsync(User, "HasTableSladlett").Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        return base.Ok(__context.SalesAccounts.Include("SalesCorrespContents").AsEnumerable().FirstOrDefault(x => x.SalesAccountCode.ToString() == key)?.SalesCorrespContents);

        }

        /// <summary>
        /// The CM diary actions come from the same streaming match. The first account to match ends
        /// the enumeration, so later rows are not read from the result.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSalesCMDiaryActions(string __systemid, string __companyid, [FromRoute]string key, string includeDeleted = "")
        {
            bool auth = false;
            string CompanyCode = OperaServiceHelper.MakeCompanyCodeString( __systemid, __companyid);
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCode).Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == default(CompanyContext)) 
            { 
                return base.StatusCode(404); 
            }

            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            auth = _authzService.AuthorizeAsync(User, "HasTableSlcmacts").Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        return base.Ok(__context.SalesAccounts.Include("SalesCMDiaryActions").AsEnumerable().FirstOrDefault(x => x.SalesAccountCode.ToString() == key)?.SalesCMDiaryActions);

        }

        /// <summary>
        /// All related transactions of the matched account are loaded through Include before the
        /// page size applies. That limit works on the returned collection, not inside the database
        /// query.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSalesTransactions(string __systemid, string __companyid, [FromRoute]string key, string includeDeleted = "")
        {
            bool auth = false;
            string CompanyCode = OperaServiceHelper.MakeCompanyCodeString( __systemid, __companyid);
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCode).Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == default(CompanyContext)) 
            { 
                return base.StatusCode(404); 
            }

            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            auth = _authzService.AuthorizeAsync(User, "HasTableStran").Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        return base.Ok(__context.SalesAccounts.Include("SalesTransactions").AsEnumerable().FirstOrDefault(x => x.SalesAccountCode.ToString() == key)?.SalesTransactions);

        }

        /// <summary>
        /// Guarded by HasTableZpubhist. A caller who has the sales account policy but lacks this
        /// one gets 401 here after the context has been taken and scheduled for hand-back.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCustomerCorrespondenceHistories(string __systemid, string __companyid, [FromRoute]string key, string includeDeleted = "")
        {
            bool auth = false;
            string CompanyCode = OperaServiceHelper.MakeCompanyCodeString( __systemid, __companyid);
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCode).Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == default(CompanyContext)) 
            { 
                return base.StatusCode(404); 
            }

            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            auth = _authzService.AuthorizeAsync(User, "HasTableZpubhist").Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        return base.Ok(__context.SalesAccounts.Include("CustomerCorrespondenceHistories").AsEnumerable().FirstOrDefault(x => x.SalesAccountCode.ToString() == key)?.CustomerCorrespondenceHistories);

        }

        /// <summary>
        /// Customer notes are checked against HasTableZnotes. The request fails with 401 without
        /// any data being read if that policy does not succeed.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCustomerNotes(string __systemid, string __companyid, [FromRoute]string key, string includeDeleted = "")
        {
            bool auth = false;
            string CompanyCode = OperaServiceHelper.MakeCompanyCodeString( __systemid, __companyid);
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCode).Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == default(CompanyContext)) 
            { 
                return base.StatusCode(404); 
            }

            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            auth = _authzService.AuthorizeAsync(User, "HasTableZnotes").Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        return base.Ok(__context.SalesAccounts.Include("CustomerNotes").AsEnumerable().FirstOrDefault(x => x.SalesAccountCode.ToString() == key)?.CustomerNotes);

        }

        /// <summary>
        /// Contacts follow the same order as the other navigation actions: database checks, context
        /// lookup, hand-back registration, then the HasTableZcontacts policy.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCustomerContacts(string __systemid, string __companyid, [FromRoute]string key, string includeDeleted = "")
        {
            bool auth = false;
            string CompanyCode = OperaServiceHelper.MakeCompanyCodeString( __systemid, __companyid);
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCode).Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == default(CompanyContext)) 
            { 
                return base.StatusCode(404); 
            }

            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            auth = _authzService.AuthorizeAsync(User, "HasTableZcontacts").Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        return base.Ok(__context.SalesAccounts.Include("CustomerContacts").AsEnumerable().FirstOrDefault(x => x.SalesAccountCode.ToString() == key)?.CustomerContacts);

        }

        /// <summary>
        /// Guarded by HasTableZvtran. The related collection is read from the account after the
        /// in-memory match, through the navigation filled by Include.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSalesVatDataCollections(string __systemid, string __companyid, [FromRoute]string key, string includeDeleted = "")
        {
            bool auth = false;
            string CompanyCode = OperaServiceHelper.MakeCompanyCodeString( __systemid, __companyid);
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCode).Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == default(CompanyContext)) 
            { 
                return base.StatusCode(404); 
            }

            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            auth = _authzService.AuthorizeAsync(User, "HasTableZvtran").Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        return base.Ok(__context.SalesAccounts.Include("SalesVatDataCollections").AsEnumerable().FirstOrDefault(x => x.SalesAccountCode.ToString() == key)?.SalesVatDataCollections);

        }

        /// <summary>
        /// SOP allocations are checked against HasTableIalloc. A 404 for a company without a
        /// database is given before that policy is tested.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSOPAllocations(string __systemid, string __companyid, [FromRoute]string key, string includeDeleted = "")
        {
            bool auth = false;
            string CompanyCode = OperaServiceHelper.MakeCompanyCodeString( __systemid, __companyid);
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCode).Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == default(CompanyContext)) 
            { 
                return base.StatusCode(404); 
            }

            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            auth = _authzService.AuthorizeAsync(User, "HasTableIalloc").Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        return base.Ok(__context.SalesAccounts.Include("SOPAllocations").AsEnumerable().FirstOrDefault(x => x.SalesAccountCode.ToString() == key)?.SOPAllocations);

        }

        /// <summary>
        /// Guarded by HasTableJchead. When no account code equals the key, Ok receives null in the
        /// same way as the other navigation actions.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingJobHeaders(string __systemid, string __companyid, [FromRoute]string key, string includeDeleted = "")
        {
            bool auth = false;
            string CompanyCode = OperaServiceHelper.MakeCompanyCodeString( __systemid, __companyid);
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCode).Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == default(CompanyContext)) 
            { 
                return base.StatusCode(404); 
            }

            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            auth = _authzService.AuthorizeAsync(User, "HasTableJchead").Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        return base.Ok(__context.SalesAccounts.Include("CostingJobHeaders").AsEnumerable().FirstOrDefault(x => x.SalesAccountCode.ToString() == key)?.CostingJobHeaders);

        }

        /// <summary>
        /// Contracts use HasTableJcntr. The Include name and the property read after ?. are both
        /// CostingContracts.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingContracts(string __systemid, string __companyid, [FromRoute]string key, string includeDeleted = "")
        {
            bool auth = false;
            string CompanyCode = OperaServiceHelper.MakeCompanyCodeString( __systemid, __companyid);
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCode).Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == default(CompanyContext)) 
            { 
                return base.StatusCode(404); 
            }

            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            auth = _authzService.AuthorizeAsync(User, "HasTableJcntr").Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        return base.Ok(__context.SalesAccounts.Include("CostingContracts").AsEnumerable().FirstOrDefault(x => x.SalesAccountCode.ToString() == key)?.CostingContracts);

        }

        /// <summary>
        /// Estimate headers use HasTableJehead and follow the same check order and hand-back rule
        /// as the actions above.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingEstimateHeaders(string __systemid, string __companyid, [FromRoute]string key, string includeDeleted = "")
        {
            bool auth = false;
            string CompanyCode = OperaServiceHelper.MakeCompanyCodeString( __systemid, __companyid);
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCode).Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == default(CompanyContext)) 
            { 
                return base.StatusCode(404); 
            }

            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            auth = _authzService.AuthorizeAsync(User, "HasTableJehead").Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        return base.Ok(__context.SalesAccounts.Include("CostingEstimateHeaders").AsEnumerable().FirstOrDefault(x => x.SalesAccountCode.ToString() == key)?.CostingEstimateHeaders);

        }

        /// <summary>
        /// Like every navigation action, it passes through two table policies in total:
        /// HasTableSname at class level and HasTableIhead inside the action. Failing the one inside
        /// the action gives 401.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSOPHeaders(string __systemid, string __companyid, [FromRoute]string key, string includeDeleted = "")
        {
            bool auth = false;
            string CompanyCode = OperaServiceHelper.MakeCompanyCodeString( __systemid, __companyid);
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCode).Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == default(CompanyContext)) 
            { 
                return base.StatusCode(404); 
            }

            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            auth = _authzService.AuthorizeAsync(User, "HasTableIhead").Result.Succeeded;
            if (!auth) {
                return base.StatusCode(401); 
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        // Ok wraps the related collection itself, so the response holds the SOP headers and not
        // the account that owns them.
        return base.Ok(__context.SalesAccounts.Include("SOPHeaders").AsEnumerable().FirstOrDefault(x => x.SalesAccountCode.ToString() == key)?.SOPHeaders);

        }

    }
}
