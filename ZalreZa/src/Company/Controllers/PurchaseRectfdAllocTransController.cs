/*
 * Serves one company's PurchaseRectfdAllocTrans records over OData, either as a filterable
 * collection or as a single record looked up by RecordId. Both actions first check company
 * viability and the per-company database policy. They then take a context from ZenraLin, schedule
 * its return for when the response completes, and check the HasTablePdealloct table policy before
 * querying. The includeDeleted flag decides whether EF Core's global query filters apply.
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
	[Authorize(Policy = "HasTablePdealloct", AuthenticationSchemes = "basic,Negotiate")]
	[ApiExplorerSettings(GroupName = "Company")]
	public class PurchaseRectfdAllocTransController : ODataController
	{
		private IAuthorizationService _authzService;
		public PurchaseRectfdAllocTransController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
		{
			_authzService = authzService;
			// Only echoed back to the client through the CustomPageSize response header.
			CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
		}
		
		int CustomPageSize = 0;
		
		
		[CustomEnableQuery(PageSize = 10000)]
		public IQueryable<PurchaseRectfdAllocTran> Get(string __systemid, string __companyid, string includeDeleted = "")
		{
		    bool result = false;
			string CCCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
		    // The viability test runs first and short-circuits the per-company "HasDatabase"
		    // policy check; .Result waits synchronously for the authorization outcome.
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
			// Must follow the null check and precede the table check, so that every obtained
			// context goes back to ZenraLin, including when the later check fails. Releasing it
			// only on completion keeps it alive while the lazy query below is enumerated.
			Response.OnCompleted(async () => {
				ZenraLin.ReturnCompanyContext(__context);
			});
				result = _authzService.AuthorizeAsync(User, "HasTablePdealloct").Result.Succeeded;
			if (!result)
			{
				Response.StatusCode = StatusCodes.Status401Unauthorized;
				return null;
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// "Y" or "y" returns rows normally hidden by global query filters; anything else,
			// including the empty default, leaves the filters on.
			if (includeDeleted.ToLowerInvariant() == "y")
			{
				return __context.PurchaseRectfdAllocTrans.IgnoreQueryFilters();
			}
			else
			{
				return __context.PurchaseRectfdAllocTrans;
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
				result = _authzService.AuthorizeAsync(User, "HasTablePdealloct").Result.Succeeded;
			if (!result)
			{
				return StatusCode(StatusCodes.Status401Unauthorized);
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			if (includeDeleted.ToLowerInvariant() == "y")
			{
				// The whole set is enumerated in memory and each RecordId is compared as a string.
				// For example, key "42" matches only a RecordId whose ToString() is exactly "42".
				// No match gives Ok(null).
				return Ok(__context.PurchaseRectfdAllocTrans.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
			}
			else
			{
				return Ok(__context.PurchaseRectfdAllocTrans.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
			}
		}
	}
}
