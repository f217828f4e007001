using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Deltas;
using Microsoft.AspNetCore.OData.Formatter;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using System;
using System.Linq;
using System.Net;
using System.Text.Json;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Options;
using Microsoft.OData.UriParser;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Every action still runs its own company check and a table policy check in code, because the
    /// company policy name is only known once the route values are combined.
    /// </summary>
    [Authorize(Policy = "HasTableDoline", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]    
    public class POPOrderLinesController : ODataController
    {
        private readonly IAuthorizationService _authzService;
        int CustomPageSize = 0;

        public POPOrderLinesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // Read once per controller instance and only echoed back in the CustomPageSize header.
            // It does not change the PageSize of 10000 set on the query attributes.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// The returned IQueryable runs after this method has returned. That is why the context is
        /// handed back in OnCompleted and not before the return.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<POPOrderLine> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            // Setup the security check
            bool isOK = false;
            // The company code is joined onto "HasDatabase" to form the policy name. An unviable
            // company fails before that policy is evaluated, because && stops at the first false.
            string _CompCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // Check are we on viable company
            isOK = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _CompCode).Result.Succeeded;
            
            // Check - If fail then return unauthorised
            if (!isOK)
            {
                Response.StatusCode = 401;
                // Returning null with the status set leaves the status as the only result. Any
                // change to this must keep the 401 reaching the client.
                return null;
            }

            CompanyContext __context = null;
            // A null context means no context exists for this system and company pair. It is
            // reported as 404, after the company rights check has passed.
            __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }

            // Need a function for when output is complete so we can return the db context
            Response.OnCompleted(async () =>
            {
                // The context is returned only after the response has fully completed, once the
                // query has been enumerated. Returning it earlier would let another request take
                // it while this one is still reading.
                ZenraLin.ReturnCompanyContext(__context);
            });

            // This check runs after the context has been taken. The OnCompleted handler is already
            // registered, so the context still goes back on this early exit.
            isOK = _authzService.AuthorizeAsync(User, "HasTableDoline").Result.Succeeded;

            // Check - If fail then return unauthorised
            if (!isOK)
            {
                Response.StatusCode = 401;
                return null;
            }

            // Add this HTTP header to the output to tell the client the current page size
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Only "y" or "Y" lifts the query filters and exposes deleted records. Any other
            // value, including the empty default, keeps them hidden.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.POPOrderLines.IgnoreQueryFilters();
            }
            else
            {
                return __context.POPOrderLines;
            }
        }

        /// <summary>
        /// The key is compared with RecordId as text, so it must match RecordId.ToString() exactly.
        /// No match gives Ok with a null body.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            // Setup the security check
            bool isOK = false;
            string _CompCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // Check are we on viable company
            isOK = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _CompCode).Result.Succeeded;

            // Check - If fail then return unauthorised
            if (!isOK)
            {
                return this.StatusCode(401);
            }

            CompanyContext __context = null;
            // On this path the context is handed back through ReturnCompanyContext once the response completes.
            __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return this.StatusCode(404);
            }
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            isOK = _authzService.AuthorizeAsync(User, "HasTableDoline").Result.Succeeded;

            // Check - If fail then return unauthorised
            if (!isOK)
            {
                return this.StatusCode(401);
            }

            // Add this HTTP header to the output to tell the client the current page size
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // AsEnumerable makes the key match run in memory over every row of the table, not
                // as a database lookup.
                return Ok(__context.POPOrderLines.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                return Ok(__context.POPOrderLines.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
        }

        /// <summary>
        /// Access to this navigation is decided by the "HasTableCmatch" policy in the body as well
        /// as the class policy. includeDeleted is accepted but not used here.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockGRNLinesMatchedPOrds(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            // Setup the security check
            bool isOK = false;
            string _CompCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // Check are we on viable company
            isOK = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _CompCode).Result.Succeeded;

            // Check - If fail then return unauthorised
            if (!isOK)
            {
                return this.StatusCode(401);
            }

            CompanyContext __context = null;
            __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return this.StatusCode(404);
            }
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            isOK = _authzService.AuthorizeAsync(User, "HasTableCmatch").Result.Succeeded;

            // Check - If fail then return unauthorised
            if (!isOK)
            {
                return this.StatusCode(401);
            }

            // Add this HTTP header to the output to tell the client the current page size
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // On the related table use an align family to find one or more records.
            return Ok(__context.POPOrderLines
				.Include("StockGRNLinesMatchedPOrds")
				.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key)?.StockGRNLinesMatchedPOrds);
        }

        /// <summary>
        /// Here the table check uses "HasTablePmatch", and includeDeleted is also ignored.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPurchasePirMatchTables(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            // Setup the security check
            bool isOK = false;
            string _CompCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // Check are we on viable company
            isOK = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _CompCode).Result.Succeeded;

            // Check - If fail then return unauthorised
            if (!isOK)
            {
                return this.StatusCode(401);
            }

            CompanyContext __context = null;
            __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return this.StatusCode(404);
            }
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            isOK = _authzService.AuthorizeAsync(User, "HasTablePmatch").Result.Succeeded;

            // Check - If fail then return unauthorised
            if (!isOK)
            {
                return this.StatusCode(401);
            }

            // Add this HTTP header to the output to tell the client the current page size
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // On the related table use an align family to find one or more records.
            return Ok(__context.POPOrderLines
				.Include("PurchasePirMatchTables")
				.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key)?.PurchasePirMatchTables);
        }
    }
}
