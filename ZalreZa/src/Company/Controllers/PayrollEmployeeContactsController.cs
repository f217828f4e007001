/*
 * Serves one company's payroll employee contact records over OData, either as a filterable
 * collection or as one record found by EmployeeReference. Each action checks IsViableCompany and
 * the "HasDatabase" policy for the company code, then leases a CompanyContext from ZenraLin and
 * schedules its return for response completion. It then checks the "HasTableWcontacts" table
 * policy before it queries. A failure before the lease gives 401, no context gives 404, and a
 * failed table check gives 401.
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
  [Authorize(Policy = "HasTableWcontacts", AuthenticationSchemes = "basic,Negotiate")]
  [ApiExplorerSettings(GroupName = "Company")]
  public class PayrollEmployeeContactsController : ODataController
  {
    private IAuthorizationService _authzService;
    private int CustomPageSize = 0;

    public PayrollEmployeeContactsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
    {
      _authzService = authzService;
      // In this class, used only as the value of the CustomPageSize response header.
      CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
    }

    /// <summary>
    /// The DbSet is returned as an unexecuted query; each failure sets Response.StatusCode and
    /// returns null, because the return type cannot carry a status.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    public IQueryable<PayrollEmployeeContact> Get(string __systemid, string __companyid, string includeDeleted = "")
    {
      bool isAuthorised = false;
      string databaseCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

      // && stops at a non-viable company, so the "HasDatabase" policy is not evaluated in that
      // case.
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

            // Placed after the null check and before the table check, so only a real context is
            // handed back, and it is handed back even on the 401 path.
            Response.OnCompleted(async () => 
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            
      isAuthorised = _authzService.AuthorizeAsync(User, "HasTableWcontacts").Result.Succeeded;
      if(!isAuthorised)
      {
        Response.StatusCode = 401;
        return null;
      }

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

      // "y" in either case drops the global query filters; the default empty string and any other
      // value leave them in place.
      if (includeDeleted.ToLowerInvariant() == "y")
      {
      return __context.PayrollEmployeeContacts.IgnoreQueryFilters();
      }
      else
      {
      return __context.PayrollEmployeeContacts;
      }
    }

    /// <summary>
    /// The single-record form returns each failure as an IActionResult status.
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

      // This action leases a context and hands it back when the response completes.
      CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return this.StatusCode(404);
            }

            Response.OnCompleted(async () => 
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

      isAuthorised = _authzService.AuthorizeAsync(User, "HasTableWcontacts").Result.Succeeded;
      if(!isAuthorised)
      {
        return this.StatusCode(401);
      }

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

      if (includeDeleted.ToLowerInvariant() == "y")
      {
        // The match is by string: EmployeeReference.ToString() must equal the key exactly, so a
        // key of "AB12" finds a reference rendering as "AB12" but not "ab12"; with no match,
        // Ok(null) is returned.
        return Ok(__context.PayrollEmployeeContacts.IgnoreQueryFilters().FirstOrDefault(x=>x.EmployeeReference.ToString() == key));
      }
      else
      {
        return Ok(__context.PayrollEmployeeContacts.FirstOrDefault(x=>x.EmployeeReference.ToString() == key));
      }
    }
  }
}
