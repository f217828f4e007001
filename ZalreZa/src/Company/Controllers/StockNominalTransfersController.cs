/*
 * Serves stock nominal transfer records over OData: one action returns a queryable set and the
 * other returns one record by key. Each action first requires a viable company and the caller's
 * per-company "HasDatabase" policy, then fetches a company context, then checks the table policy.
 * The context is handed back to ZenraLin.ReturnCompanyContext only after the response completes,
 * because the results are read from it during serialization.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System.Linq;


#nullable disable
namespace ZalreZa.OData.Company.Controllers
{
	/// <summary>
	/// Either the basic or the Negotiate scheme can authenticate the caller, and both actions check
	/// this class policy again after the company checks.
	/// </summary>
	[Authorize(Policy = "HasTableCnoml", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class StockNominalTransfersController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Set once in the constructor and only echoed to clients in the CustomPageSize response
        /// header.
        /// </summary>
        int CustomPageSize = 0;

        public StockNominalTransfersController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = System.Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<ZalreZa.OData.Company.Models.StockNominalTransfer> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool st = false;
            string cConfString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The && short-circuits, so the database policy, named "HasDatabase" plus the company
            // code string, is only evaluated for a company that passes IsViableCompany.
            st = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + cConfString).Result.Succeeded;
            if (!st)
            {
                Response.StatusCode = 401;
                return null;
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            // This is registered before the table check, so the context is handed back even when
            // that check returns 401.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            st = _authzService.AuthorizeAsync(User, "HasTableCnoml").Result.Succeeded;
            if (!st) { Response.StatusCode = 401; return null; }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The comparison ignores case, so "Y" or "y" drops the EF Core global query filters,
            // while the empty default keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.StockNominalTransfers.IgnoreQueryFilters();
            }
            else
            {
                return __context.StockNominalTransfers;
            }
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool st = false;
            string cConfString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            st = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + cConfString).Result.Succeeded;
            if (!st)
            {
                return StatusCode(401);
            }
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            st = _authzService.AuthorizeAsync(User, "HasTableCnoml").Result.Succeeded;
            if (!st) { return StatusCode(401); }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // AsEnumerable loads the rows into memory and compares the text of RecordId with
                // key, so a RecordId of 42 matches "42" but not "042". With no match, Ok is given
                // null rather than a 404 result.
                return Ok(__context.StockNominalTransfers.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                return Ok(__context.StockNominalTransfers.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
        }
    }
}
