using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.OData.Results;
using Microsoft.Extensions.Primitives;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;

namespace ZalreZa.OData.Company.Controllers
{
  /// <summary>
  /// Read-only endpoints over the zvonline table: one action lists submissions and one fetches a
  /// single record by key, both scoped to the company named in the route.
  /// </summary>
  [ApiExplorerSettings(GroupName = "Company")]
  [Microsoft.AspNetCore.Authorization.Authorize(Policy = "HasTableZvonline", AuthenticationSchemes = "basic,Negotiate")]
  public class SystemVatSubmissionsController : ODataController
  {
    IAuthorizationService _authzService;
    private int CustomPageSize = 0;

    public SystemVatSubmissionsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
    {
      _authzService = authzService;
      this.CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
    }

    /// <summary>
    /// Get VAT Return Submissions from zvonline
    /// </summary>
    /// <param name="__systemid">Name of System e.g. "opera"</param>
    /// <param name="__companyid">Company Code e.g. "BCV", "BCV-test"</param>
    /// <param name="includeDeleted">"y" or "n" e.g. include deleted records</param>
    /// <returns></returns>
    [ZalreZa.Helpers.CustomEnableQuery(PageSize = 10000)]
    public IQueryable<SystemVatSubmission> Get(string __systemid, string __companyid, string includeDeleted = "")
    {
      CompanyContext __context;
      var Authorised = false;
      string companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

      // The company must be viable and the caller must satisfy the per-database policy, whose name
      // is "HasDatabase" followed by the company code string, before any context is fetched.
      Authorised = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded);
      if (!Authorised) { Response.StatusCode = (int)HttpStatusCode.Unauthorized; return null; }

      // A null context means no database is available for this system and company pair, so the
      // request ends with 404.
      __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null) { Response.StatusCode = (int)HttpStatusCode.NotFound; return null; }

      // The context is handed back only after the response completes, because the returned
      // IQueryable is enumerated by OData after this method returns.
      Response.OnCompleted(async () =>
      {
        //Add code that will be executed after the response finishes
        ZenraLin.ReturnCompanyContext(__context);
      });

      // The table policy is checked again here after the database check; if it fails, the context
      // is still returned by the completion callback registered above.
      Authorised = _authzService.AuthorizeAsync(User, "HasTableZvonline").Result.Succeeded;
      if (!Authorised) { Response.StatusCode = (int)HttpStatusCode.Unauthorized; return null; }

      // Clients read this header for the configured page size, which may differ from the PageSize
      // of 10000 on the attribute.
      Response.Headers.Append("CustomPageSize", this.CustomPageSize.ToString());

      // Ignore Query Filters i.e global filter if specified in URL
      string ignoreFilter = (string)includeDeleted.ToLowerInvariant();
      // Only "y" in any letter case drops the global query filters so deleted rows are included;
      // any other value keeps them.
      if (ignoreFilter == "y") return __context.SystemVatSubmissions.IgnoreQueryFilters();

      return __context.SystemVatSubmissions;
    }

    /// <summary>
    /// Get specific VAT Return Submission from zvonline
    /// </summary>
    /// <param name="__systemid">Name of System e.g. "opera"</param>
    /// <param name="__companyid">Company Code e.g. "BCV", "BCV-test"</param>
    /// <param name="key">Record to Get</param>
    /// <param name="includeDeleted">"y" or "n" e.g. include deleted records</param>
    /// <returns></returns>
    [ZalreZa.Helpers.CustomEnableQuery(PageSize = 10000)]
    public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
    {
      var Authorised = false;
      string companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

      Authorised = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded);
      if (!Authorised) { return StatusCode((int)HttpStatusCode.Unauthorized); }

      CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null) { return StatusCode((int)HttpStatusCode.NotFound); }

      Response.OnCompleted(async () =>
      {
        ZenraLin.ReturnCompanyContext(__context);
      });

      Authorised = _authzService.AuthorizeAsync(User, "HasTableZvonline").Result.Succeeded;
      if (!Authorised) { return StatusCode((int)HttpStatusCode.Unauthorized); }

      Response.Headers.Append("CustomPageSize", this.CustomPageSize.ToString());

      // Ignore Query Filters i.e global filter if specified in URL
      string ignoreFilter = (string)includeDeleted.ToLowerInvariant();
      // AsEnumerable pulls the whole table into memory and compares keys as strings, so a key such
      // as "007" never matches record 7; an unmatched key returns 200 with a null body.
      if (ignoreFilter == "y") return Ok(__context.SystemVatSubmissions.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));

      return Ok(__context.SystemVatSubmissions.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
    }
  }
}
