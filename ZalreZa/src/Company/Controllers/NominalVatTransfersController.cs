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
    /// Class-level policy gates every action before it runs; the same table policy is checked again
    /// inside each action after the company database check.
    /// </summary>
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableNvat")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class NominalVatTransfersController : ODataController
    {
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        /// <summary>
        /// Page size comes from configuration once per controller instance and is only echoed to
        /// clients in a response header.
        /// </summary>
        public NominalVatTransfersController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;

            // Convert.ToInt32 gives 0 for a null value and throws on text that is not a number, so
            // an unset setting yields a header of "0".
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// Retrieves rows from the NominalVatTransfers dataset.
        /// </summary>
        /// <param name="__systemid"></param>
        /// <param name="__companyid"></param>
        /// <param name="includeDeleted">If 'Y' then records flagged as deleted are returned too.</param>
        /// <returns>Data for the authorized user.</returns>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<NominalVatTransfer> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool auth = false;

            var group = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // Company viability is checked before the per-database policy, so an unknown company
            // short-circuits without an authorization call. The policy name is "HasDatabase"
            // followed by the company code string.
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + group).Result.Succeeded;

            if (!auth)
            {
                Response.StatusCode = 401;
                // Returning null with status 401 leaves the body empty; the status must be set on
                // Response because this action returns a query, not a result.
                return null;
            }

            // The context comes from a pool and must be handed back; every path after this line
            // that returns still relies on the callback below.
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

            // Table access is checked after the context is taken, so a denial here still returns
            // the context through the completion callback.
            auth = _authzService.AuthorizeAsync(User, "HasTableNvat").Result.Succeeded;

            if (!auth)
            {
                Response.StatusCode = 401;
                return null;
            }

            // Header is added only on the success path; the 401 and 404 paths send no page size.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Any casing of "y" counts; every other value, including the empty default, keeps the
            // query filters that hide deleted rows.
            if (includeDeleted.ToLowerInvariant() == "y")
                return _context.NominalVatTransfers.IgnoreQueryFilters();
            else
                return _context.NominalVatTransfers;
        }

        /// <summary>
        /// Retrieves a single row from the NominalVatTransfer dataset.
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
                // The single-row action returns results instead of setting Response.StatusCode, so
                // 401 here goes through the MVC result pipeline.
                return StatusCode(401);
            }

            // As in the list action, this context comes from a pool and is handed back by the
            // completion callback registered below.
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

            auth = _authzService.AuthorizeAsync(User, "HasTableNvat").Result.Succeeded;

            if (!auth)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // AsEnumerable pulls every row into memory and compares the key as text, so the key
            // must match RecordId.ToString() exactly; no match returns 200 with a null body.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(_context.NominalVatTransfers.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            else
                return Ok(_context.NominalVatTransfers.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));

        }
    }
}
