/*
 * Serves goods-received-note lines of one company database as OData reads: the full set, one line
 * picked by GRN reference and line number together, and four child collections of that line named
 * StockBatchNumbers, StockRTVLines, StockSerialNumbers and StockTrackingOfItems. Every action
 * repeats one guard sequence: company viability plus the per-company database policy, then a
 * ZenraLin company context whose hand-back is queued on response completion, then a table policy,
 * then the CustomPageSize header. Each child action checks its own child-table policy rather than
 * the line-table one, and only the two top-level reads honour includeDeleted.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;



namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// This class-level policy is the line-table policy; the child actions add a different table
    /// policy of their own inside the action.
    /// </summary>
    [Authorize(Policy = "HasTableCgline", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    
	  public  class StockGRNLinesController : ODataController
    {

        private readonly IAuthorizationService _authzService;
        /// <summary>
        /// Set from configuration in the constructor and echoed in every successful response as the
        /// CustomPageSize header.
        /// </summary>
        private Int32 CustomPageSize = 0;

        public StockGRNLinesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        // GET
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<ZalreZa.OData.Company.Models.StockGRNLine> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool success = false;
            // The company code built here is appended to "HasDatabase", so access is granted per
            // requested company, not per table alone.
            string dbn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // IsViableCompany is evaluated first and short-circuits the policy check for a company
            // that fails it.
            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&
              _authzService.AuthorizeAsync(User, "HasDatabase" + dbn).Result.Succeeded;
            if (!success)
            {
                // If user doesn't have at least one permission in the named database or one of the databases does not exist, return Access Denied
                base.Response.StatusCode = 401;
                // A queryable action cannot return StatusCode(401), so the code is written to the
                // response and null is returned.
                return null;
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context==null)
            {
                base.Response.StatusCode = 404;
                return null;
            }

            // Queued before the table check so a refused caller still has the context handed back;
            // completion is late enough because the queryable returned below is enumerated after
            // this method ends.
            base.Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            success = _authzService.AuthorizeAsync(User, "HasTableCgline").Result.Succeeded;


            if (!success)
            {
                // Give up now since we know user doesn't have any permission in the named table
                base.Response.StatusCode = 401;
                return null;
            }

            HeaderDictionaryExtensions.Append(base.Response.Headers, "CustomPageSize", CustomPageSize.ToString());

            // "y" in any case switches to IgnoreQueryFilters and so bypasses all global query
            // filters on StockGRNLines; every other value keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.StockGRNLines.IgnoreQueryFilters();
            else
                return __context.StockGRNLines;

        }

        // GET
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string keyGrnReference = " " , string keyLineNumber = " " , string includeDeleted = "")
        {
            // Both key parts default to a single space, so an omitted key only matches a row whose
            // field converts to the string " ".
            bool success = false;
            string dbn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbn).Result.Succeeded;
             if (!success)
            {
                // If user doesn't have at least one permission in the named database, return Access Denied
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context==null)
            {
                return StatusCode(404);
            }

            // The same completion hook as the collection read, so the context is handed back even
            // when the table check below refuses the caller.
            base.Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            success = _authzService.AuthorizeAsync(User, "HasTableCgline").Result.Succeeded;
            if (!success)
            {
                // Give up now since we know user doesn't have any permission in the named table
                return StatusCode(401);
            }

            HeaderDictionaryExtensions.Append(base.Response.Headers, "CustomPageSize", CustomPageSize.ToString());

            // Both parts must match as strings after ToString, exactly and case-sensitively; for
            // example keyGrnReference "G100" with keyLineNumber "3" finds only the row having
            // both, and no match passes null to Ok.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(__context.StockGRNLines.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x=> x.GrnReference.ToString() == keyGrnReference && x.LineNumber.ToString() == keyLineNumber));
            else
                return Ok(__context.StockGRNLines.AsEnumerable().FirstOrDefault(x=> x.GrnReference.ToString() == keyGrnReference && x.LineNumber.ToString() == keyLineNumber));
        }

        /* Suppressed */
        [ApiExplorerSettings(IgnoreApi = true)]
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult GetStockBatchNumbers(string __systemid, string __companyid, string keyGrnReference = " " , string keyLineNumber = " " , string includeDeleted = "")
        {
            bool success = false;
            string dbn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbn).Result.Succeeded;
            if (!success)
            {
                return StatusCode(401);
            }

            // Obtained after the database check, so a caller refused there never takes a context.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context==null)
            {
                return StatusCode(404);
            }

            base.Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Batch numbers need their own table policy; includeDeleted is accepted here but has
            // no effect.
            success = _authzService.AuthorizeAsync(User, "HasTableCbatch").Result.Succeeded;
if (!success)
            {
                return StatusCode(401);
            }

            HeaderDictionaryExtensions.Append(base.Response.Headers, "CustomPageSize", CustomPageSize.ToString());

            // Include loads the batch children with the matched line; ?. returns null instead of
            // throwing when no line matches the key pair.
            return Ok(__context.StockGRNLines.Include("StockBatchNumbers").AsEnumerable().FirstOrDefault(x=> x.GrnReference.ToString() == keyGrnReference && x.LineNumber.ToString() == keyLineNumber)?.StockBatchNumbers);
        }

        /* Suppressed */
        [ApiExplorerSettings(IgnoreApi = true)]
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult GetStockRTVLines(string __systemid, string __companyid, string keyGrnReference = " " , string keyLineNumber = " " , string includeDeleted = "")
        {
            bool success = false;
            string dbn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbn).Result.Succeeded;
            if (!success)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context==null)
            {
                return StatusCode(404);
            }

            base.Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Access to these child rows is decided by a separate policy from the line table, so a
            // caller may read lines yet be refused here.
            success = _authzService.AuthorizeAsync(User, "HasTableCrline").Result.Succeeded;
if (!success)
            {
                return StatusCode(401);
            }

            HeaderDictionaryExtensions.Append(base.Response.Headers, "CustomPageSize", CustomPageSize.ToString());

            // The line is searched in memory after Include, and only its StockRTVLines collection
            // is returned, not the line itself.
            return Ok(__context.StockGRNLines.Include("StockRTVLines").AsEnumerable().FirstOrDefault(x=> x.GrnReference.ToString() == keyGrnReference && x.LineNumber.ToString() == keyLineNumber)?.StockRTVLines);
        }

        /* Suppressed */
        [ApiExplorerSettings(IgnoreApi = true)]
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult GetStockSerialNumbers(string __systemid, string __companyid, string keyGrnReference = " " , string keyLineNumber = " " , string includeDeleted = "")
        {
            bool success = false;
            string dbn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbn).Result.Succeeded;
            if (!success)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context==null)
            {
                return StatusCode(404);
            }

            base.Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Serial numbers are guarded by their own table policy, checked only after the context
            // release is queued.
            success = _authzService.AuthorizeAsync(User, "HasTableCserno").Result.Succeeded;
if (!success)
            {
                return StatusCode(401);
            }

            HeaderDictionaryExtensions.Append(base.Response.Headers, "CustomPageSize", CustomPageSize.ToString());

            // Same two-part string match as the single-line read, applied to the filtered line set
            // because includeDeleted is ignored.
            return Ok(__context.StockGRNLines.Include("StockSerialNumbers").AsEnumerable().FirstOrDefault(x=> x.GrnReference.ToString() == keyGrnReference && x.LineNumber.ToString() == keyLineNumber)?.StockSerialNumbers);
        }

        /* Suppressed */
        [ApiExplorerSettings(IgnoreApi = true)]
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult GetStockTrackingOfItems(string __systemid, string __companyid, string keyGrnReference = " " , string keyLineNumber = " " , string includeDeleted = "")
        {
            bool success = false;
            string dbn = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbn).Result.Succeeded;
            if (!success)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context==null)
            {
                return StatusCode(404);
            }

            base.Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Tracking records have a distinct table policy; failing it returns 401 while the
            // queued hook still hands the context back.
            success = _authzService.AuthorizeAsync(User, "HasTableCtrack").Result.Succeeded;
if (!success)
            {
                return StatusCode(401);
            }

            HeaderDictionaryExtensions.Append(base.Response.Headers, "CustomPageSize", CustomPageSize.ToString());

            // Returns only the StockTrackingOfItems collection of the first line matching both key
            // parts, or null when none does.
            return Ok(__context.StockGRNLines.Include("StockTrackingOfItems").AsEnumerable().FirstOrDefault(x=> x.GrnReference.ToString() == keyGrnReference && x.LineNumber.ToString() == keyLineNumber)?.StockTrackingOfItems);
        }

    }
}
