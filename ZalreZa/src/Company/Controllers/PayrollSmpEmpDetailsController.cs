/*
 * Serves OData reads of PayrollSmpEmpDetails rows for one company, chosen by system and company
 * id, as a composable query or as a single row by RecordId. Both actions borrow a CompanyContext
 * from ZenraLin only after the company is viable and the per-company database policy passes, and
 * they hand it back through Response.OnCompleted. They then check the table policy and add a
 * page-size header. The deferred return matters because the query runs while the response body is
 * produced, after the action has returned.
 */
#nullable enable
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Results;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.Extensions.Options;
using Microsoft.OData.Edm;
using Microsoft.EntityFrameworkCore;

using ZalreZa.OData.Company.Models;

#pragma warning disable 1591

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// The class-level table policy gates every action, and each action body checks it again.
    /// </summary>
    [Authorize(Policy = "HasTableWesmp", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PayrollSmpEmpDetailsController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Converted from configuration once, then sent in the CustomPageSize header on successful
        /// responses.
        /// </summary>
        private int CustomPageSize = 0;

        public PayrollSmpEmpDetailsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        
                /// <summary>
                /// This action returns a query rather than data; for any failure it sets
                /// Response.StatusCode and returns null instead.
                /// </summary>
                [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PayrollSmpEmpDetail> Get(string __systemid, string __companyid, string includeDeleted = "")
        {

            bool blnIsAuthorised = false;
            string strCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // The database policy name is built by appending the company code string to
            // "HasDatabase"; it is never evaluated for a non-viable company.
            blnIsAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + strCompanyCode).Result.Succeeded;

            if (blnIsAuthorised == false)
            {
                Response.StatusCode = 401;
                return null;
            }

            // When ZenraLin provides no context, 404 is returned with no return callback
            // scheduled.
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }

            // Return the context on the way out
            async Task ReturnContext()
            {
                ZenraLin.ReturnCompanyContext(__context);
            }
            // The callback is scheduled before the table check, so a 401 there still releases the
            // context, and it fires only after the query has been serialised.
            Response.OnCompleted(ReturnContext);

            blnIsAuthorised = _authzService.AuthorizeAsync(User, "HasTableWesmp").Result.Succeeded;

            if (blnIsAuthorised == false)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // The check lower-cases the value first, so "Y" behaves like "y"; the default empty
            // string leaves the filters on.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.PayrollSmpEmpDetails.IgnoreQueryFilters();
            }
            else
            {
                return __context.PayrollSmpEmpDetails;
            }
        }
        
        /// <summary>
        /// This keyed lookup returns the context when the response completes.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {

            bool blnIsAuthorised = false;
            string strCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            blnIsAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + strCompanyCode).Result.Succeeded;

            if (blnIsAuthorised == false)
            {
                return StatusCode(401);
            }

            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            // Return the context on the way out
            async Task ReturnContext()
            {
                ZenraLin.ReturnCompanyContext(__context);
            }
            Response.OnCompleted(ReturnContext);

            blnIsAuthorised = _authzService.AuthorizeAsync(User, "HasTableWesmp").Result.Succeeded;

            if (blnIsAuthorised == false)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // With the filters lifted, every row is loaded and RecordId.ToString() is compared
                // with key exactly; when none matches, Ok carries a null value.
                return Ok(__context.PayrollSmpEmpDetails.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                // The same client-side match, restricted to rows that pass the global filters.
                return Ok(__context.PayrollSmpEmpDetails.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
        }
        
    }
}
#pragma warning restore 1591
