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
  /// Read-only endpoints over the zvtran table: one action lists VAT transactions and one fetches a
  /// single record by key, both scoped to the company named in the route.
  /// </summary>
  [ApiExplorerSettings(GroupName = "Company")]
  [Microsoft.AspNetCore.Authorization.Authorize(Policy = "HasTableZvtran", AuthenticationSchemes = "basic,Negotiate")]
  public class SystemVatTransactionsController : ODataController
  {
    IAuthorizationService _authzService;
    private int CustomPageSize = 0;

    public SystemVatTransactionsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
    {
      _authzService = authzService;
      this.CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
    }

    /// <summary>
    /// Get VAT Transactions from zvtran
    /// </summary>
    /// <param name="__systemid">Name of System e.g. "opera"</param>
    /// <param name="__companyid">Company Code e.g. "BCV", "BCV-test"</param>
    /// <param name="includeDeleted">"y" or "n" e.g. include deleted records</param>
    /// <returns></returns>
    [ZalreZa.Helpers.CustomEnableQuery(PageSize = 10000)]
    public IQueryable<SystemVatTransaction> Get(string __systemid, string __companyid, string includeDeleted = "")
    {
      CompanyContext __context;
      var Authorised = false;
      string companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

      // The company must be viable and the caller must satisfy the per-database policy, whose name
      // is "HasDatabase" followed by the company code string, before any context is fetched.
      Authorised = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded);
      if (!Authorised) { Response.StatusCode = (int)HttpStatusCode.Unauthorized; return null; }

      __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null) { Response.StatusCode = (int)HttpStatusCode.NotFound; return null; }

      // The context is handed back only after the response completes, because OData enumerates the
      // returned IQueryable after this method returns.
      Response.OnCompleted(async () =>
      {
        //Add code that will be executed after the response finishes
        ZenraLin.ReturnCompanyContext(__context);
      });

      // The table policy is checked again after the database check; a failure here still leaves
      // the context to be returned by the completion callback.
      Authorised = _authzService.AuthorizeAsync(User, "HasTableZvtran").Result.Succeeded;
      if (!Authorised) { Response.StatusCode = (int)HttpStatusCode.Unauthorized; return null; }

      // Clients read this header for the configured page size, which may differ from the PageSize
      // of 10000 on the attribute.
      Response.Headers.Append("CustomPageSize", this.CustomPageSize.ToString());

      // Ignore Query Filters i.e global filter if specified in URL
      string ignoreFilter = (string)includeDeleted.ToLowerInvariant();
      // Only "y" in any letter case includes deleted rows by dropping the global query filters.
      if (ignoreFilter == "y") return __context.SystemVatTransactions.IgnoreQueryFilters();

      return __context.SystemVatTransactions;
    }

    /// <summary>
    /// Get specific VAT Transaction from zvtran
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

      Authorised = _authzService.AuthorizeAsync(User, "HasTableZvtran").Result.Succeeded;
      if (!Authorised) { return StatusCode((int)HttpStatusCode.Unauthorized); }

      Response.Headers.Append("CustomPageSize", this.CustomPageSize.ToString());

      // Ignore Query Filters i.e global filter if specified in URL
      string ignoreFilter = (string)includeDeleted.ToLowerInvariant();
      // Keys are compared as strings after loading every row into memory, so "007" never matches
      // record 7; no match gives 200 with a null body.
      if (ignoreFilter == "y") return Ok(__context.SystemVatTransactions.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));

      return Ok(__context.SystemVatTransactions.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
    }
  }
}
