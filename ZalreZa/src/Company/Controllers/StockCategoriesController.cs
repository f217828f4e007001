/*
 * Serves read-only OData queries over one company's stock categories, with the company chosen per
 * request by the __systemid and __companyid values. Every action runs the same gate in the same
 * order: company viability and a per-company "HasDatabase" policy, then a CompanyContext borrowed
 * from ZenraLin, then a table policy, and only then the query.
 */
using System;
using System.Data.Common;
using System.Linq;
using System.Security.Claims;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.OData;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Authorization;
using ZalreZa.Helpers;
using Microsoft.Extensions.Options;

namespace ZalreZa.OData.Company.Controllers
{
	[Authorize(Policy = "HasTableCcatg", AuthenticationSchemes = "basic,Negotiate")]
	[ApiExplorerSettings(GroupName = "Company")]
	public class StockCategoriesController : ODataController
    {
		private IAuthorizationService _authzService;
		/// <summary>
		/// The configured page size is echoed in the CustomPageSize response header. It is separate
		/// from the PageSize of 10000 on the query attributes.
		/// </summary>
		private int CustomPageSize = 0;

		public StockCategoriesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
		{
			_authzService = authzService;
			// The setting is converted once per controller instance, so a value Convert.ToInt32
			// cannot parse throws before any action runs.
			CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
		}

		//GET: /StockCategories
		[CustomEnableQuery(PageSize = 10000)]
		public IQueryable<Models.StockCategory> Get(string __systemid, string __companyid, string includeDeleted = "")
		{
            bool isOK = false;
            string codeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The && short-circuits, so no policy is evaluated for a company that fails
            // IsViableCompany. The policy name is "HasDatabase" followed by the code string built
            // above, and .Result blocks until authorization finishes.
            isOK = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + codeString).Result.Succeeded;
            if (!isOK)
			{
				// This action returns IQueryable rather than an action result, so failures are
				// reported by setting the status code and returning null.
				Response.StatusCode = StatusCodes.Status401Unauthorized;
				return null;
			}

			Context.CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
			{
				Response.StatusCode = StatusCodes.Status404NotFound;
				return null;
			}

			// This is registered only once a non-null context exists, and before the table check,
			// so the 401 path below still gives the context back. Waiting for completion keeps it
			// open while OData enumerates the deferred query.
			Response.OnCompleted(async () => {
				ZenraLin.ReturnCompanyContext(__context);
			});

			isOK = _authzService.AuthorizeAsync(User, "HasTableCcatg").Result.Succeeded;
			if (!isOK)
			{
				Response.StatusCode = StatusCodes.Status401Unauthorized;
				return null;
			}

			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// The match is case-insensitive: "Y" or "y" bypasses EF Core's global query filters.
			// Any other value, including the default empty string, keeps them.
			if (includeDeleted.ToLowerInvariant() == "y")
				return __context.StockCategories.IgnoreQueryFilters();
			return __context.StockCategories;
		}

		[CustomEnableQuery(PageSize = 10000)]
		public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
		{
            bool isOK = false;
            string codeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isOK = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + codeString).Result.Succeeded;
            if (!isOK)
			{
				return StatusCode(StatusCodes.Status401Unauthorized);
			}

			Context.CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
			{
				return StatusCode(StatusCodes.Status404NotFound);
			}

			Response.OnCompleted(async () => {
				ZenraLin.ReturnCompanyContext(__context);
			});

			isOK = _authzService.AuthorizeAsync(User, "HasTableCcatg").Result.Succeeded;
			if (!isOK)
			{
				return StatusCode(StatusCodes.Status401Unauthorized);
			}

			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			if (includeDeleted.ToLowerInvariant() == "y")
				return Ok(__context.StockCategories.IgnoreQueryFilters().FirstOrDefault(x => x.CategoryCode.ToString() == key));
			else
				return Ok(__context.StockCategories.FirstOrDefault(x => x.CategoryCode.ToString() == key));
		}

        // Child Entity : StockCategory=>StockItem('')
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockItems(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool isOK = false;
            string codeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isOK = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + codeString).Result.Succeeded;
            if (!isOK)
            {
                return StatusCode(StatusCodes.Status401Unauthorized);
            }

            Context.CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(StatusCodes.Status404NotFound);
            }

            Response.OnCompleted(async () => {
            	ZenraLin.ReturnCompanyContext(__context);
            });

			// This child route checks the item table's policy, on top of the class-level category
			// policy.
			isOK = _authzService.AuthorizeAsync(User, "HasTableCname").Result.Succeeded;
			if (!isOK)
			{
				return StatusCode(StatusCodes.Status401Unauthorized);
			}

			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// Include loads the category's StockItems together with it. If no category matches, ?.
			// turns the result into null.
			return Ok(__context.StockCategories.Include("StockItems").FirstOrDefault(x => x.CategoryCode.ToString() == key)?.StockItems);
        }
    }
}
