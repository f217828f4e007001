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
	/// Controller for payroll groups, plus navigation reads to a group's employees and archives,
	/// each guarded by the policy of the table it returns.
	/// </summary>
	[Authorize(Policy = "HasTableWgrup", AuthenticationSchemes = "basic,Negotiate")]
	[ApiExplorerSettings(GroupName = "Company")]
	public class PayrollGroupsController : ODataController
	{
        IAuthorizationService _authzService;
        int CustomPageSize = 0;
        public PayrollGroupsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);

        }
		
        /// <summary>
        /// Collection query, deferred until after the action returns, so the pooled context is
        /// released only once the response completes.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PayrollGroup> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool authenticated = false;
            // First check access to provided company
            string _database = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The company must be viable and the user must pass the database policy named from
            // that company's code; both failures give 401.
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
                // Hooked up before the table check so early returns after this point still give
                // the context back to the pool.
                ZenraLin.ReturnCompanyContext(__context);
            });
            // Now Check we're allowed to access the correct table in this controller/method
            authenticated = _authzService.AuthorizeAsync(User, "HasTableWgrup").Result.Succeeded;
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
			   // Exactly "y", in any case, turns off the context's global filters so soft-deleted
			   // rows are included.
			   return __context.PayrollGroups.IgnoreQueryFilters();
			}

			return __context.PayrollGroups;
        }
		
        /// <summary>
        /// Single group by code; the key is matched against PayrollGroupCode rendered as a string,
        /// and no match gives 200 with a null body.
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
            if (!(_authzService.AuthorizeAsync(User, "HasTableWgrup").Result.Succeeded))
            {
               return new StatusCodeResult((int)System.Net.HttpStatusCode.Unauthorized);
            }
            // Provide custom page size as a response header
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
					
			// check whether to ignore query filters (they do things like ignore soft deleted etc and are setup in the context)
			if (includeDeleted.ToLowerInvariant() == "y")
			{
			   return this.Ok(__context.PayrollGroups.IgnoreQueryFilters().FirstOrDefault(x => x.PayrollGroupCode.ToString() == key));
			}

			return this.Ok(__context.PayrollGroups.FirstOrDefault(x => x.PayrollGroupCode.ToString() == key));
        }
		
        /// <summary>
        /// Returns the employees of one group; it is hidden from the API explorer and ignores
        /// includeDeleted, so the context's query filters always apply.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
		[ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPayrollEmployees(string __systemid, string __companyid, string key, string includeDeleted = "")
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
            // apply consistant security at the collection level, even though  these eg "payroll employees" will be tables that we can't normally access
            if (!(_authzService.AuthorizeAsync(User, "HasTableWname").Result.Succeeded))
            {
               return new StatusCodeResult((int)System.Net.HttpStatusCode.Unauthorized);
            }
            
            // Provide custom page size as a response header
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
			// The group and its employees are loaded eagerly before returning; an unknown key
			// makes the conditional access yield null, giving 200 with an empty body.
			return this.Ok(__context.PayrollGroups.Include("PayrollEmployees").FirstOrDefault(x => x.PayrollGroupCode.ToString() == key)?.PayrollEmployees);
        }
		
        /// <summary>
        /// Returns the archives of one group; hidden from the API explorer, and includeDeleted has
        /// no effect here.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
		[ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPayrollGroupArchives(string __systemid, string __companyid, string key, string includeDeleted = "")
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
            // apply consistant security at the collection level, even though  these eg "payroll employees" will be tables that we can't normally access
            if (!(_authzService.AuthorizeAsync(User, "HasTableWgarc").Result.Succeeded))
            {
               return new StatusCodeResult((int)System.Net.HttpStatusCode.Unauthorized);
            }
            
            // Provide custom page size as a response header
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
			// Eager load keeps the archives available after the query runs; a missing group gives
			// a null body with status 200.
			return this.Ok(__context.PayrollGroups.Include("PayrollGroupArchives").FirstOrDefault(x => x.PayrollGroupCode.ToString() == key)?.PayrollGroupArchives);
        }
	}
}
