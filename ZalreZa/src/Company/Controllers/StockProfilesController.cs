/*
 * Serves stock profiles of one company over OData: a list query, a single profile by key, and two
 * collections tied to a profile, its stock items and its supplier products. Every action follows
 * the same order. A viable company and its database policy are required, then a company context is
 * fetched and its return is scheduled for when the response completes. A table policy is then
 * checked before the CustomPageSize header and data go out. The class-level HasTableCfact policy
 * applies to all actions, so the two collection actions need it plus their own table policy.
 */
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using ZalreZa.Helpers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System;
using System.Linq;

namespace ZalreZa.OData.Company.Controllers
{
    [Authorize(Policy = "HasTableCfact", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class StockProfilesController : ODataController
    {

        private IAuthorizationService _authzService;
        /// <summary>
        /// Set once from the CustomPageSize app setting; the value is only reported in a response
        /// header, not applied to queries here.
        /// </summary>
        private int CustomPageSize = 0;

        public StockProfilesController(IAuthorizationService authzService, IOptions<Helpers.CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }


        // GET /OData/Company/StockProfiles?__systemid='XX'&__companyid='XXXXXXXX'
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<StockProfile> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool permOk = false;
            string codestr = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // Company viability is checked first; if it fails, the per-company policy, HasDatabase
            // followed by the code string, is never evaluated.
            permOk = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&
                _authzService.AuthorizeAsync(User, "HasDatabase" + codestr).Result.Succeeded;

            if (!permOk)
            {
                // Null with a status code is the only way out here, as the method must return an
                // IQueryable rather than an action result.
                Response.StatusCode = 401;
                return null;
            }

            var __context = Helpers.ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            
            // Scheduling the return before the table check means the 401 path below still gives
            // the context back; waiting for completion keeps it alive while the returned query is
            // enumerated.
            Response.OnCompleted(async () =>
            {
                   ZenraLin.ReturnCompanyContext(__context);
            });

            permOk = _authzService.AuthorizeAsync(User, "HasTableCfact").Result.Succeeded;

            if (!permOk)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Case-insensitive: y and Y both bypass the model's global query filters; empty or any
            // other text leaves them on.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.StockProfiles.IgnoreQueryFilters();
            }
            else
            {
                return __context.StockProfiles;
            }
        }


        // GET /OData/Company/StockProfiles(__systemid='XX', __companyid='XXXXXXXX', key='XX')
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool permOk = false;
            string codestr = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            permOk = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&
                _authzService.AuthorizeAsync(User, "HasDatabase" + codestr).Result.Succeeded;

            if (!permOk)
            {
                return StatusCode(401);
            }

            var __context = Helpers.ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                   ZenraLin.ReturnCompanyContext(__context);
            });

            permOk = _authzService.AuthorizeAsync(User, "HasTableCfact").Result.Succeeded;

            if (!permOk)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // StockProfileCode is turned into text and compared with key exactly; every
                // profile is loaded first and matching runs in memory, and a missing code yields
                // Ok with null.
                return Ok(__context.StockProfiles.IgnoreQueryFilters().ToArray().FirstOrDefault(x => x.StockProfileCode.ToString() == key));
            }
            else
            {
                return Ok(__context.StockProfiles.ToArray().FirstOrDefault(x => x.StockProfileCode.ToString() == key));
            }
        }

        // GET /OData/Company/StockProfiles/StockItems?__systemid=''&__companyid=''&key=''
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetStockItems(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool permOk = false;
            string codestr = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            permOk = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&
                _authzService.AuthorizeAsync(User, "HasDatabase" + codestr).Result.Succeeded;

            if (!permOk)
            {
                return StatusCode(401);
            }

            var __context = Helpers.ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                   ZenraLin.ReturnCompanyContext(__context);
            });

            // Stock items are guarded by the HasTableCname policy, not the profile table policy.
            var r = _authzService.AuthorizeAsync(User, "HasTableCname").Result;
            permOk = r.Succeeded;

            if (!permOk)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Include loads each profile's StockItems so the navigation is filled on the matched
            // profile; ?. returns null rather than throwing when no code matches.
            return Ok(__context.StockProfiles.Include("StockItems").ToArray().FirstOrDefault(x => x.StockProfileCode.ToString() == key)?.StockItems);
        }

       
        // GET /OData/Company/StockProfiles/POPSupplierProducts?__systemid=''&__companyid=''&key=''
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPOPSupplierProducts(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool permOk = false;
            string codestr = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            permOk = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&
                _authzService.AuthorizeAsync(User, "HasDatabase" + codestr).Result.Succeeded;

            if (!permOk)
            {
                return StatusCode(401);
            }

            var __context = Helpers.ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                   ZenraLin.ReturnCompanyContext(__context);
            });

            // Supplier products need the HasTableDsprod policy in addition to the class-level one.
            var r = _authzService.AuthorizeAsync(User, "HasTableDsprod").Result;
            permOk = r.Succeeded;

            if (!permOk)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Same lookup as for stock items, but filling and returning the POPSupplierProducts
            // navigation of the profile whose code text equals key.
            return Ok(__context.StockProfiles.Include("POPSupplierProducts").ToArray().FirstOrDefault(x => x.StockProfileCode.ToString() == key)?.POPSupplierProducts);
        }    
           
    
    }
}
