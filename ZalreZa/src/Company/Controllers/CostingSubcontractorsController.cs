/*
 * Serves the CostingSubcontractors entity set over OData for one company. It returns the whole
 * set, one subcontractor by SubcontractorCode, or one of three related collections reached from a
 * single subcontractor. Every action runs the same sequence. First come company viability and the
 * HasDatabase policy for the company code string. Next a database context is borrowed from
 * ZenraLin, then a table policy is checked, then the CustomPageSize header is added and the query
 * runs. Each navigation action checks the policy of the table it returns, not HasTableJscon.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System.Linq;
using System.Net;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// This attribute applies HasTableJscon to every action here. The navigation actions also check
    /// their own table policy, so callers of those need both.
    /// </summary>
    [Authorize(Policy = "HasTableJscon", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class CostingSubcontractorsController : ODataController
    {
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        public CostingSubcontractorsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // Converted once when the controller is constructed. In this class the value is only
            // reported back in a header.
            CustomPageSize = System.Convert.ToInt32(options.Value.CustomPageSize);
        }
        // GET: OData/CostingSubcontractors    GET: OData/CCDBNAME/CompanyCode/CostingSubcontractors
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<CostingSubcontractor> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool allowed = false;
            string uniqueKey = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            allowed = OperaServiceHelper.IsViableCompany(__systemid, __companyid)
                   && _authzService.AuthorizeAsync(this.User, "HasDatabase" + uniqueKey).Result.Succeeded;
            if (!allowed)
            {
                Response.StatusCode = 401; //UnAuthorized
                // This failure happens before any context is borrowed, so nothing has to be
                // returned to ZenraLin.
                return null;
            }
            //Get Dynamic Connection 
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context is null)
            {
                Response.StatusCode = 404; //Not Found
                return null;
            }
            // Once a context is held, this callback is its only way back to ZenraLin. It runs
            // after the response is sent, so the returned IQueryable can still be enumerated
            // against an open context. It also covers the early 401 below.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // The table check comes after the borrow. A caller denied here still causes one
            // context to be taken and later returned.
            allowed = _authzService.AuthorizeAsync(this.User, "HasTableJscon").Result.Succeeded;
            if (!allowed)
            {
                Response.StatusCode = 401; //UnAuthorized
                return null;
            }
            Response.Headers.Append(key: "CustomPageSize", value: CustomPageSize.ToString());
            // "y" in any casing removes the EF Core global query filters for this set. Any other
            // value, including the empty default, leaves them applied.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.CostingSubcontractors.IgnoreQueryFilters();
            else
                return __context.CostingSubcontractors;
        }

        //GET: OData/CostingSubcontractors(key={key[CostingSubcontractor.SubcontractorCode]})
        //GET: OData/CCDBNAME/CompanyCode/CostingSubcontractors(key={key[CostingSubcontractor.SubcontractorCode]})
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool allowed = false;
            string uniqueKey = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // Same company gate as the collection action. Because this action returns
            // IActionResult, failures come back as StatusCode results instead of a status set on
            // Response.
            allowed = OperaServiceHelper.IsViableCompany(__systemid, __companyid)
                   && _authzService.AuthorizeAsync(this.User, "HasDatabase" + uniqueKey).Result.Succeeded;
            if (!allowed)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context is null)
            {
                return StatusCode(404); //Not Found
            }

            // This registration sits before the table check so the borrowed context is returned on
            // the 401 path too.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            allowed = _authzService.AuthorizeAsync(this.User, "HasTableJscon").Result.Succeeded;
            if (!allowed)
            {
                return StatusCode(401);
            }
            Response.Headers.Append(key: "CustomPageSize", value: CustomPageSize.ToString());
            // Rows are enumerated in memory and compared by the string form of SubcontractorCode.
            // The comparison is exact and case-sensitive, so "ab01" does not find "AB01". When
            // nothing matches, Ok receives null.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(__context.CostingSubcontractors.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.SubcontractorCode.ToString() == key));
            else
                return Ok(__context.CostingSubcontractors.AsEnumerable().FirstOrDefault(x => x.SubcontractorCode.ToString() == key));
        }

        /// <summary>
        /// Hidden from API explorer output. This action returns the CostingBatchDetails collection
        /// of the subcontractor whose code equals key.
        /// </summary>
        [ApiExplorerSettings(IgnoreApi = true)]
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult GetCostingBatchDetails(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool allowed = false;
            string uniqueKey = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            allowed = OperaServiceHelper.IsViableCompany(__systemid, __companyid)
                   && _authzService.AuthorizeAsync(this.User, "HasDatabase" + uniqueKey).Result.Succeeded;
            if (!allowed)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context is null)
            {
                return StatusCode(404); //Not Found
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Batch details are gated by HasTableJbline here, on top of the class-level
            // HasTableJscon.
            allowed = _authzService.AuthorizeAsync(this.User, "HasTableJbline").Result.Succeeded;
            if (!allowed)
            {
                return StatusCode(401);
            }

            Response.Headers.Append(key: "CustomPageSize", value: CustomPageSize.ToString());

            // Include loads each subcontractor's CostingBatchDetails before the in-memory match on
            // SubcontractorCode. If no subcontractor matches, ?. yields null, so Ok gets null
            // rather than an empty collection.
            return Ok(__context.CostingSubcontractors.Include("CostingBatchDetails").AsEnumerable().FirstOrDefault(x => x.SubcontractorCode.ToString() == key)?.CostingBatchDetails);
        }

        [ApiExplorerSettings(IgnoreApi = true)]
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult GetCostingSubcontractorTransactions(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool allowed = false;
            string uniqueKey = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            allowed = OperaServiceHelper.IsViableCompany(__systemid, __companyid)
                   && _authzService.AuthorizeAsync(this.User, "HasDatabase" + uniqueKey).Result.Succeeded;
            if (!allowed)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context is null)
            {
                return StatusCode(404); //Not Found
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // The returned rows belong to the transactions table, so its HasTableJsctr policy is
            // checked here.
            allowed = _authzService.AuthorizeAsync(this.User, "HasTableJsctr").Result.Succeeded;
            if (!allowed)
            {
                return StatusCode(401);
            }

            Response.Headers.Append(key: "CustomPageSize", value: CustomPageSize.ToString());

            // This follows the same pattern as the batch details action, but loads
            // CostingSubcontractorTransactions. No global query filter is bypassed on this path.
            return Ok(__context.CostingSubcontractors.Include("CostingSubcontractorTransactions").AsEnumerable().FirstOrDefault(x => x.SubcontractorCode.ToString() == key)?.CostingSubcontractorTransactions);
        }

        [ApiExplorerSettings(IgnoreApi = true)]
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult GetCostingWorkInProgressItems(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool allowed = false;
            string uniqueKey = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            allowed = OperaServiceHelper.IsViableCompany(__systemid, __companyid)
                   && _authzService.AuthorizeAsync(this.User, "HasDatabase" + uniqueKey).Result.Succeeded;
            if (!allowed)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context is null)
            {
                return StatusCode(404); //Not Found
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // The returned rows come from the work-in-progress table, so HasTableJwipr is required
            // in addition to HasTableJscon.
            allowed = _authzService.AuthorizeAsync(this.User, "HasTableJwipr").Result.Succeeded;
            if (!allowed)
            {
                return StatusCode(401);
            }

            Response.Headers.Append(key: "CustomPageSize", value: CustomPageSize.ToString());

            // Include loads CostingWorkInProgressItems for each subcontractor before the exact
            // string match on SubcontractorCode. A missing subcontractor gives null through ?.
            return Ok(__context.CostingSubcontractors.Include("CostingWorkInProgressItems").AsEnumerable().FirstOrDefault(x => x.SubcontractorCode.ToString() == key)?.CostingWorkInProgressItems);
        }
    }
}
