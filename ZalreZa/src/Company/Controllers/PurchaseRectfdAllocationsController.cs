/*
 * Serves one company's PurchaseRectfdAllocations over OData: a collection, a single record by
 * RecordId, and the Transactions collection of one allocation. Each action checks company
 * viability and the per-company database policy, then takes a context from ZenraLin and registers
 * a completion callback that returns it. A table policy is checked only after that. The
 * Transactions read checks HasTablePdealloct while the class attribute requires HasTablePdealloch,
 * so that path needs both policies.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;


namespace ZalreZa.OData.Company.Controllers
{
	[Authorize(Policy = "HasTablePdealloch", AuthenticationSchemes = "basic,Negotiate")]
	[ApiExplorerSettings(GroupName = "Company")]
	public class PurchaseRectfdAllocationsController : ODataController
	{
		private IAuthorizationService _authzService;
		public PurchaseRectfdAllocationsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
		{
			_authzService = authzService;
			// Kept per controller instance and used only to fill the CustomPageSize response
			// header.
			CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
		}
		
		int CustomPageSize = 0;
		
		
		[CustomEnableQuery(PageSize = 10000)]
		public IQueryable<PurchaseRectfdAllocation> Get(string __systemid, string __companyid, string includeDeleted = "")
		{
		    bool result = false;
			string CCCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
		    // With &&, an unviable company never reaches the per-company "HasDatabase" policy;
		    // .Result blocks until authorization finishes.
		    result = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CCCompanyCode).Result.Succeeded) ? true : false;
			if (!result)
			{
				Response.StatusCode = StatusCodes.Status401Unauthorized;
				return null;
			}
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
			{
				Response.StatusCode = StatusCodes.Status404NotFound;
				return null;
			}
			// Registered before the table check so the context is released even if that check
			// fails. The collection Get returns a deferred query, and that query still needs this
			// context while the response is being written.
			Response.OnCompleted(async () => {
				ZenraLin.ReturnCompanyContext(__context);
			});
				result = _authzService.AuthorizeAsync(User, "HasTablePdealloch").Result.Succeeded;
			if (!result)
			{
				Response.StatusCode = StatusCodes.Status401Unauthorized;
				return null;
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// The case-insensitive "y" removes global query filters; the empty default keeps them.
			if (includeDeleted.ToLowerInvariant() == "y")
			{
				return __context.PurchaseRectfdAllocations.IgnoreQueryFilters();
			}
			else
			{
				return __context.PurchaseRectfdAllocations;
			}
		}
		
		[CustomEnableQuery(PageSize = 10000)]
		
		public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
		{

		    bool result = false;
			string CCCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
		    result = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CCCompanyCode).Result.Succeeded) ? true : false;
			if (!result)
			{
				return StatusCode(StatusCodes.Status401Unauthorized);
			}
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
			{
				return StatusCode(StatusCodes.Status404NotFound);
			}
			Response.OnCompleted(async () => {
				ZenraLin.ReturnCompanyContext(__context);
			});
				result = _authzService.AuthorizeAsync(User, "HasTablePdealloch").Result.Succeeded;
			if (!result)
			{
				return StatusCode(StatusCodes.Status401Unauthorized);
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			if (includeDeleted.ToLowerInvariant() == "y")
			{
				// AsEnumerable reads every allocation and compares the string form of RecordId
				// with the key exactly. Duplicates resolve to the first row enumerated, and a miss
				// yields Ok(null).
				return Ok(__context.PurchaseRectfdAllocations.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
			}
			else
			{
				return Ok(__context.PurchaseRectfdAllocations.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
			}
		}
		[CustomEnableQuery(PageSize = 10000)]
		[ApiExplorerSettings(IgnoreApi = true)]
		public IActionResult GetTransactions(string __systemid, string __companyid, string key, string includeDeleted = "")
		{

		    bool result = false;
			string CCCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
		    result = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CCCompanyCode).Result.Succeeded) ? true : false;
			if (!result)
			{
				return StatusCode(StatusCodes.Status401Unauthorized);
			}
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
			{
				return StatusCode(StatusCodes.Status404NotFound);
			}
			Response.OnCompleted(async () => {
				ZenraLin.ReturnCompanyContext(__context);
			});
				// The transactions' own table policy is checked here, on top of the class-level
				// HasTablePdealloch.
				result = _authzService.AuthorizeAsync(User, "HasTablePdealloct").Result.Succeeded;
			if (!result)
			{
				return StatusCode(StatusCodes.Status401Unauthorized);
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// Include fetches the Transactions with the allocation. If no allocation matches, ?.
			// gives a null body instead of throwing.
			return Ok(__context.PurchaseRectfdAllocations.Include("Transactions").AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key)?.Transactions);
		}
	}
}
