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
    /// Class-level policy gates every action; each action repeats the table policy check after the
    /// company database check.
    /// </summary>
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTablePcontattr")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PurchaseSupplierAttributesController : ODataController
    {
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        /// <summary>
        /// Page size is read from configuration per instance and used only for the response header.
        /// </summary>
        public PurchaseSupplierAttributesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;

            // A null setting becomes 0; text that is not a number throws while the controller is
            // being built.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// Retrieves rows from the PurchaseSupplierAttributes dataset.
        /// </summary>
        /// <param name="__systemid"></param>
        /// <param name="__companyid"></param>
        /// <param name="includeDeleted">If 'Y' then records flagged as deleted are returned too.</param>
        /// <returns>Data for the authorized user.</returns>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PurchaseSupplierAttribute> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool auth = false;

            var group = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // An unknown company is rejected before any authorization call; the policy name is
            // "HasDatabase" plus the company code string.
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + group).Result.Succeeded;

            if (!auth)
            {
                Response.StatusCode = 401;
                // Status goes on Response because the null query returned here cannot carry one.
                return null;
            }

            // The pooled context is handed back by the callback below on every later path, success
            // or denial.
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

            // Registered callback still returns the context if this check fails.
            auth = _authzService.AuthorizeAsync(User, "HasTablePcontattr").Result.Succeeded;

            if (!auth)
            {
                Response.StatusCode = 401;
                return null;
            }

            // The page size header is only sent on success.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // "y" in any casing bypasses the filters hiding deleted rows; the empty default keeps
            // them.
            if (includeDeleted.ToLowerInvariant() == "y")
                return _context.PurchaseSupplierAttributes.IgnoreQueryFilters();
            else
                return _context.PurchaseSupplierAttributes;
        }

        /// <summary>
        /// Retrieves a single row from the PurchaseSupplierAttribute dataset.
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

            // The pooled context is handed back by the callback below on every later path.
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

            auth = _authzService.AuthorizeAsync(User, "HasTablePcontattr").Result.Succeeded;

            if (!auth)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // All rows are loaded and RecordId is matched as text; no exact match returns 200 with
            // a null body.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(_context.PurchaseSupplierAttributes.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            else
                return Ok(_context.PurchaseSupplierAttributes.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));

        }
    }
}
