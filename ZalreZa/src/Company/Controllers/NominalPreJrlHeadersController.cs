/*
 * Publishes one company's pre-journal headers over OData as a queryable set, as a single header
 * found by ReferenceCode, and as the pre-journal lines of one header. Every action checks the
 * company and database policy first, borrows a ZenraLin context, and registers its return for when
 * the response completes. Only then does it apply the table policy and add the CustomPageSize
 * header.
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

[Authorize(Policy = "HasTableNhead", AuthenticationSchemes = "basic,Negotiate")]
[ApiExplorerSettings(GroupName="Company")]
public class NominalPreJrlHeadersController : ODataController
{
    private readonly IAuthorizationService _authzService;
    private int CustomPageSize = 0;
    public NominalPreJrlHeadersController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
    {
        _authzService = authzService;
 	    // Converted once when the controller is built and echoed in a response header; it does not
 	    // change the 10000-row PageSize set on the actions.
 	    CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
    }
    [CustomEnableQuery(PageSize = 10000)]
    public IQueryable<NominalPreJrlHeader> Get(string __systemid, string __companyid, string includeDeleted = "")
    {
        // When IsViableCompany returns false, the || skips the authorization call; otherwise
        // "HasDatabase" plus the company code string is checked synchronously through .Result.
        var companyFailed = !OperaServiceHelper.IsViableCompany(__systemid, __companyid) || _authzService.AuthorizeAsync(User, "HasDatabase" + OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid)).Result.Failure != null;
        if (companyFailed)
        {
            Response.StatusCode = 401;
            return null;
        }
        var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
        if (__context == null)
        {
            Response.StatusCode = 404;
            return null;
        }
        // OData enumerates the returned query after this method exits. The context is returned to
        // ZenraLin only once the response has completed, and that also covers the 401 exit
        // below.
        Response.OnCompleted(async () =>
        {
            ZenraLin.ReturnCompanyContext(__context);
        });

        bool Failed = _authzService.AuthorizeAsync(User, "HasTableNhead").Result.Failure != null;
        if (Failed)
        {
            Response.StatusCode = 401;
            return null;
        }
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        // "Y" or "y" removes EF Core global query filters for this query; the empty default keeps
        // them.
        if (includeDeleted.ToLowerInvariant() == "y")
			return __context.NominalPreJrlHeaders.IgnoreQueryFilters();
		else
			return __context.NominalPreJrlHeaders;
    }

	[CustomEnableQuery(PageSize = 10000)]
    public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
    {
        var companyFailed = !OperaServiceHelper.IsViableCompany(__systemid, __companyid) || _authzService.AuthorizeAsync(User, "HasDatabase" + OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid)).Result.Failure != null;
        if (companyFailed)
        {
            return StatusCode(401);
        }
        // Borrowing happens only after both company checks pass; a null from ZenraLin ends the
        // request with 404 and leaves nothing to return.
        var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
        if (__context == null)
        {
            return StatusCode(404);
        }

        Response.OnCompleted(async () =>
        {
            ZenraLin.ReturnCompanyContext(__context);
        });

        bool Failed = _authzService.AuthorizeAsync(User, "HasTableNhead").Result.Failure != null;
        if (Failed)
        {
            return StatusCode(401);
        }
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
		if (includeDeleted.ToLowerInvariant() == "y")
			return Ok(((IEnumerable<NominalPreJrlHeader>)__context.NominalPreJrlHeaders.IgnoreQueryFilters()).FirstOrDefault(x => x.ReferenceCode.ToString() == key));
		else
			return Ok(((IEnumerable<NominalPreJrlHeader>)__context.NominalPreJrlHeaders).FirstOrDefault(x => x.ReferenceCode.ToString() == key));
    }
	[CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetNominalPreJournals(string __systemid, string __companyid, string key, string includeDeleted = "")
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

        // Here the lines are guarded by the detail table policy, in addition to the class-level
        // header policy.
        bool Failed = _authzService.AuthorizeAsync(User, "HasTableNdetl").Result.Failure != null;
        if (Failed)
        {
            return StatusCode(401);
        }
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
		// Include loads the NominalPreJournals of each header before the in-memory key search; ?.
		// returns null instead of throwing when no header has that ReferenceCode.
		return Ok(((IEnumerable<NominalPreJrlHeader>)__context.NominalPreJrlHeaders.Include("NominalPreJournals")).FirstOrDefault(x => x.ReferenceCode.ToString() == key)?.NominalPreJournals);
    }
}
