/*
 * Serves three company-scoped OData entity sets: sales nominal transfers, sales customer profiles
 * and sales dispute reasons. Each set has a collection Get and a by-key Get, and the latter two
 * each add one navigation read. Every action runs the same sequence: build a company code from the
 * system and company ids, require that the company passes IsViableCompany and that the user meets
 * the "HasDatabase" policy for it, obtain a company context, register its return for when the
 * response completes, then require the table policy before touching data. An includeDeleted value
 * of "y" in any letter case makes the two Get actions use IgnoreQueryFilters, and each action
 * echoes the configured CustomPageSize in a response header.
 */
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Extensions;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Results;
using Microsoft.AspNetCore.OData.Routing;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.OData;
using Microsoft.OData.Edm;
using EntityFrameworkCore.Projectables;
using ZalreZa.Helpers;
using ZalreZa.OData;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.Extensions.Options;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// The framework enforces the class-level policy before any action runs, and the actions then
    /// check the same policy again themselves. Either the basic or the Negotiate scheme may
    /// authenticate the caller.
    /// </summary>
    [Authorize(Policy = "HasTableSnoml", AuthenticationSchemes="basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class SalesNominalTransfersController : ODataController
    {        
        /// <summary>
        /// Every action calls AuthorizeAsync on this service and reads .Result to get a synchronous
        /// yes or no.
        /// </summary>
        private IAuthorizationService _authzService;
        /// <summary>
        /// Set once in the constructor; in this controller it is only used as the value of the
        /// CustomPageSize response header.
        /// </summary>
        private int CustomPageSize = 0;
        
        public SalesNominalTransfersController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // If the setting is a string, null converts to 0 and a non-numeric value throws
            // FormatException, so the controller is not created.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<SalesNominalTransfer> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool AuthZ = false;
            // The company code string is used only to build the per-database policy name, which is
            // "HasDatabase" followed by that string.
            string SecurityCompany = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The && short-circuits, so a company that fails IsViableCompany is rejected without
            // the policy check running, and both failures give the same 401.
            AuthZ = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + SecurityCompany).Result.Succeeded;
            // This overload returns IQueryable and cannot return a status result, so it sets the
            // status on Response and returns null.
            if (!AuthZ) { Response.StatusCode = 401; return null; };
            // The context is fetched only after the database check passes, so a caller who fails
            // that check never gets one. A null context means none is available for these ids and
            // is answered with 404.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { Response.StatusCode = 404; return null; };
            // The returned IQueryable is deferred and is enumerated after this method returns,
            // while the response is written, so the context must stay out until then. OnCompleted
            // hands it back once the response has finished, and registering it before the table
            // check means it is also returned when that check fails with 401.
            Response.OnCompleted(async () => ZenraLin.ReturnCompanyContext(__context));
            // A caller with access to the database but without this table's policy gets 401 here.
            AuthZ = _authzService.AuthorizeAsync(this.User, "HasTableSnoml").Result.Succeeded;
            if (!AuthZ) { Response.StatusCode = 401; return null; };
            this.Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The whole value is compared case-insensitively. "Y" and "y" select the unfiltered
            // set, while "yes" or the default empty string keep the model's query filters.
            if (includeDeleted.ToLowerInvariant() == "y"){
                // IgnoreQueryFilters drops every global query filter on the entity, so rows those
                // filters would hide are returned as well.
                return __context.SalesNominalTransfers.IgnoreQueryFilters();
            } else {
                return __context.SalesNominalTransfers;
            };
        }

        /// <summary>
        /// Runs the same checks as the collection Get, but failures return StatusCode results and
        /// the action yields a single record chosen by key.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool AuthZ = false;
            string SecurityCompany = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            AuthZ = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + SecurityCompany).Result.Succeeded;
            if (!AuthZ) { return StatusCode(401); };
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { return StatusCode(404); };

            // Hands the context back on every path that follows a successful fetch, including the
            // table-policy 401 below.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            AuthZ = _authzService.AuthorizeAsync(this.User, "HasTableSnoml").Result.Succeeded;
            if (!AuthZ) { return StatusCode(401); };
            this.Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y"){
                // AsEnumerable loads the rows into memory, and FirstOrDefault compares each
                // RecordId's string form with key and stops at the first match. For example, key
                // "42" matches RecordId 42 but "042" does not, and when nothing matches, null is
                // passed to Ok.
                return Ok(__context.SalesNominalTransfers.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            } else {
                // Here the model's query filters apply before rows are loaded, so a record they
                // exclude is not found and Ok receives null.
                return Ok(__context.SalesNominalTransfers.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            };
        }
    }

    /// <summary>
    /// Has the same shape as the transfers controller, guarded by "HasTableSprfls", and adds a read
    /// of one profile's ProfileCustomerAccounts.
    /// </summary>
    [Authorize(Policy = "HasTableSprfls", AuthenticationSchemes="basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class SalesCustomerProfilesController : ODataController
    {        
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0;
        
        public SalesCustomerProfilesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<SalesCustomerProfile> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool AuthZ = false;
            string SecurityCompany = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            AuthZ = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + SecurityCompany).Result.Succeeded;
            if (!AuthZ) { Response.StatusCode = 401; return null; };
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { Response.StatusCode = 404; return null; };
            Response.OnCompleted(async () => ZenraLin.ReturnCompanyContext(__context));
            AuthZ = _authzService.AuthorizeAsync(this.User, "HasTableSprfls").Result.Succeeded;
            if (!AuthZ) { Response.StatusCode = 401; return null; };
            this.Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The same case-insensitive "y" switch as in the other collection actions.
            if (includeDeleted.ToLowerInvariant() == "y"){
                return __context.SalesCustomerProfiles.IgnoreQueryFilters();
            } else {
                return __context.SalesCustomerProfiles;
            };
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool AuthZ = false;
            string SecurityCompany = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            AuthZ = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + SecurityCompany).Result.Succeeded;
            if (!AuthZ) { return StatusCode(401); };
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { return StatusCode(404); };

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            AuthZ = _authzService.AuthorizeAsync(this.User, "HasTableSprfls").Result.Succeeded;
            if (!AuthZ) { return StatusCode(401); };
            this.Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Matches by RecordId text, so the key must be the exact decimal form of the id.
            if (includeDeleted.ToLowerInvariant() == "y"){
                return Ok(__context.SalesCustomerProfiles.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            } else {
                return Ok(__context.SalesCustomerProfiles.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            };
        }
        
        /// <summary>
        /// Hidden from the API explorer; it answers the navigation from one profile, chosen by key,
        /// to its customer accounts.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetProfileCustomerAccounts(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool AuthZ = false;
            string SecurityCompany = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            AuthZ = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + SecurityCompany).Result.Succeeded;
            if (!AuthZ) { return StatusCode(401); };
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { return StatusCode(404); };

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            // This action checks "HasTableSname" rather than the profile table policy, but the
            // class attribute still demands "HasTableSprfls", so the caller needs both.
            AuthZ = _authzService.AuthorizeAsync(this.User, "HasTableSname").Result.Succeeded;
            if (!AuthZ) { return StatusCode(401); };
            this.Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Include loads ProfileCustomerAccounts along with each profile, and the profile is
            // matched by RecordId text as in Get. The ?. operator yields null when no profile
            // matches, and the query filters stay in force.
            return Ok(__context.SalesCustomerProfiles.Include("ProfileCustomerAccounts").AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key)?.ProfileCustomerAccounts);
        }
    }

    /// <summary>
    /// Serves dispute reasons keyed by ReasonCode rather than RecordId, guarded by
    /// "HasTableSreasn", and offers the SalesTransactions navigation.
    /// </summary>
    [Authorize(Policy = "HasTableSreasn", AuthenticationSchemes="basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class SalesReasonsForDisputesController : ODataController
    {        
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0;
        
        public SalesReasonsForDisputesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// Follows the same sequence as the other collection actions, with the dispute-reason table
        /// policy.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<SalesReasonsForDispute> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool AuthZ = false;
            string SecurityCompany = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            AuthZ = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + SecurityCompany).Result.Succeeded;
            if (!AuthZ) { Response.StatusCode = 401; return null; };
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { Response.StatusCode = 404; return null; };
            Response.OnCompleted(async () => ZenraLin.ReturnCompanyContext(__context));
            AuthZ = _authzService.AuthorizeAsync(this.User, "HasTableSreasn").Result.Succeeded;
            if (!AuthZ) { Response.StatusCode = 401; return null; };
            this.Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y"){
                return __context.SalesReasonsForDisputes.IgnoreQueryFilters();
            } else {
                return __context.SalesReasonsForDisputes;
            };
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool AuthZ = false;
            string SecurityCompany = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            AuthZ = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + SecurityCompany).Result.Succeeded;
            if (!AuthZ) { return StatusCode(401); };
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { return StatusCode(404); };

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            AuthZ = _authzService.AuthorizeAsync(this.User, "HasTableSreasn").Result.Succeeded;
            if (!AuthZ) { return StatusCode(401); };
            this.Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y"){
                // Compares key with ReasonCode's string form using ordinary string equality, so
                // the text must match exactly, case included.
                return Ok(__context.SalesReasonsForDisputes.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.ReasonCode.ToString() == key));
            } else {
                return Ok(__context.SalesReasonsForDisputes.AsEnumerable().FirstOrDefault(x => x.ReasonCode.ToString() == key));
            };
        }
        
        /// <summary>
        /// Hidden from the API explorer; it returns the SalesTransactions linked to one dispute
        /// reason chosen by key.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSalesTransactions(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool AuthZ = false;
            string SecurityCompany = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            AuthZ = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + SecurityCompany).Result.Succeeded;
            if (!AuthZ) { return StatusCode(401); };
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null) { return StatusCode(404); };

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            // Requires "HasTableStran" on top of the class's "HasTableSreasn", so reading the
            // linked transactions needs both table policies.
            AuthZ = _authzService.AuthorizeAsync(this.User, "HasTableStran").Result.Succeeded;
            if (!AuthZ) { return StatusCode(401); };
            this.Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Loads the reasons together with their SalesTransactions, picks the first whose
            // ReasonCode text equals key and returns its collection, or null when no reason
            // matches.
            return Ok(__context.SalesReasonsForDisputes.Include("SalesTransactions").AsEnumerable().FirstOrDefault(x => x.ReasonCode.ToString() == key)?.SalesTransactions);
        }
    }
}
