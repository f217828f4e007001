/*
 * Exposes SystemCompanyControl rows for a chosen system and company over OData, through a
 * collection Get and a Get by key. Each action gates access in two stages: a per-company database
 * policy, then the HasTableZcodat table policy. The class attribute also applies that same table
 * policy, with the basic or Negotiate schemes, before either action runs. A CompanyContext is
 * fetched between the two stages, and its release is tied to response completion.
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
    [Authorize(Policy = @"HasTableZcodat", AuthenticationSchemes = @"basic,Negotiate")]
    public partial class SystemCompanyControlsController : ODataController
    {
        private IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        public SystemCompanyControlsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options) : base()
        {
            _authzService = authzService;
            // Conversion happens in the constructor, so a setting that Convert.ToInt32 cannot
            // convert throws while the controller is being created.
            CustomPageSize = System.Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<SystemCompanyControl> Get(string __systemid, string __companyid, string includeDeleted = @"")
        {
            bool authzResult = false;
            string policyName = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            authzResult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, @"HasDatabase" + policyName).Result.Succeeded; ;
            if (!authzResult)
            {
                // The return type is IQueryable and cannot carry an action result, so a failure is
                // signalled by setting the status code directly and returning null.
                Response.StatusCode = 401;
                return null;
            }
            // A null context gives 404. This check comes after the 401 check, so a caller failing
            // authorization gets 401 whether or not a context exists.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context);});
            authzResult = _authzService.AuthorizeAsync(User, @"HasTableZcodat").Result.Succeeded;
            if (!authzResult)
            {
                Response.StatusCode = 401;
                return null;
            }
            Response.Headers.Append(@"CustomPageSize", CustomPageSize.ToString());
            if ( includeDeleted.ToLowerInvariant() == "y")
            {
                return __context.SystemCompanyControls.IgnoreQueryFilters();
            }
            return __context.SystemCompanyControls;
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
            authzResult = _authzService.AuthorizeAsync(User, @"HasTableZcodat").Result.Succeeded;
            if (!authzResult)
            {
                return StatusCode(401);
            }
            Response.Headers.Append(@"CustomPageSize", CustomPageSize.ToString());
            // The match runs after AsEnumerable, so rows are read from the database and compared
            // in memory. The key must equal RecordId.ToString() exactly, so "042" would not find a
            // row whose RecordId text is "42". No match gives Ok(null), not 404.
            if( includeDeleted.ToLowerInvariant() == "y" )
                return Ok(__context.SystemCompanyControls.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
            return Ok(__context.SystemCompanyControls.AsEnumerable().FirstOrDefault(x => x.RecordId.ToString() == key));
        }
    }
}
