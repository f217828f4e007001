/*
 * Serves OData reads of PayrollEmpAttachOrder rows for one company database selected by __systemid
 * and __companyid. Every action checks, in order, that the company is viable and the caller meets
 * its HasDatabase policy, obtains a CompanyContext from ZenraLin or answers 404, and then checks
 * the HasTableWeaos policy. The obtained context is passed to ZenraLin.ReturnCompanyContext once
 * the response has completed, and the configured page size goes out in a CustomPageSize header.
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
		[Authorize(Policy = "HasTableWeaos", AuthenticationSchemes = "basic,Negotiate")]
		[ApiExplorerSettings(GroupName="Company")]
		public class PayrollEmpAttachOrdersController : ODataController
		{
      IAuthorizationService _authzService;
      int CustomPageSize = 0;
     
      public PayrollEmpAttachOrdersController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
      {
         _authzService = authzService;
         CustomPageSize = Convert.ToInt32((options.Value.CustomPageSize));
      }
     /// <summary>
     /// Unlike the keyed Get, this action cannot return StatusCode results, so on failure it sets
     /// the status on Response and returns null.
     /// </summary>
     [CustomEnableQuery(PageSize = 10000)]
      public IQueryable<PayrollEmpAttachOrder> Get(string __systemid, string __companyid, string includeDeleted = "")
      {
         bool proceed = false;

         var cx = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
         // The && short-circuits, so the HasDatabase policy, named with the string from
         // MakeCompanyCodeString, is only evaluated for a viable company.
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
         // This runs after the response is sent, so the context stays usable while the returned
         // query is executed, and it is registered before the table check so a 401 still releases
         // it.
         Response.OnCompleted(async () => {
            ZenraLin.ReturnCompanyContext( __context);
         });


         proceed = _authzService.AuthorizeAsync(User, @"HasTableWeaos").Result.Succeeded;
         if (!proceed)
         {
            Response.StatusCode = 401;
            return null;
         }
         Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());


         // ToLowerInvariant makes "Y" equivalent to "y"; only that value bypasses the global query
         // filters.
         if (includeDeleted.ToLowerInvariant() == "y")
         {
            return __context.PayrollEmpAttachOrders.IgnoreQueryFilters();
         }
         else
         {
            return __context.PayrollEmpAttachOrders;
         }

      }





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



         proceed = _authzService.AuthorizeAsync(User, @"HasTableWeaos").Result.Succeeded;
         if (!proceed)
         {
            return StatusCode(401);
         }
         Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

         // Matches RecordId by its string form, so key must equal the formatted id exactly;
         // FirstOrDefault returns null when no row matches and Ok still wraps it.
         if (includeDeleted.ToLowerInvariant() == "y")
         {
            return Ok(__context.PayrollEmpAttachOrders.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key));
         }
         else
         {

            return Ok(__context.PayrollEmpAttachOrders.FirstOrDefault(x => x.RecordId.ToString() == key));
         }



      }










	}
}
