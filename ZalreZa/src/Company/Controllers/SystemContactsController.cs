/*
 * Serves SystemContact rows over OData for one system and company, plus the
 * SalesCreditManagementDiaryActions collection belonging to a single contact. Every action runs
 * the same gate. It checks company viability and the database policy, then takes a CompanyContext
 * from ZenraLin.GetCompanyContext and schedules its return on response completion. It then checks
 * a table policy and adds the CustomPageSize header. The collection action returns a queryable
 * that OData composes and runs later, while the key-based actions materialise rows in memory.
 */
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.OData;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;

namespace ZalreZa.OData.Company.Controllers
{
    [ApiExplorerSettings(GroupName = "Company")]
    [Authorize(Policy = @"HasTableZcontacts", AuthenticationSchemes = @"basic,Negotiate")]
    public partial class SystemContactsController : ODataController
    {
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        public SystemContactsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options) : base()
        {
            _authzService = authzService;
            CustomPageSize = System.Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<SystemContact> Get(string __systemid, string __companyid, string includeDeleted = @"")
        {
            bool authzResult = false;
            string policyName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            authzResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, @"HasDatabase" + policyName).Result.Succeeded; ;
            if (!authzResult)
            {
                Response.StatusCode = 401;
                return null;
            }
            // Obtained only after the database check passes, so no context is taken for callers
            // rejected with 401 at that stage.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context);});
            authzResult = _authzService.AuthorizeAsync(User, @"HasTableZcontacts").Result.Succeeded;
            if (!authzResult)
            {
                Response.StatusCode = 401;
                return null;
            }
            Response.Headers.Append(@"CustomPageSize", CustomPageSize.ToString());
            if ( includeDeleted.ToLowerInvariant() == "y")
            {
                // IgnoreQueryFilters disables the global filters configured on the context for
                // this query only, so rows those filters would normally hide are returned.
                return __context.SystemContacts.IgnoreQueryFilters();
            }
            return __context.SystemContacts;
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = @"")
        {
            bool authzResult = false;
            string policyName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            authzResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, @"HasDatabase" + policyName).Result.Succeeded; ;
            if (!authzResult)
            {
                return StatusCode(401);
            }
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context);});
            authzResult = _authzService.AuthorizeAsync(User, @"HasTableZcontacts").Result.Succeeded;
            if (!authzResult)
            {
                return StatusCode(401);
            }
            Response.Headers.Append(@"CustomPageSize", CustomPageSize.ToString());
            // Both branches pick the first row whose RecordId text equals key. If several rows
            // share that text, only the first one enumerated is returned.
            if( includeDeleted.ToLowerInvariant() == "y" )
                return Ok(__context.SystemContacts.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            return Ok(__context.SystemContacts.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
        }

        /// <summary>
        /// Hidden from API explorer output by IgnoreApi. The class-level attribute still requires
        /// HasTableZcontacts and the body additionally requires HasTableSlcmacts, so a caller needs
        /// both table policies.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetSalesCreditManagementDiaryActions(string __systemid, string __companyid, string key, string includeDeleted = @"")
        {
            bool authzResult = false;
            string policyName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            authzResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, @"HasDatabase" + policyName).Result.Succeeded; ;
            if (!authzResult)
            {
                return StatusCode(401);
            }
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return StatusCode(404);
            }

            // Scheduled before the HasTableSlcmacts check so the context is returned even when
            // that check rejects the request with 401.
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context);});
            authzResult = _authzService.AuthorizeAsync(User, @"HasTableSlcmacts").Result.Succeeded;
            if (!authzResult)
            {
                return StatusCode(401);
            }
            Response.Headers.Append(@"CustomPageSize", CustomPageSize.ToString());
            // Include loads the diary actions together with the contacts before the in-memory key
            // match. If no contact matches, the ?. operator yields null and the response is
            // Ok(null).
            return Ok(__context.SystemContacts.Include(@"SalesCreditManagementDiaryActions").AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key)?.SalesCreditManagementDiaryActions);
        }
    }
}
