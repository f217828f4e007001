/*
 * Serves costing cost codes from one company database over OData: the whole set, one code by key,
 * and four related collections reached from a single code. Every action follows the same order. It
 * confirms the company is viable and that the user passes its database policy, borrows a
 * CompanyContext from ZenraLin, and schedules the context's return on response completion. It then
 * checks a table policy, adds the CustomPageSize header and reads. Keys are matched against
 * CostCode by string comparison after rows are loaded into memory. The navigation actions check
 * the related table's policy as well as the class-level cost code policy.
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
    [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(GroupName = "Company")]
    [Authorize(Policy = "HasTableJccode", AuthenticationSchemes = "basic,Negotiate")]
    public class CostingCostCodesController : ODataController
    {
        IAuthorizationService _authzService;
        int CustomPageSize = 0;
        public CostingCostCodesController(Microsoft.AspNetCore.Authorization.IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // Converted once per controller instance. The value only feeds the response header and
            // leaves the attribute's 10000-row page size as it is.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

// GET: odata/CostingCostCodes
[CustomEnableQuery(PageSize = 10000)]
public IQueryable<CostingCostCode> Get(
            string __systemid, string __companyid, string includeDeleted = "")
{
    bool authSucceeded = false;
    string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

    // The database policy for this company code is requested only when IsViableCompany passes, and
    // .Result waits for it synchronously.
    authSucceeded = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;

    if (!authSucceeded)
    {
        Response.StatusCode = 401;
        return null;
    }

    CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

    if (__context == null)
    {
        // A null context means ZenraLin supplied none for this system and company, and that is
        // reported as 404. No completion callback is registered, because nothing was borrowed.
        Response.StatusCode = 404;
        return null;            
    }
    // The returned IQueryable runs during serialization after the action ends, so the context is
    // returned to ZenraLin only after the response has been written.
    Response.OnCompleted(async () =>
    {
        ZenraLin.ReturnCompanyContext(__context);
    });

    // This check runs after the context is borrowed, so a failure here still hands the context
    // back through the callback registered above.
    authSucceeded = _authzService.AuthorizeAsync(User, "HasTableJccode").Result.Succeeded;

    if (!authSucceeded)
    {
        Response.StatusCode = 401;
        return null;
    }

    Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

    // Only "y" in any case selects the unfiltered set, which ignores every global query filter on
    // CostingCostCode. Any other value, including the default empty string, uses the filtered
    // CostingCostCodes set.
    if (includeDeleted.ToLowerInvariant() == "y")
    {
        return __context.Set<CostingCostCode>().IgnoreQueryFilters();
    }
    else
    {
        return __context.CostingCostCodes;
    }
}

// GET: odata/CostingCostCodes(5)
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
    authSucceeded = _authzService.AuthorizeAsync(User, "HasTableJccode").Result.Succeeded;

    if (!authSucceeded)
    {
        return StatusCode(401);
    }

    Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

    if (includeDeleted.ToLowerInvariant() == "y")
    {
        // Every row is loaded, and each CostCode is compared as a string with ordinal,
        // case-sensitive ==. For example, key "abc" does not match a code "ABC". When nothing
        // matches, null goes to Ok.
        return Ok(__context.Set<CostingCostCode>().IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.CostCode.ToString() == key));
    }
    else
    {
        return Ok(__context.CostingCostCodes.AsEnumerable().FirstOrDefault(x => x.CostCode.ToString() == key));
    }
}

// GET: odata/CostingCostCodes(5)/CostingBatchDetails
[CustomEnableQuery(PageSize = 10000)]
[Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
public IActionResult GetCostingBatchDetails(string __systemid,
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
    // The rows returned are batch details, so HasTableJbline is checked here instead of the cost
    // code table policy.
    authSucceeded = _authzService.AuthorizeAsync(User, "HasTableJbline").Result.Succeeded;

    if (!authSucceeded)
    {
        return StatusCode(401);
    }

    Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

    // Include loads each cost code together with its batch details before AsEnumerable, so the
    // CostCode lookup runs in memory over the loaded codes. When no code matches, ?. gives null
    // instead of throwing.
    return Ok(__context.CostingCostCodes.Include("CostingBatchDetails").AsEnumerable().FirstOrDefault(x => x.CostCode.ToString() == key)?.CostingBatchDetails);
}

// GET: odata/CostingCostCodes(5)/CostingCostCodeRates
[CustomEnableQuery(PageSize = 10000)]
[Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
public IActionResult GetCostingCostCodeRates(string __systemid,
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
    // Rates are guarded by HasTableJccost here, in addition to the class-level HasTableJccode.
    authSucceeded = _authzService.AuthorizeAsync(User, "HasTableJccost").Result.Succeeded;

    if (!authSucceeded)
    {
        return StatusCode(401);
    }

    Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

    // This uses the same in-memory lookup by CostCode string. A missing code yields null; a found
    // code yields its CostingCostCodeRates as loaded by Include.
    return Ok(__context.CostingCostCodes.Include("CostingCostCodeRates").AsEnumerable().FirstOrDefault(x => x.CostCode.ToString() == key)?.CostingCostCodeRates);
}

// GET: odata/CostingCostCodes(5)/CostingEstimateDetails
[CustomEnableQuery(PageSize = 10000)]
[Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
public IActionResult GetCostingEstimateDetails(string __systemid,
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
    // Estimate details require HasTableJeline on top of the class-level cost code policy.
    authSucceeded = _authzService.AuthorizeAsync(User, "HasTableJeline").Result.Succeeded;

    if (!authSucceeded)
    {
        return StatusCode(401);
    }

    Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

    // Include pulls every cost code with its estimate details, and the key then picks one code in
    // memory, or null when no code matches.
    return Ok(__context.CostingCostCodes.Include("CostingEstimateDetails").AsEnumerable().FirstOrDefault(x => x.CostCode.ToString() == key)?.CostingEstimateDetails);
}

// GET: odata/CostingCostCodes(5)/CostingFrameworkDetails
[CustomEnableQuery(PageSize = 10000)]
[Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
public IActionResult GetCostingFrameworkDetails(string __systemid,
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
    // Framework details require HasTableJpline on top of the class-level cost code policy.
    authSucceeded = _authzService.AuthorizeAsync(User, "HasTableJpline").Result.Succeeded;

    if (!authSucceeded)
    {
        return StatusCode(401);
    }

    Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

    // This is the same pattern as the other navigation actions: every cost code is loaded with its
    // framework details, one code is picked by string key, and null is returned when none matches.
    return Ok(__context.CostingCostCodes.Include("CostingFrameworkDetails").AsEnumerable().FirstOrDefault(x => x.CostCode.ToString() == key)?.CostingFrameworkDetails);
}
    }
}
