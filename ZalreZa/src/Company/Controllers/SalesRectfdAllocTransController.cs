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
    /// <summary>
    /// Class-level policy runs before the action; the same table policy is checked again inside
    /// each action after the company checks, so a 401 can come from either place.
    /// </summary>
    [Authorize(Policy = "HasTableSdealloct", AuthenticationSchemes = ("basic,Negotiate"))]
    [ApiExplorerSettings(GroupName = "Company")]
    public class SalesRectfdAllocTransController : ODataController
    {
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0; 
        public SalesRectfdAllocTransController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // Convert.ToInt32 throws if the configured value is not numeric, which stops the
            // controller from being built; a null value gives 0.
            CustomPageSize = System.Convert.ToInt32(options.Value.CustomPageSize);
            
        }
        
        /// <summary>
        /// The page size on the attribute is fixed at 10000; the configured size is only reported
        /// in a header, not applied here.
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        public IQueryable<SalesRectfdAllocTran> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            CompanyContext __context;
            bool hasAccess = false;

            // ***
            // *** Check for access using company access and general authorisation (by claims) to the controller - if both of these fail return an unauthorized result (401)
            // ***
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The company must be viable before its per-company policy name is built and checked;
            // short-circuiting skips the policy call for a company that is not viable.
            hasAccess = (OperaServiceHelper.IsViableCompany(__systemid, __companyid)) && _authzService.AuthorizeAsync(User, "HasDatabase"+companyCode).Result.Succeeded;
            if (!hasAccess)
            {
                // Unauthorized
                Response.StatusCode = 401;
                // Returning null with a status code set leaves the body empty; the status is what
                // tells the client why.
                return null;
            }

            // ***
            // *** Get the company context - if none is available return a not found result (404)
            // ***
            __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                // Not found
                Response.StatusCode = 404;
                return null;
            }
            
            // At the end of the request return the context to the pool
			Response.OnCompleted(async () => {
				// The context is handed back only after the response is complete, because the
				// returned query is enumerated while the response is written.
				ZenraLin.ReturnCompanyContext(__context);
			});
            
            // ***
            // *** Check for access by policy for the controller methods - if this fails return an unauthorized result (401)
            // ***
			hasAccess = _authzService.AuthorizeAsync(User, "HasTableSdealloct").Result.Succeeded;
            if (!hasAccess)
            {
                // Unauthorized
                Response.StatusCode = 401;
                return null;
            }
            
             // Header is added only once all checks pass, so error responses never carry it.
             Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Only "y" in any case turns on deleted records; an empty or other value keeps the
            // context's query filters. A null value would throw here.
            if (includeDeleted.ToLowerInvariant()=="y")
            {
                return __context.SalesRectfdAllocTrans
                                  .IgnoreQueryFilters();
            }
            else
            {
                return __context.SalesRectfdAllocTrans;
            }
        }

        [CustomEnableQuery(PageSize=10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            CompanyContext __context;
            bool hasAccess = false;

            // ***
            // *** Check for access using company access and general authorisation (by claims) to the controller - if both of these fail return an unauthorized result (401)
            // ***
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            hasAccess = (OperaServiceHelper.IsViableCompany(__systemid, __companyid)) && _authzService.AuthorizeAsync(User, "HasDatabase"+companyCode).Result.Succeeded;
            if (!hasAccess)
            {
                // Unauthorized
                return StatusCode(401);
            }

            // ***
            // *** Get the company context - if none is available return a not found result (404)
            // ***
            __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if ( __context == null)
            {
                // Not found
                return StatusCode(404);
            }

            Response.OnCompleted(async () => {
            	ZenraLin.ReturnCompanyContext(__context);
            });
            
            // ***
            // *** Check for access by policy for the controller methods - if this fails return an unauthorized result (401)
            // ***
			hasAccess = _authzService.AuthorizeAsync(User, "HasTableSdealloct").Result.Succeeded;
            if (!hasAccess)
            {
                // Unauthorized
                return StatusCode(401);
            }
            
             Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant()=="y")
            {
                var retVal =  __context.SalesRectfdAllocTrans
                                  .IgnoreQueryFilters()
                                  .FirstOrDefault( x => x.RecordId.ToString() == key);
                return Ok(retVal);
            }
            else
            {
                return Ok( __context.SalesRectfdAllocTrans
                                    .FirstOrDefault( x => x.RecordId.ToString() == key));
            }
        }
    }
}
