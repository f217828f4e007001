/*
 * Exposes one company's purchase terms profiles over OData: a queryable list, one profile looked
 * up by RecordId, and the supplier accounts tied to one profile. Each action checks company
 * viability and the database policy, gets a company context from ZenraLin, and checks a table
 * policy before returning data. The context is given back when the response completes.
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
    /// <summary>
    /// Class-level gate: every action requires HasTablePterms under basic or Negotiate. This
    /// includes the supplier-account route, which also checks its own policy.
    /// </summary>
    [Authorize(Policy = "HasTablePterms", AuthenticationSchemes = "basic,Negotiate")]
	[ApiExplorerSettingsAttribute(GroupName = "Company")]
	public class PurchaseTermsProfilesController : ODataController
	{
		private Microsoft.AspNetCore.Authorization.IAuthorizationService _authzService;
		int CustomPageSize = 0;
		public PurchaseTermsProfilesController(Microsoft.AspNetCore.Authorization.IAuthorizationService authzService, IOptions<CustomAppSettings> options) {
			_authzService = authzService;
			// Convert.ToInt32 turns the configured CustomPageSize into the number later sent back
			// in the CustomPageSize header.
			CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
		}

		[CustomEnableQuery(PageSize = 10000)]
		public IQueryable<PurchaseTermsProfile> Get(string __systemid, string __companyid, string includeDeleted = "")
		{
			var __authorized = false;
			var __securityKey = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
			// A company that fails IsViableCompany never reaches the policy check. Either failure
			// ends with 401 before any context is taken.
			__authorized = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + __securityKey).Result.Succeeded);
			if (!__authorized) {
				Response.StatusCode = 401;
				return null;
			}
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			// No context for this system and company pair is reported as 404.
			if (__context == null) {
				Response.StatusCode = 404;
				return null;
			}
			Response.OnCompleted(async () => {
				ZenraLin.ReturnCompanyContext(__context);
			});
			__authorized = _authzService.AuthorizeAsync(User, "HasTablePterms").Result.Succeeded;
			if (!__authorized) {
				Response.StatusCode = 401;
				return null;
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// The value is lower-cased first, so y and Y both return rows the global query filters
			// would hide.
			if (includeDeleted.ToLowerInvariant() == "y")
				return __context.PurchaseTermsProfiles.IgnoreQueryFilters();
			return __context.PurchaseTermsProfiles;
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
			__authorized = _authzService.AuthorizeAsync(User, "HasTablePterms").Result.Succeeded;
			if (!__authorized) {
				return StatusCode(401);
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// AsEnumerable makes the key search run over loaded rows, comparing
			// RecordId.ToString() with key. For example, key 42 matches a RecordId whose string
			// form is 42, while 042 does not.
			if (includeDeleted.ToLowerInvariant() == "y")
				return Ok(__context.PurchaseTermsProfiles
			   		.IgnoreQueryFilters()
					.AsEnumerable()
					.FirstOrDefault(x => x.RecordId.ToString() == key));
			return Ok(__context.PurchaseTermsProfiles
				.AsEnumerable()
				.FirstOrDefault(x => x.RecordId.ToString() == key));
		}

		[ApiExplorerSettings(IgnoreApi = true)]
		[CustomEnableQuery(PageSize = 10000)]
		public IActionResult GetTermSupplierAccounts(string __systemid, string __companyid, string key, string includeDeleted = "")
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
			// The supplier accounts need HasTablePname. Returning 401 here still leaves the
			// release callback registered above in place.
			__authorized = _authzService.AuthorizeAsync(User, "HasTablePname").Result.Succeeded;
			if (!__authorized) {
				return StatusCode(401);
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// Include brings TermSupplierAccounts in with each profile, so the collection is
			// populated when returned. An unknown key gives null.
			return Ok(__context.PurchaseTermsProfiles
				.Include("TermSupplierAccounts")
				.AsEnumerable()
				.FirstOrDefault(x => x.RecordId.ToString() == key)?.TermSupplierAccounts);
		}
	}
}
