/*
 * Serves one company database's contact records over OData, both as a whole set and by key, and
 * exposes each contact's related collections as separate navigation actions. Every action follows
 * the same path. It checks that the system and company pair is viable and that the caller passes
 * that database's policy. It then gets a company context, registers the context's return for when
 * the response completes, checks a table policy, adds the page-size header, and finally queries.
 * The completion callback must be registered before any later exit, so that each fetched context
 * is handed back.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Microsoft.OData.UriParser;
using System;
using System.Linq;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// This class-level policy applies to every action on top of the table policy each action
    /// checks itself, so a navigation action such as GetCRMNotes needs both this policy and its
    /// own.
    /// </summary>
    [Authorize(Policy = "HasTableDmcont", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class CRMContactsController : ODataController
    {
        /// <summary>
        /// Used for the checks inside the actions, because the database policy name depends on the
        /// route values and is only known at run time.
        /// </summary>
        private IAuthorizationService _authzService;
        /// <summary>
        /// In this class it is only echoed in a response header; the attributes on the actions set
        /// their own PageSize of 10000.
        /// </summary>
        private int CustomPageSize = 0;
        public CRMContactsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // Convert.ToInt32 turns a null setting into 0 and text such as "500" into 500, while
            // text that is not a number throws a FormatException as the controller is built.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        /// <summary>
        /// This is the collection endpoint. It returns an IQueryable so the OData query options are
        /// applied to it. Because that return type cannot carry an action result, a failure sets
        /// the status code and returns null.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<CRMContact> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool AuthorizeDatabase = false;
            // The code string only serves to build the per-database policy name, which is
            // "HasDatabase" followed by whatever this returns.
            var Codes = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The && short-circuits, so a pair that is not viable gets 401 without the policy
            // being evaluated; .Result waits synchronously for the authorization outcome.
            AuthorizeDatabase = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + Codes).Result.Succeeded;
            if (!AuthorizeDatabase)
            {
                Response.StatusCode = 401;
                return null;
            }
            // A null context is answered with 404, and by this point the caller has already passed
            // the database check.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            // Registering before the table check means the context is handed back even when that
            // check fails. OnCompleted runs after the response is sent, so the IQueryable can
            // still use the context while the result is being written.
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });

            // This second gate is the contact table's policy, evaluated only after the database
            // gate and the context lookup have passed.
            AuthorizeDatabase = _authzService.AuthorizeAsync(User, "HasTableDmcont").Result.Succeeded;
            if (!AuthorizeDatabase)
            {
                Response.StatusCode = 401;
                return null;
            }
            // Written on each successful path, so a setting of 500 reaches the client as the
            // header value "500".
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The comparison is case-insensitive: "Y" lowers to "y" and drops the context's global
            // query filters, so rows those filters would hide are returned. Any other value,
            // including the default empty string, keeps the filters.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.CRMContacts.IgnoreQueryFilters();
            else
                return __context.CRMContacts;
        }
        /// <summary>
        /// This single-entity endpoint uses the same two gates and context handling as the
        /// collection Get, but it returns an action result, so failures come back as real 401 or
        /// 404 results.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool AuthorizeDatabase = false;
            var Codes = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // Same database gate as the collection Get; the policy name again depends on the
            // system and company values in the route.
            AuthorizeDatabase = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + Codes).Result.Succeeded;
            if (!AuthorizeDatabase)
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }
            // Registered before the table check for the same reason as in the collection Get, so
            // the context is returned on the 401 path too.
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
            AuthorizeDatabase = _authzService.AuthorizeAsync(User, "HasTableDmcont").Result.Succeeded;
            if (!AuthorizeDatabase)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // AsEnumerable moves the key match into memory, where ContactID is compared as text.
            // The key "42" matches a contact whose ContactID.ToString() is "42", and when nothing
            // matches, FirstOrDefault passes null to Ok.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(__context.CRMContacts.IgnoreQueryFilters().AsEnumerable().Where(x => x.ContactID.ToString() == key).FirstOrDefault());
            else
                return Ok(__context.CRMContacts.AsEnumerable().Where(x => x.ContactID.ToString() == key).FirstOrDefault());
        }
        /// <summary>
        /// Returns the sales projects of one contact. The contact is found the same way as in the
        /// single-entity Get, but the table policy belongs to the related table.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCRMSalesProjects(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool AuthorizeDatabase = false;
            var Codes = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            AuthorizeDatabase = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + Codes).Result.Succeeded;
            if (!AuthorizeDatabase)
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
            // The related table's own policy decides access here, in addition to the contact
            // policy required by the class attribute.
            AuthorizeDatabase = _authzService.AuthorizeAsync(User, "HasTableDmsproj").Result.Succeeded;
            if (!AuthorizeDatabase)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Include loads the CRMSalesProjects collection with each contact, so the property is
            // filled after the in-memory key match. When no contact matches, ?. yields null and Ok
            // receives null.
            return Ok(__context.CRMContacts.Include("CRMSalesProjects").AsEnumerable().Where(x => x.ContactID.ToString() == key).FirstOrDefault()?.CRMSalesProjects);
        }
        /// <summary>
        /// Same pattern as GetCRMSalesProjects, for the contact's activities, gated by the activity
        /// table's policy.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCRMContactActivities(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool AuthorizeDatabase = false;
            var Codes = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            AuthorizeDatabase = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + Codes).Result.Succeeded;
            if (!AuthorizeDatabase)
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
            AuthorizeDatabase = _authzService.AuthorizeAsync(User, "HasTableDmactcont").Result.Succeeded;
            if (!AuthorizeDatabase)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The activities are loaded together with the contacts, and the key again matches
            // against ContactID.ToString() exactly as given.
            return Ok(__context.CRMContacts.Include("CRMContactActivities").AsEnumerable().Where(x => x.ContactID.ToString() == key).FirstOrDefault()?.CRMContactActivities);
        }
        /// <summary>
        /// Same pattern for the contact's notes, gated by the notes table's policy.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCRMNotes(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool AuthorizeDatabase = false;
            var Codes = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            AuthorizeDatabase = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + Codes).Result.Succeeded;
            if (!AuthorizeDatabase)
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
            AuthorizeDatabase = _authzService.AuthorizeAsync(User, "HasTableDmnotes").Result.Succeeded;
            if (!AuthorizeDatabase)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // With no matching contact the result is null; with a match but no notes, the loaded
            // collection is returned as it stands.
            return Ok(__context.CRMContacts.Include("CRMNotes").AsEnumerable().Where(x => x.ContactID.ToString() == key).FirstOrDefault()?.CRMNotes);
        }
        /// <summary>
        /// Same pattern for the contact's group links, gated by the group table's policy.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCRMContactGroupLinks(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool AuthorizeDatabase = false;
            var Codes = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            AuthorizeDatabase = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + Codes).Result.Succeeded;
            if (!AuthorizeDatabase)
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
            AuthorizeDatabase = _authzService.AuthorizeAsync(User, "HasTableDmcontgrp").Result.Succeeded;
            if (!AuthorizeDatabase)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The string passed to Include must name the navigation property read after ?., or the
            // two would disagree about what is loaded.
            return Ok(__context.CRMContacts.Include("CRMContactGroupLinks").AsEnumerable().Where(x => x.ContactID.ToString() == key).FirstOrDefault()?.CRMContactGroupLinks);
        }
        /// <summary>
        /// Same pattern for the contact's processing purposes, with their own table policy.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCRMContactProcessingPurposes(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool AuthorizeDatabase = false;
            var Codes = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            AuthorizeDatabase = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + Codes).Result.Succeeded;
            if (!AuthorizeDatabase)
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
            AuthorizeDatabase = _authzService.AuthorizeAsync(User, "HasTableDmcontprps").Result.Succeeded;
            if (!AuthorizeDatabase)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The processing purposes are loaded by Include before the in-memory key match picks
            // the contact.
            return Ok(__context.CRMContacts.Include("CRMContactProcessingPurposes").AsEnumerable().Where(x => x.ContactID.ToString() == key).FirstOrDefault()?.CRMContactProcessingPurposes);
        }
        /// <summary>
        /// Same pattern for the contact's working pattern, with its own table policy.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCRMContactWorkingPattern(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool AuthorizeDatabase = false;
            var Codes = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            AuthorizeDatabase = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + Codes).Result.Succeeded;
            if (!AuthorizeDatabase)
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
            AuthorizeDatabase = _authzService.AuthorizeAsync(User, "HasTableDmhewpr").Result.Succeeded;
            if (!AuthorizeDatabase)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // EF Core rejects a string Include name that is not a navigation on CRMContact when
            // the query runs, so renaming the property means changing this string too.
            return Ok(__context.CRMContacts.Include("CRMContactWorkingPattern").AsEnumerable().Where(x => x.ContactID.ToString() == key).FirstOrDefault()?.CRMContactWorkingPattern);
        }
        /// <summary>
        /// Same pattern for the contact's sales order headers, gated by the header table's policy
        /// rather than a contact one.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSOPHeaders(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool AuthorizeDatabase = false;
            var Codes = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            AuthorizeDatabase = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + Codes).Result.Succeeded;
            if (!AuthorizeDatabase)
            {
                return StatusCode(401);
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
            AuthorizeDatabase = _authzService.AuthorizeAsync(User, "HasTableIhead").Result.Succeeded;
            if (!AuthorizeDatabase)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Include loads SOPHeaders for the contact matched by key, and a missing contact gives
            // null through ?. as in the other navigation actions.
            return Ok(__context.CRMContacts.Include("SOPHeaders").AsEnumerable().Where(x => x.ContactID.ToString() == key).FirstOrDefault()?.SOPHeaders);
        }
    }
}
