/*
 * Serves one company's payroll company car benefit records over OData, either as a filterable
 * collection or as one record found by RecordId. Both actions first pass IsViableCompany and the
 * "HasDatabase" policy built from the company code. They then lease a CompanyContext from
 * ZenraLin, schedule its return for response completion, and check the "HasTableWcrbnft" table
 * policy before any query is built. A failure before the lease gives 401, a missing context gives
 * 404, and a failed table check gives 401 with the return already scheduled.
 */
using System;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System.Linq;

using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;

using ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Controllers
{
  [Authorize(Policy = "HasTableWcrbnft", AuthenticationSchemes = "basic,Negotiate")]
  [ApiExplorerSettings(GroupName = "Company")]
  public class PayrollCompanyCarBenefitsController : ODataController
  {
    private IAuthorizationService _authzService;
    private int CustomPageSize = 0;

    public PayrollCompanyCarBenefitsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
    {
      _authzService = authzService;
      // Read once per controller instance and only echoed in the CustomPageSize response header by
      // this class.
      CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
    }

    /// <summary>
    /// The DbSet is returned without being executed; since IQueryable cannot carry a status, each
    /// failure writes Response.StatusCode and returns null.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    public IQueryable<PayrollCompanyCarBenefit> Get(string __systemid, string __companyid, string includeDeleted = "")
    {
      bool isAuthorised = false;
      string databaseCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

      // Short-circuit evaluation skips the "HasDatabase" policy when the company is not viable.
      isAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&  _authzService.AuthorizeAsync(User,"HasDatabase" + databaseCode).Result.Succeeded;
      if(!isAuthorised)
      {
        Response.StatusCode = 401;
        return null;
      }

      CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }

            // Scheduled before the table check, so the 401 return that follows still returns the
            // context to ZenraLin.
            Response.OnCompleted(async () => 
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            
      isAuthorised = _authzService.AuthorizeAsync(User, "HasTableWcrbnft").Result.Succeeded;
      if(!isAuthorised)
      {
        Response.StatusCode = 401;
        return null;
      }

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

      // Case-insensitive: "Y" and "y" both remove the global query filters, while the default
      // empty string or any other text keeps them.
      if (includeDeleted.ToLowerInvariant() == "y")
      {
      return __context.PayrollCompanyCarBenefits.IgnoreQueryFilters();
      }
      else
      {
      return __context.PayrollCompanyCarBenefits;
      }
    }

    /// <summary>
    /// Failures here come back as status results, not through Response.StatusCode as in the
    /// collection Get.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
    {
      bool isAuthorised = false;
      string databaseCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

      isAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User,"HasDatabase" + databaseCode).Result.Succeeded;
      if(!isAuthorised)
      {
        return this.StatusCode(401);
      }

      // The leased context is returned on response completion, including on the 401 path below.
      CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return this.StatusCode(404);
            }

            Response.OnCompleted(async () => 
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

      isAuthorised = _authzService.AuthorizeAsync(User, "HasTableWcrbnft").Result.Succeeded;
      if(!isAuthorised)
      {
        return this.StatusCode(401);
      }

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

      if (includeDeleted.ToLowerInvariant() == "y")
      {
        // RecordId is rendered with ToString() and compared to the key text, so "7" finds the
        // record whose id renders as "7"; FirstOrDefault yields null for no match, which Ok
        // returns as is.
        return Ok(__context.PayrollCompanyCarBenefits.IgnoreQueryFilters().FirstOrDefault(x=>x.RecordId.ToString() == key));
      }
      else
      {
        return Ok(__context.PayrollCompanyCarBenefits.FirstOrDefault(x=>x.RecordId.ToString() == key));
      }
    }
  }
}
