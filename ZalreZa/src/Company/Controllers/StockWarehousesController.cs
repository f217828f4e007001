/*
 * Serves one company's stock warehouse records over OData, along with the collections linked to a
 * single warehouse. Every action follows the same order. It checks that the company is viable and
 * that the caller passes the per-company database policy, then borrows a company context from
 * ZenraLin and registers its return for when the response completes. It then checks a table
 * policy, adds the CustomPageSize header and queries. The collection action hands back a query
 * that has not yet run, which is why the context stays borrowed until the response finishes. The
 * keyed and navigation actions find the warehouse in memory by comparing WarehouseReference as
 * text with the key.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Deltas;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using ZalreZa.OData.Company.Models;
using ZalreZa.OData.Company.Context;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using System;
using System.Linq;
using ZalreZa.Helpers;
namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Every action here needs the HasTableCware policy under the basic or Negotiate scheme, listed
    /// comma-separated. Each navigation action also checks one policy of its own, so reading a
    /// related collection takes both policies.
    /// </summary>
    [Authorize(Policy = "HasTableCware", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class StockWarehousesController : ODataController
    {
        /// <summary>
        /// Used to evaluate named policies at run time, because the database policy name depends on
        /// the company in the request and the table policy name differs per action.
        /// </summary>
        private IAuthorizationService _authzService;
        /// <summary>
        /// Read once in the constructor and echoed in the CustomPageSize response header of every
        /// successful request. It is separate from the query attribute, which carries its own
        /// literal PageSize of 10000.
        /// </summary>
        private int CustomPageSize = 0;     
        public StockWarehousesController(IAuthorizationService authzService,
            Microsoft.Extensions.Options.IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // Convert.ToInt32 turns a null setting into 0, so the header then reads "0". Text that
            // is not a whole number makes the conversion throw, and the controller is then never
            // constructed for the request.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        /// <summary>
        /// Returns the company's warehouse set as a query that runs only when it is enumerated
        /// after the action returns. The return type is IQueryable, so a refusal sets
        /// Response.StatusCode directly and returns null instead of a status result.
        /// </summary>
        [CustomEnableQuery( PageSize = 10000)]
        public IQueryable<StockWarehouse> Get(string __systemid,string __companyid,string includeDeleted = "")
        {
            bool isAuthorized = false;
            // The tenant string built from the two ids is appended to "HasDatabase" to form the
            // policy name, which gives each system and company pair its own policy.
            string _tenant = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The && short-circuits, so the database policy is not evaluated when IsViableCompany
            // fails. .Result blocks the request thread until the authorization task finishes.
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _tenant).Result.Succeeded;
            if (!isAuthorized)
            {
                // Returns 401 with a null body. No context has been borrowed at this point, so
                // nothing has to be handed back.
                Response.StatusCode = 401;
                return null;
            }
            // A null context means none is available for this system and company, which is
            // reported as 404. The return callback is registered only after this check, so a null
            // context is never passed back.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            // OnCompleted runs after the response has been sent, so the context stays usable while
            // the deferred query is enumerated during serialization. It is registered before the
            // table check, so a 401 from that check still returns the context.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            // HasTableCware is checked again, this time after the context is borrowed. Failing
            // here leaves the registered return in place.
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableCware").Result.Succeeded;
            if (!isAuthorized)
            {
                Response.StatusCode = 401;
                return null;
            }
            // The header is appended only after every check has passed, so refused and not-found
            // responses carry no CustomPageSize header.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The text is lower-cased first, so "Y" and "y" both select the unfiltered set. Any
            // other text keeps the filters, including the empty default and longer words such as
            // "yes".
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // IgnoreQueryFilters turns off the global query filters that EF Core applies to
                // this entity, so rows those filters would hide are returned as well.
                return __context.StockWarehouses.IgnoreQueryFilters();
            }
            else
            {
                return __context.StockWarehouses;
            }
        }
        
        
       
        /// <summary>
        /// Looks up a single warehouse by key. This action returns IActionResult, so refusals use
        /// StatusCode results rather than setting Response.StatusCode and returning null.
        /// </summary>
        [CustomEnableQuery( PageSize = 10000)]
        public IActionResult Get(string __systemid,string __companyid,string key,string includeDeleted = "")
        {
            bool isAuthorized = false;
            string _tenant = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _tenant).Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            // Obtained only after both the viability check and the database policy have passed, so
            // a refused caller never borrows a context.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            // Registered before the table check for the same reason as in the collection action,
            // so every exit after a context is obtained still hands it back.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableCware").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Uses the same case-insensitive "y" switch as the collection action. This is the only
            // keyed action that reads includeDeleted.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // AsEnumerable moves the match into memory. Rows are read from the database and
                // compared one at a time until the first one whose WarehouseReference, as text,
                // equals key by ordinal case-sensitive comparison. For example, key "main" does
                // not match a reference "MAIN". If no row matches, the result is Ok with a null
                // value, not 404.
                return Ok(__context.StockWarehouses.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.WarehouseReference.ToString() == key));
            }
            else
            {
                // In the filtered variant, rows excluded by the global query filters are never
                // compared, so such a warehouse is not found here even when the key is right.
                return Ok(__context.StockWarehouses.AsEnumerable().FirstOrDefault(x => x.WarehouseReference.ToString() == key));
            }
        }
        /// <summary>
        /// Returns the historical stock collection of one warehouse. IgnoreApi leaves this action
        /// out of the API description. From here on, each action changes only the table policy it
        /// checks and the navigation it loads.
        /// </summary>
        [CustomEnableQuery( PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockHistoricalStocks(string __systemid,string __companyid,string key, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string _tenant = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _tenant).Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            // The context is borrowed before the navigation-specific policy is checked, in the
            // same order as the keyed action.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            // The policy checked here belongs to the related table, not the warehouse table. The
            // class attribute has already required HasTableCware.
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableChval").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Include with a string path eager-loads the named navigation while warehouse rows are
            // read, so the collection is filled by the time the match is found. The ?. yields null
            // when no warehouse matches, and that null is returned as Ok(null).
            return Ok(__context.StockWarehouses.Include("StockHistoricalStocks").AsEnumerable().FirstOrDefault(x => x.WarehouseReference.ToString() == key)?.StockHistoricalStocks);
        }
        
        /// <summary>
        /// Returns the StockRTVLines of one warehouse. A caller who holds HasTableCware but not
        /// HasTableCrline gets 401 here, after the context was borrowed and its return registered.
        /// </summary>
        [CustomEnableQuery( PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockRTVLines(string __systemid,string __companyid,string key, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string _tenant = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _tenant).Result.Succeeded;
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
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableCrline").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The string given to Include has to name the same navigation that is read after ?.
            // because EF Core resolves a string path only when the query runs, so a mismatch
            // surfaces as a run-time error.
            return Ok(__context.StockWarehouses.Include("StockRTVLines").AsEnumerable().FirstOrDefault(x => x.WarehouseReference.ToString() == key)?.StockRTVLines);
        }
        
        /// <summary>
        /// Returns the batch splits of one warehouse and requires HasTableCsplit in addition to the
        /// class-level policy.
        /// </summary>
        [CustomEnableQuery( PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockBatchSplits(string __systemid,string __companyid,string key, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string _tenant = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _tenant).Result.Succeeded;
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
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableCsplit").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Warehouse rows are read with their batch splits loaded until the matching one is
            // reached. If several rows share the same reference text, the first one read wins.
            return Ok(__context.StockWarehouses.Include("StockBatchSplits").AsEnumerable().FirstOrDefault(x => x.WarehouseReference.ToString() == key)?.StockBatchSplits);
        }
        
        /// <summary>
        /// Returns the item tracking collection of one warehouse and requires HasTableCtrack on top
        /// of HasTableCware.
        /// </summary>
        [CustomEnableQuery( PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockTrackingOfItems(string __systemid,string __companyid,string key, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string _tenant = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _tenant).Result.Succeeded;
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
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableCtrack").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The lookup uses the filtered warehouse set, so a warehouse that the global query
            // filters hide yields Ok(null) here.
            return Ok(__context.StockWarehouses.Include("StockTrackingOfItems").AsEnumerable().FirstOrDefault(x => x.WarehouseReference.ToString() == key)?.StockTrackingOfItems);
        }
        
        /// <summary>
        /// Returns the stock transactions of one warehouse and requires HasTableCtran in addition
        /// to the class-level policy.
        /// </summary>
        [CustomEnableQuery( PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockTransactions(string __systemid,string __companyid,string key, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string _tenant = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _tenant).Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            // The context is handed back after the response completes, even when the HasTableCtran
            // check below refuses the caller.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableCtran").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            return Ok(__context.StockWarehouses.Include("StockTransactions").AsEnumerable().FirstOrDefault(x => x.WarehouseReference.ToString() == key)?.StockTransactions);
        }
        
        /// <summary>
        /// Returns the POPModelOrderLines of one warehouse and requires HasTableDmline alongside
        /// HasTableCware.
        /// </summary>
        [CustomEnableQuery( PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPOPModelOrderLines(string __systemid,string __companyid,string key, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string _tenant = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _tenant).Result.Succeeded;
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
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableDmline").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            return Ok(__context.StockWarehouses.Include("POPModelOrderLines").AsEnumerable().FirstOrDefault(x => x.WarehouseReference.ToString() == key)?.POPModelOrderLines);
        }
        
        /// <summary>
        /// Returns the SOPAllocations of one warehouse and requires HasTableIalloc alongside
        /// HasTableCware.
        /// </summary>
        [CustomEnableQuery( PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSOPAllocations(string __systemid,string __companyid,string key, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string _tenant = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _tenant).Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            // A null context ends the request with 404 before any table policy is checked, so a
            // caller without HasTableIalloc can still receive 404 rather than 401.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableIalloc").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            return Ok(__context.StockWarehouses.Include("SOPAllocations").AsEnumerable().FirstOrDefault(x => x.WarehouseReference.ToString() == key)?.SOPAllocations);
        }
        
        /// <summary>
        /// Returns the SOPHeaders of one warehouse and requires HasTableIhead alongside
        /// HasTableCware.
        /// </summary>
        [CustomEnableQuery( PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSOPHeaders(string __systemid,string __companyid,string key, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string _tenant = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _tenant).Result.Succeeded;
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
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableIhead").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            return Ok(__context.StockWarehouses.Include("SOPHeaders").AsEnumerable().FirstOrDefault(x => x.WarehouseReference.ToString() == key)?.SOPHeaders);
        }
        
        /// <summary>
        /// Returns the SOPTransactions of one warehouse and requires HasTableItran alongside
        /// HasTableCware.
        /// </summary>
        [CustomEnableQuery( PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSOPTransactions(string __systemid,string __companyid,string key, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string _tenant = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _tenant).Result.Succeeded;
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
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableItran").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Only the related collection is returned, not the warehouse itself, so the response
            // body is that collection or null.
            return Ok(__context.StockWarehouses.Include("SOPTransactions").AsEnumerable().FirstOrDefault(x => x.WarehouseReference.ToString() == key)?.SOPTransactions);
        }
        
        /// <summary>
        /// Returns the CostingBatchDetails of one warehouse and requires HasTableJbline alongside
        /// HasTableCware.
        /// </summary>
        [CustomEnableQuery( PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingBatchDetails(string __systemid,string __companyid,string key, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string _tenant = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _tenant).Result.Succeeded;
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
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableJbline").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            return Ok(__context.StockWarehouses.Include("CostingBatchDetails").AsEnumerable().FirstOrDefault(x => x.WarehouseReference.ToString() == key)?.CostingBatchDetails);
        }
        
        /// <summary>
        /// Returns the CostingWorkInProgressItems of one warehouse and requires HasTableJwipr
        /// alongside HasTableCware.
        /// </summary>
        [CustomEnableQuery( PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingWorkInProgressItems(string __systemid,string __companyid,string key, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string _tenant = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _tenant).Result.Succeeded;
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
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableJwipr").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            return Ok(__context.StockWarehouses.Include("CostingWorkInProgressItems").AsEnumerable().FirstOrDefault(x => x.WarehouseReference.ToString() == key)?.CostingWorkInProgressItems);
        }
        
        /// <summary>
        /// Returns the SalesAccounts linked to one warehouse and requires HasTableSname alongside
        /// HasTableCware.
        /// </summary>
        [CustomEnableQuery( PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSalesAccounts(string __systemid,string __companyid,string key, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string _tenant = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _tenant).Result.Succeeded;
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
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableSname").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            // As in every action, the header is set only after both policy checks pass, so a 401
            // here carries no CustomPageSize header.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            return Ok(__context.StockWarehouses.Include("SalesAccounts").AsEnumerable().FirstOrDefault(x => x.WarehouseReference.ToString() == key)?.SalesAccounts);
        }
        
        /// <summary>
        /// Returns the StockGRNLines of one warehouse and requires HasTableCgline alongside
        /// HasTableCware.
        /// </summary>
        [CustomEnableQuery( PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockGRNLines(string __systemid,string __companyid,string key, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string _tenant = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _tenant).Result.Succeeded;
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
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableCgline").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            return Ok(__context.StockWarehouses.Include("StockGRNLines").AsEnumerable().FirstOrDefault(x => x.WarehouseReference.ToString() == key)?.StockGRNLines);
        }
        
        /// <summary>
        /// Returns the StockPerWarehouses collection of one warehouse and requires HasTableCstwh
        /// alongside HasTableCware.
        /// </summary>
        [CustomEnableQuery( PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockPerWarehouses(string __systemid,string __companyid,string key, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string _tenant = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _tenant).Result.Succeeded;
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
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableCstwh").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            return Ok(__context.StockWarehouses.Include("StockPerWarehouses").AsEnumerable().FirstOrDefault(x => x.WarehouseReference.ToString() == key)?.StockPerWarehouses);
        }
        
        /// <summary>
        /// Returns the POPOrderLines of one warehouse and requires HasTableDoline alongside
        /// HasTableCware.
        /// </summary>
        [CustomEnableQuery( PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPOPOrderLines(string __systemid,string __companyid,string key, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string _tenant = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _tenant).Result.Succeeded;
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
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableDoline").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            return Ok(__context.StockWarehouses.Include("POPOrderLines").AsEnumerable().FirstOrDefault(x => x.WarehouseReference.ToString() == key)?.POPOrderLines);
        }
        
        /// <summary>
        /// Returns the BOMAssemblyComponents of one warehouse and requires HasTableCstruc alongside
        /// HasTableCware.
        /// </summary>
        [CustomEnableQuery( PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetBOMAssemblyComponents(string __systemid,string __companyid,string key, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string _tenant = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _tenant).Result.Succeeded;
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
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableCstruc").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            return Ok(__context.StockWarehouses.Include("BOMAssemblyComponents").AsEnumerable().FirstOrDefault(x => x.WarehouseReference.ToString() == key)?.BOMAssemblyComponents);
        }
        
        /// <summary>
        /// Returns the BOMWorkOrders of one warehouse and requires HasTableChead alongside
        /// HasTableCware.
        /// </summary>
        [CustomEnableQuery( PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetBOMWorkOrders(string __systemid,string __companyid,string key, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string _tenant = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _tenant).Result.Succeeded;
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
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableChead").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The key is compared as text in memory, exactly as in the other actions, so a key
            // that differs only in case or spacing finds no warehouse and yields Ok(null).
            return Ok(__context.StockWarehouses.Include("BOMWorkOrders").AsEnumerable().FirstOrDefault(x => x.WarehouseReference.ToString() == key)?.BOMWorkOrders);
        }
    }
}
