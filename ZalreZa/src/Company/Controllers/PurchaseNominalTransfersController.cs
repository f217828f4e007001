/*
 * Serves purchase nominal transfer records over OData, either as a whole queryable set or as one
 * record picked by key, scoped to a system and company given in the route. Both actions run the
 * same sequence: check that the company is viable and that the caller passes the policy built from
 * the company code, borrow a company context, register its return for when the response completes,
 * then check the table policy before reading. An includeDeleted value of "y", in any case, makes
 * the read skip the context's global query filters.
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
    [Authorize(Policy = "HasTablePnoml", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PurchaseNominalTransfersController : ODataController
    {
        /// <summary>
        /// Filled from the CustomPageSize app setting in the constructor, and sent back to clients
        /// by each action in a response header of the same name.
        /// </summary>
        private int CustomPageSize = 0;
        private IAuthorizationService _authzService;

        public PurchaseNominalTransfersController(
            IAuthorizationService authzService,
            IOptions<CustomAppSettings> options
            )
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// Returns the query without running it, so the query attribute can apply the client's
        /// options and a page size of 10000 against the database; on failure it returns null with
        /// the status code already set on Response.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PurchaseNominalTransfer> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool isAuthorized = false;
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
            // Registered before the table check, so a 401 from that check still sends the borrowed
            // context back.
            this.Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(_context); });

            // Specific database access 
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTablePnoml").Result.Succeeded;
            if (!isAuthorized)
            {
                Response.StatusCode = 401;
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // ToLowerInvariant makes both "Y" and "y" bypass the filters; the empty default or any
            // other value, such as "yes", keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
                return _context.PurchaseNominalTransfers.IgnoreQueryFilters();
            else
                return _context.PurchaseNominalTransfers;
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
            // As in the collection action, the context goes back to the pool once the response
            // finishes.
            var _context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (_context is null)
            {
                return StatusCode(404);
            }
            this.Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(_context); });
            // Specific database access 
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTablePnoml").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // AsEnumerable moves the match into memory, where each RecordId is turned into a
            // string and compared exactly with key, so key "42" matches RecordId 42; if nothing
            // matches, the result is Ok with a null body.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(_context.PurchaseNominalTransfers.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x =>
                    x.RecordId.ToString() == key));
            else
                return Ok(_context.PurchaseNominalTransfers.AsEnumerable().FirstOrDefault(x =>
                    x.RecordId.ToString() == key));
        }
    }
}
