/*
 * Serves the system audit log over OData for one company identified by system id and company id,
 * either as a full deferred query or as one record by id. Both actions first check company
 * viability and the company database policy, then take a company context and schedule its return
 * on response completion. They then check the audit table policy and add the page-size header
 * before answering.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// The framework requires this policy under basic or Negotiate before either action runs; the
    /// actions test it again after the context is taken.
    /// </summary>
    [Authorize(Policy = "HasTableAudlog", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class SystemAuditLogsController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Read from the settings per instance; a null setting becomes 0 in the header.
        /// </summary>
        private int CustomPageSize = 0;

        public SystemAuditLogsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = System.Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// On failure it sets the status code on the response and returns null, since this
        /// signature cannot carry an action result. On success the query stays unexecuted until the
        /// response is written.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<SystemAuditLog> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            CompanyContext __context = null;

            bool bResult = false;

            string sCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // A non-viable company fails here with 401 before any context is taken.
            bResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && this._authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCode).Result.Succeeded;
            if (!bResult)
            {
                Response.StatusCode = 401;
                return null;

            }

            __context = (CompanyContext)ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }

            // https://docs.microsoft.com/en-us/aspnet/core/fundamentals/app-state?view=aspnetcore-3.1#where-to-store-app-state
            //   Last one wins...
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            // Permission based approach.
            // https://docs.microsoft.com/en-us/aspnet/core/security/authorization/policies?view=aspnetcore-3.1#before-policy-based-authorization
            // https://docs.microsoft.com/en-us/aspnet/core/security/authorization/resourcebased?view=aspnetcore-6.0
            bResult = this._authzService.AuthorizeAsync(User, "HasTableAudlog").Result.Succeeded;
            // A 401 here still gets the context back, since the callback is already registered.
            if (!bResult) 
            {
                Response.StatusCode = 401;
                return null;
            }

            // Needs to be exectued if we are returning value to client
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // The value is matched after lowering, so "Y" works too; it bypasses any global query
            // filters defined for this set.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.SystemAuditLogs.IgnoreQueryFilters();
            }
            else
            {
                return __context.SystemAuditLogs;
            }

        }

        /// <summary>
        /// Reads the audit rows into memory and keeps the first whose record id, as a string,
        /// equals the key exactly. A record id whose string form is "42" matches key "42" but not
        /// "042" or " 42", and no match passes null to Ok.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool bResult = false;

            string sCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            bResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && this._authzService.AuthorizeAsync(User, "HasDatabase" + sCompanyCode).Result.Succeeded;
            if (!bResult)
            {
                return StatusCode(401);
            }

            var __context = (CompanyContext)ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                return StatusCode(404);
            }

            // Set only after a context exists, so the 404 return above leaves nothing to hand
            // back.
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            // Permission based approach.
            // https://docs.microsoft.com/en-us/aspnet/core/security/authorization/policies?view=aspnetcore-3.1#before-policy-based-authorization
            // https://docs.microsoft.com/en-us/aspnet/core/security/authorization/resourcebased?view=aspnetcore-6.0
            bResult = this._authzService.AuthorizeAsync(User, "HasTableAudlog").Result.Succeeded;
            if (!bResult) 
            {
                return StatusCode(401);
            }

            // Needs to be exectued if we are returning value to client
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return Ok(__context.SystemAuditLogs.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                return Ok(__context.SystemAuditLogs.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }

        }

    }
}
