/*
 * Serves stock batch number records over OData for one company chosen by system id and company id,
 * keyed by the pair of stock reference and batch number. Each action checks company viability and
 * the company database policy, takes a context for that company and registers a completion
 * callback that returns it. It then checks the table policy, appends the page-size header and
 * answers. The list action returns a deferred query that only runs while the response is written,
 * which is why the context is handed back on completion instead of at the end of the action.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Enforced by the framework before any action runs; the list and keyed actions also test it
    /// directly.
    /// </summary>
    [Authorize(Policy = "HasTableCbatch", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class StockBatchNumbersController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Set per instance from the settings; a null setting becomes 0 and is sent as-is in the
        /// header.
        /// </summary>
        private int CustomPageSize = 0;

        public StockBatchNumbersController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = System.Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<StockBatchNumber> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            CompanyContext __context = null;

            bool bResult = false;

            string sCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // A non-viable company short-circuits to 401 before any authorization call or context
            // lookup.
            bResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && this._authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCode).Result.Succeeded;
            if (!bResult)
            {
                Response.StatusCode = 401;
                return null;

            }

            __context = (CompanyContext)ZenraLin.GetCompanyContext(__systemid, __companyid);

            // The lookup happens only after both company checks, so a rejected caller never takes
            // a context.
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }

            // https://docs.microsoft.com/en-us/aspnet/core/fundamentals/app-state?view=aspnetcore-3.1#where-to-store-app-state
            //   Last one wins...
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            // Permission based approach.
            // https://docs.microsoft.com/en-us/aspnet/core/security/authorization/policies?view=aspnetcore-3.1#before-policy-based-authorization
            // https://docs.microsoft.com/en-us/aspnet/core/security/authorization/resourcebased?view=aspnetcore-6.0
            bResult = this._authzService.AuthorizeAsync(User, "HasTableCbatch").Result.Succeeded;
            // A 401 here still gets the context back, since the completion callback is already
            // registered.
            if (!bResult) 
            {
                Response.StatusCode = 401;
                return null;
            }

            // Needs to be exectued if we are returning value to client
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Only a value equal to "y" after lowering turns off the model's global query filters
            // for this set.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.StockBatchNumbers.IgnoreQueryFilters();
            }
            else
            {
                return __context.StockBatchNumbers;
            }

        }

        /// <summary>
        /// Both key parts default to a single space, so an omitted part matches only a row whose
        /// value's string form is exactly " ". AsEnumerable reads rows into memory, and both string
        /// forms must equal their key parts exactly. For example, stock reference "A1" with batch
        /// "B7" matches neither "a1"/"B7" nor "A1"/"B7 ". The first match in read order is
        /// returned, or null when none matches.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string keyStockReference=" ", string keyBatchNumber=" ", string includeDeleted = "")
        {
            bool bResult = false;

            string sCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            bResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && this._authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCode).Result.Succeeded;
            if (!bResult)
            {
                return StatusCode(401);
            }

            var __context = (CompanyContext)ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                return StatusCode(404);
            }

            // Registered only after a context is obtained, so the 404 path has nothing to return,
            // while each later exit does.
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            // Permission based approach.
            // https://docs.microsoft.com/en-us/aspnet/core/security/authorization/policies?view=aspnetcore-3.1#before-policy-based-authorization
            // https://docs.microsoft.com/en-us/aspnet/core/security/authorization/resourcebased?view=aspnetcore-6.0
            bResult = this._authzService.AuthorizeAsync(User, "HasTableCbatch").Result.Succeeded;
            if (!bResult) 
            {
                return StatusCode(401);
            }

            // Needs to be exectued if we are returning value to client
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return Ok(__context.StockBatchNumbers.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.StockReference.ToString() == keyStockReference && x.BatchNumber.ToString() == keyBatchNumber));
            }
            else
            {
                return Ok(__context.StockBatchNumbers.AsEnumerable().FirstOrDefault(x => x.StockReference.ToString() == keyStockReference && x.BatchNumber.ToString() == keyBatchNumber));
            }

        }


        /// <summary>
        /// Returns the tracking rows of the matched batch, loaded by the string Include. It checks
        /// the tracking table policy, so together with the class attribute the caller needs both.
        /// An unmatched key pair gives null through ?. to Ok.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockTrackingOfItems(string __systemid, string __companyid, string keyStockReference=" ", string keyBatchNumber=" ", string includeDeleted = "")
        {
            bool bResult = false;

            string sCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            bResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && this._authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCode).Result.Succeeded;
            if (!bResult)
            {
                return StatusCode(401);
            }

            var __context = (CompanyContext)ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            // Permission based approach.
            // https://docs.microsoft.com/en-us/aspnet/core/security/authorization/policies?view=aspnetcore-3.1#before-policy-based-authorization
            // https://docs.microsoft.com/en-us/aspnet/core/security/authorization/resourcebased?view=aspnetcore-6.0
            bResult = this._authzService.AuthorizeAsync(User, "HasTableCtrack").Result.Succeeded;
            if (!bResult) 
            {
                return StatusCode(401);
            }

            // Needs to be exectued if we are returning value to client
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            return Ok(__context.StockBatchNumbers.Include("StockTrackingOfItems").AsEnumerable().FirstOrDefault(x => x.StockReference.ToString() == keyStockReference && x.BatchNumber.ToString() == keyBatchNumber)?.StockTrackingOfItems);

        }

    }
}
