/*
 * Serves stock return-to-vendor header records over OData as a queryable set, as one header by
 * RtvReference, or as the lines of one header. Every action follows the same order: company
 * viability and the per-company "HasDatabase" policy (401), then a company context from ZenraLin
 * (404 when null), then a table policy (401). The context is passed to
 * ZenraLin.ReturnCompanyContext when the response completes, so it stays open while results are
 * enumerated. The class policy "HasTableCrhead" applies to all three actions, so the lines action
 * needs both the header and line table policies.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System.Linq;


#nullable disable
namespace ZalreZa.OData.Company.Controllers
{
	/// <summary>
	/// Enforced before any action runs; the header actions check it again, while the lines action
	/// checks the line table policy instead.
	/// </summary>
	[Authorize(Policy = "HasTableCrhead", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class StockRTVHeadersController : ODataController
    {
        private IAuthorizationService _authzService;
        int CustomPageSize = 0;

        public StockRTVHeadersController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // System.Convert.ToInt32 turns the configured value into the number sent back in each
            // response's CustomPageSize header.
            CustomPageSize = System.Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<ZalreZa.OData.Company.Models.StockRTVHeader> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool st = false;
            string cConfString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // Because of the short-circuit, a company that fails IsViableCompany never reaches the
            // "HasDatabase" policy.
            st = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + cConfString).Result.Succeeded;
            if (!st)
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
            // This is registered before the table policy check, so the context is passed back on
            // both success and the later 401.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            st = _authzService.AuthorizeAsync(User, "HasTableCrhead").Result.Succeeded;
            if (!st) { Response.StatusCode = 401; return null; }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // "Y" and "y" both include the rows the global query filters would hide; any other
            // value, including the empty default, keeps the filters.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.StockRTVHeaders.IgnoreQueryFilters();
            }
            else
            {
                return __context.StockRTVHeaders;
            }
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool st = false;
            string cConfString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            st = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + cConfString).Result.Succeeded;
            if (!st)
            {
                return StatusCode(401);
            }
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            st = _authzService.AuthorizeAsync(User, "HasTableCrhead").Result.Succeeded;
            if (!st) { return StatusCode(401); }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // The match is exact on RtvReference.ToString() and is done in memory after
                // AsEnumerable, so padding or case differences in key find nothing, and a miss
                // yields Ok(null).
                return Ok(__context.StockRTVHeaders.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RtvReference.ToString() == key));
            }
            else
            {
                return Ok(__context.StockRTVHeaders.AsEnumerable().FirstOrDefault(x => x.RtvReference.ToString() == key));
            }
        }

        /// <summary>
        /// IgnoreApi keeps this navigation action out of the generated API description, although it
        /// is still routed.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockRTVLines(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool st = false;
            string cConfString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            st = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + cConfString).Result.Succeeded;
            if (!st)
            {
                return StatusCode(401);
            }
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            // This checks the line table policy, not the header one, because the data returned is
            // line rows.
            st = _authzService.AuthorizeAsync(User, "HasTableCrline").Result.Succeeded;
            if (!st) { return StatusCode(401); }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Include loads each header's lines before the in-memory key match. The ?. yields null
            // when no header has the given RtvReference, so an unknown key and a header with no
            // lines give different results.
            return Ok(__context.StockRTVHeaders.Include("StockRTVLines").AsEnumerable().FirstOrDefault(x => x.RtvReference.ToString() == key)?.StockRTVLines);
        }
    }
}
