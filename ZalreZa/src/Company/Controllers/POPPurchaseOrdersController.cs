using System;
using System.Linq;

using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;

using ZalreZa.OData.Company.Models;
using ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Controllers
{
   /// <summary>
   /// The policy runs before the action, and the action checks HasTableDohead again after the
   /// company checks.
   /// </summary>
   [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableDohead")]
   [ApiExplorerSettings(GroupName = "Company")]
   public class POPPurchaseOrdersController : ODataController
   {
        private readonly IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        public POPPurchaseOrdersController(IAuthorizationService authzService,
                                                     IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // Convert.ToInt32 gives 0 for a null setting and throws if the setting is not numeric
            // text.
            CustomPageSize = System.Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize=10000)]
        public IQueryable<POPPurchaseOrder> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool isAuthorized = false;
            // The company code makes up the per-company policy name, "HasDatabase" followed by the
            // code.
            string companycode = Helpers.OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid); 
            //Check if the company is available for current user (Stop the IIs pipeline if unavailable)
            isAuthorized = Helpers.OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companycode).Result.Succeeded;
            if (!isAuthorized)
            {
                // The return type is IQueryable, so the status is set on Response and null is
                // returned.
                Response.StatusCode = 401;   //0 Unauthorized
                return null;
            }

            //Check if the _context is null and quit if true (No EF Context for this user to subset the data)
            var _context = Helpers.ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (_context == null)
            {
                Response.StatusCode = 404;   //0 Not Found (User not setup for any company)
                return null;
            }

            // OData runs the returned IQueryable after this method returns, so the context is
            // handed back only once the response has completed.
            Response.OnCompleted(async () =>
            {
                Helpers.ZenraLin.ReturnCompanyContext(_context);
            });

            //Double Check the permission as an extra guard
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableDohead").Result.Succeeded;
            if (!isAuthorized)
            {
                Response.StatusCode = 401;   //0 Unauthorized
                return null;
            }

            //Implementing Pagination in OData: https://devblogs.microsoft.com/odata/server-side-paging-with-odata/
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Only "y", in any case, drops the global query filters. The empty default keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
                return _context.POPPurchaseOrders.IgnoreQueryFilters();
            else
                return _context.POPPurchaseOrders;
        }

        [CustomEnableQuery(PageSize=10000)]
        public IActionResult Get(string __systemid, string __companyid,string key, string includeDeleted = "")
        {
            bool isAuthorized = false;

            string companycode = Helpers.OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid); 
            //Check if the company is available for current user (Stop the IIs pipeline if unavailable)
            isAuthorized = Helpers.OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companycode).Result.Succeeded;
            if (!isAuthorized)
                return StatusCode(401);   //0 Unauthorized

            //Get the Context for the specific Company
            var _context = Helpers.ZenraLin.GetCompanyContext(__systemid, __companyid);
            // The context is handed back once the response has completed.
            if (_context == null)
                return StatusCode(404);   //0 Not Found (User not setup for any company)

            Response.OnCompleted(async () =>
            {
                Helpers.ZenraLin.ReturnCompanyContext(_context);
            });

            //Double Check the permission as an extra guard
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableDohead").Result.Succeeded;
            if (!isAuthorized)
                return StatusCode(401);   //0 Unauthorized

            //Implementing Pagination in OData: https://devblogs.microsoft.com/odata/server-side-paging-with-odata/
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // The key is compared in memory against PurchaseOrderReference.ToString(). When
            // nothing matches, FirstOrDefault gives null and the response is Ok(null).
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(_context.POPPurchaseOrders.IgnoreQueryFilters().AsEnumerable().Where(x=> x.PurchaseOrderReference.ToString()==key).FirstOrDefault());
            else
                return Ok(_context.POPPurchaseOrders.AsEnumerable().Where(x=> x.PurchaseOrderReference.ToString()==key).FirstOrDefault());
        }

        /// <summary>
        /// This navigation action serves the order lines of one purchase order.
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPOPOrderLines(string __systemid, string __companyid,string key, string includeDeleted = "")
        {
            bool isAuthorized = false;

            string companycode = Helpers.OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid); 
            //Check if the company is available for current user (Stop the IIs pipeline if unavailable)
            isAuthorized = Helpers.OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companycode).Result.Succeeded;
            if (!isAuthorized)
                return StatusCode(401);   //0 Unauthorized

            //Get the Context for the specific Company
            var _context = Helpers.ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (_context == null)
                return StatusCode(404);   //0 Not Found (User not setup for any company)

            Response.OnCompleted(async () =>
            {
                Helpers.ZenraLin.ReturnCompanyContext(_context);
            });

            //Double Check the permission as an extra guard
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableDoline").Result.Succeeded;
            if (!isAuthorized)
                return StatusCode(401);   //0 Unauthorized

            //Implementing Pagination in OData: https://devblogs.microsoft.com/odata/server-side-paging-with-odata/
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Include loads POPOrderLines so the matched order carries its lines. An unknown key
            // gives Ok(null), and includeDeleted is ignored.
            return Ok(_context.POPPurchaseOrders.Include("POPOrderLines").AsEnumerable().Where(x=> x.PurchaseOrderReference.ToString()==key).FirstOrDefault()?.POPOrderLines);
        }
   }
}
