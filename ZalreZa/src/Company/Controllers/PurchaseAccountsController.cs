/*
 * Serves purchase account records, and collections related to one account, over OData for a single
 * company database picked by the __systemid and __companyid parameters. Every action first
 * requires that the company passes IsViableCompany and that the caller satisfies a "HasDatabase"
 * policy built from the company code. It then fetches a per-company context from ZenraLin,
 * registers a callback that hands it back once the response completes, and checks a table-level
 * policy. The two Get actions read the PurchaseAccounts set itself, optionally without EF Core
 * global query filters. The other actions find one account by its code, with one navigation
 * included, and return that navigation's collection. Each action that gets past every check also
 * writes the configured page size into a CustomPageSize response header.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Deltas;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System;
using System.Linq;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// The HasTablePname policy and the basic/Negotiate schemes apply to every action before it
    /// runs. Each navigation action below must therefore pass this policy as well as its own table
    /// policy.
    /// </summary>
    [Authorize(Policy = "HasTablePname", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PurchaseAccountsController : ODataController
    {
        /// <summary>
        /// Used inside each action for policies whose names depend on request data, such as
        /// "HasDatabase" plus the company code, which a fixed attribute string cannot carry.
        /// </summary>
        private IAuthorizationService _authzService;
        /// <summary>
        /// The 0 initializer is always overwritten in the constructor; the value is only sent to
        /// clients through the CustomPageSize header.
        /// </summary>
        private int CustomPageSize = 0;
        
        /// <summary>
        /// Both dependencies come from dependency injection; the page size is read from
        /// options.Value once, when the controller instance is built.
        /// </summary>
        public PurchaseAccountsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // Convert.ToInt32 turns a null setting into 0. If the setting is text that is not a
            // number, it throws FormatException, so construction of the controller fails.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        
        /// <summary>
        /// Returns an IQueryable, so the database query runs after the action returns, when the
        /// result is enumerated for serialization; the context must therefore outlive this method.
        /// Because the return type cannot carry an IActionResult, failures set Response.StatusCode
        /// and return null.
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        public IQueryable<PurchaseAccount> Get(string __systemid, string __companyid, string includeDeleted="")
        {
            bool isAuthorized = false;
            // The company code returned here is appended to "HasDatabase" to form the policy name;
            // for a code "X" the policy evaluated is "HasDatabaseX".
            string dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The && short-circuits: if IsViableCompany returns false, no policy is evaluated and
            // the result is 401. .Result waits synchronously for the policy evaluation to finish.
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;
	    
            if (!isAuthorized)
            {
                // No context has been taken yet at this point, so nothing needs handing back on
                // this path.
                Response.StatusCode = 401;
                return null;
            }

            // A null context is treated as "company not found" (404), which is distinct from the
            // 401 returned for authorization failures.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if(__context == null) {
		Response.StatusCode = 404;
                return null;
	    }
            // Registered right after a context is obtained and before the table check, so the
            // context is handed back on every later path, including the 401 below. It runs after
            // the response is sent, which is after the deferred query has been enumerated.
            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });
	    
	    
            // Evaluates the same policy named in the class-level attribute, against the same user.
            // A failure still leaves the callback above to hand the context back.
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTablePname").Result.Succeeded;
	    
            if (!isAuthorized)
            {
                Response.StatusCode = 401;
                return null;
            }
	    
	        // Append adds the header rather than replacing it; a setting of 500 is sent as
	        // "CustomPageSize: 500".
	        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString()); 
            
            // Matches only the text "y", in either case: "Y" and "y" select the unfiltered set.
            // "yes", the empty default and null (which ?. turns into a null string) all take the
            // filtered branch.
            if(includeDeleted?.ToLowerInvariant() == "y")
            {
                // IgnoreQueryFilters drops every EF Core global query filter configured for
                // PurchaseAccount, so rows those filters would hide are included.
                return __context.PurchaseAccounts.IgnoreQueryFilters();
            }
            else
            {
                // The set is returned with its global query filters in force.
                return __context.PurchaseAccounts;
            }
        }
        
        /// <summary>
        /// Single-account endpoint. It uses the same gate as the collection action, but returns
        /// failures as StatusCode results because IActionResult can carry them.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {	    
            bool isAuthorized = false;
            string dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // As in the collection action, viability is checked first, and the database policy
            // only when viability passes.
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;
	    
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
	    
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
	    
            if(__context == null) {
		        return StatusCode(404);
	        }

            // The lookup below runs inside the action, but the context is still handed back only
            // when the response completes, in line with the other actions.
            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });
	    
            // The class-level attribute already required this policy before the action ran, so
            // this repeats that check for the same user.
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTablePname").Result.Succeeded;
	    
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

	        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString()); 
            
            // Uses the same "y" rule as the collection action to choose between the unfiltered and
            // filtered set.
            if(includeDeleted?.ToLowerInvariant() == "y")
            {
               // AsEnumerable moves the rest to in-memory LINQ, so PurchaseAccountCode.ToString()
               // is compared with key in C#, not in SQL. Rows stream until the first match. The
               // comparison is ordinal and case-sensitive: key "ab" does not match code "AB". When
               // nothing matches, null is passed to Ok.
               return Ok(__context.PurchaseAccounts.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.PurchaseAccountCode.ToString() == key));
            }
            else
            {
               // Searches the filtered set, so an account that a global filter hides yields null
               // here even though it exists in the table.
               return Ok(__context.PurchaseAccounts.AsEnumerable().FirstOrDefault(x => x.PurchaseAccountCode.ToString() == key));
            }
        }
    
        /// <summary>
        /// Returns the PurchaseHistories collection of the account whose code text equals key. The
        /// action is left out of the API description by IgnoreApi, and it needs "HasTableHpanal" as
        /// well as the class-level policy.
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetPurchaseHistories(string __systemid, string __companyid, string key, string includeDeleted="")
        {         
            bool isAuthorized = false;
            string dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // Like every navigation action, it first checks the company gate; a non-viable company
            // gets 401, not 404.
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;
	    	
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if(__context == null) {
		        return StatusCode(404);
	        }

            // Hands the context back once the response completes, whether the action ends in 401
            // or 200 from here on.
            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });
					
            // This table policy replaces neither the database check above nor the class-level
            // policy; all three must pass.
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableHpanal").Result.Succeeded;
	    
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

	        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString()); 
            
            // The string overload of Include resolves the navigation name only when the query
            // runs, so a misspelled name fails at runtime. An unknown key gives null from
            // FirstOrDefault, and ?. passes that null to Ok. A found account with no histories
            // yields an empty collection instead.
            return Ok(__context.PurchaseAccounts.Include("PurchaseHistories").AsEnumerable().FirstOrDefault(x => x.PurchaseAccountCode.ToString() == key)?.PurchaseHistories);
        }

        /// <summary>
        /// Returns the PurchaseAllocations collection of the account matching key, guarded by
        /// "HasTablePalloc".
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetPurchaseAllocations(string __systemid, string __companyid, string key, string includeDeleted="")
        {         
            bool isAuthorized = false;
            string dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;
	    	
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if(__context == null) {
		        return StatusCode(404);
	        }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });
					
            // The allocations policy is checked only after the context has been obtained, so a
            // company that does not exist yields 404 before any table permission is considered.
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTablePalloc").Result.Succeeded;
	    
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

	        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString()); 
            
            // Include is applied before AsEnumerable, so allocations are loaded with each account
            // row read until the match, not just for the matching account.
            return Ok(__context.PurchaseAccounts.Include("PurchaseAllocations").AsEnumerable().FirstOrDefault(x => x.PurchaseAccountCode.ToString() == key)?.PurchaseAllocations);
        }

        /// <summary>
        /// Returns the PurchaseAnalysisSet collection of the matching account, guarded by
        /// "HasTablePanal". That policy is separate from the similarly spelled "HasTableHpanal"
        /// used for histories.
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetPurchaseAnalysisSet(string __systemid, string __companyid, string key, string includeDeleted="")
        {         
            bool isAuthorized = false;
            string dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;
	    	
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if(__context == null) {
		        return StatusCode(404);
	        }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });
					
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTablePanal").Result.Succeeded;
	    
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

	        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString()); 
            
            // The navigation property here is a single collection named PurchaseAnalysisSet; its
            // Include string must match that property name exactly.
            return Ok(__context.PurchaseAccounts.Include("PurchaseAnalysisSet").AsEnumerable().FirstOrDefault(x => x.PurchaseAccountCode.ToString() == key)?.PurchaseAnalysisSet);
        }

        /// <summary>
        /// Returns the RectfdAllocations collection of the matching account, guarded by
        /// "HasTablePdealloch".
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetRectfdAllocations(string __systemid, string __companyid, string key, string includeDeleted="")
        {         
            bool isAuthorized = false;
            string dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;
	    	
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if(__context == null) {
		        return StatusCode(404);
	        }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });
					
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTablePdealloch").Result.Succeeded;
	    
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

	        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString()); 
            
            // Same lookup pattern: the key is compared as text, and null or the collection is
            // passed to Ok.
            return Ok(__context.PurchaseAccounts.Include("RectfdAllocations").AsEnumerable().FirstOrDefault(x => x.PurchaseAccountCode.ToString() == key)?.RectfdAllocations);
        }

        /// <summary>
        /// Returns the PurchaseCreditorsHistories collection of the matching account, guarded by
        /// "HasTablePhist".
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetPurchaseCreditorsHistories(string __systemid, string __companyid, string key, string includeDeleted="")
        {         
            bool isAuthorized = false;
            string dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;
	    	
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if(__context == null) {
		        return StatusCode(404);
	        }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });
					
            // This policy differs from the "HasTableHpanal" used by GetPurchaseHistories, so
            // access to the two history collections is granted separately.
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTablePhist").Result.Succeeded;
	    
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

	        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString()); 
            
            return Ok(__context.PurchaseAccounts.Include("PurchaseCreditorsHistories").AsEnumerable().FirstOrDefault(x => x.PurchaseAccountCode.ToString() == key)?.PurchaseCreditorsHistories);
        }

        /// <summary>
        /// Returns the PurchaseTransactions collection of the matching account, guarded by
        /// "HasTablePtran".
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetPurchaseTransactions(string __systemid, string __companyid, string key, string includeDeleted="")
        {         
            bool isAuthorized = false;
            string dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;
	    	
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if(__context == null) {
		        return StatusCode(404);
	        }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });
					
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTablePtran").Result.Succeeded;
	    
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

	        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString()); 
            
            // Because the match is made in memory on ToString(), a numeric account code must be
            // sent in exactly the text form ToString() produces.
            return Ok(__context.PurchaseAccounts.Include("PurchaseTransactions").AsEnumerable().FirstOrDefault(x => x.PurchaseAccountCode.ToString() == key)?.PurchaseTransactions);
        }

        /// <summary>
        /// Returns the SupplierNotes collection of the matching account, guarded by
        /// "HasTableZnotes".
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetSupplierNotes(string __systemid, string __companyid, string key, string includeDeleted="")
        {         
            bool isAuthorized = false;
            string dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;
	    	
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if(__context == null) {
		        return StatusCode(404);
	        }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });
					
            // A caller holding the class-level and database policies but not this one gets 401
            // after the context is taken; the OnCompleted callback still hands the context back.
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableZnotes").Result.Succeeded;
	    
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

	        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString()); 
            
            return Ok(__context.PurchaseAccounts.Include("SupplierNotes").AsEnumerable().FirstOrDefault(x => x.PurchaseAccountCode.ToString() == key)?.SupplierNotes);
        }

        /// <summary>
        /// Returns the SupplierContacts collection of the matching account, guarded by
        /// "HasTableZcontacts".
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetSupplierContacts(string __systemid, string __companyid, string key, string includeDeleted="")
        {         
            bool isAuthorized = false;
            string dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;
	    	
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if(__context == null) {
		        return StatusCode(404);
	        }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });
					
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableZcontacts").Result.Succeeded;
	    
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

	        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString()); 
            
            // The result is an empty collection when the account exists with no contacts, and null
            // when no account code matches key.
            return Ok(__context.PurchaseAccounts.Include("SupplierContacts").AsEnumerable().FirstOrDefault(x => x.PurchaseAccountCode.ToString() == key)?.SupplierContacts);
        }

        /// <summary>
        /// Returns the PurchaseAccountsVatDataCollections collection of the matching account,
        /// guarded by "HasTableZvtran".
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetPurchaseAccountsVatDataCollections(string __systemid, string __companyid, string key, string includeDeleted="")
        {         
            bool isAuthorized = false;
            string dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;
	    	
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if(__context == null) {
		        return StatusCode(404);
	        }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });
					
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableZvtran").Result.Succeeded;
	    
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

	        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString()); 
            
            return Ok(__context.PurchaseAccounts.Include("PurchaseAccountsVatDataCollections").AsEnumerable().FirstOrDefault(x => x.PurchaseAccountCode.ToString() == key)?.PurchaseAccountsVatDataCollections);
        }

        /// <summary>
        /// Returns the StockRTVHeaders collection of the matching account, guarded by
        /// "HasTableCrhead".
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetStockRTVHeaders(string __systemid, string __companyid, string key, string includeDeleted="")
        {         
            bool isAuthorized = false;
            string dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;
	    	
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if(__context == null) {
		        return StatusCode(404);
	        }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });
					
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableCrhead").Result.Succeeded;
	    
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

	        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString()); 
            
            return Ok(__context.PurchaseAccounts.Include("StockRTVHeaders").AsEnumerable().FirstOrDefault(x => x.PurchaseAccountCode.ToString() == key)?.StockRTVHeaders);
        }

        /// <summary>
        /// Returns the StockRTVLines collection of the matching account, guarded by
        /// "HasTableCrline"; the header and line collections need separate policies.
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetStockRTVLines(string __systemid, string __companyid, string key, string includeDeleted="")
        {         
            bool isAuthorized = false;
            string dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;
	    	
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if(__context == null) {
		        return StatusCode(404);
	        }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });
					
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableCrline").Result.Succeeded;
	    
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

	        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString()); 
            
            return Ok(__context.PurchaseAccounts.Include("StockRTVLines").AsEnumerable().FirstOrDefault(x => x.PurchaseAccountCode.ToString() == key)?.StockRTVLines);
        }

        /// <summary>
        /// Returns the POPModelOrderHeaders collection of the matching account, guarded by
        /// "HasTableDmhead".
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetPOPModelOrderHeaders(string __systemid, string __companyid, string key, string includeDeleted="")
        {         
            bool isAuthorized = false;
            string dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;
	    	
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if(__context == null) {
		        return StatusCode(404);
	        }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });
					
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableDmhead").Result.Succeeded;
	    
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

	        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString()); 
            
            return Ok(__context.PurchaseAccounts.Include("POPModelOrderHeaders").AsEnumerable().FirstOrDefault(x => x.PurchaseAccountCode.ToString() == key)?.POPModelOrderHeaders);
        }

        /// <summary>
        /// Returns the POPModelOrderLines collection of the matching account, guarded by
        /// "HasTableDmline".
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetPOPModelOrderLines(string __systemid, string __companyid, string key, string includeDeleted="")
        {         
            bool isAuthorized = false;
            string dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;
	    	
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if(__context == null) {
		        return StatusCode(404);
	        }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });
					
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableDmline").Result.Succeeded;
	    
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

	        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString()); 
            
            return Ok(__context.PurchaseAccounts.Include("POPModelOrderLines").AsEnumerable().FirstOrDefault(x => x.PurchaseAccountCode.ToString() == key)?.POPModelOrderLines);
        }

        /// <summary>
        /// Returns the POPRequisitionLines collection of the matching account, guarded by
        /// "HasTableDrline".
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetPOPRequisitionLines(string __systemid, string __companyid, string key, string includeDeleted="")
        {         
            bool isAuthorized = false;
            string dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;
	    	
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if(__context == null) {
		        return StatusCode(404);
	        }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });
					
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableDrline").Result.Succeeded;
	    
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

	        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString()); 
            
            return Ok(__context.PurchaseAccounts.Include("POPRequisitionLines").AsEnumerable().FirstOrDefault(x => x.PurchaseAccountCode.ToString() == key)?.POPRequisitionLines);
        }

        /// <summary>
        /// Returns the POPSupplierProducts collection of the matching account, guarded by
        /// "HasTableDsprod".
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetPOPSupplierProducts(string __systemid, string __companyid, string key, string includeDeleted="")
        {         
            bool isAuthorized = false;
            string dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;
	    	
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if(__context == null) {
		        return StatusCode(404);
	        }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });
					
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableDsprod").Result.Succeeded;
	    
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

	        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString()); 
            
            return Ok(__context.PurchaseAccounts.Include("POPSupplierProducts").AsEnumerable().FirstOrDefault(x => x.PurchaseAccountCode.ToString() == key)?.POPSupplierProducts);
        }

        /// <summary>
        /// Returns the FixedAssetsAssets collection of the matching account, guarded by
        /// "HasTableFasset".
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetFixedAssetsAssets(string __systemid, string __companyid, string key, string includeDeleted="")
        {         
            bool isAuthorized = false;
            string dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;
	    	
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if(__context == null) {
		        return StatusCode(404);
	        }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });
					
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableFasset").Result.Succeeded;
	    
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

	        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString()); 
            
            return Ok(__context.PurchaseAccounts.Include("FixedAssetsAssets").AsEnumerable().FirstOrDefault(x => x.PurchaseAccountCode.ToString() == key)?.FixedAssetsAssets);
        }

        /// <summary>
        /// Returns the CostingWorkInProgressItems collection of the matching account, guarded by
        /// "HasTableJwipr".
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetCostingWorkInProgressItems(string __systemid, string __companyid, string key, string includeDeleted="")
        {         
            bool isAuthorized = false;
            string dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;
	    	
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if(__context == null) {
		        return StatusCode(404);
	        }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });
					
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableJwipr").Result.Succeeded;
	    
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

	        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString()); 
            
            return Ok(__context.PurchaseAccounts.Include("CostingWorkInProgressItems").AsEnumerable().FirstOrDefault(x => x.PurchaseAccountCode.ToString() == key)?.CostingWorkInProgressItems);
        }

        /// <summary>
        /// Returns the StockGRNLines collection of the matching account, guarded by
        /// "HasTableCgline".
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetStockGRNLines(string __systemid, string __companyid, string key, string includeDeleted="")
        {         
            bool isAuthorized = false;
            string dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;
	    	
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if(__context == null) {
		        return StatusCode(404);
	        }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });
					
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableCgline").Result.Succeeded;
	    
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

	        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString()); 
            
            return Ok(__context.PurchaseAccounts.Include("StockGRNLines").AsEnumerable().FirstOrDefault(x => x.PurchaseAccountCode.ToString() == key)?.StockGRNLines);
        }

        /// <summary>
        /// Returns the StockPerWarehouses collection of the matching account, guarded by
        /// "HasTableCstwh".
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetStockPerWarehouses(string __systemid, string __companyid, string key, string includeDeleted="")
        {         
            bool isAuthorized = false;
            string dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;
	    	
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if(__context == null) {
		        return StatusCode(404);
	        }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });
					
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableCstwh").Result.Succeeded;
	    
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

	        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString()); 
            
            return Ok(__context.PurchaseAccounts.Include("StockPerWarehouses").AsEnumerable().FirstOrDefault(x => x.PurchaseAccountCode.ToString() == key)?.StockPerWarehouses);
        }

        /// <summary>
        /// Returns the POPOrderLines collection of the matching account, guarded by
        /// "HasTableDoline".
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetPOPOrderLines(string __systemid, string __companyid, string key, string includeDeleted="")
        {         
            bool isAuthorized = false;
            string dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;
	    	
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if(__context == null) {
		        return StatusCode(404);
	        }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });
					
            // The same policy guards GetPOPOrderLinesOriginalSupplier, so one grant opens both
            // order-line collections.
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableDoline").Result.Succeeded;
	    
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

	        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString()); 
            
            return Ok(__context.PurchaseAccounts.Include("POPOrderLines").AsEnumerable().FirstOrDefault(x => x.PurchaseAccountCode.ToString() == key)?.POPOrderLines);
        }

        /// <summary>
        /// Returns the POPOrderLinesOriginalSupplier collection, a second navigation from the
        /// account distinct from POPOrderLines, guarded by the same "HasTableDoline" policy.
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetPOPOrderLinesOriginalSupplier(string __systemid, string __companyid, string key, string includeDeleted="")
        {         
            bool isAuthorized = false;
            string dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;
	    	
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if(__context == null) {
		        return StatusCode(404);
	        }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });
					
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableDoline").Result.Succeeded;
	    
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

	        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString()); 
            
            // The Include string and the property read after ?. must name the same navigation.
            // Otherwise the returned collection is not the one that was loaded.
            return Ok(__context.PurchaseAccounts.Include("POPOrderLinesOriginalSupplier").AsEnumerable().FirstOrDefault(x => x.PurchaseAccountCode.ToString() == key)?.POPOrderLinesOriginalSupplier);
        }

        /// <summary>
        /// Returns the PurchasePirHeaders collection of the matching account, guarded by
        /// "HasTablePhead".
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetPurchasePirHeaders(string __systemid, string __companyid, string key, string includeDeleted="")
        {         
            bool isAuthorized = false;
            string dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;
	    	
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if(__context == null) {
		        return StatusCode(404);
	        }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });
					
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTablePhead").Result.Succeeded;
	    
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

	        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString()); 
            
            // As in every navigation action, Ok receives either the loaded collection or null; the
            // page-size header has already been appended by this point.
            return Ok(__context.PurchaseAccounts.Include("PurchasePirHeaders").AsEnumerable().FirstOrDefault(x => x.PurchaseAccountCode.ToString() == key)?.PurchasePirHeaders);
        }
    }
}
