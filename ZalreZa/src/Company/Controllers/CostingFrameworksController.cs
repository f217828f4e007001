/*
 * Serves read-only OData access to a company context's CostingFrameworks set in three ways: the
 * whole queryable, one framework picked by FrameworkNumber, and three actions that each return one
 * related collection of a single framework. Every action follows the same sequence. It checks
 * company viability and the per-database policy, fetches a context from
 * ZenraLin.GetCompanyContext, and arranges for ReturnCompanyContext to run when the response
 * completes. It then checks a table policy and adds the CustomPageSize header. The
 * related-collection actions differ from each other only in which table policy they check and
 * which navigation they load with Include.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.AspNetCore.OData.Deltas;
using Microsoft.AspNetCore.OData.Query;
using ZalreZa.OData.Company.Models;
using ZalreZa.OData.Company.Context;
using ZalreZa.Helpers;
using Microsoft.Extensions.Options;

namespace ZalreZa.OData.Company.Controllers
{
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableJphead")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class CostingFrameworksController : ODataController
    {
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        public CostingFrameworksController(IAuthorizationService authzService, IOptions<CustomAppSettings> options
        )
        {
            _authzService = authzService;
            // Used for nothing but the CustomPageSize response header. The paging applied to
            // results is set by PageSize on the action attributes.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }


        // GET: CostingFrameworks
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<CostingFramework> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool __authorised = false;
            string __pnDatabase = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The policy name is "HasDatabase" followed by the company code string, so permission
            // is granted per system and company. A company that fails IsViableCompany
            // short-circuits the && and is refused without a policy lookup.
            __authorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + __pnDatabase).Result.Succeeded;
            if (!__authorised)
            {
                // An IQueryable action cannot return a status result, so it sets the response
                // status directly and returns null.
                Response.StatusCode = (int) System.Net.HttpStatusCode.Unauthorized;
                return null;
            }

            CompanyContext __context =
                ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                Response.StatusCode = (int) System.Net.HttpStatusCode.NotFound;
                return null;
            }
            else
            {
                // The query returned below runs only when the response is serialized, after this
                // method has exited. Calling ReturnCompanyContext on completion keeps the context
                // usable until then. Registering here, before the table check, also covers the 401
                // exit below.
                Response.OnCompleted(async () =>
                {
                    ZenraLin.ReturnCompanyContext(__context);
                });
            }


            // Re-checks the same policy named on the class attribute, now after the context has
            // been obtained.
            __authorised = _authzService.AuthorizeAsync(User, "HasTableJphead").Result.Succeeded;
            if (!__authorised)
            {
                Response.StatusCode = (int) System.Net.HttpStatusCode.Unauthorized;
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Any spelling of y, such as Y, switches to IgnoreQueryFilters and drops the model's
            // global query filters. Any other value, including the empty default, keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.CostingFrameworks.IgnoreQueryFilters();
            }
            return __context.CostingFrameworks;
        }


        // GET: CostingFrameworks 
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            // Like the collection Get, this action gives the context back once the response has
            // completed.
            bool __authorised = false;
            string __pnDatabase = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            __authorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + __pnDatabase).Result.Succeeded;

            if (!__authorised)
            {
                return StatusCode((int) System.Net.HttpStatusCode.Unauthorized);
            }

            CompanyContext __context =
              ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                return StatusCode((int)System.Net.HttpStatusCode.NotFound);
            }
            // No else branch is needed here, because the null case has already returned 404.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });


            __authorised = _authzService.AuthorizeAsync(User, "HasTableJphead").Result.Succeeded;
            if (!__authorised)
            {
                return StatusCode((int) System.Net.HttpStatusCode.Unauthorized);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // Rows are enumerated in memory and compared by FrameworkNumber's text form. For
                // example, key 15 finds framework 15, while key 015 finds none and the response is
                // Ok with null.
                return Ok(((IEnumerable<CostingFramework>)__context.CostingFrameworks.IgnoreQueryFilters()).FirstOrDefault(x => x.FrameworkNumber.ToString() == key));
            }
            return Ok(((IEnumerable<CostingFramework>)__context.CostingFrameworks).FirstOrDefault(x => x.FrameworkNumber.ToString() == key));
        }
        /// <summary>
        /// Returns the CostingJobDetails of the framework whose FrameworkNumber text equals key.
        /// IgnoreApi keeps it out of the API explorer.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingJobDetails(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool __authorised = false;
            string __pnDatabase = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            __authorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + __pnDatabase).Result.Succeeded;

            if (!__authorised)
            {
                return StatusCode((int) System.Net.HttpStatusCode.Unauthorized);
            }

            CompanyContext __context =
              ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                return StatusCode((int)System.Net.HttpStatusCode.NotFound);
            }
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });


            // The class attribute already requires HasTableJphead, and this adds HasTableJcline
            // for the related rows, so a caller must hold both policies.
            __authorised = _authzService.AuthorizeAsync(User, "HasTableJcline").Result.Succeeded;
            if (!__authorised)
            {
                return StatusCode((int) System.Net.HttpStatusCode.Unauthorized);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Include loads the related collection with the frameworks, so the navigation is
            // filled when read. If no framework matches, ?. yields null and the result is Ok with
            // null, not 404.
            return Ok(((IEnumerable<CostingFramework>)__context.CostingFrameworks.Include("CostingJobDetails")).FirstOrDefault(x => x.FrameworkNumber.ToString() == key)?.CostingJobDetails);
        }
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingEstimateDetails(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool __authorised = false;
            string __pnDatabase = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            __authorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + __pnDatabase).Result.Succeeded;

            if (!__authorised)
            {
                return StatusCode((int) System.Net.HttpStatusCode.Unauthorized);
            }

            CompanyContext __context =
              ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                return StatusCode((int)System.Net.HttpStatusCode.NotFound);
            }
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });


            // The extra policy here is HasTableJeline, paired with the class-level HasTableJphead.
            __authorised = _authzService.AuthorizeAsync(User, "HasTableJeline").Result.Succeeded;
            if (!__authorised)
            {
                return StatusCode((int) System.Net.HttpStatusCode.Unauthorized);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Uses the same lookup as the job details action, but loads CostingEstimateDetails
            // instead.
            return Ok(((IEnumerable<CostingFramework>)__context.CostingFrameworks.Include("CostingEstimateDetails")).FirstOrDefault(x => x.FrameworkNumber.ToString() == key)?.CostingEstimateDetails);
        }
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCostingFrameworkDetails(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool __authorised = false;
            string __pnDatabase = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            __authorised = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + __pnDatabase).Result.Succeeded;

            if (!__authorised)
            {
                return StatusCode((int) System.Net.HttpStatusCode.Unauthorized);
            }

            CompanyContext __context =
              ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                return StatusCode((int)System.Net.HttpStatusCode.NotFound);
            }
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });


            // This is the same HasTableJpline policy that guards the CostingFrameworkDetails
            // controller, so reaching these rows through a framework needs the same permission as
            // reading them directly.
            __authorised = _authzService.AuthorizeAsync(User, "HasTableJpline").Result.Succeeded;
            if (!__authorised)
            {
                return StatusCode((int) System.Net.HttpStatusCode.Unauthorized);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // A missing framework gives Ok with null, while a matching framework with no detail
            // rows gives its loaded collection.
            return Ok(((IEnumerable<CostingFramework>)__context.CostingFrameworks.Include("CostingFrameworkDetails")).FirstOrDefault(x => x.FrameworkNumber.ToString() == key)?.CostingFrameworkDetails);
        }
    }
}
