/*
 * Exposes a company's stock discount matrix rows through OData, either as a whole queryable set or
 * as one row by RecordId. Both actions check company viability, then the per-company database
 * policy, then borrow a context from ZenraLin, then check the "HasTableCdisc" policy before
 * touching data.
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
	[Authorize(Policy = "HasTableCdisc", AuthenticationSchemes = "basic,Negotiate")]
	[ApiExplorerSettings(GroupName = "Company")]
	public class StockDiscountMatrixesController : ODataController
    {
		private IAuthorizationService _authzService;
		/// <summary>
		/// Zero until the constructor sets it from CustomAppSettings. It is only ever read to fill
		/// the CustomPageSize header.
		/// </summary>
		private int CustomPageSize = 0;

		public StockDiscountMatrixesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
		{
			_authzService = authzService;
			CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
		}

		//GET: /StockDiscountMatrixes
		[CustomEnableQuery(PageSize = 10000)]
		public IQueryable<Models.StockDiscountMatrix> Get(string __systemid, string __companyid, string includeDeleted = "")
		{
            bool isOK = false;
            string codeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The per-company policy is evaluated only when IsViableCompany returns true. Either
            // failure gives 401 before any database context is requested.
            isOK = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + codeString).Result.Succeeded;
            if (!isOK)
			{
				Response.StatusCode = StatusCodes.Status401Unauthorized;
				return null;
			}

			// The context comes from ZenraLin per company. Null means the database could not
			// be opened and is reported as 404.
			Context.CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
			if (__context == null)
			{
				Response.StatusCode = StatusCodes.Status404NotFound;
				return null;
			}

			// The context handed back here is the same one the returned queryable uses. Returning
			// it at completion, not at method exit, lets OData finish reading from it.
			Response.OnCompleted(async () => {
				ZenraLin.ReturnCompanyContext(__context);
			});

			// A second table check inside the action; failing it after the context is borrowed
			// still returns the context through the callback above.
			isOK = _authzService.AuthorizeAsync(User, "HasTableCdisc").Result.Succeeded;
			if (!isOK)
			{
				Response.StatusCode = StatusCodes.Status401Unauthorized;
				return null;
			}

			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			// "y" in any case switches off the model's global query filters for this request.
			if (includeDeleted.ToLowerInvariant() == "y")
				return __context.StockDiscountMatrixes.IgnoreQueryFilters();
			return __context.StockDiscountMatrixes;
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

			isOK = _authzService.AuthorizeAsync(User, "HasTableCdisc").Result.Succeeded;
			if (!isOK)
			{
				return StatusCode(StatusCodes.Status401Unauthorized);
			}

			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
			if (includeDeleted.ToLowerInvariant() == "y")
				return Ok(__context.StockDiscountMatrixes.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key));
			else
				return Ok(__context.StockDiscountMatrixes.FirstOrDefault(x => x.RecordId.ToString() == key));
		}

    }
}
