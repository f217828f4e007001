/*
 * Serves SalesCode entities and several of their related collections over OData, each scoped to
 * the system and company given by the __systemid and __companyid values. Every action runs the
 * same gate in the same order. It checks that the company is viable and that the caller holds its
 * per-database policy, gets a company context from ZenraLin, registers that context's hand-back
 * for when the response completes, and then checks a table policy for the data being read. A
 * failed check ends the request with 401, and a missing context ends it with 404. The collection
 * action returns a queryable, while the key and navigation actions find one SalesCode in memory by
 * comparing its id as text.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;

namespace ZalreZa.OData.Company.Controllers
{
	/// <summary>
	/// Class-level authorization admits callers authenticated by the basic or Negotiate scheme who
	/// satisfy HasTableSsale; each action still re-checks policies itself, and the navigation
	/// actions check other table policies.
	/// </summary>
	[ApiExplorerSettings(GroupName = "Company")]
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableSsale")]
    public class SalesCodesController : ODataController 
    {
    	/// <summary>
    	/// Named policies are evaluated against the current User at run time because the database
    	/// policy name is only known per request.
    	/// </summary>
    	IAuthorizationService _authzService;

         /// <summary>
         /// This value is read from CustomAppSettings and is only ever echoed back in the
         /// CustomPageSize response header.
         /// </summary>
         int CustomPageSize = 0;
        /// <summary>
        /// The constructor only captures the authorization service and the page size; no company
        /// context is opened until an action runs.
        /// </summary>
        public SalesCodesController(IAuthorizationService authzService, IOptions<ZalreZa.Helpers.CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }


        /// <summary>
        /// Returns the SalesCodes set as an IQueryable, so no query runs inside this method; the
        /// attribute's 10000 page size is separate from the CustomPageSize header value.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<SalesCode> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
			bool viableSystemAndCompany;
			bool authorized;
        
			// The string built from the system and company ids is appended to "HasDatabase" to
			// form a policy name for that specific company database.
			string x = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
			// Because && short-circuits, the database policy is only evaluated for a company that
			// IsViableCompany accepts; .Result waits synchronously for the authorization outcome.
			viableSystemAndCompany = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + x).Result.Succeeded;
		
			if (!viableSystemAndCompany)
			{
				// This action returns IQueryable rather than IActionResult, so it signals failure
				// by setting Response.StatusCode and returning null.
				Response.StatusCode = 401; /* 401 unauthorized */
				return null;
			}
			
			// A null context means ZenraLin could not supply one for this system and company, and
			// this is reported as 404 even though the caller already passed the database checks.
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
            {
				Response.StatusCode = 404;  /* 404 not found */
				return null;
			}
            
            // The hand-back is registered before the table-policy check so the context is returned
            // even on that 401 path; deferring it to OnCompleted keeps the context usable while
            // the returned queryable is enumerated and serialized.
            Response.OnCompleted( async () =>
	        {
	        	ZenraLin.ReturnCompanyContext(__context);
	        });

            // This table-level policy check comes after the context is obtained, so a caller who
            // lacks it still causes one context to be fetched and handed back.
            authorized = _authzService.AuthorizeAsync(User, "HasTableSsale").Result.Succeeded;
            if (!authorized)
            {
				Response.StatusCode = 401; /* 401 unauthorized */
				return null;
			}
			// The header is appended only on success, so the 401 and 404 paths send no
			// CustomPageSize header.
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// The match is case-insensitive for exactly one character: "y" and "Y" select the
			// unfiltered set, while "yes", "n" or the default empty string keep the filters on.
			if (includeDeleted.ToLowerInvariant() == "y")
			{
            	// IgnoreQueryFilters drops any global query filters configured on SalesCodes for
            	// this query, so rows those filters would exclude are included.
            	return __context.SalesCodes.IgnoreQueryFilters();
            }
            return __context.SalesCodes;
        }

		/// <summary>
		/// This single-entity read returns IActionResult, so unlike the collection action it
		/// reports failures with StatusCode results.
		/// </summary>
		[CustomEnableQuery(PageSize = 10000)]
		public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
			bool viableSystemAndCompany;
			bool authorized;
        
			string x = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
			viableSystemAndCompany = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + x).Result.Succeeded;
		
			if (!viableSystemAndCompany)
			{
				return StatusCode(401); /* 401 unauthorized */
			}
			
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
            {
				return StatusCode(404);  /* 404 not found */
			}

			// This is the same deferred hand-back as in the collection action, registered before
			// the table check so every path past this point returns the context.
			Response.OnCompleted( async () =>
			{
			ZenraLin.ReturnCompanyContext(__context);
			});
            
            authorized = _authzService.AuthorizeAsync(User, "HasTableSsale").Result.Succeeded;
            if (!authorized)
            {
				return StatusCode(401); /* 401 unauthorized */
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			if (includeDeleted.ToLowerInvariant() == "y")
			{
            	// AsEnumerable switches to in-memory LINQ, so the rows are loaded and each id is
            	// compared to key as text: key "42" matches an id whose string form is "42", but
            	// "042" or " 42" does not.
            	return Ok(__context.SalesCodes.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.SalesCodeId.ToString() == key));
            }
            // When no row matches, FirstOrDefault gives null and the action still answers Ok with
            // a null body rather than 404.
            return Ok(__context.SalesCodes.AsEnumerable().FirstOrDefault(x => x.SalesCodeId.ToString() == key));
        }

        /// <summary>
        /// The navigation actions below use the same gate as the key lookup but check the related
        /// table's policy instead of HasTableSsale, and they are hidden from API explorer output.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
		public IActionResult GetSalesHistories(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
			bool viableSystemAndCompany;
			bool authorized;
        
			string x = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
			viableSystemAndCompany = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + x).Result.Succeeded;
		
			if (!viableSystemAndCompany)
			{
				return StatusCode(401); /* 401 unauthorized */
			}
			
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
            {
				return StatusCode(404);  /* 404 not found */
			}

			Response.OnCompleted( async () =>
			{
			ZenraLin.ReturnCompanyContext(__context);
			});
            
            // Reading sales histories requires HasTableHsanal rather than the SalesCodes table
            // policy.
            authorized = _authzService.AuthorizeAsync(User, "HasTableHsanal").Result.Succeeded;
            if (!authorized)
            {
				return StatusCode(401); /* 401 unauthorized */
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Include loads SalesHistories with each row before the in-memory key match; the ?.
            // yields null when no SalesCode matches, so an unknown key gives Ok with a null body.
            return Ok(__context.SalesCodes.Include("SalesHistories").AsEnumerable().FirstOrDefault(x => x.SalesCodeId.ToString() == key)?.SalesHistories);
        }

        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
		public IActionResult GetSalesAnalysisSet(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
			bool viableSystemAndCompany;
			bool authorized;
        
			string x = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
			viableSystemAndCompany = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + x).Result.Succeeded;
		
			if (!viableSystemAndCompany)
			{
				return StatusCode(401); /* 401 unauthorized */
			}
			
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
            {
				return StatusCode(404);  /* 404 not found */
			}

			Response.OnCompleted( async () =>
			{
			ZenraLin.ReturnCompanyContext(__context);
			});
            
            // The sales analysis set is gated by HasTableSanal.
            authorized = _authzService.AuthorizeAsync(User, "HasTableSanal").Result.Succeeded;
            if (!authorized)
            {
				return StatusCode(401); /* 401 unauthorized */
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // This eager-loads SalesAnalysisSet, matches the key as text in memory, and returns
            // null for an unknown key.
            return Ok(__context.SalesCodes.Include("SalesAnalysisSet").AsEnumerable().FirstOrDefault(x => x.SalesCodeId.ToString() == key)?.SalesAnalysisSet);
        }

        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
		public IActionResult GetStockItems(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
			bool viableSystemAndCompany;
			bool authorized;
        
			string x = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
			viableSystemAndCompany = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + x).Result.Succeeded;
		
			if (!viableSystemAndCompany)
			{
				return StatusCode(401); /* 401 unauthorized */
			}
			
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
            {
				return StatusCode(404);  /* 404 not found */
			}

			Response.OnCompleted( async () =>
			{
			ZenraLin.ReturnCompanyContext(__context);
			});
            
            // Stock items are gated by HasTableCname.
            authorized = _authzService.AuthorizeAsync(User, "HasTableCname").Result.Succeeded;
            if (!authorized)
            {
				return StatusCode(401); /* 401 unauthorized */
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The StockItems navigation is loaded through Include before the string key
            // comparison; a missing SalesCode yields Ok with null.
            return Ok(__context.SalesCodes.Include("StockItems").AsEnumerable().FirstOrDefault(x => x.SalesCodeId.ToString() == key)?.StockItems);
        }

        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
		public IActionResult GetSOPAllocations(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
			bool viableSystemAndCompany;
			bool authorized;
        
			string x = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
			viableSystemAndCompany = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + x).Result.Succeeded;
		
			if (!viableSystemAndCompany)
			{
				return StatusCode(401); /* 401 unauthorized */
			}
			
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
            {
				return StatusCode(404);  /* 404 not found */
			}

			Response.OnCompleted( async () =>
			{
			ZenraLin.ReturnCompanyContext(__context);
			});
            
            // SOP allocations are gated by HasTableIalloc.
            authorized = _authzService.AuthorizeAsync(User, "HasTableIalloc").Result.Succeeded;
            if (!authorized)
            {
				return StatusCode(401); /* 401 unauthorized */
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // This follows the same pattern: eager-load SOPAllocations, find the key in memory,
            // and return null when there is no match.
            return Ok(__context.SalesCodes.Include("SOPAllocations").AsEnumerable().FirstOrDefault(x => x.SalesCodeId.ToString() == key)?.SOPAllocations);
        }

        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
		public IActionResult GetSOPTransactions(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
			bool viableSystemAndCompany;
			bool authorized;
        
			string x = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
			viableSystemAndCompany = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + x).Result.Succeeded;
		
			if (!viableSystemAndCompany)
			{
				return StatusCode(401); /* 401 unauthorized */
			}
			
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
            {
				return StatusCode(404);  /* 404 not found */
			}

			Response.OnCompleted( async () =>
			{
			ZenraLin.ReturnCompanyContext(__context);
			});
            
            // SOP transactions are gated by HasTableItran.
            authorized = _authzService.AuthorizeAsync(User, "HasTableItran").Result.Succeeded;
            if (!authorized)
            {
				return StatusCode(401); /* 401 unauthorized */
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // SOPTransactions is loaded with every SalesCode row before filtering, and only the
            // matching row's collection is returned.
            return Ok(__context.SalesCodes.Include("SOPTransactions").AsEnumerable().FirstOrDefault(x => x.SalesCodeId.ToString() == key)?.SOPTransactions);
        }

        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
		public IActionResult GetCostingBatchDetails(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
			bool viableSystemAndCompany;
			bool authorized;
        
			string x = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
			viableSystemAndCompany = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + x).Result.Succeeded;
		
			if (!viableSystemAndCompany)
			{
				return StatusCode(401); /* 401 unauthorized */
			}
			
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
            {
				return StatusCode(404);  /* 404 not found */
			}

			Response.OnCompleted( async () =>
			{
			ZenraLin.ReturnCompanyContext(__context);
			});
            
            // Costing batch details are gated by HasTableJbline.
            authorized = _authzService.AuthorizeAsync(User, "HasTableJbline").Result.Succeeded;
            if (!authorized)
            {
				return StatusCode(401); /* 401 unauthorized */
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // This eager-loads CostingBatchDetails and matches the key as text; an unknown key
            // gives Ok with a null body.
            return Ok(__context.SalesCodes.Include("CostingBatchDetails").AsEnumerable().FirstOrDefault(x => x.SalesCodeId.ToString() == key)?.CostingBatchDetails);
        }

        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
		public IActionResult GetCostingCostCodes(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
			bool viableSystemAndCompany;
			bool authorized;
        
			string x = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
			viableSystemAndCompany = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + x).Result.Succeeded;
		
			if (!viableSystemAndCompany)
			{
				return StatusCode(401); /* 401 unauthorized */
			}
			
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
            {
				return StatusCode(404);  /* 404 not found */
			}

			Response.OnCompleted( async () =>
			{
			ZenraLin.ReturnCompanyContext(__context);
			});
            
            // Costing cost codes are gated by HasTableJccode.
            authorized = _authzService.AuthorizeAsync(User, "HasTableJccode").Result.Succeeded;
            if (!authorized)
            {
				return StatusCode(401); /* 401 unauthorized */
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // This follows the same in-memory lookup and includes CostingCostCodes so the
            // collection is populated when it is returned.
            return Ok(__context.SalesCodes.Include("CostingCostCodes").AsEnumerable().FirstOrDefault(x => x.SalesCodeId.ToString() == key)?.CostingCostCodes);
        }

        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
		public IActionResult GetCostingWorkInProgressItems(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
			bool viableSystemAndCompany;
			bool authorized;
        
			string x = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
			viableSystemAndCompany = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + x).Result.Succeeded;
		
			if (!viableSystemAndCompany)
			{
				return StatusCode(401); /* 401 unauthorized */
			}
			
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
            {
				return StatusCode(404);  /* 404 not found */
			}

			Response.OnCompleted( async () =>
			{
			ZenraLin.ReturnCompanyContext(__context);
			});
            
            // Work-in-progress items are gated by HasTableJwipr.
            authorized = _authzService.AuthorizeAsync(User, "HasTableJwipr").Result.Succeeded;
            if (!authorized)
            {
				return StatusCode(401); /* 401 unauthorized */
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // This eager-loads CostingWorkInProgressItems and returns the matching row's
            // collection, or null when the key matches no SalesCode.
            return Ok(__context.SalesCodes.Include("CostingWorkInProgressItems").AsEnumerable().FirstOrDefault(x => x.SalesCodeId.ToString() == key)?.CostingWorkInProgressItems);
        }

    }
}
