/*
 * Serves stock-per-warehouse records of one company over OData. It has a list query, a lookup by
 * the two-part key, and one read for each related child collection. Every action runs the same
 * gate in the same order. First it checks that the company is viable and that the caller passes
 * the company's database policy. Then it borrows a company context from ZenraLin and schedules its
 * return for when the response completes. Last, it checks the policy of the table being read.
 * After the gate, each action adds a CustomPageSize header and runs its query against the borrowed
 * context.
 */
using System;
using System.Data;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Formatter;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using ZalreZa.OData.Company.Context;
using Microsoft.Extensions.Options;
using ZalreZa.OData.Company.Controllers;
using Microsoft.Extensions.Primitives;
using Microsoft.AspNetCore.Authorization;

namespace ZalreZa.OData.Company.Controllers
{
    /*
    build a controller actions table for: StockPerWarehouse

    Method   URI                                                                           Description
    GET      /__systemId/__companyId/StockPerWarehouses(StockReference='abcdef',WarehouseReference='12345678')  Get a entity
    GET      /__systemId/__companyId/StockPerWarehouses(StockReference='abcdef',WarehouseReference='12345678')/StockGRNLines     Get related StockGRNLines
    GET      /__systemId/__companyId/StockPerWarehouses(StockReference='abcdef',WarehouseReference='12345678')/StockHistoricalStocks     Get related StockHistoricalStocks
    GET      /__systemId/__companyId/StockPerWarehouses(StockReference='abcdef',WarehouseReference='12345678')/StockTransactions     Get related StockTransactions
    GET      /__systemId/__companyId/StockPerWarehouses(StockReference='abcdef',WarehouseReference='12345678')/StockTrackingOfItems     Get related StockTrackingOfItems
    GET      /__systemId/__companyId/StockPerWarehouses(StockReference='abcdef',WarehouseReference='12345678')/POPModelOrderLines     Get related POPModelOrderLines
    GET      /__systemId/__companyId/StockPerWarehouses(StockReference='abcdef',WarehouseReference='12345678')/POPOrderLines     Get related POPOrderLines
    GET      /__systemId/__companyId/StockPerWarehouses(StockReference='abcdef',WarehouseReference='12345678')/CostingBatchDetails     Get related CostingBatchDetails
    GET      /__systemId/__companyId/StockPerWarehouses(StockReference='abcdef',WarehouseReference='12345678')/CostingWorkInProgressItems     Get related CostingWorkInProgressItems
    GET      /__systemId/__companyId/StockPerWarehouses(StockReference='abcdef',WarehouseReference='12345678')/BOMWorkOrders     Get related BOMWorkOrders
    */

    [Authorize(Policy = "HasTableCstwh", AuthenticationSchemes = "basic,Negotiate")]
	[ApiExplorerSettings(GroupName = "Company")]
    public class StockPerWarehousesController : ODataController
    {
        /// <summary>
        /// Authorization service from dependency injection. The actions use it for the per-database
        /// and per-table policy checks that run inside each request.
        /// </summary>
        IAuthorizationService _authzService;
        /// <summary>
        /// Set once per controller instance from configuration. In this class it is only written
        /// into the CustomPageSize response header. It does not change the PageSize of 10000 given
        /// to CustomEnableQuery on each action.
        /// </summary>
        private int CustomPageSize = 0;

        public StockPerWarehousesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // If the configured value is null, Convert.ToInt32 yields 0, so the header would carry
            // "0".
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        
        /// <summary>
        /// Returns the set as an IQueryable without enumerating it, so the database query runs
        /// after this method returns, during query handling and serialization. For that reason the
        /// context can only be handed back in Response.OnCompleted and not before returning. On
        /// failure this overload cannot return an IActionResult, so it sets Response.StatusCode and
        /// returns null instead.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<StockPerWarehouse> Get([FromODataUri]string __systemid, [FromODataUri]string __companyid, string includeDeleted = "")
        {
            bool OK = false;
            // The policy name is "HasDatabase" followed by this string, so each system and company
            // pair is gated by its own policy.
            var dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // The && short-circuits, so no authorization call is made for a company that
            // IsViableCompany rejects. The .Result waits synchronously for the policy evaluation.
            OK = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;

            if (!OK)
            {
                // The same 401 is used whether the company is not viable or the caller lacks the
                // database policy, so the caller cannot tell the two cases apart.
                Response.StatusCode = 401;
                return null;
            }

            CompanyContext __context = null;
            // A null context ends the request with 404 before OnCompleted is registered, so the
            // release callback never receives a null context.
            __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
				Response.StatusCode = 404;
				return null;
			}
            // Registered before the table-policy check, so the borrowed context is handed back to
            // ZenraLin even when that check fails with 401. If this moved below the check, every
            // denied request would keep its context.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // The class attribute already requires HasTableCstwh, and this action checks it again
            // against the same User. The navigation actions below check a different table policy
            // at this point.
            OK = _authzService.AuthorizeAsync(User, "HasTableCstwh").Result.Succeeded;

            if (!OK)
            {
                Response.StatusCode = 401;
                return null;
            }

            // Headers have to be added before the response body starts, which happens only after
            // the action returns, so appending here is in time.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // add paging size in header for client
            if (includeDeleted.ToLowerInvariant() == "y")
			{
                // Only "y" or "Y" takes this branch; the empty default and any other text keep the
                // filters. IgnoreQueryFilters drops every global query filter configured for this
                // entity, so rows those filters hide come back too.
                return __context.StockPerWarehouses.IgnoreQueryFilters().AsQueryable();
            }
			else
			{
                // DbSet already implements IQueryable, so it is returned as is with the model's
                // global query filters still applied.
                return __context.StockPerWarehouses;
            }
        }

        /// <summary>
        /// The parameter names key plus a property name follow the OData composite-key binding for
        /// StockReference and WarehouseReference. Both default to a single space when a key is not
        /// bound. Unlike the list Get, this action ends with an IActionResult, so each failure
        /// returns a status result instead of null.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get([FromODataUri] string __systemid, [FromODataUri]string __companyid, [FromODataUri] string keyStockReference = " ", [FromODataUri] string keyWarehouseReference = " ", string includeDeleted = "" )
        {
            bool OK = false;
            var dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // Same database gate as the list Get: a company that IsViableCompany rejects skips the
            // policy call and gets 401.
            OK = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;

            if (!OK)
            {
                return this.StatusCode(401);
            }

            // Borrowed from ZenraLin here and only handed back through the OnCompleted callback
            // below.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return this.StatusCode(404);
            }

            // Registered after the null check and before the table check, for the same reason as
            // in the list Get.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // A failure here comes after the context is borrowed, but the callback above still
            // returns it.
            OK = _authzService.AuthorizeAsync(User, "HasTableCstwh").Result.Succeeded;

            if (!OK)
            {
                return this.StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // add paging size in header for client
            if (includeDeleted.ToLowerInvariant() == "y")
			{
                // AsEnumerable makes the key match run in memory, so the query loads every row of
                // the set, including filtered-out ones on this branch, before FirstOrDefault. The
                // comparison is ordinal and case-sensitive on ToString values. For example, a
                // stored "AB " does not match the key "AB". With no match the result is Ok(null).
                return Ok(__context.StockPerWarehouses.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.StockReference.ToString() == keyStockReference && x.WarehouseReference.ToString() == keyWarehouseReference));
            }
			else
			{
                // Same in-memory match as above, but over the filtered set only, so a row the
                // global filters hide is treated as not found and gives Ok(null).
                return Ok(__context.StockPerWarehouses.AsEnumerable().FirstOrDefault(x => x.StockReference.ToString() == keyStockReference && x.WarehouseReference.ToString() == keyWarehouseReference));
            }
        }
		
        /// <summary>
        /// Hidden from the API explorer, so it does not appear in generated API docs, while the
        /// OData naming pattern Get followed by the navigation property still routes related-entity
        /// requests here. Every navigation action below has this same shape. Each one differs only
        /// in the table policy it checks and in the property it includes and returns.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
		[ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockHistoricalStocks([FromODataUri] string __systemid, [FromODataUri]string __companyid, [FromODataUri] string keyStockReference = " ", [FromODataUri] string keyWarehouseReference = " ", string includeDeleted = "")
        {
            bool OK = false;
            var dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            OK = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;

            if (!OK)
            {
                return this.StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return this.StatusCode(404);
            }

            // Registered before the HasTableChval check, so a 401 from that check still returns
            // the context.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Reading the child rows requires the related table's own policy, HasTableChval, on
            // top of the class-level HasTableCstwh.
            OK = _authzService.AuthorizeAsync(User, "HasTableChval").Result.Succeeded;

            if (!OK)
            {
                return this.StatusCode(401);
            }

            // Unlike the list Get, this navigation ignores includeDeleted and never calls
            // IgnoreQueryFilters, so deleted parent or child rows are hidden whatever the caller
            // passes. If no parent matches the two keys, FirstOrDefault yields null and so does the
            // result, as for the single-record Get.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // add paging size in header for client
            return Ok(__context.StockPerWarehouses.Include("StockHistoricalStocks").AsEnumerable().FirstOrDefault(x => x.StockReference.ToString() == keyStockReference && x.WarehouseReference.ToString() == keyWarehouseReference)?.StockHistoricalStocks);
        }
		
        /// <summary>
        /// Returns the StockGRNLines collection of the one parent row whose two keys match. The
        /// parent is found by the same in-memory, case-sensitive comparison as the single-record
        /// Get.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
		[ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockGRNLines([FromODataUri] string __systemid, [FromODataUri]string __companyid, [FromODataUri] string keyStockReference = " ", [FromODataUri] string keyWarehouseReference = " ", string includeDeleted = "")
        {
            bool OK = false;
            var dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            OK = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;

            if (!OK)
            {
                return this.StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return this.StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Gated on HasTableCgline, the policy for the related table, after the context is
            // already borrowed.
            OK = _authzService.AuthorizeAsync(User, "HasTableCgline").Result.Succeeded;

            if (!OK)
            {
                return this.StatusCode(401);
            }

            // The same rules apply as for StockHistoricalStocks: includeDeleted has no effect, and
            // a missing parent gives a null result.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // add paging size in header for client
            return Ok(__context.StockPerWarehouses.Include("StockGRNLines").AsEnumerable().FirstOrDefault(x => x.StockReference.ToString() == keyStockReference && x.WarehouseReference.ToString() == keyWarehouseReference)?.StockGRNLines);
        }
		
        /// <summary>
        /// Returns the parent's StockTransactions collection. The string passed to Include must
        /// match the navigation name exactly, because a misspelling fails only when the query runs,
        /// not at compile time.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
		[ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockTransactions([FromODataUri] string __systemid, [FromODataUri]string __companyid, [FromODataUri] string keyStockReference = " ", [FromODataUri] string keyWarehouseReference = " ", string includeDeleted = "")
        {
            bool OK = false;
            var dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            OK = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;

            if (!OK)
            {
                return this.StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return this.StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Gated on HasTableCtran. A failure still releases the context through the callback
            // registered above.
            OK = _authzService.AuthorizeAsync(User, "HasTableCtran").Result.Succeeded;

            if (!OK)
            {
                return this.StatusCode(401);
            }

            // A missing parent gives a null result. The whole table is loaded
            // together with the included child rows before filtering.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // add paging size in header for client
            return Ok(__context.StockPerWarehouses.Include("StockTransactions").AsEnumerable().FirstOrDefault(x => x.StockReference.ToString() == keyStockReference && x.WarehouseReference.ToString() == keyWarehouseReference)?.StockTransactions);
        }
		
        /// <summary>
        /// Returns the StockTrackingOfItems collection of the matched parent row, using the same
        /// gate and key match as the other navigation actions.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
		[ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockTrackingOfItems([FromODataUri] string __systemid, [FromODataUri]string __companyid, [FromODataUri] string keyStockReference = " ", [FromODataUri] string keyWarehouseReference = " ", string includeDeleted = "")
        {
            bool OK = false;
            var dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            OK = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;

            if (!OK)
            {
                return this.StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return this.StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Gated on HasTableCtrack before any rows are read.
            OK = _authzService.AuthorizeAsync(User, "HasTableCtrack").Result.Succeeded;

            if (!OK)
            {
                return this.StatusCode(401);
            }

            // A missing parent gives a null result here as well. The Include loads child rows for every parent
            // row in the table, not only for the one that matches.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // add paging size in header for client
            return Ok(__context.StockPerWarehouses.Include("StockTrackingOfItems").AsEnumerable().FirstOrDefault(x => x.StockReference.ToString() == keyStockReference && x.WarehouseReference.ToString() == keyWarehouseReference)?.StockTrackingOfItems);
        }
		
        /// <summary>
        /// Returns the parent's POPModelOrderLines. A missing parent and a parent with no child
        /// rows give different results: null in the first case, and in the second whatever
        /// collection the parent's POPModelOrderLines property holds.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
		[ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPOPModelOrderLines([FromODataUri] string __systemid, [FromODataUri]string __companyid, [FromODataUri] string keyStockReference = " ", [FromODataUri] string keyWarehouseReference = " ", string includeDeleted = "")
        {
            bool OK = false;
            var dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            OK = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;

            if (!OK)
            {
                return this.StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return this.StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Gated on HasTableDmline, the related table's policy.
            OK = _authzService.AuthorizeAsync(User, "HasTableDmline").Result.Succeeded;

            if (!OK)
            {
                return this.StatusCode(401);
            }

            // A missing parent gives a null result here. The related table's policy is checked above, in
            // addition to the class-level policy.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // add paging size in header for client
            return Ok(__context.StockPerWarehouses.Include("POPModelOrderLines").AsEnumerable().FirstOrDefault(x => x.StockReference.ToString() == keyStockReference && x.WarehouseReference.ToString() == keyWarehouseReference)?.POPModelOrderLines);
        }
		
        /// <summary>
        /// Returns the POPOrderLines collection of the matched parent, following the same gate
        /// order as the actions above.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
		[ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPOPOrderLines([FromODataUri] string __systemid, [FromODataUri]string __companyid, [FromODataUri] string keyStockReference = " ", [FromODataUri] string keyWarehouseReference = " ", string includeDeleted = "")
        {
            bool OK = false;
            var dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            OK = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;

            if (!OK)
            {
                return this.StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return this.StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Gated on HasTableDoline before any rows are read.
            OK = _authzService.AuthorizeAsync(User, "HasTableDoline").Result.Succeeded;

            if (!OK)
            {
                return this.StatusCode(401);
            }

            // A missing parent gives a null result here. includeDeleted is accepted but never read.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // add paging size in header for client
            return Ok(__context.StockPerWarehouses.Include("POPOrderLines").AsEnumerable().FirstOrDefault(x => x.StockReference.ToString() == keyStockReference && x.WarehouseReference.ToString() == keyWarehouseReference)?.POPOrderLines);
        }
		
        /// <summary>
        /// Returns the parent's CostingBatchDetails. As in every navigation action, the
        /// CustomPageSize header is added only after all three checks pass, so failed requests
        /// never carry it.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
		[ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingBatchDetails([FromODataUri] string __systemid, [FromODataUri]string __companyid, [FromODataUri] string keyStockReference = " ", [FromODataUri] string keyWarehouseReference = " ", string includeDeleted = "")
        {
            bool OK = false;
            var dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            OK = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;

            if (!OK)
            {
                return this.StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return this.StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Gated on HasTableJbline, the policy for the related table.
            OK = _authzService.AuthorizeAsync(User, "HasTableJbline").Result.Succeeded;

            if (!OK)
            {
                return this.StatusCode(401);
            }

            // A missing parent gives a null result here. includeDeleted is accepted but never read.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // add paging size in header for client
            return Ok(__context.StockPerWarehouses.Include("CostingBatchDetails").AsEnumerable().FirstOrDefault(x => x.StockReference.ToString() == keyStockReference && x.WarehouseReference.ToString() == keyWarehouseReference)?.CostingBatchDetails);
        }
		
        /// <summary>
        /// Returns the CostingWorkInProgressItems collection of the parent row matched on both
        /// keys.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
		[ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingWorkInProgressItems([FromODataUri] string __systemid, [FromODataUri]string __companyid, [FromODataUri] string keyStockReference = " ", [FromODataUri] string keyWarehouseReference = " ", string includeDeleted = "")
        {
            bool OK = false;
            var dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            OK = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;

            if (!OK)
            {
                return this.StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return this.StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Gated on HasTableJwipr. The class-level HasTableCstwh still applies through the
            // attribute.
            OK = _authzService.AuthorizeAsync(User, "HasTableJwipr").Result.Succeeded;

            if (!OK)
            {
                return this.StatusCode(401);
            }

            // A missing parent gives a null result here. includeDeleted is accepted but never read.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // add paging size in header for client
            return Ok(__context.StockPerWarehouses.Include("CostingWorkInProgressItems").AsEnumerable().FirstOrDefault(x => x.StockReference.ToString() == keyStockReference && x.WarehouseReference.ToString() == keyWarehouseReference)?.CostingWorkInProgressItems);
        }
		
        /// <summary>
        /// Returns the parent's BOMWorkOrders, with the same key defaults of a single space, the
        /// same in-memory match and the same null result for a missing parent as the actions above.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
		[ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetBOMWorkOrders([FromODataUri] string __systemid, [FromODataUri]string __companyid, [FromODataUri] string keyStockReference = " ", [FromODataUri] string keyWarehouseReference = " ", string includeDeleted = "")
        {
            bool OK = false;
            var dbCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            OK = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbCode).Result.Succeeded;

            if (!OK)
            {
                return this.StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return this.StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Gated on HasTableChead, the policy for the related table, after the context has been
            // borrowed and its release scheduled.
            OK = _authzService.AuthorizeAsync(User, "HasTableChead").Result.Succeeded;

            if (!OK)
            {
                return this.StatusCode(401);
            }

            // A missing parent gives a null result here. includeDeleted is accepted but never read.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // add paging size in header for client
            return Ok(__context.StockPerWarehouses.Include("BOMWorkOrders").AsEnumerable().FirstOrDefault(x => x.StockReference.ToString() == keyStockReference && x.WarehouseReference.ToString() == keyWarehouseReference)?.BOMWorkOrders);
        }
    }
}
