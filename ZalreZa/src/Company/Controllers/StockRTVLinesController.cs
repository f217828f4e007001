/*
 * Serves stock return-to-vendor line records over OData as a queryable set, as one line by its
 * two-part key, or as the tracking items of one line. Each action checks company viability and the
 * per-company "HasDatabase" policy, fetches a company context, then checks a table policy,
 * returning 401 or 404 at the first failure. The context is passed to
 * ZenraLin.ReturnCompanyContext once the response has completed, so deferred queries can still
 * read from it while the response is written. The class policy "HasTableCrline" also guards the
 * tracking action, which checks "HasTableCtrack" as well.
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
	/// Runs before every action, on top of the per-action checks; callers may authenticate with
	/// basic or Negotiate.
	/// </summary>
	[Authorize(Policy = "HasTableCrline", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class StockRTVLinesController : ODataController
    {
        private IAuthorizationService _authzService;
        int CustomPageSize = 0;

        public StockRTVLinesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = System.Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<ZalreZa.OData.Company.Models.StockRTVLine> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool st = false;
            string cConfString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The policy name is built by appending the company code string, so each company needs
            // its own "HasDatabase" grant.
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
            // This comes before the table policy check, so a 401 from that check still leads to
            // the context being handed back.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            st = _authzService.AuthorizeAsync(User, "HasTableCrline").Result.Succeeded;
            if (!st) { Response.StatusCode = 401; return null; }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The comparison ignores case: "y" or "Y" turns off the EF Core global query filters,
            // and anything else leaves them on.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.StockRTVLines.IgnoreQueryFilters();
            }
            else
            {
                return __context.StockRTVLines;
            }
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string keyRtvReference = " ", string keyLineNumber = " ", string includeDeleted = "")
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
            st = _authzService.AuthorizeAsync(User, "HasTableCrline").Result.Succeeded;
            if (!st) { return StatusCode(401); }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // Both key parts must match the ToString form after loading the rows with
                // AsEnumerable. For example, keyRtvReference "R1" and keyLineNumber "3" find the
                // line with RtvReference R1 and LineNumber 3, and with no match Ok is given null.
                return Ok(__context.StockRTVLines.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RtvReference.ToString() == keyRtvReference && x.LineNumber.ToString() == keyLineNumber));
            }
            else
            {
                return Ok(__context.StockRTVLines.AsEnumerable().FirstOrDefault(x => x.RtvReference.ToString() == keyRtvReference && x.LineNumber.ToString() == keyLineNumber));
            }
        }

        /// <summary>
        /// This is hidden from the API description by IgnoreApi but is still reachable as a
        /// navigation action.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockTrackingOfItems(string __systemid, string __companyid, string keyRtvReference = " ", string keyLineNumber = " ", string includeDeleted = "")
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
            // This checks the tracking table policy, so reaching tracking items needs both
            // "HasTableCrline" and "HasTableCtrack".
            st = _authzService.AuthorizeAsync(User, "HasTableCtrack").Result.Succeeded;
            if (!st) { return StatusCode(401); }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Include loads each line's StockTrackingOfItems before the in-memory two-part key
            // match, and ?. returns null instead of throwing when no line matches.
            return Ok(__context.StockRTVLines.Include("StockTrackingOfItems").AsEnumerable().FirstOrDefault(x => x.RtvReference.ToString() == keyRtvReference && x.LineNumber.ToString() == keyLineNumber)?.StockTrackingOfItems);
        }
    }
}
