/*
 * Serves one company's purchase PIR header records over OData in four ways: a collection query, a
 * single-record lookup by OurReference, and reads of a header's related line and match
 * collections. Every action runs the same gate in the same order. First the company must be viable
 * and the user must pass the per-company database policy. Then a company context is taken from
 * ZenraLin, a completion callback is registered to give it back, and a table policy is checked.
 * The context is handed back only after the response finishes, because the returned queries are
 * enumerated after the action exits. Successful responses also carry a CustomPageSize header.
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
	[Authorize(Policy = "HasTablePhead", AuthenticationSchemes = "basic,Negotiate")]
	[ApiExplorerSettings(GroupName = "Company")]
	public class PurchasePirHeadersController : ODataController
	{
		/// <summary>
		/// Used for the per-request policy checks that run inside each action, on top of the
		/// class-level Authorize attribute.
		/// </summary>
		private IAuthorizationService _authzService;
		public PurchasePirHeadersController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
		{
			_authzService = authzService;
			// Converted once per controller instance; in this class the value is only echoed back
			// in the CustomPageSize response header.
			CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
		}
		
		int CustomPageSize = 0;
		
		
		[CustomEnableQuery(PageSize = 10000)]
		public IQueryable<PurchasePirHeader> Get(string __systemid, string __companyid, string includeDeleted = "")
		{
		    bool result = false;
			string CCCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
		    // The && short-circuits, so the database policy is never evaluated for a company that
		    // is not viable. The policy name is "HasDatabase" followed by the company code string,
		    // which gives each company its own policy. .Result blocks the request thread until
		    // authorization completes.
		    result = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CCCompanyCode).Result.Succeeded) ? true : false;
			if (!result)
			{
				Response.StatusCode = StatusCodes.Status401Unauthorized;
				return null;
			}
			// A null context is reported as 404 rather than 401, because the user has already
			// passed the company checks at this point.
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
			{
				Response.StatusCode = StatusCodes.Status404NotFound;
				return null;
			}
			// Registered before the table check so the context is still returned when that check
			// fails. The IQueryable returned below is lazy and runs against this context after the
			// action exits, so the context has to stay out of the pool until the response is
			// complete.
			Response.OnCompleted(async () => {
				ZenraLin.ReturnCompanyContext(__context);
			});
				// Repeats the table policy named in the class attribute; a failure here gives 401
				// after the context has already been taken.
				result = _authzService.AuthorizeAsync(User, "HasTablePhead").Result.Succeeded;
			if (!result)
			{
				Response.StatusCode = StatusCodes.Status401Unauthorized;
				return null;
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// The match is case-insensitive, so "y" or "Y" drops the model's global query filters.
			// Any other value, including the empty default, keeps them.
			if (includeDeleted.ToLowerInvariant() == "y")
			{
				return __context.PurchasePirHeaders.IgnoreQueryFilters();
			}
			else
			{
				return __context.PurchasePirHeaders;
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
				result = _authzService.AuthorizeAsync(User, "HasTablePhead").Result.Succeeded;
			if (!result)
			{
				return StatusCode(StatusCodes.Status401Unauthorized);
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			if (includeDeleted.ToLowerInvariant() == "y")
			{
				// AsEnumerable moves the comparison into memory, so every header row is read and
				// its OurReference is turned into a string. The key must equal that string
				// exactly, including case and padding. No match gives Ok with a null body, and if
				// several rows match, the first one enumerated wins.
				return Ok(__context.PurchasePirHeaders.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.OurReference.ToString() == key));
			}
			else
			{
				return Ok(__context.PurchasePirHeaders.AsEnumerable().FirstOrDefault(x => x.OurReference.ToString() == key));
			}
		}
		[CustomEnableQuery(PageSize = 10000)]
		[ApiExplorerSettings(IgnoreApi = true)]
		public IActionResult GetPurchasePirLinesDetails(string __systemid, string __companyid, string key, string includeDeleted = "")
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
				// The table check happens after a context is obtained. As in the collection Get,
				// a completion callback returns this context to the pool.
				result = _authzService.AuthorizeAsync(User, "HasTablePline").Result.Succeeded;
			// Child reads check the related table's policy, HasTablePline, while the class
			// attribute still demands HasTablePhead, so a caller needs both.
			if (!result)
			{
				return StatusCode(StatusCodes.Status401Unauthorized);
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// Include loads the lines together with the header, and ?. turns a missing header into
			// a null body instead of an exception.
			return Ok(__context.PurchasePirHeaders.Include("PurchasePirLinesDetails").AsEnumerable().FirstOrDefault(x => x.OurReference.ToString() == key)?.PurchasePirLinesDetails);
		}
		[CustomEnableQuery(PageSize = 10000)]
		[ApiExplorerSettings(IgnoreApi = true)]
		public IActionResult GetPurchasePirMatchTables(string __systemid, string __companyid, string key, string includeDeleted = "")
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
				// As with the lines, the match-table read needs HasTablePmatch here in addition to
				// the class-level HasTablePhead.
				result = _authzService.AuthorizeAsync(User, "HasTablePmatch").Result.Succeeded;
			if (!result)
			{
				return StatusCode(StatusCodes.Status401Unauthorized);
			}
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// Uses the same in-memory OurReference match as the single-record Get, then returns
			// the found header's match-table collection, or null if no header matched.
			return Ok(__context.PurchasePirHeaders.Include("PurchasePirMatchTables").AsEnumerable().FirstOrDefault(x => x.OurReference.ToString() == key)?.PurchasePirMatchTables);
		}
	}
}
