/*
 * Serves OData reads of payroll department rows from one company database, chosen by the
 * __systemid and __companyid route values. Each action runs the same gate in order: the company
 * must pass IsViableCompany and the caller must satisfy a per-database policy, then a
 * CompanyContext is fetched from ZenraLin, then a table-level policy is checked. Once fetched, the
 * context is passed to ZenraLin.ReturnCompanyContext when the response completes. Each response
 * that passes the gate carries the configured page size in a CustomPageSize header.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData;
using Microsoft.AspNetCore.OData.Results;
using Microsoft.AspNetCore.OData.Deltas;
using Microsoft.AspNetCore.OData.Formatter;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.OData.ModelBuilder;
using Microsoft.OData.UriParser;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Transactions;
using Microsoft.Extensions.Options;

namespace ZalreZa.OData.Company.Controllers
{
		[Authorize(Policy = "HasTableWdept", AuthenticationSchemes = "basic,Negotiate")]
		[ApiExplorerSettings(GroupName="Company")]
		public class PayrollDepartmentsController : ODataController
		{
      IAuthorizationService _authzService;
      /// <summary>
      /// Read once per controller instance from CustomAppSettings and only echoed in the
      /// CustomPageSize response header; the attributes below set their own constant PageSize of
      /// 10000.
      /// </summary>
      int CustomPageSize = 0;
     
      public PayrollDepartmentsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
      {
         _authzService = authzService;
         CustomPageSize = Convert.ToInt32((options.Value.CustomPageSize));
      }
     /// <summary>
     /// Returns the whole table as an unexecuted query, so nothing is read from the database inside
     /// this method. Because the return type cannot carry a status result, each failure sets
     /// Response.StatusCode and returns null instead.
     /// </summary>
     [CustomEnableQuery(PageSize = 10000)]
      public IQueryable<PayrollDepartment> Get(string __systemid, string __companyid, string includeDeleted = "")
      {
         bool proceed = false;

         var cx = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
         // The && short-circuits, so the policy is evaluated only for a viable company; its name
         // is "HasDatabase" followed by the company code string, so each company database has its
         // own policy.
         proceed = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, @"HasDatabase" + cx).Result.Succeeded;
         if (!proceed)
         {
            Response.StatusCode = 401;
            return null;
         }

         CompanyContext __context = null;
         __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

         if (__context == null)
         {
            Response.StatusCode = 404;
            return null;
         }
         // Registered right after the context is obtained and before the table check, so the
         // context is still passed back when that check then fails with 401.
         Response.OnCompleted(async () => {
            ZenraLin.ReturnCompanyContext( __context);
         });


         proceed = _authzService.AuthorizeAsync(User, @"HasTableWdept").Result.Succeeded;
         if (!proceed)
         {
            Response.StatusCode = 401;
            return null;
         }
         Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());


         // The comparison ignores case, so "Y" and "y" both take the IgnoreQueryFilters branch,
         // which disables the model's global query filters; any other value, including the empty
         // default, keeps them.
         if (includeDeleted.ToLowerInvariant() == "y")
         {
            return __context.PayrollDepartments.IgnoreQueryFilters();
         }
         else
         {
            return __context.PayrollDepartments;
         }

      }





      /// <summary>
      /// Finds one department by comparing the string form of its code with key exactly, so the
      /// match is case- and padding-sensitive. When nothing matches, FirstOrDefault yields null and
      /// Ok is still returned with that null value.
      /// </summary>
      [CustomEnableQuery(PageSize = 10000)]
      public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
      {
         bool proceed = false;
         var cx = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
         proceed = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, @"HasDatabase" + cx).Result.Succeeded;
         if (!proceed)
         {
            return StatusCode(401);
         }


         CompanyContext __context = null;
         __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

         if (__context == null)
         {
            return StatusCode(404);
         }



         Response.OnCompleted(async () => {
            ZenraLin.ReturnCompanyContext( __context);
         });

         proceed = _authzService.AuthorizeAsync(User, @"HasTableWdept").Result.Succeeded;
         if (!proceed)
         {
            return StatusCode(401);
         }
         Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

         if (includeDeleted.ToLowerInvariant() == "y")
         {
            return Ok(__context.PayrollDepartments.IgnoreQueryFilters().FirstOrDefault(x => (x.PayrollDepartmentCode).ToString() == key));
         }
         else
         {

            return Ok(__context.PayrollDepartments.FirstOrDefault(x => (x.PayrollDepartmentCode).ToString() == key));
         }



      }





      /// <summary>
      /// Returns the PersonnelJobDetails collection of the department whose code string equals key,
      /// loaded eagerly through Include. The table policy here is HasTableHjhtrn, checked on top of
      /// the class-level HasTableWdept attribute. If no department matches, the null-conditional
      /// operator makes the result null.
      /// </summary>
      [CustomEnableQuery(PageSize = 10000)]
      [ApiExplorerSettings(IgnoreApi = true)]
      public IActionResult GetPersonnelJobDetails(string __systemid, string __companyid, string key, string includeDeleted = "")
      {
         bool proceed = false;
         var cx = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
         proceed = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, @"HasDatabase" + cx).Result.Succeeded;
         if (!proceed)
         {
            return StatusCode(401);
         }


         CompanyContext __context = null;
         __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

         if (__context == null)
         {
            return StatusCode(404);
         }



         Response.OnCompleted(async () => {
            ZenraLin.ReturnCompanyContext( __context);
         });

         proceed = _authzService.AuthorizeAsync(User, @"HasTableHjhtrn").Result.Succeeded;
         if (!proceed)
         {
            return StatusCode(401);
         }
         Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

         return Ok(__context.PayrollDepartments.Include("PersonnelJobDetails").FirstOrDefault(x => (x.PayrollDepartmentCode).ToString() == key)?.PersonnelJobDetails);




      }





	}
}
