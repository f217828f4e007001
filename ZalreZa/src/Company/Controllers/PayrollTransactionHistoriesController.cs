using System;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using ZalreZa.Helpers;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.AspNetCore.Authorization.Infrastructure;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DiagnosticAdapter;
using Microsoft.Extensions.Options;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
namespace ZalreZa.OData.Company.Controllers
{
	
	/// <summary>
	/// Controller for payroll transaction history rows, keyed by RecordId and protected by the
	/// transaction history table policy at class and action level.
	/// </summary>
	[Authorize(Policy = "HasTableWhtran", AuthenticationSchemes = "basic,Negotiate")]
	[ApiExplorerSettings(GroupName = "Company")]
	public class PayrollTransactionHistoriesController : ODataController
	{
        IAuthorizationService _authzService;
        int CustomPageSize = 0;
        public PayrollTransactionHistoriesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);

        }
		
        /// <summary>
        /// Collection query executed after the action returns, so the company context is released
        /// only when the response has completed.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PayrollTransactionHistory> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool authenticated = false;
            // First check access to provided company
            string _database = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // A non-viable company is treated like a missing database right: both return 401, not
            // 404.
            authenticated = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _database).Result.Succeeded);
            if (!authenticated)
            {
                Response.StatusCode = (int)System.Net.HttpStatusCode.Unauthorized;
                return null;
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = (int)System.Net.HttpStatusCode.NotFound;
                return null;
            }	
            // Once we have used the context, return to the pool
            this.Response.OnCompleted(async () => {
                // Registered before the table-level check so every exit after acquiring the
                // context still returns it to the pool.
                ZenraLin.ReturnCompanyContext(__context);
            });
            // Now Check we're allowed to access the correct table in this controller/method
            authenticated = _authzService.AuthorizeAsync(User, "HasTableWhtran").Result.Succeeded;
            if (!authenticated)
            {
                Response.StatusCode = (int)System.Net.HttpStatusCode.Unauthorized;
                return null;
            }
            // Provide custom page size as a response header
            this.Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
			// check whether to ignore query filters (they do things like ignore soft deleted etc and are setup in the context)
			if (includeDeleted.ToLowerInvariant() == "y")
			{
			   // Exactly "y" in any case skips the context's query filters and exposes
			   // soft-deleted rows; anything else leaves them hidden.
			   return __context.PayrollTransactionHistories.IgnoreQueryFilters();
			}

			return __context.PayrollTransactionHistories;
        }
		
        /// <summary>
        /// Single transaction by RecordId; no match returns 200 with a null body, not 404.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            // First check access to provided company
            string _database = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            if (!(OperaServiceHelper.IsViableCompany(__systemid,__companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _database).Result.Succeeded))
            {
               return new StatusCodeResult((int)System.Net.HttpStatusCode.Unauthorized);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
               return new StatusCodeResult((int)System.Net.HttpStatusCode.NotFound);
            }
            // Once we have used the context, return to the pool
            this.Response.OnCompleted(async () => {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Now Check we're allowed to access the correct table in this controller/method
            if (!(_authzService.AuthorizeAsync(User, "HasTableWhtran").Result.Succeeded))
            {
               return new StatusCodeResult((int)System.Net.HttpStatusCode.Unauthorized);
            }
            // Provide custom page size as a response header
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
					
			// check whether to ignore query filters (they do things like ignore soft deleted etc and are setup in the context)
			if (includeDeleted.ToLowerInvariant() == "y")
			{
			   // RecordId is matched through its string form, so the key must equal that text
			   // exactly.
			   return this.Ok(__context.PayrollTransactionHistories.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key));
			}

			return this.Ok(__context.PayrollTransactionHistories.FirstOrDefault(x => x.RecordId.ToString() == key));
        }
	}
}
