/*
 * Serves one company's nominal factor table over OData as a queryable set, as a single row found
 * by key, and as the budgets of one factor. Each action confirms the system and company pair and
 * the caller's database policy, borrows a company context from ZenraLin, registers its return for
 * when the response completes, checks the table policy, and then adds the CustomPageSize header
 * and answers. The borrowed context is the state shared with ZenraLin, and it must stay alive
 * until the response finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;

namespace ZalreZa.OData.Company.Controllers;

[Authorize(Policy = "HasTableNfact", AuthenticationSchemes = "basic,Negotiate")]
[ApiExplorerSettings(GroupName="Company")]
public class NominalFactorsController : ODataController
{
    private readonly IAuthorizationService _authzService;
    /// <summary>
    /// Read once per controller instance and sent back only as a response header; the query page
    /// size still comes from the PageSize of 10000 on each action's attribute.
    /// </summary>
    private int CustomPageSize = 0;
    public NominalFactorsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
    {
        _authzService = authzService;
 	    CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
    }
    [CustomEnableQuery(PageSize = 10000)]
    public IQueryable<NominalFactor> Get(string __systemid, string __companyid, string includeDeleted = "")
    {
        // The || short-circuits, so a company that is not viable never reaches the authorization
        // call; otherwise the policy "HasDatabase" plus MakeCompanyCodeString's result is awaited
        // synchronously through .Result, and a non-null Failure means it was not met.
        var companyFailed = !OperaServiceHelper.IsViableCompany(__systemid, __companyid) || _authzService.AuthorizeAsync(User, "HasDatabase" + OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid)).Result.Failure != null;
        if (companyFailed)
        {
            Response.StatusCode = 401;
            return null;
        }
        // Both company checks run before a context is borrowed, so rejected callers never take
        // one; a null context ends the request with 404 and leaves nothing to return.
        var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
        if (__context == null)
        {
            Response.StatusCode = 404;
            return null;
        }
        // The returned IQueryable is enumerated by OData after this method returns. The context
        // therefore goes back to ZenraLin only when the response completes. This is
        // registered before the table check, so the 401 path below also returns it.
        Response.OnCompleted(async () =>
        {
            ZenraLin.ReturnCompanyContext(__context);
        });

        bool Failed = _authzService.AuthorizeAsync(User, "HasTableNfact").Result.Failure != null;
        if (Failed)
        {
            Response.StatusCode = 401;
            return null;
        }
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        // ToLowerInvariant makes "Y" and "y" equivalent, and either removes EF Core's global query
        // filters for this query only; the empty default and any other value keep them.
        if (includeDeleted.ToLowerInvariant() == "y")
			return __context.NominalFactors.IgnoreQueryFilters();
		else
			return __context.NominalFactors;
    }

	[CustomEnableQuery(PageSize = 10000)]
    public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
    {
        var companyFailed = !OperaServiceHelper.IsViableCompany(__systemid, __companyid) || _authzService.AuthorizeAsync(User, "HasDatabase" + OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid)).Result.Failure != null;
        if (companyFailed)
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

        bool Failed = _authzService.AuthorizeAsync(User, "HasTableNfact").Result.Failure != null;
        if (Failed)
        {
            return StatusCode(401);
        }
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
		if (includeDeleted.ToLowerInvariant() == "y")
			return Ok(((IEnumerable<NominalFactor>)__context.NominalFactors.IgnoreQueryFilters()).FirstOrDefault(x => x.StockProfileCode.ToString() == key));
		else
			return Ok(((IEnumerable<NominalFactor>)__context.NominalFactors).FirstOrDefault(x => x.StockProfileCode.ToString() == key));
    }
	[CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetNominalBudgets(string __systemid, string __companyid, string key, string includeDeleted = "")
    {
        var companyFailed = !OperaServiceHelper.IsViableCompany(__systemid, __companyid) || _authzService.AuthorizeAsync(User, "HasDatabase" + OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid)).Result.Failure != null;
        if (companyFailed)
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

        // This action checks the budget table policy instead of the factor one, on top of the
        // class-level attribute.
        bool Failed = _authzService.AuthorizeAsync(User, "HasTableNbudg").Result.Failure != null;
        if (Failed)
        {
            return StatusCode(401);
        }
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
		// Include loads each factor's NominalBudgets before the in-memory key search; ?. gives
		// null instead of throwing when no factor has that key.
		return Ok(((IEnumerable<NominalFactor>)__context.NominalFactors.Include("NominalBudgets")).FirstOrDefault(x => x.StockProfileCode.ToString() == key)?.NominalBudgets);
    }

}
