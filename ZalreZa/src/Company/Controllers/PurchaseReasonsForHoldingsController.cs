/*
 * Exposes one company's purchase reason records over OData: a queryable list, a single record
 * matched by reason code, and the purchase transactions linked to one reason. Every action follows
 * the same order. It checks company viability and the database policy, then obtains a company
 * context from ZenraLin, then checks a table policy, and only then builds the result. The context
 * is handed back to ZenraLin once the response completes.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using System;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Primitives;

namespace ZalreZa.OData.Company.Controllers {
    [Authorize(Policy = "HasTablePreasn", AuthenticationSchemes = "basic,Negotiate")]
	[ApiExplorerSettingsAttribute(GroupName = "Company")]
	public class PurchaseReasonsForHoldingsController : ODataController
	{
		private Microsoft.AspNetCore.Authorization.IAuthorizationService _authzService;
		/// <summary>
		/// Read from settings in the constructor and used only as the value of the CustomPageSize
		/// response header.
		/// </summary>
		int CustomPageSize = 0;
		public PurchaseReasonsForHoldingsController(Microsoft.AspNetCore.Authorization.IAuthorizationService authzService, IOptions<CustomAppSettings> options) {
			_authzService = authzService;
			CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
		}

		/// <summary>
		/// Returns an unexecuted IQueryable that runs only when enumerated after this method
		/// returns. On any failed check it sets the status code and returns null instead.
		/// </summary>
		[CustomEnableQuery(PageSize = 10000)]
		public IQueryable<PurchaseReasonsForHolding> Get(string __systemid, string __companyid, string includeDeleted = "")
		{
			var __authorized = false;
			var __securityKey = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
			// The && short-circuits, so the HasDatabase policy for this company code is evaluated
			// only when the company is viable.
			__authorized = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + __securityKey).Result.Succeeded);
			if (!__authorized) {
				Response.StatusCode = 401;
				return null;
			}
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null) {
				Response.StatusCode = 404;
				return null;
			}
			// Release is deferred until the response completes because the returned query is still
			// read after the action ends. The 404 exit above never got a context, so it registers
			// nothing.
			Response.OnCompleted(async () => {
				ZenraLin.ReturnCompanyContext(__context);
			});
			__authorized = _authzService.AuthorizeAsync(User, "HasTablePreasn").Result.Succeeded;
			if (!__authorized) {
				Response.StatusCode = 401;
				return null;
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// Only y, in any case, lifts the context's global query filters. The empty default or
			// a value such as yes keeps them applied.
			if (includeDeleted.ToLowerInvariant() == "y")
				return __context.PurchaseReasonsForHoldings.IgnoreQueryFilters();
			return __context.PurchaseReasonsForHoldings;
		}

		[CustomEnableQuery(PageSize = 10000)]
		public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
		{
			var __authorized = false;
			var __securityKey = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
			__authorized = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + __securityKey).Result.Succeeded);
			if (!__authorized) {
				return StatusCode(401);
			}
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null) {
				return StatusCode(404);
			}
			Response.OnCompleted(async () => {
				ZenraLin.ReturnCompanyContext(__context);
			});
			__authorized = _authzService.AuthorizeAsync(User, "HasTablePreasn").Result.Succeeded;
			if (!__authorized) {
				return StatusCode(401);
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// The match runs in memory on the string form of ReasonCode, using exact,
			// case-sensitive equality and taking the first hit.
			if (includeDeleted.ToLowerInvariant() == "y")
				return Ok(__context.PurchaseReasonsForHoldings
			   		.IgnoreQueryFilters()
					.AsEnumerable()
					.FirstOrDefault(x => x.ReasonCode.ToString() == key));
			return Ok(__context.PurchaseReasonsForHoldings
				.AsEnumerable()
				.FirstOrDefault(x => x.ReasonCode.ToString() == key));
		}

		[ApiExplorerSettings(IgnoreApi = true)]
		[CustomEnableQuery(PageSize = 10000)]
		public IActionResult GetPurchaseTransactions(string __systemid, string __companyid, string key, string includeDeleted = "")
		{
			var __authorized = false;
			var __securityKey = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
			__authorized = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + __securityKey).Result.Succeeded);
			if (!__authorized) {
				return StatusCode(401);
			}
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null) {
				return StatusCode(404);
			}
			Response.OnCompleted(async () => {
				ZenraLin.ReturnCompanyContext(__context);
			});
			// Besides the class-level HasTablePreasn policy, this hidden route also requires
			// HasTablePtran for the linked transactions.
			__authorized = _authzService.AuthorizeAsync(User, "HasTablePtran").Result.Succeeded;
			if (!__authorized) {
				return StatusCode(401);
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// Include loads each reason's transactions. When no reason matches key, the
			// null-conditional yields null rather than throwing.
			return Ok(__context.PurchaseReasonsForHoldings
				.Include("PurchaseTransactions")
				.AsEnumerable()
				.FirstOrDefault(x => x.ReasonCode.ToString() == key)?.PurchaseTransactions);
		}
	}
}
