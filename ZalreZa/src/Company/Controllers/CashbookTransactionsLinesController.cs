/*
 * Exposes cashbook transaction lines read-only over OData, as the whole queryable set or as one
 * line found by record id. Each action first requires a viable company and a per-company database
 * policy, then obtains a company context. It schedules that context's return for when the response
 * completes, and only then checks the HasTableAtran policy. The configured page size is echoed in
 * a response header, and includeDeleted set to y makes the query ignore the model's global query
 * filters.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Formatter;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Microsoft.OData.Edm;
using Microsoft.OData.UriParser;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.Extensions.ObjectPool;
//PREK
//PREUSING
//<custom using statements>
//</custom using statements>

namespace ZalreZa.OData.Company.Controllers
{
    [Authorize(Policy = "HasTableAtran", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public partial class CashbookTransactionsLinesController : ODataController
    {
//PREPROP
//<custom code>
        private IAuthorizationService _authzService;
        /// <summary>
        /// Filled once in the constructor and used only for the CustomPageSize response header; the
        /// query attribute on each action fixes its own PageSize of 10000.
        /// </summary>
        private int CustomPageSize = 0;
        public CashbookTransactionsLinesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // A null setting converts to 0, so the header then reads 0.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        //These items are DataMember's that are using in-line navigations
        [CustomEnableQuery(PageSize = 10000)]
        //PREGET
        public IQueryable<CashbookTransactionsLine> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            //check systemId and CompanyId
            bool flg = false;
            // Appending this code to HasDatabase names the policy for the requested company.
            string companycode =        OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);                     
            // The && short-circuits, so the database policy is not evaluated for a company that
            // IsViableCompany rejects.
            flg = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companycode).Result.Succeeded; 
            if(!flg)
            {
                // The IQueryable return type leaves no result object, so the status code is set
                // directly and null is returned.
                Response.StatusCode = 401;
                return null;
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }

            // The returned queryable runs after this method ends, during query-option processing
            // and serialization, so the context must stay until completion. Registering before the
            // table check also returns it when that check yields 401.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            
            flg = _authzService.AuthorizeAsync(User, "HasTableAtran").Result.Succeeded;  //---CHECK
            if (!flg)
            {
                Response.StatusCode = 401;
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // Only y or Y, compared case-insensitively, bypasses the global query filters; the
            // default empty string keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.CashbookTransactionsLines            
//LOCALINCLUDES
                .IgnoreQueryFilters();
            else
                return __context.CashbookTransactionsLines;
//SUPPRESSCHECKFOR_CA1062

        }

        //These items are DataMember's that are using in-line navigations
        [CustomEnableQuery(PageSize = 10000)]
        //PREGETKEY
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            //check systemId and CompanyId
            bool flg = false;
            string companycode =        OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);                     
            flg = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companycode).Result.Succeeded; 
            if(!flg)
            {
                return StatusCode(401);
            }

            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return  StatusCode(404);
            }

            // On the 404 path above no context was obtained, so the hand-back is registered only
            // once one exists.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            
            flg = _authzService.AuthorizeAsync(User, "HasTableAtran").Result.Succeeded;  //---CHECK
            if (!flg)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());            
            
            // RecordId is compared as text, so a numeric RecordId of 7 matches key 7 but not 07.
            // FirstOrDefault runs the query here, and no match answers Ok with a null value
            // instead of a 404.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(__context.CashbookTransactionsLines
//LOCALINCLUDES
                    .IgnoreQueryFilters().FirstOrDefault(x=> x.RecordId.ToString() == key));
            else
                return Ok(__context.CashbookTransactionsLines
                        .FirstOrDefault(x=> x.RecordId.ToString() == key)
//LOCALINCLUDES
                       );
        }
//<custom> 
//</custom>  
   }
}
