/*
 * Serves the CRM group rows of one company database through three OData reads: the whole set, one
 * group by key, and the contact-group links of one group. Each action follows the same steps. It
 * checks that the caller may use the company named by __systemid and __companyid, borrows that
 * company's context from ZenraLin and registers its hand-back for when the response completes. It
 * then checks the table policy, adds the CustomPageSize header and queries. The borrowed context
 * is handed back only through the OnCompleted callback.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.OData;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Formatter;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.AspNetCore.OData.Results;
using Microsoft.EntityFrameworkCore;
using Microsoft.OData;
using Microsoft.OData.Edm;
using Microsoft.OData.UriParser;
using Microsoft.Extensions.Options;
using ZalreZa.OData.Company.Models;
using ZalreZa.OData.Company.Context;

using ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// The class-level policy applies to every action, so GetCRMContactGroupLinks needs
    /// HasTableDmgroup as well as the link-table policy checked in its body.
    /// </summary>
    [ApiExplorerSettings(GroupName = "Company")]
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableDmgroup")] 
    public class CRMGroupsController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Read from the options once per controller instance and only echoed in the CustomPageSize
        /// header; the PageSize of 10000 on each action's attribute is a separate fixed value.
        /// </summary>
        private int CustomPageSize = 0;

        public CRMGroupsController(IAuthorizationService authzService, Microsoft.Extensions.Options.IOptions<ZalreZa.Helpers.CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        // GET: odata/CRMGroups
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<CRMGroup> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool allowed = false;
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The policy name is "HasDatabase" followed by the code built from the two ids;
            // because of &&, the authorization call is skipped when IsViableCompany returns false.
            allowed = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;
            if (!allowed)
            {
                // The action returns IQueryable rather than IActionResult, so a failure is
                // signalled by setting the status on Response and returning null.
                Response.StatusCode = 401;
                return null;
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }

            // The context stays in use after this method returns, because the OData query runs
            // when the response is written, so it goes back to ZenraLin only once the response
            // completes.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // This check comes after the OnCompleted registration, so the context is still handed
            // back when the check fails.
            allowed = _authzService.AuthorizeAsync(User, "HasTableDmgroup").Result.Succeeded;
            if (!allowed)
           {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // "y" or "Y" selects the set with the model's global query filters skipped; the
            // default empty string and any other value keep those filters.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.CRMGroups.IgnoreQueryFilters();
            }
            else
            {
                return __context.CRMGroups;
            }
        }

        // GET: odata/CRMGroups(5)
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool allowed = false;
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            allowed = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;
            if (!allowed)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            allowed = _authzService.AuthorizeAsync(User, "HasTableDmgroup").Result.Succeeded;
            if (!allowed)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // After AsEnumerable the key match runs in memory as rows are read, comparing the
                // GroupID text to key exactly: key "5" matches a GroupID that prints as "5" but
                // not "05". With no match the body value is null.
                return Ok(__context.CRMGroups.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x=>x.GroupID.ToString()==key));
            }
            else
            {
                return Ok(__context.CRMGroups.AsEnumerable().FirstOrDefault(x=>x.GroupID.ToString()==key));
            }
        }

        // GET: odata/CRMGroups(5)/CRMContactGroupLinks
        [ApiExplorerSettings(IgnoreApi = true)]
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult GetCRMContactGroupLinks(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool allowed = false;
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            allowed = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;
            if (!allowed)
            {
                return StatusCode(401);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // The navigation returns link rows, so the link table's policy is checked here instead
            // of the group table's.
            allowed = _authzService.AuthorizeAsync(User, "HasTableDmcontgrp").Result.Succeeded;
            if (!allowed)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Include loads each group's links with it, so CRMContactGroupLinks is filled on the
            // matched group; the null-conditional gives a null body when no GroupID text equals
            // key.
            var result = __context.CRMGroups.Include("CRMContactGroupLinks").AsEnumerable().FirstOrDefault(x=>x.GroupID.ToString()==key);
            return Ok(result?.CRMContactGroupLinks);
        }
    }
}
