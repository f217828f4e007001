/*
 * Serves a company's nominal type records as a lazy OData query and as a single type found by its
 * code, and returns the subtypes that belong to one type. Every action checks the system and
 * company pair and the company's database policy, then takes a company context. It schedules that
 * context's return for when the response completes, then checks a table policy before any read.
 * The list and keyed actions let includeDeleted set to y lift the global query filters. The
 * subtype action always keeps those filters and also requires the subtype table policy.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.AspNetCore.OData;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using ZalreZa.OData.Company.Context;
using System.Linq;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// This class policy guards all actions; GetNominalSubTypes adds the subtype policy, so its
    /// callers need both.
    /// </summary>
    [Authorize(Policy = "HasTableNtype", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class NominalTypesController : ODataController
    {
        IAuthorizationService? _authzService;
        int CustomPageSize = 0;
        public NominalTypesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // Read from settings once per instance and only used for the CustomPageSize header;
            // OData paging comes from the PageSize attribute.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        // ODATA endpoint
        // Sets custom page size
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<NominalType>? Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string name = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The database policy named from the combined company string is only checked once the
            // company check has passed, because && short-circuits.
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + name).Result.Succeeded;
            if (!isAuthorized)
            {
                Response.StatusCode = 401;
                return null;
            }

            // A null context gives 404 and skips the release registration below, since there is
            // nothing to return.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            // The returned query runs later during serialization, so the context must stay live
            // until the response completes. Because this is registered before the table check, a
            // 401 below still returns the context.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableNtype").Result.Succeeded;
            if (!isAuthorized)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // "Y" or "y" switches to IgnoreQueryFilters and any other value, including the empty
            // default, leaves the global filters on.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.NominalTypes
                    .IgnoreQueryFilters();
            }
            return __context.NominalTypes;
        }

        // OPEN API endpoint
        // Ok 200
        // NoContent 204
        // BadRequest 400
        // Unauthorized 401
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string name = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + name).Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(StatusCodes.Status401Unauthorized);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(StatusCodes.Status404NotFound);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableNtype").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(StatusCodes.Status401Unauthorized);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // TypeCode is matched through its text form against key, so a type whose code
                // prints as 7 is found by "7" but not by "07". No match passes null to Ok.
                return Ok(__context.NominalTypes
                    .IgnoreQueryFilters()
                    .AsEnumerable()
                    .FirstOrDefault(x =>
                        x.TypeCode.ToString() == key
                    ));
            }
            return Ok(__context.NominalTypes
                .AsEnumerable()
                .FirstOrDefault(x =>
                    x.TypeCode.ToString() == key
                ));
        }

        // ODATA endpoint

        // Sets custom page size
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetNominalSubTypes(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string name = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + name).Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(StatusCodes.Status401Unauthorized);
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(StatusCodes.Status404NotFound);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Reading subtypes through a type needs the subtype table policy as well as the type
            // policy on the class.
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableNsubt").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(StatusCodes.Status401Unauthorized);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Include loads each type's subtypes with it; the first type whose code matches key
            // supplies its subtypes collection, and when none matches the null-conditional returns
            // null instead of throwing.
            return Ok(__context.NominalTypes
                .Include("NominalSubTypes")
                .AsEnumerable()
                .FirstOrDefault(x =>
                    x.TypeCode.ToString() == key
                )?.NominalSubTypes);
        }
    }
}
