/*
 * Provides read access to a company's stock price detail rows over OData, as a filterable set or a
 * single record looked up by RecordId. The checks run in a fixed order: company access, context
 * retrieval from ZenraLin (404 if none), table access ("HasTableCdetl"), and then the query
 * itself.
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
	[Authorize(Policy = "HasTableCdetl", AuthenticationSchemes = "basic,Negotiate")]
	[ApiExplorerSettings(GroupName = "Company")]
	public class StockPriceDetailsController : ODataController
    {
		private IAuthorizationService _authzService;
		private int CustomPageSize = 0;

		public StockPriceDetailsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
		{
			_authzService = authzService;
			// Convert.ToInt32 runs during dependency-injected construction, once per request's
			// controller.
			CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
		}

		//GET: /StockPriceDetails
		[CustomEnableQuery(PageSize = 10000)]
		public IQueryable<Models.StockPriceDetail> Get(string __systemid, string __companyid, string includeDeleted = "")
		{
            bool isOK = false;
            string codeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The company code string becomes part of the policy name. For a non-viable company,
            // AuthorizeAsync is never called.
            isOK = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + codeString).Result.Succeeded;
            if (!isOK)
			{
				Response.StatusCode = StatusCodes.Status401Unauthorized;
				return null;
			}

			Context.CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
			{
				Response.StatusCode = StatusCodes.Status404NotFound;
				return null;
			}

			// Once a context is obtained, ZenraLin gets it back on every path, because the
			// callback fires after the response is done.
			Response.OnCompleted(async () => {
				ZenraLin.ReturnCompanyContext(__context);
			});

			isOK = _authzService.AuthorizeAsync(User, "HasTableCdetl").Result.Succeeded;
			if (!isOK)
			{
				Response.StatusCode = StatusCodes.Status401Unauthorized;
				return null;
			}

			// The header carries the configured value; paging itself is governed by the query
			// attribute.
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			if (includeDeleted.ToLowerInvariant() == "y")
				return __context.StockPriceDetails.IgnoreQueryFilters();
			// The set is returned unexecuted, so OData query options compose onto it before it is
			// run.
			return __context.StockPriceDetails;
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

			isOK = _authzService.AuthorizeAsync(User, "HasTableCdetl").Result.Succeeded;
			if (!isOK)
			{
				return StatusCode(StatusCodes.Status401Unauthorized);
			}

			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			if (includeDeleted.ToLowerInvariant() == "y")
				return Ok(__context.StockPriceDetails.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key));
			else
				return Ok(__context.StockPriceDetails.FirstOrDefault(x => x.RecordId.ToString() == key));
		}

    }
}
