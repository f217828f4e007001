/*
 * Serves StockPriceLists from a per-company database context over OData, where one row is
 * identified by two keys, PriceListCode and CurrencyCode, and also returns the StockPriceDetails
 * under one price list. Access is checked in layers. The class-level "HasTableClist" policy comes
 * first. Each request then checks company viability and the "HasDatabase" policy for the company
 * code string, then the table policy again, or "HasTableCdetl" for details. Each borrowed context
 * is handed back through Response.OnCompleted, after the response, including any deferred query,
 * has finished.
 */
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using ZalreZa.OData.Company.Models;
using Microsoft.EntityFrameworkCore;
using ZalreZa.Helpers;
using System;
using Microsoft.Extensions.Options;

namespace ZalreZa.OData.Company.Controllers
{
    [Authorize(Policy = "HasTableClist", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class StockPriceListsController : ODataController
    {
        IAuthorizationService _authzService;
        /// <summary>
        /// Parsed with Convert.ToInt32 when the controller is constructed; each action copies it
        /// into a response header.
        /// </summary>
        int CustomPageSize = 0;
        public StockPriceListsController(IAuthorizationService authzService, IOptions<ZalreZa.Helpers.CustomAppSettings> options)
        {
            _authzService = authzService;

            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<StockPriceList> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool success = false;
            string sCompanyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCodeString).Result.Succeeded;

            if (!success) { Response.StatusCode = 401; return null; }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { Response.StatusCode = 404; return null; } ;
            // Registered right after the context is obtained, so every later exit, including the
            // 401 below, still returns it.
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
            success = _authzService.AuthorizeAsync(User, "HasTableClist").Result.Succeeded;
            if (!success) { Response.StatusCode = 401; return null; }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Returns the entity set itself, so the query runs only when the OData layer
            // enumerates it. "y" in any case includes rows hidden by global query filters.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.StockPriceLists.IgnoreQueryFilters();
            else
                return __context.StockPriceLists;
        }

        /// <summary>
        /// Both key parts default to a single space when omitted. A request giving only
        /// keyPriceListCode "A" matches only a row with PriceListCode "A" and CurrencyCode " ".
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string keyPriceListCode = " ", string keyCurrencyCode = " ", string includeDeleted = "")
        {
            bool success = false;
            string sCompanyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCodeString).Result.Succeeded;
            if (!success) { return StatusCode(401); }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { return StatusCode(404); }

            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });



            success = _authzService.AuthorizeAsync(User, "HasTableClist").Result.Succeeded;
            if (!success) { return StatusCode(401); }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // A row is chosen only when both codes equal their keys as exact strings. Rows are
            // compared in memory after AsEnumerable, and the first match is passed to Ok, or null
            // if none matches.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(__context.StockPriceLists.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => (x.PriceListCode).ToString() == keyPriceListCode && (x.CurrencyCode).ToString() == keyCurrencyCode));
            else
                return Ok(__context.StockPriceLists.AsEnumerable().FirstOrDefault(x => (x.PriceListCode).ToString() == keyPriceListCode && (x.CurrencyCode).ToString() == keyCurrencyCode));
        }

        [ApiExplorerSettings(IgnoreApi = true)]
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult GetStockPriceDetails(string __systemid, string __companyid, string keyPriceListCode = " ", string keyCurrencyCode = " ", string includeDeleted = "")
        {
            bool success = false;
            string sCompanyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCodeString).Result.Succeeded;
            if (!success) { return StatusCode(401); }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { return StatusCode(404); }

            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });



            // Reading details is gated by the "HasTableCdetl" policy rather than the price list
            // table's own policy.
            success = _authzService.AuthorizeAsync(User, "HasTableCdetl").Result.Succeeded;
            if (!success) { return StatusCode(401); }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The details come from the StockPriceDetails navigation that Include loads on the
            // matched price list; when no list matches both keys, ?. passes null to Ok.
            return Ok(__context.StockPriceLists.Include("StockPriceDetails").AsEnumerable().FirstOrDefault(x => (x.PriceListCode).ToString() == keyPriceListCode && (x.CurrencyCode).ToString() == keyCurrencyCode)?.StockPriceDetails);
        }
    }
}
