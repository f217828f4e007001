/*
 * Serves personnel pattern detail rows over OData, either as the whole queryable set or as one row
 * chosen by its RecordId. Both Get actions run the same gate in the same order: the system/company
 * pair must be viable and pass the "HasDatabase" policy built from that pair, then a company
 * context is borrowed from ZenraLin and its return is scheduled for when the response completes,
 * and only then is the table policy checked.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Dynamic;


using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData;
using Microsoft.AspNetCore.OData.Extensions;
using Microsoft.AspNetCore.OData.Routing;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.Extensions.Options;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.OData;
using Microsoft.OData.Edm;

using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;

namespace ZalreZa.OData.Company.Controllers
{
    [Authorize(Policy = "HasTableHwpatd", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
       public class PersonnelPatternDetailsController : ODataController
    {
        // authorization service
        private IAuthorizationService _authzService;

        // page size parameter to control odata maxtop
        private Int32 CustomPageSize = 0;

        //injected constructor
        public PersonnelPatternDetailsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PersonnelPatternDetail> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            // ensure database/company supplied is authorized and viable
            Boolean isAuthorized = false;
            string code = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The && short-circuits, so the policy check is skipped for a company that isn't
            // viable; .Result waits synchronously for the authorization outcome.
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + code).Result.Succeeded;
            if (!isAuthorized)
            {
                Response.StatusCode = 401;
                return null;
            }
            
            // retrieve company context
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            { 
                Response.StatusCode = 404;
                return null;
            }            
            // This is registered before the table check so the borrowed context goes back even
            // when that check fails below. Waiting for completion also keeps the context open
            // while the returned IQueryable, which has run no query yet, is enumerated after this
            // method returns.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
                
            // authorize viewing personnelpatterndetail
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableHwpatd").Result.Succeeded;
            if (!isAuthorized)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The match is case-insensitive, so "y" or "Y" bypass the context's global query
            // filters, while "yes" or the empty default keep them.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.PersonnelPatternDetails.IgnoreQueryFilters();
            }
            else
            {
                return __context.PersonnelPatternDetails;
            }
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            // ensure database/company supplied is authorized and viable
            Boolean isAuthorized = false;
            string code = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + code).Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
               
            // retrieve company context
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            { 
                return StatusCode(404);
            }
            // The context is handed back only after the response completes.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
                   
            // authorize viewing personnelpatterndetail
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableHwpatd").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // The key is compared with RecordId as text, so key "42" matches a RecordId that
                // prints as "42", but "042" matches nothing. With no match, FirstOrDefault yields
                // null and that null is still wrapped in Ok, not turned into a 404.
                return Ok(__context.PersonnelPatternDetails.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                return Ok(__context.PersonnelPatternDetails.FirstOrDefault(x => x.RecordId.ToString() == key));
            }
        }
    }
}
