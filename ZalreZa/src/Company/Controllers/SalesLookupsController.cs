/*
 * Serves SalesLookup records of one company database over OData: the whole set as a query, one
 * record by key, and the related customer collections of one record. Every action runs the same
 * steps. It checks the system/company pair and a per-database policy, then gets a CompanyContext
 * from ZenraLin and registers its return for when the response completes. It then checks a table
 * policy and adds the CustomPageSize header before reading data. Because the context is handed
 * back only by that completion callback, registering it before the table check means it is
 * returned even when that check ends with 401.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Deltas;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System;
using System.Linq;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Callers must first pass the HasTableSlook policy through the basic or Negotiate scheme; each
    /// action then repeats its own finer checks.
    /// </summary>
    [Authorize(Policy = "HasTableSlook", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class SalesLookupsController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Read from settings when the controller is built; here it is only echoed to the client in
        /// a response header.
        /// </summary>
        private int CustomPageSize = 0;

        public SalesLookupsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// Returns the query itself rather than loaded rows, so further OData query options can
        /// still be composed onto it before it runs.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<SalesLookup> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool authz = false;

            string dbName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The && short-circuits, so the per-database policy is asked for only when the company
            // is viable; both failures give the same 401.
            authz = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbName).Result.Succeeded);
            if (!authz)
            {
                Response.StatusCode = 401;
                // This overload returns IQueryable rather than an action result, so the status is
                // set on Response directly and null is returned.
                return null;
            }

            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            // A null context means none could be obtained for this pair; it is reported as 404,
            // and only after authorization has passed.
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }

            // The lambda is async only to fit the Func<Task> that OnCompleted takes; it runs after
            // the response is sent, whatever status it carries.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            // The table policy is checked only once the company is authorized and a context
            // exists.
            authz = _authzService.AuthorizeAsync(User, "HasTableSlook").Result.Succeeded;
            if (!authz)
            {
                Response.StatusCode = 401;
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // The comparison ignores case, so "Y" and "y" both select the unfiltered set; any
            // other value, including the empty default, keeps the filters.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // IgnoreQueryFilters drops every global query filter configured on the model, so
                // rows those filters would hide are returned too.
                return __context.SalesLookups.IgnoreQueryFilters();
            }
            else
            {
                return __context.SalesLookups;
            }
        }

        /// <summary>
        /// Single-record lookup that follows the same gating order as the collection Get, but
        /// reports failures as status results instead of setting Response.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid,string key, string includeDeleted = "")
        {
            bool authz = false;

            string dbName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            authz = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbName).Result.Succeeded);
            if (!authz)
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

            authz = _authzService.AuthorizeAsync(User, "HasTableSlook").Result.Succeeded;
            if (!authz)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // AsEnumerable makes the key match run in memory over every loaded row. It
                // compares the text of RecordId with key exactly, so a key that differs in case or
                // padding finds nothing.
                return Ok(__context.SalesLookups.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                // When no row matches, FirstOrDefault gives null and the response is Ok with an
                // empty body rather than 404.
                return Ok(__context.SalesLookups.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
        }
       
        /// <summary>
        /// Returns the CreditManagementCustomers collection of one SalesLookup and is left out of
        /// the API description.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCreditManagementCustomers(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool authz = false;

            string dbName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            authz = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbName).Result.Succeeded);
            if (!authz)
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

            // The table check in this action and the other navigation actions below uses the
            // HasTableSname policy, not HasTableSlook.
            authz = _authzService.AuthorizeAsync(User, "HasTableSname").Result.Succeeded;
            if (!authz)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Include loads the related collection with each row before the in-memory key match.
            // If no record matches, ?. yields null and Ok(null) is returned.
            return Ok(__context.SalesLookups.Include("CreditManagementCustomers").AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key)?.CreditManagementCustomers);
        }
        
        /// <summary>
        /// Returns the RegionCustomerAccounts collection of one SalesLookup, with the same checks
        /// and header as the action above.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetRegionCustomerAccounts(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool authz = false;

            string dbName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            authz = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbName).Result.Succeeded);
            if (!authz)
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

            authz = _authzService.AuthorizeAsync(User, "HasTableSname").Result.Succeeded;
            if (!authz)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // The record is found by exact text match of RecordId, and a missing record gives
            // Ok(null).
            return Ok(__context.SalesLookups.Include("RegionCustomerAccounts").AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key)?.RegionCustomerAccounts);
        }
        
        /// <summary>
        /// Returns the TerritoryCustomerAccounts collection of one SalesLookup, with the same
        /// gating and HasTableSname check.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetTerritoryCustomerAccounts(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool authz = false;

            string dbName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            authz = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbName).Result.Succeeded);
            if (!authz)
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

            authz = _authzService.AuthorizeAsync(User, "HasTableSname").Result.Succeeded;
            if (!authz)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Only the included navigation is sent back, not the parent record; an unmatched key
            // yields Ok(null).
            return Ok(__context.SalesLookups.Include("TerritoryCustomerAccounts").AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key)?.TerritoryCustomerAccounts);
        }
        
        /// <summary>
        /// Returns the TypeCustomerAccounts collection of one SalesLookup, with the same gating and
        /// HasTableSname check.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetTypeCustomerAccounts(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool authz = false;

            string dbName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            authz = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + dbName).Result.Succeeded);
            if (!authz)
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

            authz = _authzService.AuthorizeAsync(User, "HasTableSname").Result.Succeeded;
            if (!authz)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // The related collection is loaded through Include for all rows before the key is
            // matched in memory; no match gives Ok(null).
            return Ok(__context.SalesLookups.Include("TypeCustomerAccounts").AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key)?.TypeCustomerAccounts);
        }
    }
}
