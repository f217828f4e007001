/*
 * Serves OData reads of PayrollPaterAdoptEmpDetls rows for one company, chosen by system and
 * company id, either as a composable query or as a single row looked up by RecordId. Each action
 * validates the company and its database policy, borrows a CompanyContext from ZenraLin, arranges
 * for it to be returned once the response completes, checks the table policy, then adds a
 * page-size header. The context has to outlive the action because the result is enumerated while
 * the response is serialised.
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
    /// This policy is enforced on the class and evaluated again inside each action.
    /// </summary>
    [Authorize(Policy = "HasTableWespp", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PayrollPaterAdoptEmpDetlsController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Set from CustomAppSettings through Convert.ToInt32 and used only as a header value.
        /// </summary>
        private int CustomPageSize = 0;

        public PayrollPaterAdoptEmpDetlsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        
                /// <summary>
                /// A failed check gives a null query with the status code already set on Response.
                /// </summary>
                [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PayrollPaterAdoptEmpDetl> Get(string __systemid, string __companyid, string includeDeleted = "")
        {

            bool blnIsAuthorised = false;
            string strCompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // A non-viable company fails without evaluating the "HasDatabase"-prefixed policy,
            // because && short-circuits.
            blnIsAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + strCompanyCode).Result.Succeeded;

            if (blnIsAuthorised == false)
            {
                Response.StatusCode = 401;
                return null;
            }

            // No context for the company means 404 before anything is registered.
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
            // Registering here, ahead of the second policy check, means every path that borrowed a
            // context also returns it.
            Response.OnCompleted(ReturnContext);

            blnIsAuthorised = _authzService.AuthorizeAsync(User, "HasTableWespp").Result.Succeeded;

            if (blnIsAuthorised == false)
            {
                Response.StatusCode = 401;
                return null;
            }

            // This is reached only after both authorisation checks pass.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // "Y" or "y" bypasses every global query filter on this set; anything else keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.PayrollPaterAdoptEmpDetls.IgnoreQueryFilters();
            }
            else
            {
                return __context.PayrollPaterAdoptEmpDetls;
            }
        }
        
        /// <summary>
        /// The borrowed context is returned after the response completes in this keyed lookup.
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

            blnIsAuthorised = _authzService.AuthorizeAsync(User, "HasTableWespp").Result.Succeeded;

            if (blnIsAuthorised == false)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // The key match runs client-side over all rows: RecordId is turned into text and
                // compared to key exactly, and a miss still returns 200-style Ok with null.
                return Ok(__context.PayrollPaterAdoptEmpDetls.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                // The same lookup with the query filters in effect, so filtered-out rows cannot
                // match.
                return Ok(__context.PayrollPaterAdoptEmpDetls.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
        }
        
    }
}
#pragma warning restore 1591
