/*
 * Serves one company's payroll calendar records over OData, either as a filterable collection or
 * as one record found by RecordId. Both actions authorise the company through IsViableCompany and
 * the "HasDatabase" policy for the code from MakeCompanyCodeString. They then lease a
 * CompanyContext from ZenraLin, schedule its return when the response completes, and check the
 * "HasTableWclndr" table policy before they query. A failure before the lease gives 401, no
 * context gives 404, and a failed table check gives 401.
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
  [Authorize(Policy = "HasTableWclndr", AuthenticationSchemes = "basic,Negotiate")]
  [ApiExplorerSettings(GroupName = "Company")]
  public class PayrollCalendarsController : ODataController
  {
    private IAuthorizationService _authzService;
    private int CustomPageSize = 0;

    public PayrollCalendarsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
    {
      _authzService = authzService;
      // Used in this class only as the value of the CustomPageSize response header.
      CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
    }

    /// <summary>
    /// Returns the DbSet unexecuted, so no rows are read here; since an IQueryable cannot carry a
    /// status, each failure sets Response.StatusCode and returns null.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    public IQueryable<PayrollCalendar> Get(string __systemid, string __companyid, string includeDeleted = "")
    {
      bool isAuthorised = false;
      string databaseCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

      // Because of the && short-circuit, the database policy is evaluated only when
      // IsViableCompany succeeds.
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

            // Registered only once the context is known to be non-null, so ZenraLin never receives
            // a null back.
            Response.OnCompleted(async () => 
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            
      isAuthorised = _authzService.AuthorizeAsync(User, "HasTableWclndr").Result.Succeeded;
      if(!isAuthorised)
      {
        Response.StatusCode = 401;
        return null;
      }

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

      // Both "y" and "Y" select the set without global query filters; any other value, including
      // the default empty string, keeps them applied.
      if (includeDeleted.ToLowerInvariant() == "y")
      {
      return __context.PayrollCalendars.IgnoreQueryFilters();
      }
      else
      {
      return __context.PayrollCalendars;
      }
    }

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

      // The leased context is released on response completion, registered before the table check
      // so the 401 exit below also releases it.
      CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return this.StatusCode(404);
            }

            Response.OnCompleted(async () => 
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

      isAuthorised = _authzService.AuthorizeAsync(User, "HasTableWclndr").Result.Succeeded;
      if(!isAuthorised)
      {
        return this.StatusCode(401);
      }

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

      if (includeDeleted.ToLowerInvariant() == "y")
      {
        // The key is compared as a string against RecordId.ToString(), so "42" matches the record
        // whose id renders as "42"; with no match, Ok(null) is returned.
        return Ok(__context.PayrollCalendars.IgnoreQueryFilters().FirstOrDefault(x=>x.RecordId.ToString() == key));
      }
      else
      {
        return Ok(__context.PayrollCalendars.FirstOrDefault(x=>x.RecordId.ToString() == key));
      }
    }
  }
}
