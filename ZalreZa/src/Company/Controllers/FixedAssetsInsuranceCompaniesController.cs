/*
 * Provides read-only OData access to the FixedAssetsInsuranceCompanies set of a company context,
 * as a full queryable set or as one row selected by key. Both GET actions share one sequence of
 * steps. First comes the viability and "HasDatabase" policy check for the system and company pair.
 * Next, ZenraLin supplies a context, and a completion callback is registered to give it back. Last
 * comes the "HasTableFinsr" policy check. Setting includeDeleted to "y" removes EF Core global
 * query filters from the result.
 */
using System.Linq;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using ZalreZa.Helpers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using ZalreZa.OData.Company.Context;
using System;

namespace ZalreZa.OData.Company.Controllers
{
    [Authorize(Policy = "HasTableFinsr", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class FixedAssetsInsuranceCompaniesController : ODataController
    {
        IAuthorizationService _authzService;

        /// <summary>
        /// Set from CustomAppSettings through Convert.ToInt32 when the controller is built. It is
        /// never applied to a query here, only sent in the CustomPageSize header.
        /// </summary>
        private int CustomPageSize = 0;

        public FixedAssetsInsuranceCompaniesController(IAuthorizationService authzService, Microsoft.Extensions.Options.IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// Returning a query means failures cannot be IActionResults, so this action writes the
        /// status code to Response and returns null.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<FixedAssetsInsuranceCompany> Get(string __systemid, string __companyid, string includeDeleted = "")
    
                {
            
            bool authresult = false;
            string __id = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // Short-circuit evaluation skips the company-specific "HasDatabase" policy whenever
            // IsViableCompany returns false.
            authresult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, null, "HasDatabase" + __id).Result.Succeeded;
            if (!authresult)
            {
                Response.StatusCode = 401;
                return null;
            }
            var ___context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (___context == null) {
                Response.StatusCode = 404;
                return null;
            }
            // The query is executed only after this method returns, so releasing the context must
            // wait until the response completes. The callback is set before the table policy check
            // so a 401 from that check still hands the context back.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(___context);
            }); 
            authresult = _authzService.AuthorizeAsync(User, null, "HasTableFinsr").Result.Succeeded;
            if (!authresult)
            {
                Response.StatusCode = 401;
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // ToLowerInvariant makes "Y" and "y" both turn off EF Core global query filters; any
            // other value, including the default "", keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                return ___context.FixedAssetsInsuranceCompanies.IgnoreQueryFilters();
            }
            else
            {
                return ___context.FixedAssetsInsuranceCompanies;
            }
                }

        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool authresult = false;
            string __id = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            authresult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, null, "HasDatabase" + __id).Result.Succeeded;
            if (!authresult)
            {
                return StatusCode(401);
            }
            var ___context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (___context == null) {
                return StatusCode(404);
            }                
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(___context);
            });
            authresult = _authzService.AuthorizeAsync(User, null, "HasTableFinsr").Result.Succeeded;
            if (!authresult)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // RecordId is turned into a string before comparison, so key "15" matches a
                // RecordId whose string form is "15" exactly. If nothing matches, Ok receives
                // null.
                return Ok(___context.FixedAssetsInsuranceCompanies.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key));
            }
            else
            {
                return Ok(___context.FixedAssetsInsuranceCompanies.FirstOrDefault(x => x.RecordId.ToString() == key));
            }

        }
    }
}
