/*
 * Serves stock take profiles over OData for one company database, chosen by the system and company
 * ids, plus the stock profiles and per-warehouse stock linked to a profile. Each action first
 * requires a viable company and the caller's database policy for its company code. It then borrows
 * a context from ZenraLin and defers returning it until the response completes. Last, it checks a
 * table policy and adds the CustomPageSize header before querying. Because the class attribute
 * already demands the profiles table policy, the two navigation actions need both that policy and
 * the one for their own target table.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System;
using System.Dynamic;
using System.Linq;


namespace ZalreZa.OData.Company.Controllers
{
	/// <summary>
	/// Every action needs this policy under basic or Negotiate authentication before it runs; the
	/// collection and keyed actions check it again in code after the company checks.
	/// </summary>
	[Authorize(Policy = "HasTableCtakepr",AuthenticationSchemes = "basic,Negotiate")]
	[ApiExplorerSettings(GroupName = "Company")]
	public class StockTakeProfilesController : Microsoft.AspNetCore.OData.Routing.Controllers.ODataController
	{
		private IAuthorizationService _authzService;
		/// <summary>
		/// Read from settings when the controller is built and only echoed to clients in the
		/// CustomPageSize response header; it isn't applied to any query here.
		/// </summary>
		private int CustomPageSize = 0;
		public StockTakeProfilesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
		{
			_authzService = authzService;
			CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
		}

		[CustomEnableQuery(PageSize=10000)]
		public IQueryable<ZalreZa.OData.Company.Models.StockTakeProfile> Get(string __systemid, string __companyid,string includeDeleted="")
		{
			var companycode = OperaServiceHelper.MakeCompanyCodeString(__systemid,__companyid);
			// IsViableCompany is evaluated first, so a company that fails it is refused without
			// calling the authorization service; the policy name is HasDatabase followed by the
			// company code, giving each company its own policy.
			bool granted = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase"+companycode).Result.Succeeded;
			if (!granted)
			{
				// The status is set on Response directly because this overload returns an
				// IQueryable rather than an action result.
				this.Response.StatusCode = 401;
				return null;
			}
		var __context = ZenraLin.GetCompanyContext(__systemid,__companyid);
		if (__context == null)
		{
			this.Response.StatusCode = 404;
			return null;
		}
		
		// Registered before the table check below, so the context is returned to ZenraLin even
		// when that check ends the request with 401.
		this.Response.OnCompleted((async () => {
			ZenraLin.ReturnCompanyContext(__context);
		}));
		
		

		granted = _authzService.AuthorizeAsync(User, "HasTableCtakepr").Result.Succeeded;
		if (!granted)
		{
			this.Response.StatusCode = 401;
			return null;
		}
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
		// Only y or Y selects the unfiltered set; the default empty string and any other value
		// keep the context's global query filters.
		if (includeDeleted.ToLowerInvariant()=="y")
		{
			return __context.StockTakeProfiles.IgnoreQueryFilters();
		}
		else
		{
			return __context.StockTakeProfiles;
		}
		}
		
		
		/// <summary>
		/// An OnCompleted callback returns the context obtained by this action to ZenraLin.
		/// </summary>
		[CustomEnableQuery(PageSize = 10000)]public IActionResult Get(string __systemid,string __companyid,string key,string includeDeleted="")
		{	
			var companycode = OperaServiceHelper.MakeCompanyCodeString(__systemid,__companyid);
			bool granted = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase"+companycode).Result.Succeeded;
			if (!granted)
			{
				return StatusCode(401);
			}
		var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
		if (__context == null)
		{
			return StatusCode(404);
		}

		this.Response.OnCompleted((async () => {
			ZenraLin.ReturnCompanyContext(__context);
		}));

		
		granted = _authzService.AuthorizeAsync(User, "HasTableCtakepr").Result.Succeeded;
		if (!granted)
		{
			return StatusCode(401);
		}
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
		if (includeDeleted.ToLowerInvariant()=="y")
		{
			// The key is compared with the text form of Code, so only an exact string match
			// counts; an unknown key gives Ok with a null value rather than 404.
			return Ok(__context.StockTakeProfiles.IgnoreQueryFilters().FirstOrDefault(x => x.Code.ToString() == key));
		}
		else
		{
			return Ok(__context.StockTakeProfiles.FirstOrDefault(x => x.Code.ToString() == key));
		}
		}		
		
		[CustomEnableQuery(PageSize = 10000)]
		[ApiExplorerSettings(IgnoreApi = true)]
		public IActionResult GetStockProfiles(string __systemid, string __companyid,string key,string includeDeleted="")
		{
			
			var companycode = OperaServiceHelper.MakeCompanyCodeString(__systemid,__companyid);
			bool granted = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase"+companycode).Result.Succeeded;
			if (!granted)
			{
				return StatusCode(401);
			}
		var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
		if (__context == null)
		{
			return StatusCode(404);
		}

		this.Response.OnCompleted((async () => {
			ZenraLin.ReturnCompanyContext(__context);
		}));

		
		// On top of the class-level profiles policy, reading the linked stock profiles also needs
		// the policy for their own table.
		granted = _authzService.AuthorizeAsync(User, "HasTableCfact").Result.Succeeded;
		if (!granted)
		{
			return StatusCode(401);
		}
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
		// Include loads the StockProfiles navigation by name with the matching profile; the
		// null-conditional yields null when no profile has that code, so the response is Ok with
		// null.
		return Ok(__context.StockTakeProfiles.Include("StockProfiles").FirstOrDefault(x => x.Code.ToString() == key)?.StockProfiles);
		}
		[CustomEnableQuery(PageSize = 10000)]
		[ApiExplorerSettings(IgnoreApi = true)]
		public IActionResult GetStockPerWarehouses(string __systemid, string __companyid,string key,string includeDeleted="")
		{
			
			var companycode = OperaServiceHelper.MakeCompanyCodeString(__systemid,__companyid);
			bool granted = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase"+companycode).Result.Succeeded;
			if (!granted)
			{
				return StatusCode(401);
			}
		var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
		if (__context == null)
		{
			return StatusCode(404);
		}

		this.Response.OnCompleted((async () => {
			ZenraLin.ReturnCompanyContext(__context);
		}));

		
		// Per-warehouse stock needs its own table policy in addition to the class-level one.
		granted = _authzService.AuthorizeAsync(User, "HasTableCstwh").Result.Succeeded;
		if (!granted)
		{
			return StatusCode(401);
		}
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
		// Same lookup by Code text as above, but loading the StockPerWarehouses navigation
		// instead.
		return Ok(__context.StockTakeProfiles.Include("StockPerWarehouses").FirstOrDefault(x => x.Code.ToString() == key)?.StockPerWarehouses);
		}
	}
}
