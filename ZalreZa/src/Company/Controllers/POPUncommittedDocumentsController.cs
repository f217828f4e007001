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
   /// The policy runs before the action, and each action repeats the table check after the company
   /// checks.
   /// </summary>
   [Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableDodoc")]
   [ApiExplorerSettings(GroupName = "Company")]
   public class POPUncommittedDocumentsController : ODataController
   {
        private readonly IAuthorizationService _authzService;
        private int CustomPageSize = 0;

        /// <summary>
        /// One controller instance per request, so the page size is read from the options for each
        /// request.
        /// </summary>
        public POPUncommittedDocumentsController(IAuthorizationService authzService,
                                                     IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // Convert.ToInt32 gives 0 for a null setting and throws if the setting is not numeric
            // text, so a bad value fails every request to this controller.
            CustomPageSize = System.Convert.ToInt32(options.Value.CustomPageSize);
        }

        [CustomEnableQuery(PageSize=10000)]
        public IQueryable<POPUncommittedDocument> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            bool isAuthorized = false;
            // The company code makes up the per-company policy name, "HasDatabase" followed by the
            // code.
            string companycode = Helpers.OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid); 
            //Check if the company is available for current user (Stop the IIs pipeline if unavailable)
            isAuthorized = Helpers.OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companycode).Result.Succeeded;
            // The && short-circuits, so the database policy is only evaluated for a viable
            // company.
            if (!isAuthorized)
            {
                // This action returns IQueryable rather than IActionResult, so it sets the status
                // on Response and returns null.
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

            // The IQueryable returned below is run by OData after this method returns, so the
            // context can only be handed back once the response has completed. Returning it
            // earlier would leave the query without a live context.
            Response.OnCompleted(async () =>
            {
                Helpers.ZenraLin.ReturnCompanyContext(_context);
            });

            //Double Check the permission as an extra guard
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableDodoc").Result.Succeeded;
            if (!isAuthorized)
            {
                Response.StatusCode = 401;   //0 Unauthorized
                return null;
            }

            //Implementing Pagination in OData: https://devblogs.microsoft.com/odata/server-side-paging-with-odata/
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // Only "y", in any case, removes the model's global query filters. Any other value,
            // including the empty default, keeps them.
            if (includeDeleted.ToLowerInvariant() == "y")
                return _context.POPUncommittedDocuments.IgnoreQueryFilters();
            else
                return _context.POPUncommittedDocuments;
        }

        [CustomEnableQuery(PageSize=10000)]
        public IActionResult Get(string __systemid, string __companyid,string key, string includeDeleted = "")
        {
            bool isAuthorized = false;

            // This repeats the company and database checks made in the collection Get.
            string companycode = Helpers.OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid); 
            //Check if the company is available for current user (Stop the IIs pipeline if unavailable)
            isAuthorized = Helpers.OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companycode).Result.Succeeded;
            if (!isAuthorized)
                return StatusCode(401);   //0 Unauthorized

            //Get the Context for the specific Company
            var _context = Helpers.ZenraLin.GetCompanyContext(__systemid, __companyid);
            // As in the collection Get, the context is handed back once the response has completed.
            if (_context == null)
                return StatusCode(404);   //0 Not Found (User not setup for any company)

            Response.OnCompleted(async () =>
            {
                Helpers.ZenraLin.ReturnCompanyContext(_context);
            });

            //Double Check the permission as an extra guard
            isAuthorized = _authzService.AuthorizeAsync(User, "HasTableDodoc").Result.Succeeded;
            if (!isAuthorized)
                return StatusCode(401);   //0 Unauthorized

            //Implementing Pagination in OData: https://devblogs.microsoft.com/odata/server-side-paging-with-odata/
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

            // After AsEnumerable the key match runs in memory on DocumentReference.ToString().
            // When nothing matches, FirstOrDefault gives null and the response is Ok(null).
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(_context.POPUncommittedDocuments.IgnoreQueryFilters().AsEnumerable().Where(x=> x.DocumentReference.ToString()==key).FirstOrDefault());
            else
                return Ok(_context.POPUncommittedDocuments.AsEnumerable().Where(x=> x.DocumentReference.ToString()==key).FirstOrDefault());
        }

        /// <summary>
        /// This navigation action serves a document's requisition order lines.
        /// </summary>
        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPOPOrderLinesRequisition(string __systemid, string __companyid,string key, string includeDeleted = "")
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

            // Include loads the POPOrderLinesRequisition navigation so it is filled in on the
            // in-memory match. The ?. turns an unknown key into Ok(null). includeDeleted is not
            // consulted here.
            return Ok(_context.POPUncommittedDocuments.Include("POPOrderLinesRequisition").AsEnumerable().Where(x=> x.DocumentReference.ToString()==key).FirstOrDefault()?.POPOrderLinesRequisition);
        }

        [CustomEnableQuery(PageSize=10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetPOPOrderLinesUncommitted(string __systemid, string __companyid,string key, string includeDeleted = "")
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

            // Include fills POPOrderLinesUncommitted before the in-memory key match. An unknown
            // key yields Ok(null), and the query filters always stay applied.
            return Ok(_context.POPUncommittedDocuments.Include("POPOrderLinesUncommitted").AsEnumerable().Where(x=> x.DocumentReference.ToString()==key).FirstOrDefault()?.POPOrderLinesUncommitted);
        }
   }
}
