/*
 * Provides read access to SystemNote rows for a given system and company through OData, as a
 * filterable collection or as one row selected by key. Authorization comes in layers. The class
 * attribute applies the HasTableZnotes policy under basic or Negotiate authentication. Inside each
 * action come a viability and database policy check, a context lookup, and the table policy again.
 * Returning the company context is deferred to response completion so queries can still run on it
 * after the action returns.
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
    [Authorize(Policy = @"HasTableZnotes", AuthenticationSchemes = @"basic,Negotiate")]
    public partial class SystemNotesController : ODataController
    {
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        public SystemNotesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options) : base()
        {
            _authzService = authzService;
            CustomPageSize = System.Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<SystemNote> Get(string __systemid, string __companyid, string includeDeleted = @"")
        {
            bool authzResult = false;
            string policyName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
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
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context);});
            authzResult = _authzService.AuthorizeAsync(User, @"HasTableZnotes").Result.Succeeded;
            if (!authzResult)
            {
                Response.StatusCode = 401;
                return null;
            }
            // The header carries the CustomPageSize converted in the constructor; for example, a
            // setting of 500 sends CustomPageSize: 500 whenever all checks pass, on either return
            // path.
            Response.Headers.Append(@"CustomPageSize", CustomPageSize.ToString());
            if ( includeDeleted.ToLowerInvariant() == "y")
            {
                // Either branch returns an unexecuted query. OData applies the request's query
                // options and enumerates it later, which is why the context is not released before
                // the response completes.
                return __context.SystemNotes.IgnoreQueryFilters();
            }
            return __context.SystemNotes;
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = @"")
        {
            bool authzResult = false;
            string policyName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            authzResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, @"HasDatabase" + policyName).Result.Succeeded; ;
            if (!authzResult)
            {
                // A non-viable company and a failed database policy both give 401, so the response
                // does not tell the two cases apart.
                return StatusCode(401);
            }
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context);});
            authzResult = _authzService.AuthorizeAsync(User, @"HasTableZnotes").Result.Succeeded;
            if (!authzResult)
            {
                return StatusCode(401);
            }
            Response.Headers.Append(@"CustomPageSize", CustomPageSize.ToString());
            // Two forms of the same lookup that differ only in IgnoreQueryFilters. Each reads the
            // set into memory via AsEnumerable before comparing RecordId text with key.
            if( includeDeleted.ToLowerInvariant() == "y" )
                return Ok(__context.SystemNotes.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            return Ok(__context.SystemNotes.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
        }
    }
}
