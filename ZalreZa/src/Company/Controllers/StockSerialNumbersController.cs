/*
 * Serves stock serial number rows over OData for one company, keyed by the pair of stock reference
 * and serial number value. Every action checks the company and its database policy, obtains a
 * company context from ZenraLin, schedules its return for when the response completes, and then
 * checks a table policy. The keyless Get hands back a query to be filtered and paged afterward,
 * the keyed Get finds one row itself, and GetStockTrackingOfItems loads that row's tracking
 * records. includeDeleted set to "y" removes the model's query filters in the two Get actions.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System.Linq;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// This class-level policy applies to all three actions, so the related-records action needs it
    /// as well as its own tracking policy.
    /// </summary>
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableCserno")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class StockSerialNumbersController : ODataController
    {
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        public StockSerialNumbersController(IAuthorizationService authzService, IOptions<ZalreZa.Helpers.CustomAppSettings> options)
        {
            _authzService = authzService;
            // A null setting converts to 0.
            CustomPageSize = System.Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<StockSerialNumber> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string PolicyName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // IsViableCompany is evaluated first and short-circuits the policy check for a company
            // it rejects.
            isAuthorized = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + PolicyName).Result.Succeeded);

            if (!isAuthorized)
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
            // The context must outlive this method because the returned query is executed later;
            // handing it back on completion covers both that and the early 401 below.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableCserno").Result.Succeeded;

            if (!isAuthorized)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Case does not matter here: "Y" and "y" both bypass the filters, while the empty
            // default keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.StockSerialNumbers.IgnoreQueryFilters();
            }
            else
            {
                return __context.StockSerialNumbers;
            }
        }


        /// <summary>
        /// Both key parts default to a single space, so a call without a key only matches a row
        /// whose reference and serial value both read as " ".
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string keyStockReference = " ", string keySerialNumberValue = " ", string includeDeleted = "")
        {
            bool isAuthorized = false;
            string PolicyName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            isAuthorized = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + PolicyName).Result.Succeeded);

            if (!isAuthorized)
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

            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableCserno").Result.Succeeded;

            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // Both parts must match the text of their fields exactly; if either differs,
                // FirstOrDefault returns null and the action still answers Ok.
                return Ok(__context.StockSerialNumbers.IgnoreQueryFilters().FirstOrDefault(x => x.StockReference.ToString() == keyStockReference && x.SerialNumberValue.ToString() == keySerialNumberValue));
            }
            else
            {
                return Ok(__context.StockSerialNumbers.FirstOrDefault(x => x.StockReference.ToString() == keyStockReference && x.SerialNumberValue.ToString() == keySerialNumberValue));
            }
        }


        //Begin Related Records
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockTrackingOfItems(string __systemid, string __companyid, string keyStockReference = " ", string keySerialNumberValue = " ", string includeDeleted = "")
        {
            bool isAuthorized = false;
            string PolicyName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            isAuthorized = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + PolicyName).Result.Succeeded);

            if (!isAuthorized)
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

            // Checks the tracking-table policy rather than this controller's own, because the data
            // returned comes from the tracking records.
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableCtrack").Result.Succeeded;

            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Include loads the StockTrackingOfItems navigation in the same query; when no serial
            // row matches, the ?. operator makes the result null, and Ok is still returned.
            return Ok(__context.StockSerialNumbers.Include("StockTrackingOfItems").FirstOrDefault(x => x.StockReference.ToString() == keyStockReference && x.SerialNumberValue.ToString() == keySerialNumberValue)?.StockTrackingOfItems);
        }
        //End Related Records
    }
}
