/*
 * Exposes cashbook nominal transfers read-only over OData, either as the whole queryable set or as
 * one record looked up by key. Both actions run the same gate in the same order. First the company
 * must be viable and the user must pass a per-company database policy. Then a company context is
 * obtained and its hand-back is scheduled for when the response completes, and only after that is
 * the table policy checked. The configured page size is echoed in a response header, and an
 * includeDeleted value of y switches the query to ignore the model's global query filters.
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
    [Authorize(Policy = "HasTableAnoml", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public partial class CashbookNominalTransfersController : ODataController
    {
//PREPROP
//<custom code>
        private IAuthorizationService _authzService;
        /// <summary>
        /// Set once per controller instance from CustomAppSettings and used only for the
        /// CustomPageSize response header; the query attribute on each action carries its own
        /// PageSize of 10000.
        /// </summary>
        private int CustomPageSize = 0;
        public CashbookNominalTransfersController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // Convert.ToInt32 turns a null setting into 0, so a missing value is sent as a header
            // of 0.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        //These items are DataMember's that are using in-line navigations
        [CustomEnableQuery(PageSize = 10000)]
        //PREGET
        public IQueryable<CashbookNominalTransfer> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            //check systemId and CompanyId
            bool flg = false;
            // The code is built from both route values and appended to HasDatabase to name the
            // policy for this company.
            string companycode =        OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);                     
            // The && short-circuits, so the database policy is evaluated only for a company that
            // IsViableCompany accepts.
            flg = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companycode).Result.Succeeded; 
            if(!flg)
            {
                // The return type is IQueryable rather than IActionResult, so a failure is
                // signalled by setting the status code and returning null.
                Response.StatusCode = 401;
                return null;
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }

            // The returned queryable is enumerated after this method returns, when query options
            // are applied and the result is written, so the context has to live until the response
            // is done. Registering the hand-back here, before the table check, means it also runs
            // when that check fails with 401.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            
            flg = _authzService.AuthorizeAsync(User, "HasTableAnoml").Result.Succeeded;  //---CHECK
            if (!flg)
            {
                Response.StatusCode = 401;
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The comparison ignores case, so y or Y bypasses the global query filters; any other
            // value, including the default empty string, keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.CashbookNominalTransfers            
//LOCALINCLUDES
                .IgnoreQueryFilters();
            else
                return __context.CashbookNominalTransfers;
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

            // As in the collection Get, the context is handed back once the response completes.
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return  StatusCode(404);
            }

            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            
            flg = _authzService.AuthorizeAsync(User, "HasTableAnoml").Result.Succeeded;  //---CHECK
            if (!flg)
            {
                return StatusCode(401);
            }
            // The header is added here too, even though this action returns a single record.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());            
            
            // The key is compared with RecordId rendered as text, so a numeric RecordId of 42
            // matches key 42 but not 042. FirstOrDefault runs the query inside the action, and no
            // match gives Ok with a null value rather than a 404.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(__context.CashbookNominalTransfers
//LOCALINCLUDES
                    .IgnoreQueryFilters().FirstOrDefault(x=> x.RecordId.ToString() == key));
            else
                return Ok(__context.CashbookNominalTransfers
                        .FirstOrDefault(x=> x.RecordId.ToString() == key)
//LOCALINCLUDES
                       );
        }
//<custom> 
//</custom>  
   }
}
