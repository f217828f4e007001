using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Deltas;
using Microsoft.AspNetCore.OData.Formatter;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using System;
using System.Linq;
using System.Net;
using System.Text.Json;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Options;
using Microsoft.OData.UriParser;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// "HasTableFasslc" guards the class and is checked again in each action after the company
    /// rights check.
    /// </summary>
    [Authorize(Policy = "HasTableFasslc", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]    
    public class FixedAssetsAssetLocationsController : ODataController
    {
        private readonly IAuthorizationService _authzService;
        int CustomPageSize = 0;

        public FixedAssetsAssetLocationsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// The context outlives this method because the IQueryable is enumerated during
        /// serialisation. It is released in OnCompleted.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<FixedAssetsAssetLocation> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            // Setup the security check
            bool isOK = false;
            // The company code completes the "HasDatabase" policy name, which is only evaluated
            // for a viable company.
            string _CompCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // Check are we on viable company
            isOK = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _CompCode).Result.Succeeded;
            
            // Check - If fail then return unauthorised
            if (!isOK)
            {
                Response.StatusCode = 401;
                return null;
            }

            CompanyContext __context = null;
            __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                // 404 means no context for this system and company pair.
                return null;
            }

            // Need a function for when output is complete so we can return the db context
            Response.OnCompleted(async () =>
            {
                // Handed back only after the response completes, so the locations query can still
                // read from it.
                ZenraLin.ReturnCompanyContext(__context);
            });

            // This check comes after OnCompleted is registered, so a failure here still returns
            // the context.
            isOK = _authzService.AuthorizeAsync(User, "HasTableFasslc").Result.Succeeded;

            // Check - If fail then return unauthorised
            if (!isOK)
            {
                Response.StatusCode = 401;
                return null;
            }

            // Add this HTTP header to the output to tell the client the current page size
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Only a case-insensitive "y" includes deleted locations.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.FixedAssetsAssetLocations.IgnoreQueryFilters();
            }
            else
            {
                return __context.FixedAssetsAssetLocations;
            }
        }

        /// <summary>
        /// Key lookup compares text against RecordId.ToString(). No match gives Ok(null).
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            // Setup the security check
            bool isOK = false;
            string _CompCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // Check are we on viable company
            isOK = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _CompCode).Result.Succeeded;

            // Check - If fail then return unauthorised
            if (!isOK)
            {
                return this.StatusCode(401);
            }

            CompanyContext __context = null;
            // The context taken here is passed back through ReturnCompanyContext when output is complete.
            __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return this.StatusCode(404);
            }

            // Need a function for when output is complete so we can return the db context
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            isOK = _authzService.AuthorizeAsync(User, "HasTableFasslc").Result.Succeeded;

            // Check - If fail then return unauthorised
            if (!isOK)
            {
                return this.StatusCode(401);
            }

            // Add this HTTP header to the output to tell the client the current page size
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // AsEnumerable loads every location row before filtering by key in memory.
                return Ok(__context.FixedAssetsAssetLocations.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                return Ok(__context.FixedAssetsAssetLocations.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
        }
    }
}
