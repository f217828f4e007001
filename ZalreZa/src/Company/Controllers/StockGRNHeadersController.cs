/*
 * Serves goods-received headers of one company over OData: a list query, a single header by key,
 * and the lines of one header. Each action runs the same gate. First the system and company ids
 * must name a viable company and the caller must pass that company's database policy. Then a
 * company context is fetched, its return is scheduled for when the response completes, and a table
 * policy is checked before data or the CustomPageSize header is written. The list action hands
 * back a query that runs later, while the key actions load rows and pick the match in memory.
 */
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using ZalreZa.Helpers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System;
using System.Linq;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Every action also needs the HasTableCghead policy under basic or Negotiate authentication,
    /// so fetching lines needs both this policy and HasTableCgline.
    /// </summary>
    [Authorize(Policy = "HasTableCghead", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class StockGRNHeadersController : ODataController
    {

        private IAuthorizationService _authzService;
        /// <summary>
        /// Copied from the CustomPageSize app setting at construction and echoed to clients in a
        /// response header of the same name.
        /// </summary>
        private int CustomPageSize = 0;

        public StockGRNHeadersController(IAuthorizationService authzService, IOptions<Helpers.CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }


        // GET /OData/Company/StockGRNHeaders?__systemid='XX'&__companyid='XXXXXXXX'
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<StockGRNHeader> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool permOk = false;
            string codestr = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The && stops early, so the per-company policy, named HasDatabase plus the code
            // string, is only evaluated when IsViableCompany passes.
            permOk = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&
                _authzService.AuthorizeAsync(User, "HasDatabase" + codestr).Result.Succeeded;

            if (!permOk)
            {
                // The IQueryable return type can't carry an action result, so the status is set on
                // the response and null is returned.
                Response.StatusCode = 401;
                return null;
            }

            var __context = Helpers.ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            
            // Registered before the table check so the context is handed back even on the 401
            // below, and deferred to completion because the returned query is only run when the
            // response is written.
            Response.OnCompleted(async () =>
            {
                   ZenraLin.ReturnCompanyContext(__context);
            });

            permOk = _authzService.AuthorizeAsync(User, "HasTableCghead").Result.Succeeded;

            if (!permOk)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Only y or Y matches; any other value, including the empty default, keeps the model's
            // global query filters, while IgnoreQueryFilters turns them off.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.StockGRNHeaders.IgnoreQueryFilters();
            }
            else
            {
                return __context.StockGRNHeaders;
            }
        }


        // GET /OData/Company/StockGRNHeaders(__systemid='XX', __companyid='XXXXXXXX', key='XX')
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool permOk = false;
            string codestr = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            permOk = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&
                _authzService.AuthorizeAsync(User, "HasDatabase" + codestr).Result.Succeeded;

            if (!permOk)
            {
                return StatusCode(401);
            }

            var __context = Helpers.ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                   ZenraLin.ReturnCompanyContext(__context);
            });

            permOk = _authzService.AuthorizeAsync(User, "HasTableCghead").Result.Succeeded;

            if (!permOk)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // The key is compared with GrnReference as a string, exactly and case-sensitively;
                // with no match FirstOrDefault gives null, which is passed to Ok.
                return Ok(__context.StockGRNHeaders.IgnoreQueryFilters().ToArray().FirstOrDefault(x => x.GrnReference.ToString() == key));
            }
            else
            {
                return Ok(__context.StockGRNHeaders.ToArray().FirstOrDefault(x => x.GrnReference.ToString() == key));
            }
        }

        // GET /OData/Company/StockGRNHeaders/StockGRNLines?__systemid=''&__companyid=''&key=''
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockGRNLines(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool permOk = false;
            string codestr = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            permOk = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&
                _authzService.AuthorizeAsync(User, "HasDatabase" + codestr).Result.Succeeded;

            if (!permOk)
            {
                return StatusCode(401);
            }

            var __context = Helpers.ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                   ZenraLin.ReturnCompanyContext(__context);
            });

            // This action checks the line table policy rather than the header one, on top of the
            // class-level header policy.
            var r = _authzService.AuthorizeAsync(User, "HasTableCgline").Result;
            permOk = r.Succeeded;

            if (!permOk)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Loads headers with their lines, then picks the header whose GrnReference text equals
            // key; the ?. yields null instead of throwing when none matches.
            return Ok(__context.StockGRNHeaders.Include("StockGRNLines").ToArray().FirstOrDefault(x => x.GrnReference.ToString() == key)?.StockGRNLines);
        }
           
    
    }
}
