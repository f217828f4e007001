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
    [Authorize(Policy = "HasTableDmreff", AuthenticationSchemes = "basic,Negotiate")]
    public class CRMReferralMethodsController : ODataController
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
        public CRMReferralMethodsController(IAuthorizationService authzService, IOptions<ZalreZa.Helpers.CustomAppSettings> options)
        {
              _authzService = authzService;   
              CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
         }
        
        /// <summary>
        /// Retreive records from CRMReferralMethod table
        /// </summary>
        /// <param name="__systemid">Argument default unpopulated</param>
        /// <param name="__companyid">Argument default unpopulated</param>
        /// <param name="includeDeleted">Y or N</param>
        /// <returns>collection of CRMReferralMethod records</returns>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<CRMReferralMethod> Get(string __systemid, string __companyid, string includeDeleted = "")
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

            // The returned IQueryable is only run while OData writes the response. The context
            // must therefore stay out until the response has completed and is handed back only
            // then.
            Response.OnCompleted(async () => {ZenraLin.ReturnCompanyContext(__context);});
               
            // CHECK FOR EACH TABLE ACCESS SEPARATELY
           auth = _authzService.AuthorizeAsync(User, "HasTableDmreff").Result.Succeeded;

            // The table policy is checked after the company checks. An unknown company gives 404
            // even to a caller without table rights.
            if (!auth)
            {
                Response.StatusCode = 401;
                return null;
            }
    
        //SET CUSTOM PAGESIZE
        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        
                // Only "y", in any case, lifts the global query filters. An empty or any other
                // value keeps them. IgnoreQueryFilters removes every global filter on the set, not
                // just one.
                if (includeDeleted.ToLowerInvariant() == "y")
                    return __context.CRMReferralMethods.IgnoreQueryFilters();
                else
                    return __context.CRMReferralMethods;
      
                            
        }

            /// <summary>
        /// Retrieve single related record from CRMReferralMethod table
        /// </summary>
        /// <param name="__systemid">Argument default unpopulated</param>
        /// <param name="__companyid">Argument default unpopulated</param>
        /// <param name="key">Primary Key</param>
        /// <param name="includeDeleted">Y or N</param>
        /// <returns>collection containing one CRMReferralMethod record</returns>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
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
            auth = _authzService.AuthorizeAsync(User, "HasTableDmreff").Result.Succeeded;

            if (!auth)
            {
                return StatusCode(401);
            }
            

            //SET CUSTOM PAGESIZE
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            
            // AsEnumerable moves the match into memory, so ToString is never sent to SQL. The key
            // is compared as text with ReferralMethodCode.ToString(). If nothing matches, the
            // result is Ok(null).
            if (includeDeleted.ToLowerInvariant() == "y")
                return Ok(__context.CRMReferralMethods.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.ReferralMethodCode.ToString() == key));
            else
                return Ok(__context.CRMReferralMethods.AsEnumerable().FirstOrDefault(x => x.ReferralMethodCode.ToString() == key));
      

        }

            /// <summary>
        /// Retrieve expanded Crmcompanies collection for one CRMReferralMethod
        /// </summary>
        /// <param name="__systemid">Argument default unpopulated</param>
        /// <param name="__companyid">Argument default unpopulated</param>
        /// <param name="key">Primary Key</param>
        /// <param name="includeDeleted">Y or N</param>
        [ApiExplorerSettings(IgnoreApi = true)]
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult GetCRMCompanies(string __systemid, string __companyid, string key, string includeDeleted = "")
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
            auth = _authzService.AuthorizeAsync(User, "HasTableDmcomp").Result.Succeeded;

            if (!auth)
            {
                return StatusCode(401);
            }
            

            //SET CUSTOM PAGESIZE
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            
            // This action checks table rights for the related companies table, not the referral
            // method table. An unknown key yields Ok(null) through ?., not an empty collection.
            return Ok(__context.CRMReferralMethods.Include("CRMCompanies").AsEnumerable().FirstOrDefault(x => x.ReferralMethodCode.ToString() == key)?.CRMCompanies);
        }

    }
}
