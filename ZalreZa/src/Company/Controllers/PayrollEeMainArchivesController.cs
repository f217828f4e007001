/*
 * Serves OData reads of PayrollEeMainArchives from a per-company context in three forms: a
 * queryable collection, the one row matched by employee reference and tax year, or that row's
 * PayrollEeNiArchives children. Each action follows the same sequence. It checks the company with
 * OperaServiceHelper and the HasDatabase policy for its code, borrows a context from
 * Helpers.ZenraLin, and arranges for the context to be returned when the response completes. Only
 * then does it check the table policy and touch data. The configured page size goes back to the
 * client in a CustomPageSize header.
 */
using System.Linq;
using Microsoft.OData.Edm;
using Microsoft.OData.UriParser;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.AspNetCore.OData.Extensions;
using Microsoft.EntityFrameworkCore;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Requests must satisfy this table policy under basic or Negotiate authentication before any
    /// action runs; the actions then add per-company checks on top.
    /// </summary>
    [Authorize(Policy="HasTableWenarc", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PayrollEeMainArchivesController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Read once from CustomAppSettings at construction and only echoed in a response header;
        /// it is separate from the 10000-row PageSize on the query attribute.
        /// </summary>
        private int CustomPageSize = 0;

        public PayrollEeMainArchivesController(IAuthorizationService authzService, Microsoft.Extensions.Options.IOptions<Helpers.CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = System.Convert.ToInt32(options.Value.CustomPageSize);
        }

        [Helpers.CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PayrollEeMainArchive> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            var authorized = false;
            var company = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The && short-circuits, so the HasDatabase policy is evaluated only for a viable
            // company; its name is HasDatabase followed by the company code string, so a code X
            // checks policy HasDatabaseX.
            authorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase" + company)).Result.Succeeded;

            if (!authorized)
            {
                Response.StatusCode = 401;
                // This action returns IQueryable rather than IActionResult, so failure is
                // signalled by setting the status code and returning null.
                return null;
            } 
            var __context = Helpers.ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            // Registered before the table check so the borrowed context goes back to ZenraLin on
            // every later path, including the 401 below. It also waits until the deferred query
            // has been enumerated into the response.
            Response.OnCompleted(async () =>
                {
                    Helpers.ZenraLin.ReturnCompanyContext(__context);
                });

            authorized = _authzService.AuthorizeAsync(User, "HasTableWenarc").Result.Succeeded;
            if (!authorized)
            {
                Response.StatusCode = 401;
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The comparison is case-insensitive, so "Y" and "y" both match; any other value,
            // including the empty default, keeps the query filters.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // IgnoreQueryFilters drops the global query filters configured on the entity, so
                // rows they would hide are returned as well.
                return __context.PayrollEeMainArchives.IgnoreQueryFilters();
            }
            // Returned unexecuted, so the query options from CustomEnableQuery are applied before
            // it runs against the borrowed context.
            return __context.PayrollEeMainArchives;
        }
        // need a routine to get a single record, we will pass in the primary key fields that were used to generate the location (Uri) on the GET operation
        [Helpers.CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string keyEmployeeReference = " ", string keyTaxYearOfArchive = " ", string includeDeleted = "")
        {
            // Like the collection Get, this action hands the context back once the response has
            // completed.
            var authorized = false;
            var company = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            authorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase" + company)).Result.Succeeded;

            if (!authorized)
            {
                return StatusCode(401);
            }
            var __context = Helpers.ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }
            Response.OnCompleted(async () =>
                {
                    Helpers.ZenraLin.ReturnCompanyContext(__context);
                });
            authorized = _authzService.AuthorizeAsync(User, "HasTableWenarc").Result.Succeeded;
            if (!authorized)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // AsEnumerable pulls rows into memory and compares each key as its ToString form,
                // exact and case-sensitive. For example, keyEmployeeReference "A1" with
                // keyTaxYearOfArchive "5" matches only a row whose values print as "A1" and "5".
                // When nothing matches, Ok receives null.
                return Ok(__context.PayrollEeMainArchives.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x =>
                     x.EmployeeReference.ToString() == keyEmployeeReference
                  && x.TaxYearOfArchive.ToString() == keyTaxYearOfArchive
                ));
            }
            // When a key is not supplied, its single-space default is what gets compared, so only
            // a row whose value prints as " " can match.
            return Ok(__context.PayrollEeMainArchives.AsEnumerable().FirstOrDefault(x =>
                     x.EmployeeReference.ToString() == keyEmployeeReference
                  && x.TaxYearOfArchive.ToString() == keyTaxYearOfArchive
                ));
        }

        /// <summary>
        /// Looks up the archive row by the same two keys and returns its PayrollEeNiArchives
        /// collection; this action is hidden from API explorer output.
        /// </summary>
        [Helpers.CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPayrollEeNiArchives(string __systemid, string __companyid, string keyEmployeeReference = " ", string keyTaxYearOfArchive = " ", string includeDeleted = "")
        {
            var authorized = false;
            var company = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            authorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, ("HasDatabase" + company)).Result.Succeeded;

            if (!authorized)
            {
                return StatusCode(401);
            }
            var __context = Helpers.ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }
            Response.OnCompleted(async () =>
                {
                    Helpers.ZenraLin.ReturnCompanyContext(__context);
                });
            // This action checks HasTableWeiarc rather than HasTableWenarc, so with the
            // class-level policy a caller needs both to reach it.
            authorized = _authzService.AuthorizeAsync(User, "HasTableWeiarc").Result.Succeeded;
            if (!authorized)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Include eager-loads the child collection before AsEnumerable brings rows into
            // memory; the ?. turns a missing parent row into null, which is what Ok then receives.
            return Ok(__context.PayrollEeMainArchives
               .Include("PayrollEeNiArchives")
               .AsEnumerable()
               .FirstOrDefault(x =>
                     x.EmployeeReference.ToString() == keyEmployeeReference
                  && x.TaxYearOfArchive.ToString() == keyTaxYearOfArchive
                )?.PayrollEeNiArchives
            );
        }
    }
}
