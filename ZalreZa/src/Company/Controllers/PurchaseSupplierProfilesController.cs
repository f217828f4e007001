/*
 * Serves purchase supplier profiles over OData, either as a queryable set, as one profile chosen
 * by key, or as the supplier accounts linked to one profile. Every action runs the same guard
 * sequence: company viability plus the per-company database policy, then borrowing a company
 * context whose return is registered on response completion, then a table policy, then the
 * page-size header. The two Get actions check the profile table policy and honour includeDeleted,
 * while the accounts action checks a different table policy, ignores includeDeleted and reads with
 * the query filters in place.
 */
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using System.Linq;
using ZalreZa.Helpers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Microsoft.AspNetCore.Authorization;
using System;

namespace ZalreZa.OData.Company.Controllers
{
    [Authorize(Policy = "HasTablePprfls", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PurchaseSupplierProfilesController : ODataController
    {
        /// <summary>
        /// Parsed once from settings when the controller is built; its only use is to travel to the
        /// client in the CustomPageSize header.
        /// </summary>
        private int CustomPageSize = 0;
        private IAuthorizationService _authzService;

        public PurchaseSupplierProfilesController(
            IAuthorizationService authzService,
            IOptions<CustomAppSettings> options
            )
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PurchaseSupplierProfile> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool isAuthorized = false;
            // The code string built here is appended to "HasDatabase" to name the per-company
            // policy; an unviable company fails before that policy is evaluated, because &&
            // short-circuits.
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid)
                && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;
            if (!isAuthorized)
            {
                Response.StatusCode = 401;
                return null;
            }
            var _context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (_context is null)
            {
                Response.StatusCode = 404;
                return null;
            }
            // Placed ahead of the table policy check, so the borrowed context is returned even
            // when that check ends the request with 401.
            this.Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(_context); });

            // Specific database access 
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTablePprfls").Result.Succeeded;
            if (!isAuthorized)
            {
                Response.StatusCode = 401;
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Only "y" after lowercasing selects the unfiltered set; the default empty string
            // falls through to the filtered one.
            if (includeDeleted.ToLowerInvariant() == "y")
                return _context.PurchaseSupplierProfiles.IgnoreQueryFilters();
            else
                return _context.PurchaseSupplierProfiles;
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) 
                && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            // This context is handed back with ReturnCompanyContext once the response completes.
            var _context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (_context is null)
            {
                return StatusCode(404);
            }
            this.Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(_context); });
            // Specific database access 
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTablePprfls").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The key is matched against the string form of RecordId after rows are enumerated in
            // memory; an unmatched key still yields 200 with a null body.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(_context.PurchaseSupplierProfiles.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x =>
                    x.RecordId.ToString() == key));
            else
                return Ok(_context.PurchaseSupplierProfiles.AsEnumerable().FirstOrDefault(x =>
                    x.RecordId.ToString() == key));
        }

        /// <summary>
        /// Hidden from the API description; the class-level HasTablePprfls policy still applies,
        /// and the body also checks HasTablePname before reading.
        /// </summary>
        [ApiExplorerSettings(IgnoreApi = true)]
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult GetProfileSupplierAccounts(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) 
                && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            var _context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (_context is null)
            {
                return StatusCode(404);
            }
            this.Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(_context); });
            // Specific database access 
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTablePname").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Include loads the ProfileSupplierAccounts navigation along with each profile, the
            // key picks one profile as in Get, and the null-conditional returns null instead of
            // throwing when no profile matches.
            return Ok(_context.PurchaseSupplierProfiles.Include(nameof(PurchaseSupplierProfile.ProfileSupplierAccounts)).AsEnumerable()
                .FirstOrDefault(x => x.RecordId.ToString() == key)?.ProfileSupplierAccounts);
        }
    }
}
