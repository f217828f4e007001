/*
 * Serves payroll profiles over OData for one company, identified by system and company id. It can
 * return them as a queryable set, as a single profile by key, or as the employee or archive
 * collections linked to a profile. Every action follows the same order: check that the company is
 * viable and that the user holds that company's database policy, obtain the company context,
 * register its return for when the response completes, check a table policy, add the
 * CustomPageSize header, then query. Rows hidden by global query filters are included only when
 * includeDeleted is "y" in any case, and only in the two Get actions.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using System;
using System.Linq;
using Microsoft.Extensions.Options;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using ZalreZa.OData.Company.Context;

namespace ZalreZa.OData.Company.Controllers
{
    [Authorize(Policy = "HasTableWprof", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PayrollProfilesController : ODataController
    {
        /// <summary>
        /// Used for the per-company database policy and for the table policies checked inside each
        /// action, on top of the class-level policy.
        /// </summary>
        IAuthorizationService _authzService;
        /// <summary>
        /// Read from configuration when the controller is built and echoed in the CustomPageSize
        /// response header once all checks pass; it is separate from the PageSize of 10000 on the
        /// query attributes.
        /// </summary>
        int CustomPageSize = 0;

        public PayrollProfilesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options) 
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// Returns an unexecuted query so the OData query attribute can apply the client's options.
        /// On failure the status code is set on Response and null is returned, because the
        /// IQueryable return type cannot carry an action result.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<Models.PayrollProfile> Get(string __systemid, string __companyid, string includeDeleted="")
        {
            var includeDeletedRecs = includeDeleted;

            bool ok = false;
            // The database policy name is HasDatabase followed by this company code, so each
            // company has its own policy; && skips that policy check when IsViableCompany fails.
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            ok = OperaServiceHelper.IsViableCompany(__systemid, __companyid)
                            && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;
            if (!ok)
            {
                Response.StatusCode = 401;  // Unauthorised
                return null;
            }


            var context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (context == null)
            {
                Response.StatusCode = 404;   // 404 - Not Found
                return null;
            }
            // The context is returned only after the response completes because the query returned
            // below runs while the response is written. Registering it here, before the table
            // check, means it is also returned on the 401 path that follows.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(context);
            });

            ok = _authzService.AuthorizeAsync(User, "HasTableWprof").Result.Succeeded;
            if (!ok)
            {
                Response.StatusCode = 401;  // Unauthorised
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Only "y" or "Y" selects the unfiltered set; the empty default and any other value
            // keep the model's global query filters.
            if (includeDeletedRecs.ToLowerInvariant() == "y")
            {
                var result = context.PayrollProfiles.IgnoreQueryFilters();
                return result;
            }
            else
            {
                var result = context.PayrollProfiles;
                return result;
            }
        }

        /// <summary>
        /// Key lookup for a single profile; like the set query, this path registers a callback
        /// to return the context.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted="")
        {
            var includeDeletedRecs = includeDeleted;

            bool ok = false;
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            ok = OperaServiceHelper.IsViableCompany(__systemid, __companyid)
                            && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;
            if (!ok)
            {
                return StatusCode(401);  // Unauthorised
            }

            var context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (context == null)
            {
                return StatusCode(404);   // 404 - Not Found
            }
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(context);
            });

            ok = _authzService.AuthorizeAsync(User, "HasTableWprof").Result.Succeeded;
            if (!ok)
            {
                return StatusCode(401);  // Unauthorised
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeletedRecs.ToLowerInvariant() == "y")
            {
                // AsEnumerable moves filtering into memory so the key is compared as text: a
                // profile whose ProfileNumber.ToString() is "7" matches key "7" but not "07". When
                // nothing matches, FirstOrDefault gives null, and that null is still passed to Ok.
                var result = context.PayrollProfiles.IgnoreQueryFilters().AsEnumerable().Where(x => x.ProfileNumber.ToString() == key).FirstOrDefault();
                return Ok(result);
            }
            else
            {
                var result = context.PayrollProfiles.AsEnumerable().Where(x => x.ProfileNumber.ToString() == key).FirstOrDefault();
                return Ok(result);
            }
        }

        [ApiExplorerSettings(IgnoreApi=true)]
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult GetPayrollEmployees(string __systemid, string __companyid, string key, string includeDeleted="")
        {
            bool ok = false;
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            ok = OperaServiceHelper.IsViableCompany(__systemid, __companyid)
                            && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;
            if (!ok)
            {
                return StatusCode(401);  // Unauthorised
            }
            var context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (context == null)
            {
                return StatusCode(404);   // 404 - Not Found
            }
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(context);
            });
            // Employees are guarded by the employee table's policy, so a caller needs it as well
            // as the class-level profile policy.
            ok = _authzService.AuthorizeAsync(User, "HasTableWname").Result.Succeeded;
            if (!ok)
            {
                return StatusCode(401);  // Unauthorised
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Include loads each profile's employees before the in-memory text match on the key;
            // when no profile matches, ?. turns the result into null instead of throwing.
            var result = context.PayrollProfiles.Include("PayrollEmployees").AsEnumerable().Where(x => x.ProfileNumber.ToString() == key);
            return Ok(result.FirstOrDefault()?.PayrollEmployees);
        }

        [ApiExplorerSettings(IgnoreApi=true)]
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult GetPayrollEeMainArchives(string __systemid, string __companyid, string key, string includeDeleted="")
        {
            bool ok = false;
            string companyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            ok = OperaServiceHelper.IsViableCompany(__systemid, __companyid)
                            && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCode).Result.Succeeded;
            if (!ok)
            {
                return StatusCode(401);  // Unauthorised
            }
            var context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (context == null)
            {
                return StatusCode(404);   // 404 - Not Found
            }
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(context);
            });
            // Archives require the archive table's policy, HasTableWenarc, as well as the
            // class-level profile policy.
            ok = _authzService.AuthorizeAsync(User, "HasTableWenarc").Result.Succeeded;
            if (!ok)
            {
                return StatusCode(401);  // Unauthorised
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            var result = context.PayrollProfiles.Include("PayrollEeMainArchives").AsEnumerable().Where(x => x.ProfileNumber.ToString() == key);
            return Ok(result.FirstOrDefault()?.PayrollEeMainArchives);
        }

    }
}
