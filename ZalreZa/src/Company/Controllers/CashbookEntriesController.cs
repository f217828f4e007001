/*
 * Serves OData reads of cashbook entries for a company chosen by the system and company ids in the
 * route. Every action runs the same gate in the same order. First the company must be viable and
 * the caller must pass the company's database policy. Then a context is borrowed from ZenraLin and
 * its return is scheduled for when the response completes, and then a table policy is checked.
 * Only after that is the CustomPageSize header set and data returned, as a query, one entry, or
 * one entry's related collection.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.OData.ModelBuilder;
using Microsoft.AspNetCore.OData.Formatter;
using Microsoft.AspNetCore.OData.Query;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Callers must satisfy HasTableAentry under basic or Negotiate authentication before any
    /// action runs; the actions check policies again themselves.
    /// </summary>
    [Authorize(Policy = "HasTableAentry", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class CashbookEntriesController : Microsoft.AspNetCore.OData.Routing.Controllers.ODataController
    {

        private Microsoft.AspNetCore.Authorization.IAuthorizationService _authzService;

        /// <summary>
        /// Read once per controller instance from the app settings and echoed in the CustomPageSize
        /// response header; Convert.ToInt32 throws if the setting is text that is not a number.
        /// </summary>
        private int CustomPageSize = 0;

        public CashbookEntriesController(IAuthorizationService authzService, Microsoft.Extensions.Options.IOptions<ZalreZa.Helpers.CustomAppSettings> options)
        {

            _authzService = authzService;

            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);

        }

        /// <summary>
        /// Returns an unexecuted query, which is enumerated later while the response is written, so
        /// the context must stay alive until then.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<CashbookEntry>? Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool success = false;
            String companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // The && skips the policy check for a company that is not viable; the policy name is
            // built from the company code, and .Result blocks the thread until authorization
            // finishes.
            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&  _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;

            if (!success)
            {

                // This action returns a query rather than an IActionResult, so a failure is
                // signalled by setting the status code and returning null.
                Response.StatusCode = 401;
                return null;

            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }

            // Registered before the table check so the context goes back to ZenraLin on every
            // later exit, including the 401 below; releasing it earlier would leave the returned
            // query without a live context.
            Response.OnCompleted(async () =>
            {

                ZenraLin.ReturnCompanyContext(__context);

            });

            success = _authzService.AuthorizeAsync(User, "HasTableAentry").Result.Succeeded;

            if (!success)
            {

                Response.StatusCode = 401;
                return null;

            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Only y or Y bypasses the model's global query filters; an empty or any other value
            // keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.CashbookEntries.IgnoreQueryFilters();
            }
            else
            {

                return __context.CashbookEntries;

            }
        }

        /// <summary>
        /// Looks up one entry by key under the same gate as the collection action, returning
        /// through IActionResult so failures use StatusCode.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]

        public IActionResult Get(string __systemid, string __companyid, [FromRoute] string key, string includeDeleted = "")
        {
            bool success = false;
            String companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;

            if (!success)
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

            success = _authzService.AuthorizeAsync(User, "HasTableAentry").Result.Succeeded;

            if (!success)
            {

                return StatusCode(401);

            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // The key is matched in memory against RecordId rendered as text, reading entries
                // until the first match; for example key "15" finds the entry whose RecordId
                // prints as 15. No match passes null to Ok rather than producing a 404.
                return Ok(__context.CashbookEntries.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {

                return Ok(__context.CashbookEntries.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));

            }
        }

        /// <summary>
        /// Returns the CashbookTransactionsLines of one entry; the table check here uses
        /// HasTableAtran, on top of the class-level HasTableAentry.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCashbookTransactionsLines(string __systemid, string __companyid, [FromRoute] string key, string includeDeleted = "")
        {
            bool success = false;
            String companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;

            if (!success)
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

            success = _authzService.AuthorizeAsync(User, "HasTableAtran").Result.Succeeded;

            if (!success)
            {

                return StatusCode(401);

            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Include loads the lines with each entry read; ?. yields null when no entry has the
            // key, and Ok passes that on unchanged.
            return Ok(__context.CashbookEntries.Include("CashbookTransactionsLines").AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key)?.CashbookTransactionsLines);

        }

        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSalesRectfdAllocTrans(string __systemid, string __companyid, [FromRoute] string key, string includeDeleted = "")
        {
            bool success = false;
            String companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;

            if (!success)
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

            // This collection is gated by HasTableSdealloct instead of the lines' policy.
            success = _authzService.AuthorizeAsync(User, "HasTableSdealloct").Result.Succeeded;

            if (!success)
            {

                return StatusCode(401);

            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Same in-memory key match as above; only the matched entry's SalesRectfdAllocTrans
            // are returned, or null when the key is unknown.
            return Ok(__context.CashbookEntries.Include("SalesRectfdAllocTrans").AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key)?.SalesRectfdAllocTrans);

        }

        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPurchaseRectfdAllocTrans(string __systemid, string __companyid, [FromRoute] string key, string includeDeleted = "")
        {
            bool success = false;
            String companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;

            if (!success)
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

            // Gated by HasTablePdealloct for this collection.
            success = _authzService.AuthorizeAsync(User, "HasTablePdealloct").Result.Succeeded;

            if (!success)
            {

                return StatusCode(401);

            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            return Ok(__context.CashbookEntries.Include("PurchaseRectfdAllocTrans").AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key)?.PurchaseRectfdAllocTrans);

        }
    }
}
