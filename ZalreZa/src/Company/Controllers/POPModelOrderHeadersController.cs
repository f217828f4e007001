/*
 * Serves POP model order headers of one company database through three OData reads: the whole set,
 * one header by ModelReference, and the order lines under one header. Before querying, each action
 * confirms the caller may use the company given by __systemid and __companyid. It then takes a
 * context from ZenraLin, arranges its return when the response completes and checks the table
 * policy. The actions differ in how a failure reaches the client: the list action sets the status
 * on Response and returns null, while the others return status results.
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
    /// Applies to every action here, so reading order lines through a header needs HasTableDmhead
    /// as well as HasTableDmline.
    /// </summary>
    [ApiExplorerSettings(GroupName = "Company")]
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableDmhead")] 
    public class POPModelOrderHeadersController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Set by the constructor from CustomAppSettings and used only for the response header.
        /// </summary>
        private int CustomPageSize = 0;

        public POPModelOrderHeadersController(IAuthorizationService authzService, Microsoft.Extensions.Options.IOptions<ZalreZa.Helpers.CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        // GET: odata/POPModelOrderHeaders
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<POPModelOrderHeader> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool allowed = false;
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // IsViableCompany is evaluated first, and the per-company policy "HasDatabase" plus
            // the built company code is checked only when it returns true.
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

            // Registered before the table check below, so a 401 from that check does not leave the
            // context borrowed.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            allowed = _authzService.AuthorizeAsync(User, "HasTableDmhead").Result.Succeeded;
            if (!allowed)
           {
                Response.StatusCode = 401;
                return null;
            }

            // Added before the queryable is returned, because headers must be set before the body
            // is written.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Lower-casing first makes "Y" and "y" both return the set with global query filters
            // ignored; the default empty value keeps them applied.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.POPModelOrderHeaders.IgnoreQueryFilters();
            }
            else
            {
                return __context.POPModelOrderHeaders;
            }
        }

        // GET: odata/POPModelOrderHeaders(5)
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

            // As in the list action, the context is returned when the response completes.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            allowed = _authzService.AuthorizeAsync(User, "HasTableDmhead").Result.Succeeded;
            if (!allowed)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // AsEnumerable moves the match into memory, where ModelReference is turned into
                // text and compared exactly with key; key "5" matches a reference that prints as
                // "5" and not one that prints as "5.0".
                return Ok(__context.POPModelOrderHeaders.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x=>x.ModelReference.ToString()==key));
            }
            else
            {
                return Ok(__context.POPModelOrderHeaders.AsEnumerable().FirstOrDefault(x=>x.ModelReference.ToString()==key));
            }
        }

        // GET: odata/POPModelOrderHeaders(5)/POPModelOrderLines
        [ApiExplorerSettings(IgnoreApi = true)]
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult GetPOPModelOrderLines(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool allowed = false;
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            allowed = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;
            if (!allowed)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Lines are served here, so the line table's policy is required rather than the header
            // table's.
            allowed = _authzService.AuthorizeAsync(User, "HasTableDmline").Result.Succeeded;
            if (!allowed)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Include loads the POPModelOrderLines collection with each header, so the matched
            // header carries its lines.
            var result = __context.POPModelOrderHeaders.Include("POPModelOrderLines").AsEnumerable().FirstOrDefault(x=>x.ModelReference.ToString()==key);
            // When no header matches, result is null and the null-conditional passes null to Ok
            // instead of throwing.
            return Ok(result?.POPModelOrderLines);
        }
    }
}
