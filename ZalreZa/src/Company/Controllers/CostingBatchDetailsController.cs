/*
 * Exposes costing batch detail rows from one company database as an OData entity set, with a read
 * of the whole set and a read of one row by key. Each action first checks that the system and
 * company identifiers name a viable company and that the user passes that company's database
 * policy. It then borrows a CompanyContext from ZenraLin, schedules its return for when the
 * response completes, and checks the table policy before reading. Both actions add a
 * CustomPageSize header from application settings and either keep or bypass the context's query
 * filters, depending on includeDeleted.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;

using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Caching.Memory;

using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Under basic or Negotiate authentication, the class-level policy must pass before any action
    /// runs. The actions then run their per-company checks and repeat this table check.
    /// </summary>
    [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(GroupName = "Company")]
    [Authorize(Policy = "HasTableJbline", AuthenticationSchemes = "basic,Negotiate")]
    public class CostingBatchDetailsController : ODataController
    {
        IAuthorizationService _authzService;
        /// <summary>
        /// Read once per controller instance and only echoed in a response header. It does not
        /// change the 10000-row PageSize on the query attribute.
        /// </summary>
        int CustomPageSize = 0;
        public CostingBatchDetailsController(Microsoft.AspNetCore.Authorization.IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

// GET: odata/CostingBatchDetails
[CustomEnableQuery(PageSize = 10000)]
public IQueryable<CostingBatchDetail> Get(
            string __systemid, string __companyid, string includeDeleted = "")
{
    bool authSucceeded = false;
    string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

    // The && short-circuits, so the database policy named from the company code is evaluated only
    // for a viable company. .Result blocks the request thread until authorization finishes.
    authSucceeded = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;

    if (!authSucceeded)
    {
        // Returning null with a 401 status gives an empty response. No context has been borrowed
        // yet, so there is nothing to hand back.
        Response.StatusCode = 401;
        return null;
    }

    CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

    if (__context == null)
    {
        Response.StatusCode = 404;
        return null;            
    }
    // This is registered as soon as a non-null context exists, so the context goes back to
    // ZenraLin even when the table check below fails.
    Response.OnCompleted(async () =>
    {
        ZenraLin.ReturnCompanyContext(__context);
    });

    authSucceeded = _authzService.AuthorizeAsync(User, "HasTableJbline").Result.Succeeded;

    if (!authSucceeded)
    {
        Response.StatusCode = 401;
        return null;
    }

    Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

    // Only "y" in any case, such as "Y", selects the unfiltered set, and IgnoreQueryFilters drops
    // every global filter configured for the entity. Any other value, including the default empty
    // string, keeps those filters.
    if (includeDeleted.ToLowerInvariant() == "y")
    {
        return __context.Set<CostingBatchDetail>().IgnoreQueryFilters();
    }
    else
    {
        return __context.CostingBatchDetails;
    }
}

// GET: odata/CostingBatchDetails(5)
[CustomEnableQuery(PageSize = 10000)]
public IActionResult Get(string __systemid,
            string __companyid,
            string key, string includeDeleted = "")
{
    bool authSucceeded = false;
    string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

    authSucceeded = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;

    if (!authSucceeded)
    {
        return StatusCode(401);
    }

    CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

    if (__context == null)
    {
        return StatusCode(404);
    }
    Response.OnCompleted(async () =>
    {
        ZenraLin.ReturnCompanyContext(__context);
    });
    authSucceeded = _authzService.AuthorizeAsync(User, "HasTableJbline").Result.Succeeded;

    if (!authSucceeded)
    {
        return StatusCode(401);
    }

    Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

    if (includeDeleted.ToLowerInvariant() == "y")
    {
        // AsEnumerable moves the comparison into memory, so every row is read and RecordId is
        // matched by its string form; for example, key "5" matches RecordId 5. When nothing
        // matches, null is passed to Ok.
        return Ok(__context.Set<CostingBatchDetail>().IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
    }
    else
    {
        return Ok(__context.CostingBatchDetails.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
    }
}
    }
}
