using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using System;
using ZalreZa.OData.Company.Models;
using ZalreZa.OData.Company.Context;
using Microsoft.Extensions.Primitives;
using Microsoft.AspNetCore.Http.Features;
using ZalreZa.Helpers;
using Microsoft.Extensions.Options;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.IdentityModel.Tokens;
using Microsoft.AspNetCore.Authorization;
using System.Security;
using System.Security.Claims;
using System.Security.Principal;
using System.Transactions;
using System.Data.Common;


namespace ZalreZa.OData.Company.Controllers
{
#pragma warning disable 1591
    /// <summary>
    /// Class-level policy gates every action; the same table policy is checked again inside each
    /// action after the company database check.
    /// </summary>
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTablePalloc")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PurchaseAllocationsController : ODataController
    {
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        /// <summary>
        /// Page size comes from configuration once per controller instance and is only echoed in a
        /// response header.
        /// </summary>
        public PurchaseAllocationsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;

            // Convert.ToInt32 gives 0 for a null value and throws on text that is not a number.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// Retrieves rows from the PurchaseAllocations dataset.
        /// </summary>
        /// <param name="__systemid"></param>
        /// <param name="__companyid"></param>
        /// <param name="includeDeleted">If 'Y' then records flagged as deleted are returned too.</param>
        /// <returns>Data for the authorized user.</returns>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PurchaseAllocation> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool auth = false;

            var group = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // An unknown company fails before any authorization call; the policy name is
            // "HasDatabase" plus the company code string.
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + group).Result.Succeeded;

            if (!auth)
            {
                Response.StatusCode = 401;
                // Status is set on Response because a null query cannot carry a status of its own.
                return null;
            }

            // The pooled context must be handed back; the callback below covers every later
            // return, including the table denial.
            var _context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (_context == null) // This should not happen in practice.
            {
                Response.StatusCode = 404;
                return null;
            }

            // Defer context removal until response is sent to client.
            Response.OnCompleted(async () =>
            {
                // Dispose should only return to the pool. Unless there's a leak. See https://github.com/aspnet/EntityFramework.Docs/issues/1211

                ZenraLin.ReturnCompanyContext(_context);

            });

            // Denial at this point still returns the context, since the completion callback is
            // already registered.
            auth = _authzService.AuthorizeAsync(User, "HasTablePalloc").Result.Succeeded;

            if (!auth)
            {
                Response.StatusCode = 401;
                return null;
            }

            // Only successful responses carry the page size header.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Any casing of "y" drops the filters that hide deleted rows; the empty default keeps
            // them.
            if (includeDeleted.ToLowerInvariant() == "y")
                return _context.PurchaseAllocations.IgnoreQueryFilters();
            else
                return _context.PurchaseAllocations;
        }

        /// <summary>
        /// Retrieves a single row from the PurchaseAllocation dataset.
        /// </summary>
        /// <param name="__systemid"></param>
        /// <param name="__companyid"></param>
        /// <param name="key">The key (id) for a single record.</param>
        /// <param name="includeDeleted">If 'Y' then records flagged as deleted are returned too.</param>
        /// <returns>A JSON record.</returns>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool auth = false;

            var group = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + group).Result.Succeeded;

            if (!auth)
            {
                return StatusCode(401);
            }

            // The pooled context is handed back by the completion callback registered below.
            CompanyContext _context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (_context == null) // This should not happen in practice.
            {
                return StatusCode(404);
            }

            // Defer context removal until response is sent to client.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(_context);
            });

            auth = _authzService.AuthorizeAsync(User, "HasTablePalloc").Result.Succeeded;

            if (!auth)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Every row is loaded and RecordId is compared as text; no match yields 200 with a
            // null body.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(_context.PurchaseAllocations.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            else
                return Ok(_context.PurchaseAllocations.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));


        }
    }
}
