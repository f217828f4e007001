/*
 * Serves sales analysis rows from one company database, both as an OData collection and as a
 * single record looked up by RecordId. Each action checks company viability and the per-database
 * policy, then borrows a ZenraLin context whose return is tied to response completion, then checks
 * the table policy. A request passing every check gets the CustomPageSize header and a query whose
 * global filters are kept unless includeDeleted is "y".
 */
#pragma warning disable CA2007


using System;
using System.Data;
using System.Linq;
using System.Net;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;

namespace ZalreZa.OData.Company.Controllers
{
    [ApiExplorerSettings(GroupName = "Company")]
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableSanal")]
    public class SalesAnalysisSetController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Set from CustomAppSettings when the controller is constructed and written unchanged into
        /// the CustomPageSize header of each request that passes every check.
        /// </summary>
        private int CustomPageSize = 0;

        public SalesAnalysisSetController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        // GET: odata/SalesAnalysisSet
        [CustomEnableQuery(PageSize = 10000)]

        public IQueryable<SalesAnalysis> Get(string __systemid, string __companyid, String includeDeleted = "")
        {

            Boolean isAuthorised = false;
            string dbName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // If IsViableCompany is false, the per-database policy is never evaluated. If it is
            // true, the policy name is "HasDatabase" followed by the code string from
            // MakeCompanyCodeString.
            isAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + dbName).Result.Succeeded;
            if (!isAuthorised)
            {
                Response.StatusCode = (int)HttpStatusCode.Unauthorized;
                return null;
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                Response.StatusCode = (int)HttpStatusCode.NotFound;
                return null;
            }

            // Because the returned queryable runs only after the action has returned, the borrowed
            // context must stay alive until the response is finished. Registering now also covers
            // the table-check failure below.
            this.Response.OnCompleted(async () =>
            {

                ZenraLin.ReturnCompanyContext(__context);

            });

            // The class attribute names this same policy; here it is evaluated through the
            // injected service after the company context has been borrowed.
            isAuthorised = _authzService.AuthorizeAsync(this.User, "HasTableSanal").Result.Succeeded;
            if (!isAuthorised)
            {
                Response.StatusCode = (int)HttpStatusCode.Unauthorized;
                return null;
            }

            HttpContext.Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.SalesAnalysisSet.IgnoreQueryFilters();
            }
            else
            {
                return __context.SalesAnalysisSet;
            }

        }

        // GET: odata/SalesAnalysisSet('key')
        [CustomEnableQuery(PageSize = 10000)]

        public IActionResult Get(string __systemid, string __companyid, string key, String includeDeleted = "")
        {

            Boolean isAuthorised = false;
            string dbName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            isAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + dbName).Result.Succeeded;
            if (!isAuthorised)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                return StatusCode((int)HttpStatusCode.NotFound);
            }

            this.Response.OnCompleted(async () =>
            {
            
                ZenraLin.ReturnCompanyContext(__context);
            
            });

            isAuthorised = _authzService.AuthorizeAsync(this.User, "HasTableSanal").Result.Succeeded;
            if (!isAuthorised)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            HttpContext.Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // The lookup runs in memory after AsEnumerable, matching RecordId.ToString()
                // against key exactly, so "7" finds RecordId 7 but "07" does not. A miss gives Ok
                // with a null value.
                return Ok(__context.SalesAnalysisSet.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                return Ok(__context.SalesAnalysisSet.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }

        }


    }
}
