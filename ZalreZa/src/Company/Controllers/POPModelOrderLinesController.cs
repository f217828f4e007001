/*
 * Serves the POP model order lines of one company database through two OData reads: the whole set
 * and one line by RecordId. Each action checks the caller's access to the company and then borrows
 * that company's context from ZenraLin. The context is handed back when the response completes,
 * and the line-table policy is checked before any query is built.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.OData;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Formatter;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.AspNetCore.OData.Results;
using Microsoft.EntityFrameworkCore;
using Microsoft.OData;
using Microsoft.OData.Edm;
using Microsoft.OData.UriParser;
using Microsoft.Extensions.Options;
using ZalreZa.OData.Company.Models;
using ZalreZa.OData.Company.Context;

using ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// The same policy is checked again inside each action, after the company check and the context
    /// lookup.
    /// </summary>
    [ApiExplorerSettings(GroupName = "Company")]
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableDmline")] 
    public class POPModelOrderLinesController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Echoed in the CustomPageSize header; the attribute's PageSize of 10000 is set
        /// independently.
        /// </summary>
        private int CustomPageSize = 0;

        public POPModelOrderLinesController(IAuthorizationService authzService, Microsoft.Extensions.Options.IOptions<ZalreZa.Helpers.CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        // GET: odata/POPModelOrderLines
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<POPModelOrderLine> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool allowed = false;
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // A false result from either the company check or the "HasDatabase" policy gives 401
            // before any context is taken.
            allowed = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;
            if (!allowed)
            {
                Response.StatusCode = 401;
                return null;
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }

            // The context goes back to ZenraLin only after the response finishes, because the lazy
            // query runs during serialization.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Runs after the hand-back is registered, so the context is still returned if this
            // check fails.
            allowed = _authzService.AuthorizeAsync(User, "HasTableDmline").Result.Succeeded;
            if (!allowed)
           {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // "y" in either case skips the model's global query filters; any other value,
            // including the default empty string, keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.POPModelOrderLines.IgnoreQueryFilters();
            }
            else
            {
                return __context.POPModelOrderLines;
            }
        }

        // GET: odata/POPModelOrderLines(5)
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool allowed = false;
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            allowed = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;
            if (!allowed)
            {
                return StatusCode(401);
            }

            // The context goes back to ZenraLin once the response finishes.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            allowed = _authzService.AuthorizeAsync(User, "HasTableDmline").Result.Succeeded;
            if (!allowed)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // After AsEnumerable, RecordId is compared as text with key in memory; key "12"
                // matches a RecordId that prints as "12". With no match the body value is null.
                return Ok(__context.POPModelOrderLines.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x=>x.RecordId.ToString()==key));
            }
            else
            {
                // Same in-memory RecordId match, but over the set with the global query filters
                // applied.
                return Ok(__context.POPModelOrderLines.AsEnumerable().FirstOrDefault(x=>x.RecordId.ToString()==key));
            }
        }
    }
}
