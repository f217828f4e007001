/*
 * Serves a company's nominal subtype records through an OData list query and a lookup by two keys,
 * and returns the nominal accounts or histories linked to one subtype. Every action runs the same
 * gate in the same order. It checks the system and company pair and that company's database
 * policy, takes a context for that company, and schedules the context's return for when the
 * response completes. Only then does it check a table policy before reading data. The list action
 * hands back a lazy query so the OData layer can apply query options. The keyed and linked actions
 * load rows into memory and take the first whose two codes both match.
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
    /// This class policy applies to every action here; the linked-data actions also check their own
    /// table policy, so a caller of those needs both.
    /// </summary>
    [Authorize(Policy = "HasTableNsubt", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class NominalSubTypesController : ODataController
    {
        IAuthorizationService? _authzService;
        /// <summary>
        /// Set from settings when the controller is built and only echoed back in a response
        /// header; the PageSize attribute on each action sets OData paging on its own.
        /// </summary>
        int CustomPageSize = 0;
        public NominalSubTypesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        // ODATA endpoint
        // Sets custom page size
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<NominalSubType>? Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string name = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The company check runs first and short-circuits, so the database policy, whose name
            // is built from the combined company string, is only checked for a viable company.
            isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + name).Result.Succeeded;
            if (!isAuthorized)
            {
                Response.StatusCode = 401;
                return null;
            }

            // A null context means no context could be obtained for this company, so the action
            // returns 404 and registers no release.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            // The release waits until the response completes because the returned query is only
            // enumerated while the body is written, and releasing earlier would leave it without a
            // live context. It is registered before the table check, so a 401 below still returns
            // the context.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableNsubt").Result.Succeeded;
            if (!isAuthorized)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The comparison ignores case, so "Y" and "y" both switch to IgnoreQueryFilters, which
            // drops the model's global filters; any other value, including the empty default,
            // keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.NominalSubTypes
                    .IgnoreQueryFilters();
            }
            return __context.NominalSubTypes;
        }

        // OPEN API endpoint
        // Ok 200
        // NoContent 204
        // BadRequest 400
        // Unauthorized 401
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string keySubtypeCode = " ", string keyTypeCode = " ", string includeDeleted = "")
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

            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableNsubt").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(StatusCodes.Status401Unauthorized);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // AsEnumerable brings the rows into memory so the key test can call ToString on
                // each code. Both codes must equal their keys as exact strings, and when nothing
                // matches FirstOrDefault yields null, which is passed to Ok as it is. With the
                // default single-space keys, a row matches only if both its codes print as one
                // space.
                return Ok(__context.NominalSubTypes
                    .IgnoreQueryFilters()
                    .AsEnumerable()
                    .FirstOrDefault(x =>
                        x.SubtypeCode.ToString() == keySubtypeCode &&
                        x.TypeCode.ToString() == keyTypeCode
                    ));
            }
            return Ok(__context.NominalSubTypes
                .AsEnumerable()
                .FirstOrDefault(x =>
                    x.SubtypeCode.ToString() == keySubtypeCode &&
                    x.TypeCode.ToString() == keyTypeCode
                ));
        }

        // ODATA endpoint

        // Sets custom page size
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetNominalAccountsNls(string __systemid, string __companyid, string keySubtypeCode = " ", string keyTypeCode = " ", string includeDeleted = "")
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

            // This action reads accounts linked to a subtype, so it checks the accounts table
            // policy on top of the subtype policy the class already requires.
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableNacnt").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(StatusCodes.Status401Unauthorized);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Include loads each subtype's linked accounts with it; when no subtype matches, the
            // null-conditional gives null instead of throwing.
            return Ok(__context.NominalSubTypes
                .Include("NominalAccountsNls")
                .AsEnumerable()
                .FirstOrDefault(x =>
                    x.SubtypeCode.ToString() == keySubtypeCode &&
                    x.TypeCode.ToString() == keyTypeCode
                )?.NominalAccountsNls);
        }

        // ODATA endpoint
        // Sets custom page size
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetNominalHistories(string __systemid, string __companyid, string keySubtypeCode = " ", string keyTypeCode = " ", string includeDeleted = "")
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

            // Histories are gated by their own table policy on top of the class's subtype policy.
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableNhist").Result.Succeeded;
            if (!isAuthorized)
            {
                return StatusCode(StatusCodes.Status401Unauthorized);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Returns only the histories collection of the first subtype whose two codes match, or
            // null when none does.
            return Ok(__context.NominalSubTypes
                .Include("NominalHistories")
                .AsEnumerable()
                .FirstOrDefault(x =>
                    x.SubtypeCode.ToString() == keySubtypeCode &&
                    x.TypeCode.ToString() == keyTypeCode
                )?.NominalHistories);
        }
    }
}
