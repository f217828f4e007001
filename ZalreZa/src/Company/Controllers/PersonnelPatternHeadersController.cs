/*
 * Exposes personnel pattern headers over OData as a full set, as one header chosen by PatternCode,
 * and through two extra actions that return one header's employee patterns or detail rows. Every
 * action runs the same sequence: a viability and "HasDatabase" policy check for the system/company
 * pair, then borrowing a company context from ZenraLin with its return deferred until the response
 * completes, then a table-level policy check. Only after all three steps does an action add the
 * CustomPageSize header and query the context. The includeDeleted flag switches off the context's
 * query filters in the two Get actions.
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
    [Authorize(Policy = "HasTableHwkpat", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
       public class PersonnelPatternHeadersController : ODataController
    {
        // authorization service
        private IAuthorizationService _authzService;

        // page size parameter to control odata maxtop
        private Int32 CustomPageSize = 0;

        //injected constructor
        public PersonnelPatternHeadersController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // The configured size is read once per controller instance and is only echoed to
            // clients in a response header, separately from the 10000 page size on the actions.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PersonnelPatternHeader> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            // ensure database/company supplied is authorized and viable
            Boolean isAuthorized = false;
            string code = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + code).Result.Succeeded;
            if (!isAuthorized)
            {
                Response.StatusCode = 401;
                // The return type is IQueryable and cannot carry an action result, so the failure
                // is signalled by the status code set on Response together with a null result.
                return null;
            }
            
            // retrieve company context
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            { 
                Response.StatusCode = 404;
                return null;
            }            
            // This is scheduled before the table policy check, so a 401 from that check still
            // returns the context. It also lets the deferred query returned below run against a
            // live context.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
                
            // authorize viewing personnelpatternheader
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableHwkpat").Result.Succeeded;
            if (!isAuthorized)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Only "y" in any letter case bypasses the query filters; every other value, including
            // the empty default, keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.PersonnelPatternHeaders.IgnoreQueryFilters();
            }
            else
            {
                return __context.PersonnelPatternHeaders;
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
                   
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // authorize viewing personnelpatternheader
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableHwkpat").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // PatternCode is compared as text, so the key must equal its string form exactly,
                // for example "A1" finds a header whose code prints as "A1" but not "a1". A miss
                // returns Ok wrapping null.
                return Ok(__context.PersonnelPatternHeaders.IgnoreQueryFilters().FirstOrDefault(x => x.PatternCode.ToString() == key));
            }
            else
            {
                return Ok(__context.PersonnelPatternHeaders.FirstOrDefault(x => x.PatternCode.ToString() == key));
            }
        }

        /// <summary>
        /// Returns the employee patterns of the header whose PatternCode matches the key. This
        /// action is gated by the "HasTableHewpr" policy as well as the header policy on the class,
        /// and it is hidden from the API explorer.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPersonnelEmployeePatterns(string __systemid, string __companyid, string key, string includeDeleted = "")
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

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
                   
            // authorize viewing personnelpatternheader and related
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableHewpr").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Include loads the named collection together with the header in one query, so the
            // string must match the navigation property name. The ?. turns a missing header into
            // null, which is still returned through Ok.
            return Ok(__context.PersonnelPatternHeaders.Include("PersonnelEmployeePatterns").FirstOrDefault(x => x.PatternCode.ToString() == key)?.PersonnelEmployeePatterns);
        }


        /// <summary>
        /// Follows the same sequence for a header's detail rows, but checks the detail table's
        /// "HasTableHwpatd" policy, so a caller needs both that policy and the header policy on the
        /// class.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPersonnelPatternDetails(string __systemid, string __companyid, string key, string includeDeleted = "")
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

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
                   
            // authorize viewing personnelpatternheader and related
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableHwpatd").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(401);
            }
            
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // With no matching header, the null-conditional yields null instead of throwing, and
            // Ok carries that null back.
            return Ok(__context.PersonnelPatternHeaders.Include("PersonnelPatternDetails").FirstOrDefault(x => x.PatternCode.ToString() == key)?.PersonnelPatternDetails);
        }


    }
}
