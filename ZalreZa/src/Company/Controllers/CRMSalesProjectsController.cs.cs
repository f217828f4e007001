using System;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Deltas;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using ZalreZa.OData.Company.Context;
using Microsoft.Extensions.Options;
using ZalreZa;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// general policy must be satisfied AND the respective table policy
    /// Each action has a string __systemid, __companyid  so that correct Company context is predetermined
    /// </summary>
    [ApiExplorerSettings(GroupName = "Company")]   // DO NOT MODIFY. Each OData service must have its own unique GroupName
    [Authorize(Policy = "HasTableDmsproj", AuthenticationSchemes = "basic,Negotiate")]
    public class CRMSalesProjectsController : ODataController
    {

        
        /// <summary>
        /// Security policy for API access
        /// </summary>
        private IAuthorizationService _authzService;
        /// <summary>
        /// Filled once per controller instance from the app settings and sent back on every request
        /// as the CustomPageSize response header.
        /// </summary>
        int CustomPageSize = 0;


        /// <summary>
        /// Both values come from dependency injection. The page size is read here so every action
        /// on this controller reports the same value.
        /// </summary>
        public CRMSalesProjectsController(IAuthorizationService authzService, IOptions<ZalreZa.Helpers.CustomAppSettings> options)
        {
              _authzService = authzService;   
              CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
         }
        
        /// <summary>
        /// Retreive records from CRMSalesProject table
        /// </summary>
        /// <param name="__systemid">Argument default unpopulated</param>
        /// <param name="__companyid">Argument default unpopulated</param>
        /// <param name="includeDeleted">Y or N</param>
        /// <returns>collection of CRMSalesProject records</returns>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<CRMSalesProject> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            // Starts false so any path that skips an assignment is treated as unauthorised.
            bool auth = false;
            
            // CHECK IF VIABLE COMPANY
            string policyname = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The && short-circuits, so an unviable company is refused without running its
            // database policy. The policy name is "HasDatabase" plus the company code string.
            // .Result blocks this request thread until authorisation finishes.
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&
            _authzService.AuthorizeAsync(User, "HasDatabase" + policyname).Result.Succeeded;

            // The collection action returns IQueryable, so a refusal sets the status code directly
            // and returns null instead of an action result.
            if (!auth)
            {
                Response.StatusCode = 401;
                return null;
            }
            
            // The context is tied to the chosen system and company. Null means no context exists
            // for them, which is answered with 404 after the database check has already passed.
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            
           
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }

            // The IQueryable is run later, while OData serialises the response. The context is
            // handed back only after the response completes, so the query still has a live
            // context.
            Response.OnCompleted(async () => {ZenraLin.ReturnCompanyContext(__context);});
               
            // CHECK FOR EACH TABLE ACCESS SEPARATELY
           auth = _authzService.AuthorizeAsync(User, "HasTableDmsproj").Result.Succeeded;

            // The table policy is checked after the company checks. An unknown company gives 404
            // even to a caller without table rights.
            if (!auth)
            {
                Response.StatusCode = 401;
                return null;
            }
    
        //SET CUSTOM PAGESIZE
        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        
                // Only "y", in any case, lifts the global query filters, including any that hide
                // deleted rows. An empty or any other value keeps them.
                if (includeDeleted.ToLowerInvariant() == "y")
                    return __context.CRMSalesProjects.IgnoreQueryFilters();
                else
                    return __context.CRMSalesProjects;
      
                            
        }

            /// <summary>
        /// Retrieve single related record from CRMSalesProject table
        /// </summary>
        /// <param name="__systemid">Argument default unpopulated</param>
        /// <param name="__companyid">Argument default unpopulated</param>
        /// <param name="key">Primary Key</param>
        /// <param name="includeDeleted">Y or N</param>
        /// <returns>collection containing one CRMSalesProject record</returns>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            // Each action repeats the full check sequence on its own: company viability, database
            // policy, context lookup, then table policy.
            bool auth = false;
            
            // CHECK IF VIABLE COMPANY
            string policyname = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&
            _authzService.AuthorizeAsync(User, "HasDatabase" + policyname).Result.Succeeded;

            if (!auth)
            {
                return StatusCode(401);
            }


            // Null means no context exists for this system and company, which gives 404.
            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                return StatusCode(404);
            }
            
            Response.OnCompleted(async () => {ZenraLin.ReturnCompanyContext(__context);});

            // CHECK FOR EACH TABLE ACCESS SEPARATELY
            auth = _authzService.AuthorizeAsync(User, "HasTableDmsproj").Result.Succeeded;

            // The sales project table policy is required here, on top of the class-level policy.
            if (!auth)
            {
                return StatusCode(401);
            }
            

            //SET CUSTOM PAGESIZE
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            
            // AsEnumerable moves the match into memory, so ToString is never sent to SQL. The key
            // is compared as text with SalesProjectID.ToString(), for example key "42" matches an
            // ID whose text form is "42". If nothing matches, the result is Ok(null).
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(__context.CRMSalesProjects.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.SalesProjectID.ToString() == key));
            else
                return Ok(__context.CRMSalesProjects.AsEnumerable().FirstOrDefault(x => x.SalesProjectID.ToString() == key));
      

        }

            /// <summary>
        /// Retrieve expanded Crmnotes collection for one CRMSalesProject
        /// </summary>
        /// <param name="__systemid">Argument default unpopulated</param>
        /// <param name="__companyid">Argument default unpopulated</param>
        /// <param name="key">Primary Key</param>
        /// <param name="includeDeleted">Y or N</param>
        [ApiExplorerSettings(IgnoreApi = true)]
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult GetCRMNotes(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            // The navigation actions follow the same order: company viability, database policy,
            // context lookup, then the table policy of the related table.
            bool auth = false;
            
            // CHECK IF VIABLE COMPANY
            string policyname = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&
            _authzService.AuthorizeAsync(User, "HasDatabase" + policyname).Result.Succeeded;

            if (!auth)
            {
                return StatusCode(401);
            }


            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                return StatusCode(404);
            }
            
            Response.OnCompleted(async () => {ZenraLin.ReturnCompanyContext(__context);});

            // CHECK FOR EACH TABLE ACCESS SEPARATELY
            auth = _authzService.AuthorizeAsync(User, "HasTableDmnotes").Result.Succeeded;

            if (!auth)
            {
                return StatusCode(401);
            }
            

            //SET CUSTOM PAGESIZE
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            
            // Include loads the notes together with each project before the in-memory key match.
            // An unknown key yields Ok(null) through ?., not an empty collection.
            return Ok(__context.CRMSalesProjects.Include("CRMNotes").AsEnumerable().FirstOrDefault(x => x.SalesProjectID.ToString() == key)?.CRMNotes);
        }

            /// <summary>
        /// Retrieve expanded Sopheaders collection for one CRMSalesProject
        /// </summary>
        /// <param name="__systemid">Argument default unpopulated</param>
        /// <param name="__companyid">Argument default unpopulated</param>
        /// <param name="key">Primary Key</param>
        /// <param name="includeDeleted">Y or N</param>
        [ApiExplorerSettings(IgnoreApi = true)]
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult GetSOPHeaders(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool auth = false;
            
            // CHECK IF VIABLE COMPANY
            string policyname = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&
            _authzService.AuthorizeAsync(User, "HasDatabase" + policyname).Result.Succeeded;

            if (!auth)
            {
                return StatusCode(401);
            }


            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                return StatusCode(404);
            }
            
            Response.OnCompleted(async () => {ZenraLin.ReturnCompanyContext(__context);});

            // CHECK FOR EACH TABLE ACCESS SEPARATELY
            auth = _authzService.AuthorizeAsync(User, "HasTableIhead").Result.Succeeded;

            if (!auth)
            {
                return StatusCode(401);
            }
            

            //SET CUSTOM PAGESIZE
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            
            // Include loads the sales order headers before the in-memory key match. An unknown key
            // yields Ok(null) through ?., not an empty collection.
            return Ok(__context.CRMSalesProjects.Include("SOPHeaders").AsEnumerable().FirstOrDefault(x => x.SalesProjectID.ToString() == key)?.SOPHeaders);
        }

            /// <summary>
        /// Retrieve expanded Crmactivities collection for one CRMSalesProject
        /// </summary>
        /// <param name="__systemid">Argument default unpopulated</param>
        /// <param name="__companyid">Argument default unpopulated</param>
        /// <param name="key">Primary Key</param>
        /// <param name="includeDeleted">Y or N</param>
        [ApiExplorerSettings(IgnoreApi = true)]
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult GetCRMActivities(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            bool auth = false;
            
            // CHECK IF VIABLE COMPANY
            string policyname = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            auth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) &&
            _authzService.AuthorizeAsync(User, "HasDatabase" + policyname).Result.Succeeded;

            if (!auth)
            {
                return StatusCode(401);
            }


            CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

            if (__context == null)
            {
                return StatusCode(404);
            }
            
            Response.OnCompleted(async () => {ZenraLin.ReturnCompanyContext(__context);});

            // CHECK FOR EACH TABLE ACCESS SEPARATELY
            auth = _authzService.AuthorizeAsync(User, "HasTableDmactiv").Result.Succeeded;

            if (!auth)
            {
                return StatusCode(401);
            }
            

            //SET CUSTOM PAGESIZE
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            
            // Include loads the activities before the in-memory key match. An unknown key yields
            // Ok(null) through ?., not an empty collection.
            return Ok(__context.CRMSalesProjects.Include("CRMActivities").AsEnumerable().FirstOrDefault(x => x.SalesProjectID.ToString() == key)?.CRMActivities);
        }

    }
}
