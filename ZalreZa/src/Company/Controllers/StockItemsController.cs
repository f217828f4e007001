/*
 * Serves read-only OData endpoints over the StockItems set of a per-company data context: a
 * collection query, a single item by key, and thirty lookups that each return one related
 * collection or navigation of the matched item. Every action runs the same sequence: check that
 * the system/company pair is viable and that a "HasDatabase" policy built from it succeeds, get
 * the company context from ZenraLin, schedule that context to be handed back once the response has
 * completed, check a table policy, add the CustomPageSize response header, then query. Either
 * authorization failure gives 401, and a missing context gives 404.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using ZalreZa.Helpers;
using Microsoft.AspNetCore.OData.Routing.Controllers;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// The class-level policy and the two schemes apply to every action before its body runs. Each
    /// action then checks its own table policy against the same User, so a navigation lookup needs
    /// both "HasTableCname" from here and the policy named inside it.
    /// </summary>
    [Authorize(Policy = "HasTableCname",AuthenticationSchemes = "basic,Negotiate")]
    [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(GroupName = "Company")]
    public class StockItemsController : ODataController
    {
        /// <summary>
        /// Lets each action evaluate policies at run time by name, which is how the per-company
        /// "HasDatabase" policy name can be built from request values instead of being fixed in an
        /// attribute.
        /// </summary>
        private IAuthorizationService _authzService {get;set;}
        /// <summary>
        /// Within this class the configured page size is only written to the CustomPageSize
        /// response header; the query attributes on the actions carry their own fixed PageSize of
        /// 10000.
        /// </summary>
        private int CustomPageSize { get; set; } = 0;
        /// <summary>
        /// The setting is read each time a controller instance is built. Convert.ToInt32 turns it
        /// into an int: text such as "500" becomes 500, while text that is not a whole number
        /// throws here, before any action body runs.
        /// </summary>
        public StockItemsController (IAuthorizationService authzService, IOptions<CustomAppSettings> options ) : base()
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);            
        }
        /// <summary>
        /// Returns the StockItems query itself rather than loaded rows, so nothing is read from the
        /// database inside this method; the IQueryable is enumerated after the method returns,
        /// while the result is processed and written, and that is why the context must outlive the
        /// method.
        /// </summary>
        [CustomEnableQueryAttribute(PageSize = 10000)]
        public IQueryable<StockItem> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            // One flag holds both authorization results in turn; each check below overwrites it
            // before it is read.
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The && short-circuits, so when IsViableCompany rejects the pair the "HasDatabase"
            // policy is never evaluated. The policy name is "HasDatabase" followed by the code
            // string built from the same pair, giving each company its own policy name.
            // AuthorizeAsync is waited on through .Result, so this action blocks until the policy
            // result is known.
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                // The return type is IQueryable, not IActionResult, so the status is set on
                // Response directly and null is returned in place of a query. A non-viable company
                // and a failed database policy both end here with the same 401.
                Response.StatusCode = 401;
                return null;
            }
            // The context is requested only after both company checks pass, so a refused caller
            // never causes one to be obtained.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) {
                // No context was obtained on this path, so no hand-back callback is registered
                // before returning.
                Response.StatusCode = 404;
                return null;
            }
            // OnCompleted runs after the response has been sent, which is after the returned query
            // has been enumerated and written. Handing the context back any earlier would leave
            // that deferred query without a usable context. Because this is registered before the
            // table check, the context is also handed back when that check fails.
            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // The table policy is evaluated after the context exists; its failure gives the same
            // 401 as the company checks, so the status alone does not tell a caller which check
            // refused it.
            srtn = _authzService.AuthorizeAsync(User, "HasTableCname").Result.Succeeded;
            if (!srtn )
            {
                Response.StatusCode = 401;
                return null;
            }
       // The header is added only on the success path, after every check. Append adds a value
       // rather than replacing one, so the configured size reaches the client as text, for example
       // 0 becomes "0".
       Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
       // Lower-casing makes the switch case-insensitive: "Y" becomes "y" and IgnoreQueryFilters
       // drops any EF Core global query filters defined for StockItem. Any other value keeps them,
       // including the default empty string and "yes", which lower-cases to "yes" and does not
       // equal "y".
       if (includeDeleted.ToLowerInvariant() == "y")
           return   __context.StockItems.IgnoreQueryFilters();
       else return __context.StockItems;
}
        /// <summary>
        /// Single-item endpoint. Returning IActionResult lets failures be StatusCode results rather
        /// than writes to Response. FirstOrDefault runs inside the method, so the row is loaded
        /// here. The context is still handed back only after the response completes.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // Same first gate as the collection action: a viable company pair and a successful
            // per-company "HasDatabase" policy, or 401 before any context is obtained.
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            // 404 here means only that ZenraLin returned no context; an unknown key never produces
            // a 404 in this action.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            // Registered before the table check so the context is handed back on every path after
            // it was obtained, including the 401 just below.
            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // This action repeats the same "HasTableCname" check that the class attribute already
            // requires.
            srtn = _authzService.AuthorizeAsync(User, "HasTableCname").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            // Reached only after every check has passed, so failed requests never carry this
            // header.
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            // The key is compared with the text form of StockReference, so key "42" matches a
            // reference whose text is "42" but not "042". With "y" or "Y", rows hidden by global
            // query filters can match as well. When nothing matches, FirstOrDefault yields null
            // and that null goes into Ok rather than a 404. No OrderBy is applied, so if several
            // items shared the same text the database decides which one comes first.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(__context.StockItems.IgnoreQueryFilters().FirstOrDefault(x => x.StockReference.ToString() == key));
           else return Ok(__context.StockItems.FirstOrDefault(x => x.StockReference.ToString() == key));

}
        /// <summary>
        /// IgnoreApi keeps this lookup out of the API description. It returns the StockPriceDetails
        /// of the item whose StockReference text equals key. Include loads that navigation in the
        /// same query as the item, and the ?. turns a missing item into Ok(null) instead of an
        /// exception.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockPriceDetails(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // "HasTableCdetl" is needed on top of the class-level "HasTableCname", so access to
            // the item table alone does not expose this collection.
            srtn = _authzService.AuthorizeAsync(User, "HasTableCdetl").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            // Only the included collection, not the item, goes into the response. The string
            // passed to Include must match the navigation property name, or EF Core throws when
            // the query runs.
            return Ok(__context.StockItems.Include("StockPriceDetails").FirstOrDefault(x => x.StockReference.ToString() == key)?.StockPriceDetails);

}
        /// <summary>
        /// Returns the BOMWorkOrders of the matching item. The key is compared as text, so an empty
        /// key matches only an item whose StockReference text is empty; otherwise the result is
        /// Ok(null).
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetBOMWorkOrders(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // "HasTableChead" is the second policy for this navigation; it is checked after the
            // context exists, so a failure here still relies on the callback above to hand the
            // context back.
            srtn = _authzService.AuthorizeAsync(User, "HasTableChead").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("BOMWorkOrders").FirstOrDefault(x => x.StockReference.ToString() == key)?.BOMWorkOrders);

}
        /// <summary>
        /// Returns the StockHistoricalStocks of the matching item, following the same gate,
        /// context, callback and header sequence as the other lookups.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockHistoricalStocks(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // Refusal under "HasTableChval" gives 401, the same status as a refused company, so
            // both failures look alike to the caller.
            srtn = _authzService.AuthorizeAsync(User, "HasTableChval").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("StockHistoricalStocks").FirstOrDefault(x => x.StockReference.ToString() == key)?.StockHistoricalStocks);

}
        /// <summary>
        /// Returns the StockPerWarehouses of the matching item. The item and its collection come
        /// from one query because of Include; without it, the navigation would be read only if lazy
        /// loading were set up on the context.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockPerWarehouses(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // The "HasTableCstwh" policy guards this navigation in addition to the class policy.
            srtn = _authzService.AuthorizeAsync(User, "HasTableCstwh").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("StockPerWarehouses").FirstOrDefault(x => x.StockReference.ToString() == key)?.StockPerWarehouses);

}
        /// <summary>
        /// Returns the StockRTVLines of the matching item, or Ok(null) when no item's
        /// StockReference text equals key.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockRTVLines(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // Checked with "HasTableCrline"; 401 if it fails.
            srtn = _authzService.AuthorizeAsync(User, "HasTableCrline").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("StockRTVLines").FirstOrDefault(x => x.StockReference.ToString() == key)?.StockRTVLines);

}
        /// <summary>
        /// Returns the StockSerialNumbers of the matching item. The CustomPageSize header is added
        /// before the query runs, so it is present even when the result is null.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockSerialNumbers(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // Access to this navigation depends on "HasTableCserno".
            srtn = _authzService.AuthorizeAsync(User, "HasTableCserno").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("StockSerialNumbers").FirstOrDefault(x => x.StockReference.ToString() == key)?.StockSerialNumbers);

}
        /// <summary>
        /// Returns the StockBatchSplits of the matching item, using the same flow as the other
        /// navigation lookups.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockBatchSplits(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // "HasTableCsplit" must succeed for the User.
            srtn = _authzService.AuthorizeAsync(User, "HasTableCsplit").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("StockBatchSplits").FirstOrDefault(x => x.StockReference.ToString() == key)?.StockBatchSplits);

}
        /// <summary>
        /// Returns the BOMAssemblyComponents of the matching item. It shares its table policy with
        /// GetBOMAssembly further down, so a User who passes one of these checks passes the other.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetBOMAssemblyComponents(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // Same "HasTableCstruc" policy as GetBOMAssembly.
            srtn = _authzService.AuthorizeAsync(User, "HasTableCstruc").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("BOMAssemblyComponents").FirstOrDefault(x => x.StockReference.ToString() == key)?.BOMAssemblyComponents);

}
        /// <summary>
        /// Returns the StockTrackingOfItems of the matching item; the context obtained here is
        /// handed back after the response completes, as in every action.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockTrackingOfItems(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // "HasTableCtrack" guards this navigation.
            srtn = _authzService.AuthorizeAsync(User, "HasTableCtrack").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("StockTrackingOfItems").FirstOrDefault(x => x.StockReference.ToString() == key)?.StockTrackingOfItems);

}
        /// <summary>
        /// Returns the POPModelOrderLines of the matching item.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPOPModelOrderLines(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // "HasTableDmline" must succeed; otherwise 401.
            srtn = _authzService.AuthorizeAsync(User, "HasTableDmline").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("POPModelOrderLines").FirstOrDefault(x => x.StockReference.ToString() == key)?.POPModelOrderLines);

}
        /// <summary>
        /// Returns the POPRequisitionLines of the matching item. Each policy call uses .Result, so
        /// the request thread waits for every authorization result in turn.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPOPRequisitionLines(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // Checked with "HasTableDrline".
            srtn = _authzService.AuthorizeAsync(User, "HasTableDrline").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("POPRequisitionLines").FirstOrDefault(x => x.StockReference.ToString() == key)?.POPRequisitionLines);

}
        /// <summary>
        /// Returns the POPSupplierProducts of the matching item.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPOPSupplierProducts(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // "HasTableDsprod" guards this navigation in addition to the class policy.
            srtn = _authzService.AuthorizeAsync(User, "HasTableDsprod").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("POPSupplierProducts").FirstOrDefault(x => x.StockReference.ToString() == key)?.POPSupplierProducts);

}
        /// <summary>
        /// Returns the SalesHistories of the matching item; the Include name and the property read
        /// after ?. must stay the same navigation, or the response would hold a collection that was
        /// never loaded.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSalesHistories(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // Checked with "HasTableHsanal".
            srtn = _authzService.AuthorizeAsync(User, "HasTableHsanal").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("SalesHistories").FirstOrDefault(x => x.StockReference.ToString() == key)?.SalesHistories);

}
        /// <summary>
        /// Returns the SOPAllocations of the matching item.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSOPAllocations(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // "HasTableIalloc" must succeed for the User.
            srtn = _authzService.AuthorizeAsync(User, "HasTableIalloc").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("SOPAllocations").FirstOrDefault(x => x.StockReference.ToString() == key)?.SOPAllocations);

}
        /// <summary>
        /// Returns the SOPTransactions of the matching item, through the same company check,
        /// context, callback, table check and header steps.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSOPTransactions(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // Checked with "HasTableItran".
            srtn = _authzService.AuthorizeAsync(User, "HasTableItran").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("SOPTransactions").FirstOrDefault(x => x.StockReference.ToString() == key)?.SOPTransactions);

}
        /// <summary>
        /// Returns the CostingBatchDetails of the matching item.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingBatchDetails(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // "HasTableJbline" guards this navigation.
            srtn = _authzService.AuthorizeAsync(User, "HasTableJbline").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("CostingBatchDetails").FirstOrDefault(x => x.StockReference.ToString() == key)?.CostingBatchDetails);

}
        /// <summary>
        /// Returns the CostingCostCodes of the matching item.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingCostCodes(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // Checked with "HasTableJccode".
            srtn = _authzService.AuthorizeAsync(User, "HasTableJccode").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("CostingCostCodes").FirstOrDefault(x => x.StockReference.ToString() == key)?.CostingCostCodes);

}
        /// <summary>
        /// Returns the CostingJobDetails of the matching item; a 404 here comes only from a missing
        /// context, never from an unknown key.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingJobDetails(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // "HasTableJcline" must succeed; otherwise 401.
            srtn = _authzService.AuthorizeAsync(User, "HasTableJcline").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("CostingJobDetails").FirstOrDefault(x => x.StockReference.ToString() == key)?.CostingJobDetails);

}
        /// <summary>
        /// Returns the CostingEstimateDetails of the matching item.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingEstimateDetails(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // Checked with "HasTableJeline".
            srtn = _authzService.AuthorizeAsync(User, "HasTableJeline").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("CostingEstimateDetails").FirstOrDefault(x => x.StockReference.ToString() == key)?.CostingEstimateDetails);

}
        /// <summary>
        /// Returns the CostingWorkInProgressItems of the matching item.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingWorkInProgressItems(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // "HasTableJwipr" guards this navigation.
            srtn = _authzService.AuthorizeAsync(User, "HasTableJwipr").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("CostingWorkInProgressItems").FirstOrDefault(x => x.StockReference.ToString() == key)?.CostingWorkInProgressItems);

}
        /// <summary>
        /// Returns the PurchasePirLinesDetails of the matching item.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPurchasePirLinesDetails(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // Checked with "HasTablePline".
            srtn = _authzService.AuthorizeAsync(User, "HasTablePline").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("PurchasePirLinesDetails").FirstOrDefault(x => x.StockReference.ToString() == key)?.PurchasePirLinesDetails);

}
        /// <summary>
        /// Returns the SalesAnalysisSet of the matching item.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSalesAnalysisSet(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // "HasTableSanal" must succeed for the User.
            srtn = _authzService.AuthorizeAsync(User, "HasTableSanal").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("SalesAnalysisSet").FirstOrDefault(x => x.StockReference.ToString() == key)?.SalesAnalysisSet);

}
        /// <summary>
        /// Returns the StockBatchNumbers of the matching item.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockBatchNumbers(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // Checked with "HasTableCbatch".
            srtn = _authzService.AuthorizeAsync(User, "HasTableCbatch").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("StockBatchNumbers").FirstOrDefault(x => x.StockReference.ToString() == key)?.StockBatchNumbers);

}
        /// <summary>
        /// Returns the StockGRNLines of the matching item.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockGRNLines(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // "HasTableCgline" guards this navigation.
            srtn = _authzService.AuthorizeAsync(User, "HasTableCgline").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("StockGRNLines").FirstOrDefault(x => x.StockReference.ToString() == key)?.StockGRNLines);

}
        /// <summary>
        /// Returns the StockTransactions of the matching item.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockTransactions(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // Checked with "HasTableCtran".
            srtn = _authzService.AuthorizeAsync(User, "HasTableCtran").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("StockTransactions").FirstOrDefault(x => x.StockReference.ToString() == key)?.StockTransactions);

}
        /// <summary>
        /// Returns the StockNameExtras of the matching item; as with the others, Ok receives null
        /// when no item's StockReference text equals key.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockNameExtras(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // "HasTableCnxtra" must succeed; otherwise 401.
            srtn = _authzService.AuthorizeAsync(User, "HasTableCnxtra").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("StockNameExtras").FirstOrDefault(x => x.StockReference.ToString() == key)?.StockNameExtras);

}
        /// <summary>
        /// Returns the POPOrderLines of the matching item.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPOPOrderLines(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // Checked with "HasTableDoline".
            srtn = _authzService.AuthorizeAsync(User, "HasTableDoline").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("POPOrderLines").FirstOrDefault(x => x.StockReference.ToString() == key)?.POPOrderLines);

}
        /// <summary>
        /// Returns the BOMAssembly navigation of the matching item. It uses the same table policy
        /// as GetBOMAssemblyComponents, so changing the policy for one without the other lets the
        /// two diverge.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetBOMAssembly(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // Same "HasTableCstruc" policy as GetBOMAssemblyComponents.
            srtn = _authzService.AuthorizeAsync(User, "HasTableCstruc").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("BOMAssembly").FirstOrDefault(x => x.StockReference.ToString() == key)?.BOMAssembly);

}
        /// <summary>
        /// Returns the BOMWOrderLines of the matching item. It shares "HasTableCline" with
        /// GetBOMWOrderLinesComp, so both lookups are granted or refused together.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetBOMWOrderLines(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // Same policy as the following lookup.
            srtn = _authzService.AuthorizeAsync(User, "HasTableCline").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            return Ok(__context.StockItems.Include("BOMWOrderLines").FirstOrDefault(x => x.StockReference.ToString() == key)?.BOMWOrderLines);

}
        /// <summary>
        /// Returns the BOMWOrderLinesComp of the matching item under the same policy as
        /// GetBOMWOrderLines. Like every action here, it adds the CustomPageSize header only after
        /// all checks pass.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [Microsoft.AspNetCore.Mvc.ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetBOMWOrderLinesComp(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool srtn = false;
            string rn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            srtn = OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase"+rn)).Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
             });
            // "HasTableCline" again; a User refused here is also refused by GetBOMWOrderLines.
            srtn = _authzService.AuthorizeAsync(User, "HasTableCline").Result.Succeeded;
            if (!srtn )
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
            // Include loads BOMWOrderLinesComp with the item in one query, and only that
            // navigation is placed in the Ok result.
            return Ok(__context.StockItems.Include("BOMWOrderLinesComp").FirstOrDefault(x => x.StockReference.ToString() == key)?.BOMWOrderLinesComp);

}
    }
}
