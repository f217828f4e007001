/*
 * Exposes stock traceable items as an OData collection and as single items looked up by RecordId,
 * for the company database chosen by the system and company ids. Both actions run the same gates
 * in order. They first require a viable company and the database policy. Then they take a context
 * from ZenraLin, and finally they check the table policy that the class attribute also requires,
 * before adding the CustomPageSize header.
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
	[Authorize(Policy = "HasTableCtitem",AuthenticationSchemes = "basic,Negotiate")]
	[ApiExplorerSettings(GroupName = "Company")]
	public class StockTraceableItemsController : Microsoft.AspNetCore.OData.Routing.Controllers.ODataController
	{
		private IAuthorizationService _authzService;
		private int CustomPageSize = 0;
		public StockTraceableItemsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
		{
			_authzService = authzService;
			CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
		}

		[CustomEnableQuery(PageSize=10000)]
		public IQueryable<ZalreZa.OData.Company.Models.StockTraceableItem> Get(string __systemid, string __companyid,string includeDeleted="")
		{
			var companycode = OperaServiceHelper.MakeCompanyCodeString(__systemid,__companyid);
			// The database policy name is HasDatabase plus the company code; a company that fails
			// IsViableCompany is refused without consulting the authorization service.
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
		
		// The context goes back to ZenraLin only when the response is complete, since the
		// IQueryable is still enumerated after this method returns.
		this.Response.OnCompleted((async () => {
			ZenraLin.ReturnCompanyContext(__context);
		}));
		
		

		// A refusal here still releases the context, because the completion callback above is
		// already registered.
		granted = _authzService.AuthorizeAsync(User, "HasTableCtitem").Result.Succeeded;
		if (!granted)
		{
			this.Response.StatusCode = 401;
			return null;
		}
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
		// Only y, in any letter case, drops the context's global query filters; the default empty
		// string keeps them.
		if (includeDeleted.ToLowerInvariant()=="y")
		{
			return __context.StockTraceableItems.IgnoreQueryFilters();
		}
		else
		{
			return __context.StockTraceableItems;
		}
		}
		
		
		/// <summary>
		/// This action returns its context to ZenraLin when the response is complete.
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

		// Although the entity is read before this method returns, the release still waits for
		// response completion, as in the collection action.
		Response.OnCompleted(async () =>
		{
		    ZenraLin.ReturnCompanyContext(__context);
		});

		
		granted = _authzService.AuthorizeAsync(User, "HasTableCtitem").Result.Succeeded;
		if (!granted)
		{
			return StatusCode(401);
		}
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
		if (includeDeleted.ToLowerInvariant()=="y")
		{
			// RecordId is converted to text and compared exactly with the key; no match gives Ok
			// with null.
			return Ok(__context.StockTraceableItems.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key));
		}
		else
		{
			return Ok(__context.StockTraceableItems.FirstOrDefault(x => x.RecordId.ToString() == key));
		}
		}		
		
	
	}
}
