/*
 * Serves cashbook payee names read-only over OData: the whole queryable set, one payee found by
 * its payee code, and two related collections reached through a payee. Every action runs the same
 * gate in the same order. It checks company viability and a per-company database policy, acquires
 * a company context, schedules that context's return for when the response completes, and then
 * checks a table policy. The two related-collection actions check the related table's policy in
 * the body, while the class attribute still requires HasTableApname, so a caller needs both. Each
 * successful action echoes the configured page size in a response header.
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
    [Authorize(Policy = "HasTableApname", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public partial class CashbookPayeeNamesController : ODataController
    {
//PREPROP
//<custom code>
        private IAuthorizationService _authzService;
        /// <summary>
        /// Read once from CustomAppSettings in the constructor and sent back only as the
        /// CustomPageSize header; each action's attribute sets its own PageSize of 10000.
        /// </summary>
        private int CustomPageSize = 0;
        public CashbookPayeeNamesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // Convert.ToInt32 turns a null setting into 0, so a missing value is sent as a header
            // of 0.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }
        //These items are DataMember's that are using in-line navigations
        [CustomEnableQuery(PageSize = 10000)]
        //PREGET
        public IQueryable<CashbookPayeeName> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            //check systemId and CompanyId
            bool flg = false;
            // The company code from both route values is appended to HasDatabase to form the name
            // of the per-company policy.
            string companycode =        OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);                     
            // The && short-circuits, so the database policy is evaluated only when IsViableCompany
            // accepts the pair.
            flg = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companycode).Result.Succeeded; 
            if(!flg)
            {
                // Because this action returns IQueryable, a failure is reported by setting the
                // status code and returning null.
                Response.StatusCode = 401;
                return null;
            }
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }

            // The queryable is enumerated only after the method returns, while query options are
            // applied and the response is written, so the context must survive until completion.
            // Registering here, ahead of the table check, also hands the context back on that
            // check's 401 path.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            
            flg = _authzService.AuthorizeAsync(User, "HasTableApname").Result.Succeeded;  //---CHECK
            if (!flg)
            {
                Response.StatusCode = 401;
                return null;
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The match ignores case: y or Y bypasses the global query filters, and any other
            // value, including the default empty string, keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
                return __context.CashbookPayeeNames            
//LOCALINCLUDES
                .IgnoreQueryFilters();
            else
                return __context.CashbookPayeeNames;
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

            // The collection Get holds its context the same way; no context means no hand-back is
            // registered, and the action answers 404.
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return  StatusCode(404);
            }
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            
            flg = _authzService.AuthorizeAsync(User, "HasTableApname").Result.Succeeded;  //---CHECK
            if (!flg)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());            
            
            // The key must equal PayeeCode rendered as text. FirstOrDefault executes inside the
            // action, and a missing payee yields Ok with a null value rather than a 404.
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(__context.CashbookPayeeNames
//LOCALINCLUDES
                    .IgnoreQueryFilters().FirstOrDefault(x=> x.PayeeCode.ToString() == key));
            else
                return Ok(__context.CashbookPayeeNames
                        .FirstOrDefault(x=> x.PayeeCode.ToString() == key)
//LOCALINCLUDES
                       );
        }
//<custom> 
        //check has table access only
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCashbookRecurringTrans(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            //check systemId and CompanyId
            bool flg = false;
            string companycode =        OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);                     
            flg = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companycode).Result.Succeeded; 
            if(!flg)
            {
                return StatusCode(401);
            }

            // Same gate as the keyed Get, except that the later table check names the
            // recurring-transactions policy instead of HasTableApname.
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return  StatusCode(404);
            }
            // Registered before the table check so that the context is returned even when that
            // check answers 401.
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            
            // This body check is for the related table, while the class attribute still demands
            // HasTableApname, so both policies must pass.
            flg = _authzService.AuthorizeAsync(User, "HasTableArline").Result.Succeeded;  //---CHECK
            if (!flg)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The string-based Include loads the CashbookRecurringTrans navigation together with
            // the payee, so the collection is filled when it is read. If no payee matches, the ?.
            // yields null and the response is Ok with a null value. Unlike the collection Get, the
            // query executes inside this action.
            return Ok(__context.CashbookPayeeNames.Include("CashbookRecurringTrans").FirstOrDefault(x=> x.PayeeCode.ToString() == key)?.CashbookRecurringTrans);
        }

        //check has table access only
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetCashbookTransactionsLines(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            //check systemId and CompanyId
            bool flg = false;
            string companycode =        OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);                     
            flg = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companycode).Result.Succeeded; 
            if(!flg)
            {
                return StatusCode(401);
            }

            // The context is acquired before the table check so the OnCompleted hand-back below
            // covers every later exit.
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                return  StatusCode(404);
            }
            Response.OnCompleted(async () =>
            {
                ZenraLin.ReturnCompanyContext(__context);
            });
            
            // Access to transaction lines is checked here, on top of the HasTableApname policy
            // required by the class attribute.
            flg = _authzService.AuthorizeAsync(User, "HasTableAtran").Result.Succeeded;  //---CHECK
            if (!flg)
            {
                return StatusCode(401);
            }
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // This follows the same pattern for transaction lines: the payee is matched on
            // PayeeCode as text, its CashbookTransactionsLines navigation is loaded by name, and a
            // missing payee gives Ok with null.
            return Ok(__context.CashbookPayeeNames.Include("CashbookTransactionsLines").FirstOrDefault(x=> x.PayeeCode.ToString() == key)?.CashbookTransactionsLines);
        }
//</custom> 
   }
}
