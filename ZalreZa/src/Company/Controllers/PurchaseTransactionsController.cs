/*
 * Exposes one company's purchase transactions over OData: a queryable list, one transaction by
 * RecordId, and two linked collections, its allocations and its PurchaseRectfdAllocTrans rows. All
 * actions share the same gate and order: database access for the company code, a context from
 * ZenraLin, then a table policy. They also echo the configured CustomPageSize in a header. Each
 * context obtained is returned to ZenraLin in an OnCompleted callback after the response has been
 * sent.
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
    [Authorize(Policy = "HasTablePtran", AuthenticationSchemes = "basic,Negotiate")]
	[ApiExplorerSettingsAttribute(GroupName = "Company")]
	public class PurchaseTransactionsController : ODataController
	{
		/// <summary>
		/// Evaluates named policies against the current User. Each action reads the outcome
		/// synchronously through Result.
		/// </summary>
		private Microsoft.AspNetCore.Authorization.IAuthorizationService _authzService;
		int CustomPageSize = 0;
		public PurchaseTransactionsController(Microsoft.AspNetCore.Authorization.IAuthorizationService authzService, IOptions<CustomAppSettings> options) {
			_authzService = authzService;
			CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
		}

		/// <summary>
		/// The list is not materialized here. The IQueryable runs only when enumerated after the
		/// action returns, which is why the context is released on completion rather than at the
		/// end of this method.
		/// </summary>
		[CustomEnableQuery(PageSize = 10000)]
		public IQueryable<PurchaseTransaction> Get(string __systemid, string __companyid, string includeDeleted = "")
		{
			var __authorized = false;
			var __securityKey = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
			// The database policy name is built per request as HasDatabase followed by the company
			// code string, so rights are granted company by company.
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
			// Registered before the table check, so a context is still returned when that check
			// fails with 401.
			Response.OnCompleted(async () => {
				ZenraLin.ReturnCompanyContext(__context);
			});
			__authorized = _authzService.AuthorizeAsync(User, "HasTablePtran").Result.Succeeded;
			if (!__authorized) {
				Response.StatusCode = 401;
				return null;
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// Any casing of y, for example Y, drops the global query filters. Anything else leaves
			// them on.
			if (includeDeleted.ToLowerInvariant() == "y")
				return __context.PurchaseTransactions.IgnoreQueryFilters();
			return __context.PurchaseTransactions;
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
			__authorized = _authzService.AuthorizeAsync(User, "HasTablePtran").Result.Succeeded;
			if (!__authorized) {
				return StatusCode(401);
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// Lookup by key loads rows and compares each RecordId.ToString() to key. The first
			// exact, case-sensitive match is wrapped in Ok.
			if (includeDeleted.ToLowerInvariant() == "y")
				return Ok(__context.PurchaseTransactions
			   		.IgnoreQueryFilters()
					.AsEnumerable()
					.FirstOrDefault(x => x.RecordId.ToString() == key));
			return Ok(__context.PurchaseTransactions
				.AsEnumerable()
				.FirstOrDefault(x => x.RecordId.ToString() == key));
		}

		[ApiExplorerSettings(IgnoreApi = true)]
		[CustomEnableQuery(PageSize = 10000)]
		public IActionResult GetPurchaseAllocations(string __systemid, string __companyid, string key, string includeDeleted = "")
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
			// Allocations are gated by HasTablePalloc in addition to the class-level HasTablePtran
			// policy.
			__authorized = _authzService.AuthorizeAsync(User, "HasTablePalloc").Result.Succeeded;
			if (!__authorized) {
				return StatusCode(401);
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// Include fetches the allocations with each transaction. A missing transaction gives
			// null through the null-conditional, not an exception.
			return Ok(__context.PurchaseTransactions
				.Include("PurchaseAllocations")
				.AsEnumerable()
				.FirstOrDefault(x => x.RecordId.ToString() == key)?.PurchaseAllocations);
		}

		[ApiExplorerSettings(IgnoreApi = true)]
		[CustomEnableQuery(PageSize = 10000)]
		public IActionResult GetPurchaseRectfdAllocTrans(string __systemid, string __companyid, string key, string includeDeleted = "")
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
			// This route needs HasTablePdealloct on top of HasTablePtran from the class attribute.
			__authorized = _authzService.AuthorizeAsync(User, "HasTablePdealloct").Result.Succeeded;
			if (!__authorized) {
				return StatusCode(401);
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// Works like the allocations route but includes and returns the
			// PurchaseRectfdAllocTrans collection of the first transaction whose RecordId string
			// equals key.
			return Ok(__context.PurchaseTransactions
				.Include("PurchaseRectfdAllocTrans")
				.AsEnumerable()
				.FirstOrDefault(x => x.RecordId.ToString() == key)?.PurchaseRectfdAllocTrans);
		}
	}
}
