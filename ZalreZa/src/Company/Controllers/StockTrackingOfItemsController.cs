/*
 * Returns stock tracking records for one company database, either as a queryable collection or as
 * one record matched by RecordId. Each request checks company viability and the per-company
 * database policy. It then borrows a context from ZenraLin, whose return is deferred to response
 * completion. Finally it checks the tracking table policy before any data is read.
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
	/// Required for every action; the actions repeat this table check in code after the company
	/// checks, so both layers must grant it.
	/// </summary>
	[Authorize(Policy = "HasTableCtrack",AuthenticationSchemes = "basic,Negotiate")]
	[ApiExplorerSettings(GroupName = "Company")]
	public class StockTrackingOfItemsController : Microsoft.AspNetCore.OData.Routing.Controllers.ODataController
	{
		private IAuthorizationService _authzService;
		private int CustomPageSize = 0;
		public StockTrackingOfItemsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
		{
			_authzService = authzService;
			CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
		}

		[CustomEnableQuery(PageSize=10000)]
		public IQueryable<ZalreZa.OData.Company.Models.StockTrackingOfItem> Get(string __systemid, string __companyid,string includeDeleted="")
		{
			var companycode = OperaServiceHelper.MakeCompanyCodeString(__systemid,__companyid);
			// Both conditions must hold; IsViableCompany runs first and a false result skips the
			// policy lookup.
			bool granted = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase"+companycode).Result.Succeeded;
			if (!granted)
			{
				this.Response.StatusCode = 401;
				return null;
			}
		var __context = ZenraLin.GetCompanyContext(__systemid,__companyid);
		if (__context == null)
		{
			this.Response.StatusCode = 404;
			return null;
		}
		
		// Registered right after the context is obtained, so every later exit, including the
		// table-policy 401 below, still returns it.
		this.Response.OnCompleted((async () => {
			ZenraLin.ReturnCompanyContext(__context);
		}));
		
		

		granted = _authzService.AuthorizeAsync(User, "HasTableCtrack").Result.Succeeded;
		if (!granted)
		{
			this.Response.StatusCode = 401;
			return null;
		}
		// The header carries the configured page size to the client; it doesn't change the query.
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
		if (includeDeleted.ToLowerInvariant()=="y")
		{
			// IgnoreQueryFilters removes every global filter configured for this entity, not just
			// one.
			return __context.StockTrackingOfItems.IgnoreQueryFilters();
		}
		else
		{
			return __context.StockTrackingOfItems;
		}
		}
		
		
		/// <summary>
		/// This action registers a release callback for its context.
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

		Response.OnCompleted(async () =>
		{
		    ZenraLin.ReturnCompanyContext(__context);
		});

		
		granted = _authzService.AuthorizeAsync(User, "HasTableCtrack").Result.Succeeded;
		if (!granted)
		{
			return StatusCode(401);
		}
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
		if (includeDeleted.ToLowerInvariant()=="y")
		{
			// A key must equal RecordId.ToString() exactly; FirstOrDefault yields null when
			// nothing matches, and that null is still wrapped in Ok.
			return Ok(__context.StockTrackingOfItems.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key));
		}
		else
		{
			return Ok(__context.StockTrackingOfItems.FirstOrDefault(x => x.RecordId.ToString() == key));
		}
		}		
		
	}
}
