/*
 * Exposes sales terms profiles over OData for the company picked by the route's system and company
 * ids, plus the customer accounts linked to one profile. Every action checks company viability and
 * the per-company HasDatabase policy, takes a company context from ZenraLin, schedules its return
 * for when the response completes, checks a table policy, adds the CustomPageSize header and only
 * then queries. The two Get actions can lift EF Core query filters through includeDeleted. The
 * accounts action returns a child collection guarded by its own table policy besides the
 * class-level one.
 */
using System;
using System.Linq;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Automatically generated controllers for database context ZalreZa.OData.Company
    ///</summary>
    [Authorize(Policy = "HasTableSterms", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class SalesTermsProfilesController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Filled from CustomAppSettings. If the setting is text, it must parse as an integer or
        /// the constructor throws.
        /// </summary>
        private int CustomPageSize = 0;

        public SalesTermsProfilesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        /// <summary>
        /// Hands back an unexecuted query over SalesTermsProfiles. Because it is enumerated after
        /// the action returns, the context must stay out until the response has completed. Failures
        /// set 401 or 404 and return null.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<ZalreZa.OData.Company.Models.SalesTermsProfile> Get([FromRoute]string __systemid, [FromRoute]string __companyid, string includeDeleted = "")
        {
            bool viable = false;
            var policyName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            viable = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + policyName).Result.Succeeded;
            if (!viable)
            {
                Response.StatusCode = 401;
                return null;
            }
            // A null context means nothing is available for these ids; it is reported as 404
            // before any return is scheduled.
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            // Scheduled ahead of the table check, so later early returns still give the context
            // back.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            viable = _authzService.AuthorizeAsync(User, "HasTableSterms").Result.Succeeded;
            if (!viable)
            {
                Response.StatusCode = 401;
                return null;
            }

            HeaderDictionaryExtensions.Append(Response.Headers, "CustomPageSize", CustomPageSize.ToString());

            // Only y or Y lifts the filters; the empty default keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.SalesTermsProfiles.IgnoreQueryFilters();
            }
            return __context.SalesTermsProfiles;

        }
        /// <summary>
        /// Looks up one profile by comparing the text form of RecordId with key; a miss yields Ok
        /// wrapping null, not a 404.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get([FromRoute]string __systemid, [FromRoute]string __companyid, [FromRoute] string key, string includeDeleted = "")
        {
            bool viable = false;
            var policyName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            viable = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + policyName).Result.Succeeded;
            if (!viable)
            {
                return StatusCode(401);
            }
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            viable = _authzService.AuthorizeAsync(User, "HasTableSterms").Result.Succeeded;
            if (!viable)
            {
                return StatusCode(401);
            }

            HeaderDictionaryExtensions.Append(Response.Headers, "CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return Ok(__context.SalesTermsProfiles.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            return Ok(__context.SalesTermsProfiles.FirstOrDefault(x => x.RecordId.ToString() == key));

        }
        /// <summary>
        /// Returns the customer accounts of one profile. Include loads the collection with the
        /// profile, and ?. yields null when no profile has that key. IgnoreApi keeps the action out
        /// of the API explorer listing.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi =true)]
        public IActionResult GetTermsCustomerAccounts([FromRoute]string __systemid, [FromRoute]string __companyid, [FromRoute] string key, string includeDeleted = "")
        {
            bool viable = false;
            var policyName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            viable = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + policyName).Result.Succeeded;
            if (!viable)
            {
                return StatusCode(401);
            }
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // The caller needs HasTableSname for the accounts as well as HasTableSterms from the
            // class attribute.
            viable = _authzService.AuthorizeAsync(User, "HasTableSname").Result.Succeeded;
            if (!viable)
            {
                return StatusCode(401);
            }

            HeaderDictionaryExtensions.Append(Response.Headers, "CustomPageSize", CustomPageSize.ToString());

            return Ok(__context.SalesTermsProfiles.Include(s => s.TermsCustomerAccounts).FirstOrDefault(x => x.RecordId.ToString() == key)?.TermsCustomerAccounts);

        }

    }
}
