/*
 * Serves personnel employee rows for one company, chosen by the system and company ids, either as
 * a list query or as a single row by key. Both actions run the same steps in the same order: check
 * the company and the caller's database policy, take a company context, register a completion hook
 * that hands it back, check the table policy, add a CustomPageSize header, then return data. A "y"
 * in includeDeleted switches off the entity's global query filters.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using ZalreZa.OData.Company.Models;
using ZalreZa.Helpers;
using System.Data;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.Authorization;
using System.Security.Claims;
using ZalreZa.OData.Company.Context;
using Microsoft.Extensions.Options;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Controllers
{
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableHname")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PersonnelEmployeesController : ODataController
    {
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        public PersonnelEmployeesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // Read once per controller instance. Convert.ToInt32 turns a null setting into 0. The
            // value is only echoed to clients in a header and does not limit the rows returned
            // here.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PersonnelEmployee> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool authorised = false;
            // This code makes the policy name HasDatabase plus the company code, so the database
            // check varies by company. If IsViableCompany is false, && skips that check and the
            // caller still gets 401, not 404.
            string dbSchemaCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // need this to validate user has db access
            authorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbSchemaCode).Result.Succeeded;
            if (!authorised)
            {
                Response.StatusCode = 401;
                return null;
            }


            // No context has been taken before this point, so the earlier 401 exit has nothing to
            // hand back. A null context also has nothing to hand back and ends with 404.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            // The hook is registered before the table check, so the 401 path below still gives the
            // context back. Because it runs after the response is sent, the context stays usable
            // while the returned IQueryable is enumerated and serialised.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            authorised = _authzService.AuthorizeAsync(User, "HasTableHname").Result.Succeeded;
            if (!authorised)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The value is lowercased first, so "Y" and "y" both select the unfiltered set. Any
            // other value, including the empty default, keeps the query filters.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.PersonnelEmployees.IgnoreQueryFilters();
            else
                return __context.PersonnelEmployees;
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool authorised = false;
            string dbSchemaCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // need this to validate user has db access
            authorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbSchemaCode).Result.Succeeded;
            if (!authorised)
            {
                return StatusCode(401);
            }


            // This context is handed back through ReturnCompanyContext once the response is complete.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            authorised = _authzService.AuthorizeAsync(User, "HasTableHname").Result.Succeeded;
            if (!authorised)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The match runs in memory after AsEnumerable. It compares the string form of
            // EmployeeReference with key ordinally, so "abc" does not match "ABC". When no row
            // matches, Ok receives null.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(__context.PersonnelEmployees.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => (x.EmployeeReference).ToString() == key));
            else
                return Ok(__context.PersonnelEmployees.AsEnumerable().FirstOrDefault(x => (x.EmployeeReference).ToString() == key));
        }

        #region navigation
        #endregion
    }
}
