/*
 * Serves bill-of-materials assembly component rows over OData for one company, chosen by the
 * system and company ids passed to each action. Both Get actions pass the same gate: the company
 * must pass IsViableCompany and its per-company database policy, then a context comes from
 * ZenraLin, its return is scheduled for when the response completes, and the table policy is
 * checked. The collection action returns an unexecuted query; the keyed action runs its own
 * FirstOrDefault.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System.Linq;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Callers must authenticate with the basic or Negotiate scheme and meet this table policy
    /// before any action runs.
    /// </summary>
    [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableCstruc")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class BOMAssemblyComponentsController : ODataController
    {
        private IAuthorizationService _authzService;
        /// <summary>
        /// Echoed back in a CustomPageSize response header; it is separate from the 10000 page size
        /// on the query attributes.
        /// </summary>
        private int CustomPageSize = 0;

        public BOMAssemblyComponentsController(IAuthorizationService authzService, IOptions<ZalreZa.Helpers.CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = System.Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// The query is only run after this method returns, which is why the context is handed back
        /// on completion rather than before returning.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<BOMAssemblyComponent> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string PolicyName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // The && short-circuits, so the "HasDatabase" plus company-code policy is evaluated
            // only for a company that IsViableCompany accepts.
            isAuthorized = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + PolicyName).Result.Succeeded);

            if (!isAuthorized)
            {
                Response.StatusCode = 401;
                return null;
            }

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            // Registered straight after the context is obtained, so every later exit, including
            // the 401 below, still hands it back.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });

            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableCstruc").Result.Succeeded;

            if (!isAuthorized)
            {
                Response.StatusCode = 401;
                return null;
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // "Y" or "y" lifts the model's query filters; the empty default and any other text
            // keep them.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.BOMAssemblyComponents.IgnoreQueryFilters();
            }
            else
            {
                return __context.BOMAssemblyComponents;
            }
        }


        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool isAuthorized = false;
            string PolicyName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            isAuthorized = (OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + PolicyName).Result.Succeeded);

            if (!isAuthorized)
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

            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableCstruc").Result.Succeeded;

            if (!isAuthorized)
            {
                return StatusCode(401);
            }

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // The key is matched against the text of RecordId, so it must equal that text
                // exactly; no match gives Ok with a null value, not a 404.
                return Ok(__context.BOMAssemblyComponents.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                return Ok(__context.BOMAssemblyComponents.FirstOrDefault(x => x.RecordId.ToString() == key));
            }
        }
    }
}
