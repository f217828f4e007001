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
	/// Controller for payroll history rows, keyed by RecordId; the class policy and the in-action
	/// table check use the same policy name.
	/// </summary>
	[Authorize(Policy = "HasTableWhist", AuthenticationSchemes = "basic,Negotiate")]
	[ApiExplorerSettings(GroupName = "Company")]
	public class PayrollHistoriesController : ODataController
	{
        IAuthorizationService _authzService;
        int CustomPageSize = 0;
        public PayrollHistoriesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);

        }
		
        /// <summary>
        /// Deferred collection query; the pooled context has to outlive this method, so it is
        /// returned in the response's OnCompleted callback.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PayrollHistory> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool authenticated = false;
            // First check access to provided company
            string _database = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // Access to the company database is required before any table access; the policy name
            // depends on the company code built from both ids.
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
                // Added ahead of the table check so the context returns to the pool even when that
                // check rejects the request.
                ZenraLin.ReturnCompanyContext(__context);
            });
            // Now Check we're allowed to access the correct table in this controller/method
            authenticated = _authzService.AuthorizeAsync(User, "HasTableWhist").Result.Succeeded;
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
			   // Only "y", compared case-insensitively, includes rows the context's filters would
			   // hide, such as soft-deleted ones.
			   return __context.PayrollHistories.IgnoreQueryFilters();
			}

			return __context.PayrollHistories;
        }
		
        /// <summary>
        /// Single row by RecordId; the action's own checks return 401 or 404 as results, and a
        /// missing row gives 200 with a null body.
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
            if (!(_authzService.AuthorizeAsync(User, "HasTableWhist").Result.Succeeded))
            {
               return new StatusCodeResult((int)System.Net.HttpStatusCode.Unauthorized);
            }
            // Provide custom page size as a response header
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
					
			// check whether to ignore query filters (they do things like ignore soft deleted etc and are setup in the context)
			if (includeDeleted.ToLowerInvariant() == "y")
			{
			   // The key is compared with RecordId's string form, so a value with extra formatting
			   // or padding will not match.
			   return this.Ok(__context.PayrollHistories.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key));
			}

			return this.Ok(__context.PayrollHistories.FirstOrDefault(x => x.RecordId.ToString() == key));
        }
	}
}
