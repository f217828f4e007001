/*
 * Serves purchase supply codes from a per-company database context as OData endpoints: the whole
 * set, one code by key, and the related collections of one code. Every action runs the same
 * sequence: it checks that the company is viable and that the caller passes that company's
 * database policy, then gets a context from ZenraLin, registers a callback that hands the context
 * back, checks a table policy, adds a CustomPageSize header and returns the data. A failed check
 * ends the action with 401, and a missing context ends it with 404. Only the set and single-code
 * actions read includeDeleted to drop global query filters.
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
	/// <summary>
	/// Besides the class-level table policy, each action checks a per-company database policy and,
	/// for related collections, the policy of the related table, so a caller needs all of them to
	/// get data.
	/// </summary>
	[ApiExplorerSettings(GroupName = "Company")]
	[Authorize(Policy = "HasTablePpurch", AuthenticationSchemes = "basic,Negotiate")]
	public class PurchaseSupplyCodesController : ODataController
	{
		/// <summary>
		/// Used by every action for the per-request checks whose names are built at run time, which
		/// the class attribute cannot express.
		/// </summary>
		private readonly IAuthorizationService _authzService;
		/// <summary>
		/// Read from the app settings once per controller instance and only echoed back in a
		/// response header; it is not applied to the queries here.
		/// </summary>
		private int CustomPageSize = 0;

		public PurchaseSupplyCodesController(IAuthorizationService authzService,
			IOptions<CustomAppSettings> options)
		{
			_authzService = authzService;
			// Convert.ToInt32 means the setting must hold an integer value; for example, a setting
			// of 500 leads every successful action to send the header CustomPageSize: 500.
			CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
		}

		/// <summary>
		/// Returns the whole set as an IQueryable so that OData query options are applied to the
		/// database query rather than to loaded rows.
		/// </summary>
		[CustomEnableQuery(PageSize = 10000)]
		public IQueryable<PurchaseSupplyCode> Get(string __systemid, string __companyid, string includeDeleted = "")
		{
			// Checking user has access to the database
			bool isUserAuthorized = false;
			// The same company code string names the database policy on the next line, so both
			// calls must receive the same two ids.
			var dbName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
			// The && short-circuits, so the policy check runs only for a viable company, and
			// .Result waits synchronously for the outcome.
			isUserAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbName).Result.Succeeded;
			if (!isUserAuthorized)
			{
				// Return unauthorized
				Response.StatusCode = StatusCodes.Status401Unauthorized;
				// This action returns IQueryable, so it cannot return a status result; it sets the
				// status on Response and returns null in place of data.
				return null;
			}

			// Checking company-specific context is viable
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			// The context is checked only after both database checks, so a non-viable or
			// unauthorized company gives 401 before any context is requested.
			if (__context == null)
			{
				// Return not found
				Response.StatusCode = StatusCodes.Status404NotFound;
				return null;
			}

			// The callback is registered right after a non-null context is obtained and before the
			// table check, so the context is handed back to ZenraLin even when that check ends the
			// request with 401. It runs after the response has been sent, which keeps the context
			// alive while the returned query is enumerated.
			Response.OnCompleted(async () =>
			{
				ZenraLin.ReturnCompanyContext(__context);
			});

			// Checking user has access to the table
			isUserAuthorized = _authzService.AuthorizeAsync(User, "HasTablePpurch").Result.Succeeded;
			if (!isUserAuthorized)
			{
				// Return unauthorized
				Response.StatusCode = StatusCodes.Status401Unauthorized;
				return null;
			}
			// The header is added only after every check has passed, so error responses do not
			// carry it.
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// The comparison ignores case, so "y" and "Y" both match; any other value, including
			// the default empty string, keeps the filters on.
			if (includeDeleted.ToLowerInvariant() == "y")
			{
				// IgnoreQueryFilters drops the model's global query filters for this query, so
				// rows those filters would hide are returned as well.
				return (__context.PurchaseSupplyCodes.IgnoreQueryFilters());
			} else
			{
				// The set is returned unchanged, so any global query filters configured on the
				// entity stay in effect.
				return (__context.PurchaseSupplyCodes);
			}
		}

		/// <summary>
		/// Finds a single code by key. The key arrives as a string and is matched against the
		/// string form of SupplyCode, so it must equal that form exactly.
		/// </summary>
		[CustomEnableQuery(PageSize = 10000)]
		public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
		{
			// Checking user has access to the database
			bool isUserAuthorized = false;
			var dbName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
			isUserAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbName).Result.Succeeded;
			if (!isUserAuthorized)
			{
				// Return unauthorized
				return StatusCode(StatusCodes.Status401Unauthorized);
			}

			// Checking company-specific context is viable
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
			{
				// Return not found
				return StatusCode(StatusCodes.Status404NotFound);
			}

			// This is the same release step as in the set action; it follows the null check
			// because only a context that was actually obtained is handed back.
			Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
			// Checking user has access to the table
			isUserAuthorized = _authzService.AuthorizeAsync(User, "HasTablePpurch").Result.Succeeded;
			if (!isUserAuthorized)
			{
				// Return unauthorized
				return StatusCode(StatusCodes.Status401Unauthorized);
			}

			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// This uses the same case-insensitive "y" switch as the set action; every other value
			// keeps the global query filters.
			if (includeDeleted.ToLowerInvariant() == "y")
			{
				// AsEnumerable switches to in-memory LINQ, so SupplyCode.ToString() is compared on
				// loaded rows and not translated to SQL. The first match wins, and when no row
				// matches, Ok receives null.
				return Ok(__context.PurchaseSupplyCodes.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.SupplyCode.ToString() == key));
			} else
			{
				// This does the same in-memory lookup with the global query filters in place, so a
				// row they hide can never match the key.
				return Ok(__context.PurchaseSupplyCodes.AsEnumerable().FirstOrDefault(x => x.SupplyCode.ToString() == key));
			}

		}

		/// <summary>
		/// Returns the PurchaseHistories collection of one code, and the API explorer hides it. The
		/// table check at the next step uses the HasTableHpanal policy, which belongs to the
		/// related table.
		/// </summary>
		[CustomEnableQuery(PageSize = 10000)]
		[ApiExplorerSettings(IgnoreApi = true)]
		public IActionResult GetPurchaseHistories(string __systemid, string __companyid, string key, string includeDeleted = "")
		{
			// Checking user has access to the database
			bool isUserAuthorized = false;
			var dbName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
			isUserAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbName).Result.Succeeded;
			if (!isUserAuthorized)
			{
				// Return unauthorized
				return StatusCode(StatusCodes.Status401Unauthorized);
			}

			// Checking company-specific context is viable
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
			{
				// Return not found
				return StatusCode(StatusCodes.Status404NotFound);
			}

			Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
			// Checking user has access to the table
			isUserAuthorized = _authzService.AuthorizeAsync(User, "HasTableHpanal").Result.Succeeded;
			if (!isUserAuthorized)
			{
				// Return unauthorized
				return StatusCode(StatusCodes.Status401Unauthorized);
			}

			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// Include loads the named navigation with each code before the in-memory key match.
			// The ?. yields null when no code matches, so Ok then receives null and not an empty
			// collection.
			return Ok(__context.PurchaseSupplyCodes.Include("PurchaseHistories").AsEnumerable().FirstOrDefault(x => x.SupplyCode.ToString() == key)?.PurchaseHistories);
		}


		/// <summary>
		/// This follows the same pattern for PurchasePirLinesDetails, with the table check using
		/// the HasTablePline policy.
		/// </summary>
		[CustomEnableQuery(PageSize = 10000)]
		[ApiExplorerSettings(IgnoreApi = true)]
		public IActionResult GetPurchasePirLinesDetails(string __systemid, string __companyid, string key, string includeDeleted = "")
		{
			// Checking user has access to the database
			bool isUserAuthorized = false;
			var dbName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
			isUserAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbName).Result.Succeeded;
			if (!isUserAuthorized)
			{
				// Return unauthorized
				return StatusCode(StatusCodes.Status401Unauthorized);
			}

			// Checking company-specific context is viable
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
			{
				// Return not found
				return StatusCode(StatusCodes.Status404NotFound);
			}

			Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
			// Checking user has access to the table
			isUserAuthorized = _authzService.AuthorizeAsync(User, "HasTablePline").Result.Succeeded;
			if (!isUserAuthorized)
			{
				// Return unauthorized
				return StatusCode(StatusCodes.Status401Unauthorized);
			}

			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// As in the other related-collection actions, the navigation name passed to Include
			// must match the property read after the lookup, or the collection is not loaded with
			// the code.
			return Ok(__context.PurchaseSupplyCodes.Include("PurchasePirLinesDetails").AsEnumerable().FirstOrDefault(x => x.SupplyCode.ToString() == key)?.PurchasePirLinesDetails);
		}


		/// <summary>
		/// This follows the same pattern for PurchaseAccountsPls, with the table check using the
		/// HasTablePname policy.
		/// </summary>
		[CustomEnableQuery(PageSize = 10000)]
		[ApiExplorerSettings(IgnoreApi = true)]
		public IActionResult GetPurchaseAccountsPls(string __systemid, string __companyid, string key, string includeDeleted = "")
		{
			// Checking user has access to the database
			bool isUserAuthorized = false;
			var dbName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
			isUserAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbName).Result.Succeeded;
			if (!isUserAuthorized)
			{
				// Return unauthorized
				return StatusCode(StatusCodes.Status401Unauthorized);
			}

			// Checking company-specific context is viable
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
			{
				// Return not found
				return StatusCode(StatusCodes.Status404NotFound);
			}

			Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
			// Checking user has access to the table
			isUserAuthorized = _authzService.AuthorizeAsync(User, "HasTablePname").Result.Succeeded;
			if (!isUserAuthorized)
			{
				// Return unauthorized
				return StatusCode(StatusCodes.Status401Unauthorized);
			}

			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// If the key matches no code, the ?. gives null and Ok receives null.
			return Ok(__context.PurchaseSupplyCodes.Include("PurchaseAccountsPls").AsEnumerable().FirstOrDefault(x => x.SupplyCode.ToString() == key)?.PurchaseAccountsPls);
		}


		/// <summary>
		/// This follows the same pattern for StockItems, with the table check using the
		/// HasTableCname policy.
		/// </summary>
		[CustomEnableQuery(PageSize = 10000)]
		[ApiExplorerSettings(IgnoreApi = true)]
		public IActionResult GetStockItems(string __systemid, string __companyid, string key, string includeDeleted = "")
		{
			// Checking user has access to the database
			bool isUserAuthorized = false;
			var dbName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
			isUserAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbName).Result.Succeeded;
			if (!isUserAuthorized)
			{
				// Return unauthorized
				return StatusCode(StatusCodes.Status401Unauthorized);
			}

			// Checking company-specific context is viable
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
			{
				// Return not found
				return StatusCode(StatusCodes.Status404NotFound);
			}

			Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
			// Checking user has access to the table
			isUserAuthorized = _authzService.AuthorizeAsync(User, "HasTableCname").Result.Succeeded;
			if (!isUserAuthorized)
			{
				// Return unauthorized
				return StatusCode(StatusCodes.Status401Unauthorized);
			}

			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// StockItems is loaded through Include before the in-memory match on the key's string
			// form.
			return Ok(__context.PurchaseSupplyCodes.Include("StockItems").AsEnumerable().FirstOrDefault(x => x.SupplyCode.ToString() == key)?.StockItems);
		}

		/// <summary>
		/// This follows the same pattern for CostingBatchDetails, with the table check using the
		/// HasTableJbline policy.
		/// </summary>
		[CustomEnableQuery(PageSize = 10000)]
		[ApiExplorerSettings(IgnoreApi = true)]
		public IActionResult GetCostingBatchDetails(string __systemid, string __companyid, string key, string includeDeleted = "")
		{
			// Checking user has access to the database
			bool isUserAuthorized = false;
			var dbName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
			isUserAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbName).Result.Succeeded;
			if (!isUserAuthorized)
			{
				// Return unauthorized
				return StatusCode(StatusCodes.Status401Unauthorized);
			}

			// Checking company-specific context is viable
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
			{
				// Return not found
				return StatusCode(StatusCodes.Status404NotFound);
			}

			Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
			// Checking user has access to the table
			isUserAuthorized = _authzService.AuthorizeAsync(User, "HasTableJbline").Result.Succeeded;
			if (!isUserAuthorized)
			{
				// Return unauthorized
				return StatusCode(StatusCodes.Status401Unauthorized);
			}

			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// The first code whose SupplyCode string equals the key supplies its
			// CostingBatchDetails; if none matches, Ok receives null.
			return Ok(__context.PurchaseSupplyCodes.Include("CostingBatchDetails").AsEnumerable().FirstOrDefault(x => x.SupplyCode.ToString() == key)?.CostingBatchDetails);
		}


		/// <summary>
		/// This follows the same pattern for CostingCostCodes, with the table check using the
		/// HasTableJccode policy.
		/// </summary>
		[CustomEnableQuery(PageSize = 10000)]
		[ApiExplorerSettings(IgnoreApi = true)]
		public IActionResult GetCostingCostCodes(string __systemid, string __companyid, string key, string includeDeleted = "")
		{
			// Checking user has access to the database
			bool isUserAuthorized = false;
			var dbName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
			isUserAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbName).Result.Succeeded;
			if (!isUserAuthorized)
			{
				// Return unauthorized
				return StatusCode(StatusCodes.Status401Unauthorized);
			}

			// Checking company-specific context is viable
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
			{
				// Return not found
				return StatusCode(StatusCodes.Status404NotFound);
			}

			Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
			// Checking user has access to the table
			isUserAuthorized = _authzService.AuthorizeAsync(User, "HasTableJccode").Result.Succeeded;
			if (!isUserAuthorized)
			{
				// Return unauthorized
				return StatusCode(StatusCodes.Status401Unauthorized);
			}

			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// CostingCostCodes is loaded through Include, and the code is matched in memory on the
			// string form of SupplyCode.
			return Ok(__context.PurchaseSupplyCodes.Include("CostingCostCodes").AsEnumerable().FirstOrDefault(x => x.SupplyCode.ToString() == key)?.CostingCostCodes);
		}


		/// <summary>
		/// This follows the same pattern for CostingWorkInProgressItems, with the table check using
		/// the HasTableJwipr policy.
		/// </summary>
		[CustomEnableQuery(PageSize = 10000)]
		[ApiExplorerSettings(IgnoreApi = true)]
		public IActionResult GetCostingWorkInProgressItems(string __systemid, string __companyid, string key, string includeDeleted = "")
		{
			// Checking user has access to the database
			bool isUserAuthorized = false;
			var dbName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
			isUserAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbName).Result.Succeeded;
			if (!isUserAuthorized)
			{
				// Return unauthorized
				return StatusCode(StatusCodes.Status401Unauthorized);
			}

			// Checking company-specific context is viable
			var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
			{
				// Return not found
				return StatusCode(StatusCodes.Status404NotFound);
			}

			Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
			// Checking user has access to the table
			isUserAuthorized = _authzService.AuthorizeAsync(User, "HasTableJwipr").Result.Succeeded;
			if (!isUserAuthorized)
			{
				// Return unauthorized
				return StatusCode(StatusCodes.Status401Unauthorized);
			}

			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// The first matching code supplies its CostingWorkInProgressItems; if none matches,
			// the ?. gives null to Ok.
			return Ok(__context.PurchaseSupplyCodes.Include("CostingWorkInProgressItems").AsEnumerable().FirstOrDefault(x => x.SupplyCode.ToString() == key)?.CostingWorkInProgressItems);
		}

	}
}
