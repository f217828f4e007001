/*
 * Serves read-only OData access to costing job detail records, and to the related collections of
 * one record, for a company chosen by system and company identifiers. Every action runs the same
 * steps in order: check that the company is viable and that the caller passes the database policy
 * for its company code, borrow a company data context, register that context's return for when the
 * response completes, check a table-level policy, add a CustomPageSize header, then query. The
 * collection Get returns an IQueryable, so query options act on it. The keyed actions load rows
 * into memory and match RecordId as text.
 */
using System;
using System.Linq;
using System.Net;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Edm;
using Microsoft.AspNetCore.OData.Deltas;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Results;
using Microsoft.AspNetCore.OData.Routing;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Microsoft.OData.Edm;
using Microsoft.OData.ModelBuilder;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Requests must pass the HasTableJcline policy under basic or Negotiate authentication before
    /// any action runs. The actions then check per-company and per-table policies themselves,
    /// because those policy names are built at runtime.
    /// </summary>
    [Authorize(Policy = "HasTableJcline", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class CostingJobDetailsController : ODataController
    {
        /// <summary>
        /// Used for policies whose names are only known per request, such as "HasDatabase" plus the
        /// company code. An attribute needs a constant name, so it cannot name these.
        /// </summary>
        private readonly IAuthorizationService _authzService;
        /// <summary>
        /// In this class this value only fills the CustomPageSize response header.
        /// </summary>
        private int CustomPageSize = 0;

        public CostingJobDetailsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // Read once per controller instance. A setting that cannot be converted to an int
            // throws here, so every action of this controller fails until it is corrected.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// Applies OData query options with a page size of 10000 to the IQueryable returned below.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<CostingJobDetail> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool IsAuthorized;

            // The company code is joined onto "HasDatabase" to name the policy for that company's
            // database.
            string sCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The && skips the policy lookup when the company is not viable. .Result blocks the
            // request thread until the asynchronous authorization finishes.
            IsAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCode).Result.Succeeded;
            if (!IsAuthorized)
            {
                // The return type is IQueryable, so the status is set on the response directly and
                // null is returned in place of a result object.
                Response.StatusCode = StatusCodes.Status401Unauthorized;
                return null;
            }

            // A null context means none is available for this system and company pair, which is
            // reported as 404.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = StatusCodes.Status404NotFound;
                return null;
            }

            // The context goes back only after the response completes, because the IQueryable
            // returned below is enumerated after the action returns. Returning it earlier would
            // leave that query on a context already given back. The handler is registered right
            // after the context is obtained, so the 401 path below still returns the context.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // The table policy is checked only after the company checks. This action and the keyed
            // Get check HasTableJcline again, the same policy as the class attribute.
            IsAuthorized = _authzService.AuthorizeAsync(User, "HasTableJcline").Result.Succeeded;
            if (!IsAuthorized)
            {
                Response.StatusCode = StatusCodes.Status401Unauthorized;
                return null;
            }
            // The header goes on every successful response, including empty results.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // The comparison ignores case, so "Y" and "y" both select the unfiltered set. Any
            // other value, including the default empty string, keeps the filters.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // IgnoreQueryFilters drops every global query filter configured for this entity,
                // not only one about deleted rows.
                return __context.CostingJobDetails.IgnoreQueryFilters();
            }
            else
            {
                return __context.CostingJobDetails;
            }
        }

        /// <summary>
        /// Gets one record by key. Its checks are the same as the collection Get, but failures
        /// return status results because the return type is IActionResult.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get([FromRoute] string __systemid, string __companyid, [FromRoute] string key, string includeDeleted = "")
        {
            bool IsAuthorized;

            string sCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            IsAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCode).Result.Succeeded;
            if (!IsAuthorized)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode((int)HttpStatusCode.NotFound);
            }

            // Registered after the null check, so the context is returned on every later path: the
            // 401 below and the normal response.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            IsAuthorized = _authzService.AuthorizeAsync(User, "HasTableJcline").Result.Succeeded;
            if (!IsAuthorized)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // AsEnumerable loads every unfiltered row into memory, then compares
                // RecordId.ToString() with the key. For example, RecordId 42 matches key "42" but
                // not "042". When nothing matches, Ok carries a null value rather than a 404 being
                // returned.
                return Ok(__context.CostingJobDetails.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                // Same in-memory match as above, but over the filtered set.
                return Ok(__context.CostingJobDetails.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
        }
        /// <summary>
        /// Returns one navigation collection of a single costing job detail. Each of these
        /// navigation actions checks the policy of the related table, here HasTableJwipr, in place
        /// of HasTableJcline. None of them reads includeDeleted, so the context's query filters
        /// always apply.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingWorkInProgressItems(string __systemid, string __companyid, [FromRoute] string key, string includeDeleted = "")
        {
            bool IsAuthorized;

            string sCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            IsAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCode).Result.Succeeded;
            if (!IsAuthorized)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode((int)HttpStatusCode.NotFound);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // A caller needs access to the related table, not only to costing job details, to read
            // this collection.
            IsAuthorized = _authzService.AuthorizeAsync(User, "HasTableJwipr").Result.Succeeded;
            if (!IsAuthorized)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Include loads this collection for every row before the in-memory key match. The ?.
            // yields null when no record matches, so Ok then carries null.
            return Ok(__context.CostingJobDetails.Include("CostingWorkInProgressItems").AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key)?.CostingWorkInProgressItems);
        }
        /// <summary>
        /// Same steps as GetCostingWorkInProgressItems, but for the POPOrderLines collection under
        /// HasTableDoline.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPOPOrderLines(string __systemid, string __companyid, [FromRoute] string key, string includeDeleted = "")
        {
            bool IsAuthorized;

            string sCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            IsAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCode).Result.Succeeded;
            if (!IsAuthorized)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode((int)HttpStatusCode.NotFound);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            IsAuthorized = _authzService.AuthorizeAsync(User, "HasTableDoline").Result.Succeeded;
            if (!IsAuthorized)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Loads all rows with their POPOrderLines, then matches the key in memory. A missing
            // key gives Ok with null.
            return Ok(__context.CostingJobDetails.Include("POPOrderLines").AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key)?.POPOrderLines);
        }
        /// <summary>
        /// Same steps, for PurchasePirLinesDetails under the HasTablePline policy.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPurchasePirLinesDetails(string __systemid, string __companyid, [FromRoute] string key, string includeDeleted = "")
        {
            bool IsAuthorized;

            string sCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            IsAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCode).Result.Succeeded;
            if (!IsAuthorized)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode((int)HttpStatusCode.NotFound);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            IsAuthorized = _authzService.AuthorizeAsync(User, "HasTablePline").Result.Succeeded;
            if (!IsAuthorized)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // All rows with their PurchasePirLinesDetails are loaded before the key is matched as
            // text.
            return Ok(__context.CostingJobDetails.Include("PurchasePirLinesDetails").AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key)?.PurchasePirLinesDetails);
        }
        /// <summary>
        /// Same steps, for POPModelOrderLines under the HasTableDmline policy.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPOPModelOrderLines(string __systemid, string __companyid, [FromRoute] string key, string includeDeleted = "")
        {
            bool IsAuthorized;

            string sCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            IsAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCode).Result.Succeeded;
            if (!IsAuthorized)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode((int)HttpStatusCode.NotFound);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            IsAuthorized = _authzService.AuthorizeAsync(User, "HasTableDmline").Result.Succeeded;
            if (!IsAuthorized)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // When no RecordId string equals the key, the ?. yields null.
            return Ok(__context.CostingJobDetails.Include("POPModelOrderLines").AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key)?.POPModelOrderLines);
        }
        /// <summary>
        /// Same steps, for CostingBatchDetails under the HasTableJbline policy.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingBatchDetails(string __systemid, string __companyid, [FromRoute] string key, string includeDeleted = "")
        {
            bool IsAuthorized;

            string sCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            IsAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCode).Result.Succeeded;
            if (!IsAuthorized)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode((int)HttpStatusCode.NotFound);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            IsAuthorized = _authzService.AuthorizeAsync(User, "HasTableJbline").Result.Succeeded;
            if (!IsAuthorized)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Loads every row with its CostingBatchDetails, then selects the one whose RecordId
            // text equals the key.
            return Ok(__context.CostingJobDetails.Include("CostingBatchDetails").AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key)?.CostingBatchDetails);
        }
        /// <summary>
        /// Same steps, for SOPTransactions under the HasTableItran policy.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSOPTransactions(string __systemid, string __companyid, [FromRoute] string key, string includeDeleted = "")
        {
            bool IsAuthorized;

            string sCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            IsAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCode).Result.Succeeded;
            if (!IsAuthorized)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode((int)HttpStatusCode.NotFound);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            IsAuthorized = _authzService.AuthorizeAsync(User, "HasTableItran").Result.Succeeded;
            if (!IsAuthorized)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            return Ok(__context.CostingJobDetails.Include("SOPTransactions").AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key)?.SOPTransactions);
        }
        /// <summary>
        /// Checks the same HasTableItran policy as GetSOPTransactions, but reads the
        /// SOPTransactionsPurchaseJobLineId navigation.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSOPTransactionsPurchaseJobLineId(string __systemid, string __companyid, [FromRoute] string key, string includeDeleted = "")
        {
            bool IsAuthorized;

            string sCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            IsAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCode).Result.Succeeded;
            if (!IsAuthorized)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode((int)HttpStatusCode.NotFound);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            IsAuthorized = _authzService.AuthorizeAsync(User, "HasTableItran").Result.Succeeded;
            if (!IsAuthorized)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Includes only this navigation, so SOPTransactions stays unloaded on the returned
            // record.
            return Ok(__context.CostingJobDetails.Include("SOPTransactionsPurchaseJobLineId").AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key)?.SOPTransactionsPurchaseJobLineId);
        }
    }
}
