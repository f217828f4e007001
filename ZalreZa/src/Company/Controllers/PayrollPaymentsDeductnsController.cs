/*
 * Serves OData reads of the PayrollPaymentsDeductns set in the company database chosen by system
 * id and company id. It can return the whole set as a query, one row by key, or one of four
 * related collections of a row. Every action runs the same gate in the same order: the company
 * must be viable and pass its per-database policy (else 401); a company context must be obtained
 * (else 404); then a table policy must pass (else 401). The borrowed context is handed back only
 * once the response has completed, so it stays with this request while the deferred query is
 * written out.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using ZalreZa.OData.Company.Models;
using ZalreZa.OData.Company.Context;
using ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Because this attribute is on the class, it applies to every action, so the navigation
    /// actions below need HasTableWpayd as well as their own table policy.
    /// </summary>
    [Authorize(Policy = "HasTableWpayd", AuthenticationSchemes = "basic" + "," + "Negotiate")]
    [ApiExplorerSettings(GroupName="Company")]
    public class PayrollPaymentsDeductnsController : ODataController
    {
        /// <summary>
        /// Used to evaluate policies inside the actions, because one policy name is built from
        /// request values (the database code) and so cannot be fixed in an attribute.
        /// </summary>
        private IAuthorizationService _authzService;
        /// <summary>
        /// The actions only copy this value into a CustomPageSize response header.
        /// </summary>
        private int CustomPageSize = 0;

        public PayrollPaymentsDeductnsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // If the setting is text that is not a whole number, Convert.ToInt32 throws here and
            // the controller cannot be constructed.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        /// <summary>
        /// Returns a deferred query rather than rows, so nothing is read from the database until
        /// after this method returns, which is why the context must outlive the method.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PayrollPaymentsDeductn> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool authResult = false;
            // The database code becomes part of a policy name, e.g. code X gives the policy
            // HasDatabaseX, so each company database has its own policy.
            string databaseCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The && short-circuits, so the policy is not evaluated for a company that
            // IsViableCompany rejects; .Result blocks until the async authorization finishes.
            authResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + databaseCode).Result.Succeeded;
            if (!authResult)
            {
                // The return type is IQueryable and cannot carry a status result, so the status is
                // set on Response and null is returned.
                Response.StatusCode = StatusCodes.Status401Unauthorized;
                return null;
            }
            
            // The context is fetched only after the database check passes; a null result gives 404
            // rather than 401.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = StatusCodes.Status404NotFound;
                return null;
            }
            else
            {
                // Return the context to the cache after the request has been completed
                Response.OnCompleted(async () =>
                { ZenraLin.ReturnCompanyContext(__context); });
            }
            // The table check runs after the hand-back callback has been registered, so the
            // context is still returned when this check fails with 401.
            authResult = _authzService.AuthorizeAsync(User, "HasTableWpayd").Result.Succeeded;
            if (!authResult)
            {
                Response.StatusCode = StatusCodes.Status401Unauthorized;
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Only "y" or "Y" turns off the model's global query filters and returns rows they
            // would hide; "yes", "n" and the default empty string keep the filters.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.PayrollPaymentsDeductns.IgnoreQueryFilters();
            }
            else
            {
                return __context.PayrollPaymentsDeductns;
            }
        }

        /// <summary>
        /// Unlike the set Get, this returns status results directly, and it finds the row by key in
        /// memory rather than in SQL.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {   
			bool authResult = false;
            string databaseCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            authResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + databaseCode).Result.Succeeded;
            if (!authResult)
            {
                return StatusCode(StatusCodes.Status401Unauthorized);
            }
            
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(StatusCodes.Status404NotFound);
            }
            // Return the context to the cache after the request has been completed
            Response.OnCompleted(async () =>
            { ZenraLin.ReturnCompanyContext(__context); });
            authResult = _authzService.AuthorizeAsync(User, "HasTableWpayd").Result.Succeeded;
            if (!authResult)
            {
                return StatusCode(StatusCodes.Status401Unauthorized);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // AsEnumerable pulls rows from the database and compares them in memory. The match
                // is an exact, case-sensitive comparison of Code.ToString() with key, e.g. "abc"
                // does not match "ABC". With no match, Ok is given null.
                return Ok(__context.PayrollPaymentsDeductns.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.Code.ToString() == key));
            }
            else
            {
                return Ok(__context.PayrollPaymentsDeductns.AsEnumerable().FirstOrDefault(x => x.Code.ToString() == key));
            }
        }

        /// <summary>
        /// Navigation action that finds a row by key in the same way as the single Get and returns
        /// its CostingBatchDetails. The last check here is HasTableJbline rather than
        /// HasTableWpayd.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetCostingBatchDetails(string __systemid, string __companyid, string key, string includeDeleted = "")
        {   
			bool authResult = false;
            string databaseCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            authResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + databaseCode).Result.Succeeded;
            if (!authResult)
            {
                return StatusCode(StatusCodes.Status401Unauthorized);
            }
            
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(StatusCodes.Status404NotFound);
            }
            // Return the context to the cache after the request has been completed
            Response.OnCompleted(async () =>
            { ZenraLin.ReturnCompanyContext(__context); });
            authResult = _authzService.AuthorizeAsync(User, "HasTableJbline").Result.Succeeded;
            if (!authResult)
            {
                return StatusCode(StatusCodes.Status401Unauthorized);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            
            // Include loads the collection together with the rows. If no row matches key, ?.
            // yields null, and Ok is given null.
            return Ok(__context.PayrollPaymentsDeductns.Include("CostingBatchDetails").AsEnumerable().FirstOrDefault(x => x.Code.ToString() == key)?.CostingBatchDetails);
        }

        /// <summary>
        /// Same flow for CostingWorkInProgressItems, with the table check on HasTableJwipr.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetCostingWorkInProgressItems(string __systemid, string __companyid, string key, string includeDeleted = "")
        {   
			bool authResult = false;
            string databaseCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            authResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + databaseCode).Result.Succeeded;
            if (!authResult)
            {
                return StatusCode(StatusCodes.Status401Unauthorized);
            }
            
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(StatusCodes.Status404NotFound);
            }
            // Return the context to the cache after the request has been completed
            Response.OnCompleted(async () =>
            { ZenraLin.ReturnCompanyContext(__context); });
            authResult = _authzService.AuthorizeAsync(User, "HasTableJwipr").Result.Succeeded;
            if (!authResult)
            {
                return StatusCode(StatusCodes.Status401Unauthorized);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            
            // If no row matches key, ?. yields null rather than throwing.
            return Ok(__context.PayrollPaymentsDeductns.Include("CostingWorkInProgressItems").AsEnumerable().FirstOrDefault(x => x.Code.ToString() == key)?.CostingWorkInProgressItems);
        }

        /// <summary>
        /// Same flow for PayrollTransactionHistories, with the table check on HasTableWhtran.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetPayrollTransactionHistories(string __systemid, string __companyid, string key, string includeDeleted = "")
        {   
			bool authResult = false;
            string databaseCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            authResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + databaseCode).Result.Succeeded;
            if (!authResult)
            {
                return StatusCode(StatusCodes.Status401Unauthorized);
            }
            
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(StatusCodes.Status404NotFound);
            }
            // Return the context to the cache after the request has been completed
            Response.OnCompleted(async () =>
            { ZenraLin.ReturnCompanyContext(__context); });
            authResult = _authzService.AuthorizeAsync(User, "HasTableWhtran").Result.Succeeded;
            if (!authResult)
            {
                return StatusCode(StatusCodes.Status401Unauthorized);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            
            // Include loads the histories with the rows; ?. yields null when no row matches key.
            return Ok(__context.PayrollPaymentsDeductns.Include("PayrollTransactionHistories").AsEnumerable().FirstOrDefault(x => x.Code.ToString() == key)?.PayrollTransactionHistories);
        }

        /// <summary>
        /// Same flow for PayrollTransactions, with the table check on HasTableWtran.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi=true)]
        public IActionResult GetPayrollTransactions(string __systemid, string __companyid, string key, string includeDeleted = "")
        {   
			bool authResult = false;
            string databaseCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            authResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + databaseCode).Result.Succeeded;
            if (!authResult)
            {
                return StatusCode(StatusCodes.Status401Unauthorized);
            }
            
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(StatusCodes.Status404NotFound);
            }
            // Return the context to the cache after the request has been completed
            Response.OnCompleted(async () =>
            { ZenraLin.ReturnCompanyContext(__context); });
            authResult = _authzService.AuthorizeAsync(User, "HasTableWtran").Result.Succeeded;
            if (!authResult)
            {
                return StatusCode(StatusCodes.Status401Unauthorized);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            
            // If no row matches key, ?. yields null, and Ok is given null.
            return Ok(__context.PayrollPaymentsDeductns.Include("PayrollTransactions").AsEnumerable().FirstOrDefault(x => x.Code.ToString() == key)?.PayrollTransactions);
        }

    }
}
