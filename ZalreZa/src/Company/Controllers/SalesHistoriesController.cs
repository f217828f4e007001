/*
 * Serves OData reads of sales history rows for the company picked by __systemid and __companyid.
 * Each action first checks company viability and the per-company database policy, then takes a
 * CompanyContext from ZenraLin and hands it back when the response completes, then checks
 * HasTableHsanal and sets the CustomPageSize header. The collection Get returns an unexecuted
 * IQueryable, and the keyed Get returns the row whose RecordId, as text, equals key.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Formatter;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.Extensions.Options;
using ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// HasTableHsanal, under basic or Negotiate authentication, must pass before either action
    /// runs.
    /// </summary>
    [ApiExplorerSettings(GroupName = "Company")]
    [Authorize(Policy = "HasTableHsanal", AuthenticationSchemes = "basic,Negotiate")]
    public class SalesHistoriesController : ODataController
    {
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        public SalesHistoriesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            this._authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        
        /// <summary>
        /// Because the return type is IQueryable, failures are reported through Response.StatusCode
        /// and a null return.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<SalesHistory> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            CompanyContext __context = null;

            bool success = false;

            string companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&
                this._authzService.AuthorizeAsync(this.User, "HasDatabase" + companyCodeString).Result.Succeeded;
            if (!success)
            {
                Response.StatusCode = 401;
                return null;
            }

            __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if(__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }

            // The returned query runs after this method, so the context is handed back to ZenraLin
            // only once the response completes; registering here also covers the 401 path below.
            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });

            success = this._authzService.AuthorizeAsync(this.User, "HasTableHsanal").Result.Succeeded;
            if (!success)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // "y" or "Y" lifts the global query filters on SalesHistories; any other value,
            // including the empty default, keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.SalesHistories.IgnoreQueryFilters<SalesHistory>();
            }

            return __context.SalesHistories;
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool success = false;

            string companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            success = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&
                this._authzService.AuthorizeAsync(this.User, "HasDatabase" + companyCodeString).Result.Succeeded;
            if (!success)
            {
                return this.StatusCode(401);
            }

            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return this.StatusCode(404);
            }

            Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });

            success = this._authzService.AuthorizeAsync(this.User, "HasTableHsanal").Result.Succeeded;
            if (!success)
            {
                return this.StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // The rows are enumerated in memory and compared on RecordId.ToString(), so key
                // "5" matches RecordId 5 but "05" does not; if nothing matches, Ok receives null.
                return Ok(__context.SalesHistories.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }

            return Ok(__context.SalesHistories.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
        }
    }
}
