/*
 * Exposes nominal department rows of one company database through OData, both as a whole set and
 * as one row found by key, plus the related collections of that row. Every action runs the same
 * steps in the same order: check that the company is viable and that the user passes its
 * per-company database policy, obtain a context from ZenraLin, arrange for that context to be
 * handed back once the response completes, check a table-level policy, then add a CustomPageSize
 * header. The includeDeleted flag only affects the two Get actions. The related-collection actions
 * each check the policy of the related table rather than HasTableNjob.
 */
#pragma warning disable CS8619 // Nullability of reference types in value doesn't match target type.
#pragma warning disable CS0162 // Unreachable code detected

using ZalreZa.OData.Company.Context;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using System.Net;
using ZalreZa.OData.Company.Models;
using ZalreZa.Helpers;
using Microsoft.Extensions.Options;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Controllers
{
    
    /// <summary>
    /// The HasTableNjob policy with the basic and Negotiate schemes is checked before any action
    /// runs; the actions repeat a table check because the per-company database check has to come
    /// first.
    /// </summary>
    [Authorize(Policy = "HasTableNjob", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class NominalDepartmentsController : ODataController
    {
        /// <summary>
        /// Runs every policy check in the actions, since the per-company policy name is only known
        /// once the route values arrive.
        /// </summary>
        private IAuthorizationService _authzService;
        /// <summary>
        /// Read once per controller instance from CustomAppSettings and only echoed back in the
        /// CustomPageSize response header; the page size applied to queries is the 10000 given to
        /// CustomEnableQuery.
        /// </summary>
        private int CustomPageSize = default;

        public NominalDepartmentsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// Returns the department set unexecuted so the query options applied by CustomEnableQuery
        /// are composed onto it; on failure it sets the status code and returns null, because an
        /// IQueryable return type cannot carry a status result.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<NominalDepartment>? Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            
            bool isAuthorised = false;
            
            // The company code string is appended to "HasDatabase" to form the name of the policy
            // for this one company database.
            string CompanyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // The && short-circuits, so when IsViableCompany is false the policy is never
            // evaluated; .Result blocks until the authorization check finishes.
            isAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCodeString).Result.Succeeded;

            if (!isAuthorised)
            {
                Response.StatusCode = 401;
                return null;
            }

            // A null context means no database could be reached for this system and company pair,
            // which is reported as 404 rather than 401.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            
            // Registered straight after the context is obtained and before the table check, so
            // every later exit, including the 401 below, still hands the context back, and only
            // after the response has been sent and the returned query has run.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });


            // Repeats the class-level table policy, now after the per-company check has passed.
            isAuthorised = _authzService.AuthorizeAsync(User, "HasTableNjob").Result.Succeeded;

            if (!isAuthorised)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", this.CustomPageSize.ToString());

            // The flag is lower-cased first, so "y" and "Y" both select the unfiltered set; any
            // other value, including the default empty string, keeps the filters.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // IgnoreQueryFilters turns off the Entity Framework Core global query filters
                // defined for this entity, so rows those filters would hide are returned too.
                return __context.NominalDepartments.IgnoreQueryFilters();
            }
            else
            {
                return __context.NominalDepartments;
            }
        }

        /// <summary>
        /// Looks up one department by key; unlike the collection Get it returns status results, so
        /// failures come back as 401 or 404 rather than an empty body.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool isAuthorised = false;
            
            string CompanyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            isAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCodeString).Result.Succeeded;

            if (!isAuthorised)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode((int)HttpStatusCode.NotFound);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            isAuthorised = _authzService.AuthorizeAsync(User, "HasTableNjob").Result.Succeeded;

            if (!isAuthorised)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            Response.Headers.Append("CustomPageSize", this.CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // AsEnumerable switches to in-memory LINQ, so each row is read and its
                // NominalDepartmentCode is turned into a string and compared with key by exact,
                // case-sensitive equality; no trimming or padding is applied.
                return Ok(__context.NominalDepartments.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.NominalDepartmentCode.ToString() == key));
            }
            else
            {
                // Example: key "AB" matches a row whose code converts to "AB" but not one that
                // converts to "ab" or "AB ". When nothing matches, Ok is still called, with null.
                return Ok(__context.NominalDepartments.AsEnumerable().FirstOrDefault(x => x.NominalDepartmentCode.ToString() == key));
            }
        }

        /// <summary>
        /// Returns the CashbookNominalTransfers of the department whose code matches key, hidden
        /// from the API explorer; includeDeleted is accepted but plays no part in the lookup.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCashbookNominalTransfers(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool isAuthorised = false;
            
            string CompanyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            isAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCodeString).Result.Succeeded;

            if (!isAuthorised)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode((int)HttpStatusCode.NotFound);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // The related rows come from a different table, so this action checks HasTableAnoml
            // instead of the controller's HasTableNjob.
            isAuthorised = _authzService.AuthorizeAsync(User, "HasTableAnoml").Result.Succeeded;

            if (!isAuthorised)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            Response.Headers.Append("CustomPageSize", this.CustomPageSize.ToString());

            // Include loads the named navigation with each department; the ?. yields null when no
            // department matches, which is then passed to Ok.
            return Ok(__context.NominalDepartments.Include("CashbookNominalTransfers").AsEnumerable().FirstOrDefault(x => x.NominalDepartmentCode.ToString() == key)?.CashbookNominalTransfers);
        }

        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCashbookRecurringTrans(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool isAuthorised = false;
            
            string CompanyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            isAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCodeString).Result.Succeeded;

            if (!isAuthorised)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode((int)HttpStatusCode.NotFound);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Checks HasTableArline, the policy for the table behind CashbookRecurringTrans.
            isAuthorised = _authzService.AuthorizeAsync(User, "HasTableArline").Result.Succeeded;

            if (!isAuthorised)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            Response.Headers.Append("CustomPageSize", this.CustomPageSize.ToString());

            // Same lookup as the other related-collection actions, loading CashbookRecurringTrans
            // by its navigation name.
            return Ok(__context.NominalDepartments.Include("CashbookRecurringTrans").AsEnumerable().FirstOrDefault(x => x.NominalDepartmentCode.ToString() == key)?.CashbookRecurringTrans);
        }

        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetNominalAccountsNls(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool isAuthorised = false;
            
            string CompanyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            isAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCodeString).Result.Succeeded;

            if (!isAuthorised)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode((int)HttpStatusCode.NotFound);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Checks HasTableNacnt for the NominalAccountsNls rows.
            isAuthorised = _authzService.AuthorizeAsync(User, "HasTableNacnt").Result.Succeeded;

            if (!isAuthorised)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            Response.Headers.Append("CustomPageSize", this.CustomPageSize.ToString());

            // A navigation name given to Include that does not match the model fails when the
            // query runs, so it must track the property name.
            return Ok(__context.NominalDepartments.Include("NominalAccountsNls").AsEnumerable().FirstOrDefault(x => x.NominalDepartmentCode.ToString() == key)?.NominalAccountsNls);
        }

        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetNominalPreJournals(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool isAuthorised = false;
            
            string CompanyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            isAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCodeString).Result.Succeeded;

            if (!isAuthorised)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode((int)HttpStatusCode.NotFound);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Checks HasTableNdetl for the NominalPreJournals rows.
            isAuthorised = _authzService.AuthorizeAsync(User, "HasTableNdetl").Result.Succeeded;

            if (!isAuthorised)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            Response.Headers.Append("CustomPageSize", this.CustomPageSize.ToString());

            return Ok(__context.NominalDepartments.Include("NominalPreJournals").AsEnumerable().FirstOrDefault(x => x.NominalDepartmentCode.ToString() == key)?.NominalPreJournals);
        }

        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetNominalHistories(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool isAuthorised = false;
            
            string CompanyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            isAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCodeString).Result.Succeeded;

            if (!isAuthorised)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode((int)HttpStatusCode.NotFound);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Checks HasTableNhist for the NominalHistories rows.
            isAuthorised = _authzService.AuthorizeAsync(User, "HasTableNhist").Result.Succeeded;

            if (!isAuthorised)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            Response.Headers.Append("CustomPageSize", this.CustomPageSize.ToString());

            return Ok(__context.NominalDepartments.Include("NominalHistories").AsEnumerable().FirstOrDefault(x => x.NominalDepartmentCode.ToString() == key)?.NominalHistories);
        }

        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetNominalTransactions(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool isAuthorised = false;
            
            string CompanyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            isAuthorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + CompanyCodeString).Result.Succeeded;

            if (!isAuthorised)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode((int)HttpStatusCode.NotFound);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Checks HasTableNtran for the NominalTransactions rows.
            isAuthorised = _authzService.AuthorizeAsync(User, "HasTableNtran").Result.Succeeded;

            if (!isAuthorised)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }

            Response.Headers.Append("CustomPageSize", this.CustomPageSize.ToString());

            // Returns null through Ok when no department code converts to a string equal to key.
            return Ok(__context.NominalDepartments.Include("NominalTransactions").AsEnumerable().FirstOrDefault(x => x.NominalDepartmentCode.ToString() == key)?.NominalTransactions);
        }
    }
}
