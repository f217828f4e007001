/*
 * Exposes one company's nominal history rows over OData, either as a queryable set or as a single
 * row found by RecordId. Both actions confirm the company and database policy, borrow a context
 * from ZenraLin, schedule its return for when the response completes, check the history table
 * policy, and then add the CustomPageSize header before answering.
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

[Authorize(Policy = "HasTableNhist", AuthenticationSchemes = "basic,Negotiate")]
[ApiExplorerSettings(GroupName="Company")]
public class NominalHistoriesController : ODataController
{
    private readonly IAuthorizationService _authzService;
    private int CustomPageSize = 0;
    public NominalHistoriesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
    {
        _authzService = authzService;
 	    CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
    }
    [CustomEnableQuery(PageSize = 10000)]
    public IQueryable<NominalHistory> Get(string __systemid, string __companyid, string includeDeleted = "")
    {
        var companyFailed = !OperaServiceHelper.IsViableCompany(__systemid, __companyid) || _authzService.AuthorizeAsync(User, "HasDatabase" + OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid)).Result.Failure != null;
        if (companyFailed)
        {
            // The IQueryable action cannot return an IActionResult, so it reports failure by
            // setting StatusCode and returning null; no context has been borrowed yet, so nothing
            // needs returning.
            Response.StatusCode = 401;
            return null;
        }
        var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
        if (__context == null)
        {
            Response.StatusCode = 404;
            return null;
        }
        // The context must outlive this method because OData runs the query afterwards. It is
        // returned to ZenraLin when the response completes, including when the table check
        // below fails.
        Response.OnCompleted(async () =>
        {
            ZenraLin.ReturnCompanyContext(__context);
        });

        bool Failed = _authzService.AuthorizeAsync(User, "HasTableNhist").Result.Failure != null;
        if (Failed)
        {
            Response.StatusCode = 401;
            return null;
        }
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        // Only "y", in either case, removes EF Core's global query filters; the empty default and
        // every other value keep them.
        if (includeDeleted.ToLowerInvariant() == "y")
			return __context.NominalHistories.IgnoreQueryFilters();
		else
			return __context.NominalHistories;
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
        // As in the collection action, the context goes back to ZenraLin when the response
        // completes, so the table-policy 401 below still returns it.
        Response.OnCompleted(async () =>
        {
            ZenraLin.ReturnCompanyContext(__context);
        });

        bool Failed = _authzService.AuthorizeAsync(User, "HasTableNhist").Result.Failure != null;
        if (Failed)
        {
            return StatusCode(401);
        }
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
		if (includeDeleted.ToLowerInvariant() == "y")
			return Ok(((IEnumerable<NominalHistory>)__context.NominalHistories.IgnoreQueryFilters()).FirstOrDefault(x => x.RecordId.ToString() == key));
		else
			return Ok(((IEnumerable<NominalHistory>)__context.NominalHistories).FirstOrDefault(x => x.RecordId.ToString() == key));
    }
}
