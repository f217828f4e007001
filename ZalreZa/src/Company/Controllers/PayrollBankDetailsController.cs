/*
 * Serves one company's payroll bank detail records over OData in four forms: a filterable
 * collection, a single record found by sort code, and the employee or option rows linked to one
 * record. Every action follows the same steps. It checks that the system and company pair is
 * viable and that the caller passes the "HasDatabase" policy for that company code, then leases a
 * CompanyContext from ZenraLin and schedules its return for when the response completes. Last, it
 * checks a table policy, adds the CustomPageSize header and queries. A failure before the lease
 * gives 401, a missing context gives 404, and a failed table check gives 401 after the return is
 * already scheduled.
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
  /// <summary>
  /// This class-level policy applies to every action, so GetPayrollEmployees and GetPayrollOptions
  /// need it in addition to the table policies they check inside the action.
  /// </summary>
  [Authorize(Policy = "HasTableWbank", AuthenticationSchemes = "basic,Negotiate")]
  [ApiExplorerSettings(GroupName = "Company")]
  public class PayrollBankDetailsController : ODataController
  {
    private IAuthorizationService _authzService;
    private int CustomPageSize = 0;

    public PayrollBankDetailsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
    {
      _authzService = authzService;
      // Read once per controller instance; in this class the value is used only for the
      // CustomPageSize response header, not for the PageSize of 10000 on the query attributes.
      CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
    }

    /// <summary>
    /// Returns the DbSet as an unexecuted IQueryable, so no rows are read inside this method; the
    /// return type cannot carry a status, so each failure sets Response.StatusCode and returns
    /// null.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    public IQueryable<PayrollBankDetail> Get(string __systemid, string __companyid, string includeDeleted = "")
    {
      bool isAuthorised = false;
      string databaseCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

      // The && short-circuits, so the "HasDatabase" policy is evaluated only for a viable company;
      // the policy name is "HasDatabase" followed by the code from MakeCompanyCodeString.
      isAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&  _authzService.AuthorizeAsync(User,"HasDatabase" + databaseCode).Result.Succeeded;
      if(!isAuthorised)
      {
        Response.StatusCode = 401;
        return null;
      }

      // The context is leased from ZenraLin and must be handed back; a null means no context
      // for this company, reported as 404.
      CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }

            // Registered only after the null check, so ZenraLin is never handed a null, and before
            // the table check, so the 401 return below still releases the lease once the response
            // finishes.
            Response.OnCompleted(async () => 
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            
      isAuthorised = _authzService.AuthorizeAsync(User, "HasTableWbank").Result.Succeeded;
      if(!isAuthorised)
      {
        Response.StatusCode = 401;
        return null;
      }

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

      // ToLowerInvariant makes "y" and "Y" both select the unfiltered set; any other value,
      // including the default empty string, keeps the model's global query filters.
      if (includeDeleted.ToLowerInvariant() == "y")
      {
      return __context.PayrollBankDetails.IgnoreQueryFilters();
      }
      else
      {
      return __context.PayrollBankDetails;
      }
    }

    /// <summary>
    /// Unlike the collection Get, this action returns each failure as a status result, because
    /// IActionResult can carry it.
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

      // As in the collection Get, the context obtained here is handed back once the response
      // completes.
      CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return this.StatusCode(404);
            }

            Response.OnCompleted(async () => 
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

      isAuthorised = _authzService.AuthorizeAsync(User, "HasTableWbank").Result.Succeeded;
      if(!isAuthorised)
      {
        return this.StatusCode(401);
      }

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

      if (includeDeleted.ToLowerInvariant() == "y")
      {
        // The key is compared with BankSortCode.ToString(), so a key of "123456" matches a row
        // whose sort code renders as "123456"; FirstOrDefault takes the first match, and Ok(null)
        // is returned when nothing matches.
        return Ok(__context.PayrollBankDetails.IgnoreQueryFilters().FirstOrDefault(x=>x.BankSortCode.ToString() == key));
      }
      else
      {
        return Ok(__context.PayrollBankDetails.FirstOrDefault(x=>x.BankSortCode.ToString() == key));
      }
    }

    /// <summary>
    /// Hidden from API explorer output; the string Include eagerly loads the PayrollEmployees
    /// navigation, so it is populated on the entity that FirstOrDefault returns.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetPayrollEmployees(string __systemid, string __companyid, string key, string includeDeleted = "")
    {
      bool isAuthorised = false;
      string databaseCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

      isAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User,"HasDatabase" + databaseCode).Result.Succeeded;
      if(!isAuthorised)
      {
        return this.StatusCode(401);
      }

      CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return this.StatusCode(404);
            }

            Response.OnCompleted(async () => 
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

      // Linked employees are gated by "HasTableWname", so the caller needs both that policy and
      // "HasTableWbank" from the class attribute.
      isAuthorised = _authzService.AuthorizeAsync(User, "HasTableWname").Result.Succeeded;
      if(!isAuthorised)
      {
        return this.StatusCode(401);
      }

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

      // includeDeleted is ignored here, and an unmatched key gives a null result.
      return Ok(
                  __context.PayrollBankDetails.Include("PayrollEmployees")
                           .FirstOrDefault(x=>x.BankSortCode.ToString() == key)
                           ?.PayrollEmployees);
    }

    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetPayrollOptions(string __systemid, string __companyid, string key, string includeDeleted = "")
    {
      bool isAuthorised = false;
      string databaseCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

      isAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User,"HasDatabase" + databaseCode).Result.Succeeded;
      if(!isAuthorised)
      {
        return this.StatusCode(401);
      }

      CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return this.StatusCode(404);
            }

            Response.OnCompleted(async () => 
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

      // Linked options are gated by "HasTableWparm", on top of the class-level "HasTableWbank"
      // policy.
      isAuthorised = _authzService.AuthorizeAsync(User, "HasTableWparm").Result.Succeeded;
      if(!isAuthorised)
      {
        return this.StatusCode(401);
      }

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

      // includeDeleted is ignored; an unmatched key gives a null result.
      return Ok(
                  __context.PayrollBankDetails.Include("PayrollOptions")
                           .FirstOrDefault(x=>x.BankSortCode.ToString() == key)
                           ?.PayrollOptions);
    }
  }
}
