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
    /// The class policy and the in-body table check both use "HasTableDsprod".
    /// </summary>
    [Authorize(Policy = "HasTableDsprod", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]    
    public class POPSupplierProductsController : ODataController
    {
        private readonly IAuthorizationService _authzService;
        int CustomPageSize = 0;

        public POPSupplierProductsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// The IQueryable is enumerated after return, so the context is released in OnCompleted
        /// rather than here.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<POPSupplierProduct> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            // Setup the security check
            bool isOK = false;
            // The company policy name is built as "HasDatabase" plus this code. An unviable
            // company fails before that policy is checked.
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
                // A null context with valid rights is reported as 404.
                return null;
            }

            // Need a function for when output is complete so we can return the db context
            Response.OnCompleted(async () =>
            {
                // The context is handed back only when the response has finished, because
                // serialisation still reads from it.
                ZenraLin.ReturnCompanyContext(__context);
            });

            // If this check fails the method exits early, but the context is still returned
            // because OnCompleted was registered before it.
            isOK = _authzService.AuthorizeAsync(User, "HasTableDsprod").Result.Succeeded;

            // Check - If fail then return unauthorised
            if (!isOK)
            {
                Response.StatusCode = 401;
                return null;
            }

            // Add this HTTP header to the output to tell the client the current page size
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Only a case-insensitive "y" includes deleted supplier products. Every other value
            // keeps the query filters.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.POPSupplierProducts.IgnoreQueryFilters();
            }
            else
            {
                return __context.POPSupplierProducts;
            }
        }

        /// <summary>
        /// The key must equal RecordId.ToString(). A key that matches nothing returns Ok with a
        /// null body.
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
            // The context is handed back through ReturnCompanyContext once the response completes.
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
            isOK = _authzService.AuthorizeAsync(User, "HasTableDsprod").Result.Succeeded;

            // Check - If fail then return unauthorised
            if (!isOK)
            {
                return this.StatusCode(401);
            }

            // Add this HTTP header to the output to tell the client the current page size
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // AsEnumerable pulls every row into memory before the key is compared.
                return Ok(__context.POPSupplierProducts.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                return Ok(__context.POPSupplierProducts.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
        }
    }
}
