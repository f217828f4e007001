/*
 * Serves one company's stock transaction records over OData: the whole set, one record by key, and
 * two child collections of a record. Every action follows the same order. It first checks that the
 * company is viable and that the user passes that company's database policy. It then borrows a
 * company context from ZenraLin, registers its return for when the response completes, checks a
 * table policy, and adds a CustomPageSize header before querying. Authorization failures give 401,
 * and a missing context or record gives 404.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.Extensions.Options;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// This controller exposes the StockTransactions of the CompanyContext in an OData manner 
    /// This controller supports GET
    /// We also add functions to return the special child "table based" area of StockTransactions (CTran)
    /// as well as the StockTracking stuff
    /// </summary>
    [Authorize(Policy = "HasTableCtran", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class StockTransactionsController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Read once in the constructor from the app settings and echoed in a CustomPageSize
        /// response header by every action that gets past its checks.
        /// </summary>
        private int CustomPageSize = 0;
        public StockTransactionsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// Returns an unexecuted IQueryable, so the database query runs only when the result is
        /// enumerated after this method returns, which is why the context cannot be returned here.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<StockTransaction> Get(string __systemid, string __companyid, [FromQuery] string includeDeleted = "")
        {
            // evaluate authorization policy - based on the company
            bool pass = false;
            string strCompany = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The && short-circuits, so the per-company policy, for example "HasDatabase" plus the
            // company code string, is evaluated only for a viable company.
            pass = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + strCompany).Result.Succeeded;
            if (!pass)
            {
                // This overload returns IQueryable rather than IActionResult, so failures are
                // signalled by setting the status code directly and returning null; no context has
                // been borrowed yet at this point.
                Response.StatusCode = 401;
                return null;
            }
            CompanyContext _context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (_context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            // Ensure that the context is returned to the pool once the OData http request has been completed.
            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(_context);
            });
            // evaluate authorization policy - based on table
            pass = _authzService.AuthorizeAsync(User, "HasTableCtran").Result.Succeeded;
            if (!pass)
            {
                Response.StatusCode = 401;
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Compared case-insensitively, so "y" or "Y" disables every global query filter on the
            // entity set; the empty default keeps the filters.
            if (includeDeleted.ToLowerInvariant() == "y")
                return _context.StockTransactions.IgnoreQueryFilters();
            else
                return _context.StockTransactions;
        }
        /// <summary>
        /// Fetches one record by matching the key against RecordId's string form, so key "42"
        /// matches RecordId 42; with no match it returns 200 with a null body rather than 404.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, [FromQuery] string includeDeleted = "")
        {
            // evaluate authorization policy - based on the company
            bool pass = false;
            string strCompany = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            pass = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + strCompany).Result.Succeeded;
            if (!pass)
            {
                return StatusCode(401);
            }
            CompanyContext _context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (_context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(_context);
            });
            // evaluate authorization policy - based on table
            pass = _authzService.AuthorizeAsync(User, "HasTableCtran").Result.Succeeded;
            if (!pass)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(_context.StockTransactions.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key));
            else
                return Ok(_context.StockTransactions.FirstOrDefault(x => x.RecordId.ToString() == key));
        }
        /// <summary>
        /// Returns the stock tracking rows of one transaction, gated by the HasTableCtrack policy
        /// instead of HasTableCtran, and hidden from the API explorer.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockTrackingOfItems(string __systemid, string __companyid, string key, [FromQuery] string includeDeleted = "")
        {
            // evaluate authorization policy - based on the company
            bool pass = false;
            string strCompany = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            pass = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + strCompany).Result.Succeeded;
            if (!pass)
            {
                return StatusCode(401);
            }
            CompanyContext _context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (_context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(_context);
            });
            // evaluate authorization policy - based on table
            pass = _authzService.AuthorizeAsync(User, "HasTableCtrack").Result.Succeeded;
            if (!pass)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Include loads the child collection in the same query, so it is already populated
            // when it is handed to Ok.
            var data = _context.StockTransactions.Include("StockTrackingOfItems").FirstOrDefault(x => x.RecordId.ToString() == key);
            if (data == null)
            {
                // Unlike the single-record Get, an unknown key here gives 404, because there is no
                // parent record to read children from.
                return StatusCode(404);
            }
            return Ok(data.StockTrackingOfItems);
        }
        /// <summary>
        /// Same sequence as the tracking action, but gated by the HasTableCtxtra policy and
        /// returning the extras collection of one transaction.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockTransactionExtras(string __systemid, string __companyid, string key, [FromQuery] string includeDeleted = "")
        {
            // evaluate authorization policy - based on the company
            bool pass = false;
            string strCompany = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            pass = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + strCompany).Result.Succeeded;
            if (!pass)
            {
                return StatusCode(401);
            }
            CompanyContext _context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (_context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(_context);
            });
            // evaluate authorization policy - based on table
            pass = _authzService.AuthorizeAsync(User, "HasTableCtxtra").Result.Succeeded;
            if (!pass)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The record is matched on RecordId's string form, as in the other keyed actions, and
            // the extras are loaded eagerly in the same query.
            var data = _context.StockTransactions.Include("StockTransactionExtras").FirstOrDefault(x => x.RecordId.ToString() == key);
            if (data == null)
            {
                return StatusCode(404);
            }
            return Ok(data.StockTransactionExtras);
        }
    }
}
