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
	/// Controller for payroll group archives; the class policy applies before any action runs, and
	/// each action repeats the table check after checking access to the requested company database.
	/// </summary>
	[Authorize(Policy = "HasTableWgarc", AuthenticationSchemes = "basic,Negotiate")]
	[ApiExplorerSettings(GroupName = "Company")]
	public class PayrollGroupArchivesController : ODataController
	{
        IAuthorizationService _authzService;
        int CustomPageSize = 0;
        public PayrollGroupArchivesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);

        }
		
        /// <summary>
        /// Collection query; the returned IQueryable stays unexecuted here, so the context must
        /// live until the response completes, which is why it is handed back only in OnCompleted.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PayrollGroupArchive> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool authenticated = false;
            // First check access to provided company
            string _database = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // Company viability is checked before the per-database policy, and the policy name is
            // built from the company code, so a caller needs a separate policy for each company
            // database.
            authenticated = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + _database).Result.Succeeded);
            if (!authenticated)
            {
                Response.StatusCode = (int)System.Net.HttpStatusCode.Unauthorized;
                // A null return with the status already set leaves the body empty; the status code
                // alone tells the client why.
                return null;
            }
            // A null context means no database could be opened for this system and company pair,
            // reported as not found rather than unauthorized.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = (int)System.Net.HttpStatusCode.NotFound;
                return null;
            }	
            // Once we have used the context, return to the pool
            this.Response.OnCompleted(async () => {
                // Registered before the table check so the context also goes back to the pool when
                // that check fails and the method returns early.
                ZenraLin.ReturnCompanyContext(__context);
            });
            // Now Check we're allowed to access the correct table in this controller/method
            authenticated = _authzService.AuthorizeAsync(User, "HasTableWgarc").Result.Succeeded;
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
			   // Only an exact "y" in any case bypasses the context's query filters; any other
			   // value, including the empty default, keeps soft-deleted rows hidden.
			   return __context.PayrollGroupArchives.IgnoreQueryFilters();
			}

			return __context.PayrollGroupArchives;
        }
		
        /// <summary>
        /// Single-entity lookup by the composite key of payroll group code and tax year of archive;
        /// a missing row still returns 200 with a null body.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string keyPayrollGroupCode=" ", string keyTaxYearOfArchive=" ", string includeDeleted = "")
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
            if (!(_authzService.AuthorizeAsync(User, "HasTableWgarc").Result.Succeeded))
            {
               return new StatusCodeResult((int)System.Net.HttpStatusCode.Unauthorized);
            }
            // Provide custom page size as a response header
            Response.Headers.Append("CustomPageSize",CustomPageSize.ToString());
					
			// check whether to ignore query filters (they do things like ignore soft deleted etc and are setup in the context)
			if (includeDeleted.ToLowerInvariant() == "y")
			{
			   // Both key parts are compared as strings, so the supplied values must match each
			   // column's ToString form exactly, padding included; the single-space defaults match
			   // only values that render that way.
			   return this.Ok(__context.PayrollGroupArchives.IgnoreQueryFilters().FirstOrDefault(x => x.PayrollGroupCode.ToString() == keyPayrollGroupCode && x.TaxYearOfArchive.ToString() == keyTaxYearOfArchive));
			}

			return this.Ok(__context.PayrollGroupArchives.FirstOrDefault(x => x.PayrollGroupCode.ToString() == keyPayrollGroupCode && x.TaxYearOfArchive.ToString() == keyTaxYearOfArchive));
        }
	}
}
