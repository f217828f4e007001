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
    /// Class-level policy gates every action; each action checks the table policy again after the
    /// company database check.
    /// </summary>
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTablePanal")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PurchaseAnalysisSetController : ODataController
    {
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        /// <summary>
        /// Page size comes from configuration once per instance and only feeds the response header.
        /// </summary>
        public PurchaseAnalysisSetController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;

            // A null setting converts to 0; text that is not a number throws during construction.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// Retrieves rows from the PurchaseAnalysisSet dataset.
        /// </summary>
        /// <param name="__systemid"></param>
        /// <param name="__companyid"></param>
        /// <param name="includeDeleted">If 'Y' then records flagged as deleted are returned too.</param>
        /// <returns>Data for the authorized user.</returns>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PurchaseAnalysis> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool auth = false;

            var group = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // Viability short-circuits the policy check; the policy name is "HasDatabase" plus the
            // company code string.
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + group).Result.Succeeded;

            if (!auth)
            {
                Response.StatusCode = 401;
                // A null query with status 401 gives an empty body, so the status must be set on
                // Response.
                return null;
            }

            // The pooled context is handed back only through the callback below, which covers
            // every later return.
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

            // This denial follows callback registration, so the context is still returned.
            auth = _authzService.AuthorizeAsync(User, "HasTablePanal").Result.Succeeded;

            if (!auth)
            {
                Response.StatusCode = 401;
                return null;
            }

            // Error paths send no page size header.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Only "y" in any casing includes rows hidden by the query filters.
            if (includeDeleted.ToLowerInvariant() == "y")
                return _context.PurchaseAnalysisSet.IgnoreQueryFilters();
            else
                return _context.PurchaseAnalysisSet;
        }

        /// <summary>
        /// Retrieves a single row from the PurchaseAnalysis dataset.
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

            // The pooled context is handed back only through the callback below, which covers
            // every later return.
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

            auth = _authzService.AuthorizeAsync(User, "HasTablePanal").Result.Succeeded;

            if (!auth)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // The whole set is read into memory before matching; the key must equal
            // RecordId.ToString(), and a miss returns 200 with null.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(_context.PurchaseAnalysisSet.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            else
                return Ok(_context.PurchaseAnalysisSet.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
        }
    }
}
