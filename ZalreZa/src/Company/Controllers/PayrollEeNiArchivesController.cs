/*
 * Serves OData reads of PayrollEeNiArchive rows from one company database named by __systemid and
 * __companyid. Both actions follow one sequence: company viability and the HasDatabase policy,
 * then a CompanyContext from ZenraLin (404 when it is null), then the HasTableWeiarc policy. The
 * context is handed to ZenraLin.ReturnCompanyContext after the response completes, and the
 * configured page size is echoed in a CustomPageSize header.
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
		[Authorize(Policy = "HasTableWeiarc", AuthenticationSchemes = "basic,Negotiate")]
		[ApiExplorerSettings(GroupName="Company")]
		public class PayrollEeNiArchivesController : ODataController
		{
      IAuthorizationService _authzService;
      int CustomPageSize = 0;
     
      public PayrollEeNiArchivesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
      {
         _authzService = authzService;
         // Converted once when the controller is constructed; later it is only written to a
         // response header.
         CustomPageSize = Convert.ToInt32((options.Value.CustomPageSize));
      }
     /// <summary>
     /// Hands back an IQueryable rather than a result, so failures are signalled by setting
     /// Response.StatusCode and returning null.
     /// </summary>
     [CustomEnableQuery(PageSize = 10000)]
      public IQueryable<PayrollEeNiArchive> Get(string __systemid, string __companyid, string includeDeleted = "")
      {
         bool proceed = false;

         var cx = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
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
         // Registering the hand-back before the table policy check means a 401 from that check
         // still releases the context.
         Response.OnCompleted(async () => {
            ZenraLin.ReturnCompanyContext( __context);
         });


         proceed = _authzService.AuthorizeAsync(User, @"HasTableWeiarc").Result.Succeeded;
         if (!proceed)
         {
            Response.StatusCode = 401;
            return null;
         }
         Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());


         // A value of "Y" or "y" removes the model's global query filters through
         // IgnoreQueryFilters; an empty or any other value leaves them in force.
         if (includeDeleted.ToLowerInvariant() == "y")
         {
            return __context.PayrollEeNiArchives.IgnoreQueryFilters();
         }
         else
         {
            return __context.PayrollEeNiArchives;
         }

      }





      /// <summary>
      /// Looks rows up by RecordId, compared as a string with key; a key of "42" matches a RecordId
      /// that formats as "42", not "042". A missing row gives Ok with a null value.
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



         proceed = _authzService.AuthorizeAsync(User, @"HasTableWeiarc").Result.Succeeded;
         if (!proceed)
         {
            return StatusCode(401);
         }
         Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

         if (includeDeleted.ToLowerInvariant() == "y")
         {
            return Ok(__context.PayrollEeNiArchives.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key));
         }
         else
         {

            return Ok(__context.PayrollEeNiArchives.FirstOrDefault(x => x.RecordId.ToString() == key));
         }



      }





	}
}
