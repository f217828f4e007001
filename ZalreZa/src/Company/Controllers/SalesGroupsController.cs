/*
 * Serves sales group records over OData for one company picked by the route's system and company
 * ids. Both actions run the same steps in order: check that the company is viable and that the
 * caller meets the database policy built from the two ids, take a company context from ZenraLin,
 * arrange for it to go back once the response completes, check the table policy, add a
 * CustomPageSize header, and query SalesGroups. An includeDeleted value of y in either case drops
 * the EF Core global query filters.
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
    [Authorize(Policy = "HasTableSwxsgrp", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class SalesGroupsController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Set from CustomAppSettings in the constructor and only echoed in the CustomPageSize
        /// response header; it is separate from the PageSize of 10000 given to the query attribute.
        /// </summary>
        private int CustomPageSize = 0;

        public SalesGroupsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        /// <summary>
        /// Returns the query unexecuted, and it runs while the response is written, so the context
        /// is handed back only on completion. A failed check sets the status code and returns null.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<ZalreZa.OData.Company.Models.SalesGroup> Get([FromRoute]string __systemid, [FromRoute]string __companyid, string includeDeleted = "")
        {
            bool viable = false;
            var policyName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // The && short-circuits, so the HasDatabase policy for the company code string is
            // checked only once the company is viable.
            viable = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + policyName).Result.Succeeded;
            if (!viable)
            {
                Response.StatusCode = 401;
                return null;
            }
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            // Registered before the table check, so a 401 from that check still returns the
            // context.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            viable = _authzService.AuthorizeAsync(User, "HasTableSwxsgrp").Result.Succeeded;
            if (!viable)
            {
                Response.StatusCode = 401;
                return null;
            }

            HeaderDictionaryExtensions.Append(Response.Headers, "CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.SalesGroups.IgnoreQueryFilters();
            }
            return __context.SalesGroups;

        }
        /// <summary>
        /// RecordId is turned to text and compared with key, so key must match that text exactly;
        /// no match gives Ok with a null value rather than a 404.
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

            viable = _authzService.AuthorizeAsync(User, "HasTableSwxsgrp").Result.Succeeded;
            if (!viable)
            {
                return StatusCode(401);
            }

            HeaderDictionaryExtensions.Append(Response.Headers, "CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return Ok(__context.SalesGroups.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            return Ok(__context.SalesGroups.FirstOrDefault(x => x.RecordId.ToString() == key));

        }

    }
}
