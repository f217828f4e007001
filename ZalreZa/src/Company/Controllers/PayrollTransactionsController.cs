/*
 * Serves payroll transaction rows over OData for one company, either as a queryable set or as a
 * single row matched by key. Both Get actions run the same sequence. First they check that the
 * system and company pair is viable and that the caller passes the company's database policy. Then
 * they obtain a CompanyContext, register its return for when the response completes, and check the
 * table policy. Finally they add a CustomPageSize header and run the query. The includeDeleted
 * flag decides whether the context's global query filters apply.
 */
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.OData;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;

namespace ZalreZa.OData.Company.Controllers
{
    [ApiExplorerSettings(GroupName = "Company")]
    [Authorize(Policy = @"HasTableWtran", AuthenticationSchemes = @"basic,Negotiate")]
    public partial class PayrollTransactionsController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Read once per controller instance from CustomAppSettings and only echoed back in a
        /// response header; the query page size comes from the CustomEnableQuery attribute instead.
        /// </summary>
        private int CustomPageSize = 0;

        public PayrollTransactionsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options) : base()
        {
            _authzService = authzService;
            CustomPageSize = System.Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PayrollTransaction> Get(string __systemid, string __companyid, string includeDeleted = @"")
        {
            bool authzResult = false;
            string policyName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The database policy name is "HasDatabase" followed by the company code string, and
            // the && skips the authorization call entirely when the company is not viable. .Result
            // blocks until the policy check finishes.
            authzResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, @"HasDatabase" + policyName).Result.Succeeded; ;
            if (!authzResult)
            {
                Response.StatusCode = 401;
                return null;
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            // Registered before the table check so the context is handed back on that 401 path
            // too. Deferring the return to completion keeps the context usable while the returned
            // IQueryable is enumerated during serialization.
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context);});
            authzResult = _authzService.AuthorizeAsync(User, @"HasTableWtran").Result.Succeeded;
            if (!authzResult)
            {
                Response.StatusCode = 401;
                return null;
            }
            Response.Headers.Append(@"CustomPageSize", CustomPageSize.ToString());
            // Only "y" or "Y" matches; any other value, including the empty default, keeps the
            // filters on.
            if ( includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.PayrollTransactions.IgnoreQueryFilters();
            }
            return __context.PayrollTransactions;
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = @"")
        {
            bool authzResult = false;
            string policyName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            authzResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, @"HasDatabase" + policyName).Result.Succeeded; ;
            if (!authzResult)
            {
                return StatusCode(401);
            }
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context);});
            authzResult = _authzService.AuthorizeAsync(User, @"HasTableWtran").Result.Succeeded;
            if (!authzResult)
            {
                return StatusCode(401);
            }
            Response.Headers.Append(@"CustomPageSize", CustomPageSize.ToString());
            if( includeDeleted.ToLowerInvariant() == "y" )
                return Ok(__context.PayrollTransactions.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            return Ok(__context.PayrollTransactions.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
        }
    }
}
