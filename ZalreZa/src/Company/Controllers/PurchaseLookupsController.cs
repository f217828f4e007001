/*
 * Serves PurchaseLookup records over OData, scoped to the company given by __systemid and
 * __companyid. It offers the full collection, one lookup by key, and two navigation reads that
 * return a lookup's PurchaseAccountsPls or PurchasePirHeaders. Every action repeats the same guard
 * sequence: a company viability check, a per-company database policy, a borrowed CompanyContext,
 * and a release callback tied to response completion. This is followed by a table policy and the
 * CustomPageSize header. Only the two plain Get actions honour includeDeleted. The navigation
 * actions check the policy of the related table instead of this one.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System;
using System.Linq;



namespace ZalreZa.OData.Company.Controllers
{ 
#line hidden
    [Authorize(Policy="HasTablePlook", AuthenticationSchemes="basic,Negotiate")]
    [ApiExplorerSettings(GroupName="Company")]
    public  class PurchaseLookupsController : ODataController
    {
        /// <summary>
        /// Used for the policy checks made inside each action, which run in addition to the
        /// class-level Authorize attribute.
        /// </summary>
        private IAuthorizationService _authzService;

        /// <summary>
        /// Converted from configuration at construction and echoed in the CustomPageSize response
        /// header; it is independent of the PageSize argument on the query attributes.
        /// </summary>
        private int CustomPageSize = 0;
        
        public PurchaseLookupsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
            {
                _authzService = authzService;
                CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
            }

        [CustomEnableQuery(PageSize=10000)]
        public IQueryable<PurchaseLookup> Get(string __systemid, string __companyid, string includeDeleted="")
        {
            bool isAuthorized = false;
            string strCompanyCode = ZalreZa.Helpers.OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // Short-circuit evaluation means the "HasDatabase" plus company-code policy is checked
            // only when the company is viable; .Result waits synchronously on the asynchronous
            // authorization call.
            isAuthorized = ZalreZa.Helpers.OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + strCompanyCode).Result.Succeeded;
            if (!isAuthorized)
            { 
                Response.StatusCode = StatusCodes.Status401Unauthorized;
                // Because the method must return an IQueryable, the status code is written to
                // Response directly and null stands in for the result.
                return null;

            }
        //// Get a copy of the data context. The returned context should be released after use.
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if(__context == null)
            {
                Response.StatusCode = StatusCodes.Status404NotFound;
                return null;
            }
            //// Set up a callback for the expiry of the context
            Response.OnCompleted(async () => 
            {
                // This callback is registered ahead of the table policy check, so the context
                // returns to ZenraLin on every path after it was obtained. It fires after the
                // response is written, which keeps the context open while the returned query is
                // executed.
                ZenraLin.ReturnCompanyContext(__context);
            });
                
            
            
            
            // This repeats the policy the class attribute already requires; failing it leaves the
            // context registered for return.
            isAuthorized = _authzService.AuthorizeAsync(this.User, "HasTablePlook").Result.Succeeded;
            if (!isAuthorized)
            { 
                Response.StatusCode = StatusCodes.Status401Unauthorized;
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());


            // "y" in any casing makes IgnoreQueryFilters drop the context's global query filters;
            // the empty default and other values leave them in force.
            if (includeDeleted.ToLowerInvariant() == "y")
            { 
                
                return __context.PurchaseLookups.IgnoreQueryFilters();
            }
            return __context.PurchaseLookups;
        }
        
        [CustomEnableQuery(PageSize=10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted="")
        {
            bool isAuthorized = false;
            string strCompanyCode = ZalreZa.Helpers.OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = ZalreZa.Helpers.OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + strCompanyCode).Result.Succeeded;
            if (!isAuthorized)
            {
               return this.StatusCode(StatusCodes.Status401Unauthorized);
            }
            //// Get a copy of the data context. The returned context should be released after use.
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if(__context == null)
            {
               return this.StatusCode(StatusCodes.Status404NotFound);
            }
            //// Set up a callback for the expiry of the context
            Response.OnCompleted(async () => 
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            isAuthorized = _authzService.AuthorizeAsync(this.User, "HasTablePlook").Result.Succeeded;
            if (!isAuthorized)
            {
               return this.StatusCode(StatusCodes.Status401Unauthorized);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            { 
                
                // The comparison runs in memory after AsEnumerable: each RecordId is turned into a
                // string and must equal key exactly. For example, a RecordId rendering as "7"
                // matches "7" but not " 7". If no row matches, Ok is given null.
                return Ok(__context.PurchaseLookups.IgnoreQueryFilters().AsEnumerable().FirstOrDefault<PurchaseLookup>(x => x.RecordId.ToString() == key));
            }
            
            return Ok(__context.PurchaseLookups.AsEnumerable().FirstOrDefault<PurchaseLookup>(x => x.RecordId.ToString() == key));
        }

        /// <summary>
        /// Returns the PurchaseAccountsPls navigation collection of the lookup whose RecordId
        /// matches key. It is hidden from the API explorer by IgnoreApi.
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPurchaseAccountsPls(string __systemid, string __companyid, string key, string includeDeleted="")
        {
            bool isAuthorized = false;
            string strCompanyCode = ZalreZa.Helpers.OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = ZalreZa.Helpers.OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + strCompanyCode).Result.Succeeded;
            if (!isAuthorized)
            {
               return this.StatusCode(StatusCodes.Status401Unauthorized);
            }
            //// Get a copy of the data context. The returned context should be released after use.
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if(__context == null)
            {
               return this.StatusCode(StatusCodes.Status404NotFound);
            }
            //// Set up a callback for the expiry of the context
            Response.OnCompleted(async () => 
            {
                // The context is returned after the response completes, including when the policy
                // check below fails.
                ZenraLin.ReturnCompanyContext(__context);
            });

            // This checks HasTablePname, the policy for the related table, while the class
            // attribute still requires HasTablePlook, so the caller must pass both.
            isAuthorized = _authzService.AuthorizeAsync(this.User, "HasTablePname").Result.Succeeded;
            if (!isAuthorized)
            {
               return this.StatusCode(StatusCodes.Status401Unauthorized);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            
            // Include loads the PurchaseAccountsPls navigation together with the lookup rows
            // before the in-memory key match. If no lookup matches, the ?. operator yields null
            // and Ok receives null. This path never calls IgnoreQueryFilters.
            return Ok(__context.PurchaseLookups.Include("PurchaseAccountsPls").AsEnumerable().FirstOrDefault<PurchaseLookup>(x => x.RecordId.ToString() == key)?.PurchaseAccountsPls);
        }

        /// <summary>
        /// Returns the PurchasePirHeaders navigation collection of the lookup whose RecordId
        /// matches key. IgnoreApi keeps it out of the API description.
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPurchasePirHeaders(string __systemid, string __companyid, string key, string includeDeleted="")
        {
            bool isAuthorized = false;
            string strCompanyCode = ZalreZa.Helpers.OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = ZalreZa.Helpers.OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + strCompanyCode).Result.Succeeded;
            if (!isAuthorized)
            {
               return this.StatusCode(StatusCodes.Status401Unauthorized);
            }
            //// Get a copy of the data context. The returned context should be released after use.
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if(__context == null)
            {
               return this.StatusCode(StatusCodes.Status404NotFound);
            }
            //// Set up a callback for the expiry of the context
            Response.OnCompleted(async () => 
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // The caller must satisfy HasTablePhead for the header table here, as well as the
            // class-level HasTablePlook policy.
            isAuthorized = _authzService.AuthorizeAsync(this.User, "HasTablePhead").Result.Succeeded;
            if (!isAuthorized)
            {
               return this.StatusCode(StatusCodes.Status401Unauthorized);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            
            // PurchasePirHeaders is eagerly loaded through Include before the in-memory match on
            // RecordId's string form. If no lookup matches, the ?. operator gives null, so Ok
            // receives null. The global query filters always stay in effect on this path.
            return Ok(__context.PurchaseLookups.Include("PurchasePirHeaders").AsEnumerable().FirstOrDefault<PurchaseLookup>(x => x.RecordId.ToString() == key)?.PurchasePirHeaders);
        }
#line default
    }
}
