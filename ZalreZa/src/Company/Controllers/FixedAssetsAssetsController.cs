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
    /// The class policy and the in-body check are both "HasTableFasset", and the company check is
    /// added at run time.
    /// </summary>
    [Authorize(Policy = "HasTableFasset", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]    
    public class FixedAssetsAssetsController : ODataController
    {
        private readonly IAuthorizationService _authzService;
        int CustomPageSize = 0;

        public FixedAssetsAssetsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// The query runs after return, so the context goes back through OnCompleted, not before
        /// this method ends.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<FixedAssetsAsset> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            // Setup the security check
            bool isOK = false;
            // The company code completes the "HasDatabase" policy name. The viability check
            // short-circuits before authorisation.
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
                // 404 means no context exists for a company the caller has rights to.
                return null;
            }

            // Need a function for when output is complete so we can return the db context
            Response.OnCompleted(async () =>
            {
                // Returned only once the response has completed, after the asset rows have been
                // written.
                ZenraLin.ReturnCompanyContext(__context);
            });

            // The OnCompleted handler is already registered, so a 401 from this check still
            // releases the context.
            isOK = _authzService.AuthorizeAsync(User, "HasTableFasset").Result.Succeeded;

            // Check - If fail then return unauthorised
            if (!isOK)
            {
                Response.StatusCode = 401;
                return null;
            }

            // Add this HTTP header to the output to tell the client the current page size
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // "y" in any case exposes deleted assets by dropping the query filters. The empty
            // default does not.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.FixedAssetsAssets.IgnoreQueryFilters();
            }
            else
            {
                return __context.FixedAssetsAssets;
            }
        }

        /// <summary>
        /// An unknown key returns Ok(null), not 404. Matching is done against RecordId as text.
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
            // The context taken here is returned through OnCompleted once the response is done.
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

            isOK = _authzService.AuthorizeAsync(User, "HasTableFasset").Result.Succeeded;

            // Check - If fail then return unauthorised
            if (!isOK)
            {
                return this.StatusCode(401);
            }

            // Add this HTTP header to the output to tell the client the current page size
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // Every asset row is read into memory before the key comparison.
                return Ok(__context.FixedAssetsAssets.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                return Ok(__context.FixedAssetsAssets.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
        }
    }
}
