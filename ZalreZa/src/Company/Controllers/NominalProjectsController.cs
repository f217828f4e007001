/*
 * Serves nominal project rows over OData from one company's database, picked by the system and
 * company identifiers on each request. It also offers six endpoints that each return one related
 * collection of a single project. Every action follows the same order: check the company is viable
 * and the caller holds that company's database policy, borrow a CompanyContext from ZenraLin, and
 * register a response-completed callback that hands it back. It then checks a table policy, adds
 * the CustomPageSize header and returns data. The two Get actions can drop the context's query
 * filters through includeDeleted.
 */
namespace ZalreZa.OData.Company.Controllers;

using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Formatter;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.AspNetCore.OData.Deltas;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Microsoft.OData;
using Microsoft.OData.Edm;
using Microsoft.OData.UriParser;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using ZalreZa.Helpers;
using global::EntityFrameworkCore.Projectables;

/// <summary>
/// The class-level policy applies to every action here, so the navigation endpoints below need
/// HasTableNproj as well as the policy for their own related table; the two named schemes are the
/// ones used to authenticate the caller.
/// </summary>
[Authorize(Policy = "HasTableNproj", AuthenticationSchemes = "basic,Negotiate")]
[ApiExplorerSettings(GroupName = "Company")]
public class NominalProjectsController : ODataController
{    
    /// <summary>
    /// Evaluates policies by name inside the actions, which lets the database policy name be built
    /// from the company code at run time.
    /// </summary>
    private IAuthorizationService _authzService;
    /// <summary>
    /// Read from settings in the constructor; its only use is the CustomPageSize response header
    /// each action adds, which is separate from the PageSize given to the query attribute.
    /// </summary>
    private int CustomPageSize = 0;

    public NominalProjectsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
    {
        _authzService = authzService;
        // Convert.ToInt32 turns the configured value into an int once, when the controller
        // instance is built.
        CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
    }
    
    /// <summary>
    /// Because this return type can't carry an action result, each failed check sets
    /// Response.StatusCode directly and returns null.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    public IQueryable<NominalProject> Get(string __systemid, string __companyid, string includeDeleted = "")
    {        
        bool authresult = false;                       
        string comp = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);            
        // The && short-circuits, so the database policy is only evaluated for a viable company,
        // and .Result blocks the request until that check finishes. The policy name is
        // "HasDatabase" followed by the company code string.
        authresult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + comp ).Result.Succeeded;
        if (!authresult)
        {    
            Response.StatusCode = 401;
            return null;        
        }                                                                         
        // A null context yields 404 before any callback is registered, so there is nothing to hand
        // back on that path.
        var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
        
        if (__context == null)
        {
            Response.StatusCode = 404;
            return null;
        }
        
        // The context goes back to ZenraLin only after the response completes, because the
        // returned IQueryable is enumerated later by the OData formatter. Returning it earlier
        // would leave the query running against a released context.
        Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
                                        
        // This check comes after the callback is registered, so a 401 here still returns the
        // borrowed context to ZenraLin once the response completes.
        authresult = _authzService.AuthorizeAsync(this.User, "HasTableNproj").Result.Succeeded;
        if (!authresult)
        {    
            Response.StatusCode = 401;
            return null;        
        }                                                                         
        
        // Only paths that passed every check reach this header; failed checks return before it.
        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        
        // Matches "y" in any case, so "Y" also works; any other value, including "yes" or the
        // empty default, keeps the query filters.
        if (includeDeleted.ToLowerInvariant() == "y")
        {
            // IgnoreQueryFilters drops the context's global query filters for this query only, so
            // rows those filters would hide are included.
            return __context.NominalProjects.IgnoreQueryFilters();
        }
        else
        {
            return __context.NominalProjects;
        }
    }
    /// <summary>
    /// Single-item lookup by key. Like the collection Get, this path registers an OnCompleted
    /// callback for the context.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
    {            
        bool authresult = false;                       
        string comp = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);            
        authresult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + comp ).Result.Succeeded;
        if (!authresult)
        {    
            // Failures here return status results instead of setting Response.StatusCode, since
            // this action returns IActionResult.
            return (StatusCode(401));        
        }                                                                         
        CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
        
        if (__context == null)
        {
            return StatusCode(404);
        }
        
        Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
        authresult = _authzService.AuthorizeAsync(this.User, "HasTableNproj").Result.Succeeded;
        if (!authresult)
        {    
            return (StatusCode(401));        
        }                                                                         
        
        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        
        if (includeDeleted.ToLowerInvariant() == "y")
        {
            // The cast to IEnumerable makes FirstOrDefault the in-memory LINQ method, so rows are
            // read from the database and compared one at a time until one matches. The match is
            // ordinal string equality on the code's ToString, so key "p1" does not find code "P1".
            // With no match, Ok carries null.
            return(Ok(((IEnumerable<NominalProject>)__context.NominalProjects.IgnoreQueryFilters()).FirstOrDefault(x => x.NominalProjectCode.ToString() == key)));
        }
        else
        {
            // Same in-memory match, but with the query filters left in place, so a row they hide
            // is never found even if its code equals key.
            return(Ok(((IEnumerable<NominalProject>)__context.NominalProjects).FirstOrDefault(x => x.NominalProjectCode.ToString() == key)));
        }
    }
    /// <summary>
    /// Returns the CashbookNominalTransfers collection of the project whose code equals key, not
    /// the project itself; the endpoint is hidden from API documentation.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetCashbookNominalTransfers(string __systemid, string __companyid, string key, string includeDeleted = "")
    {            
        bool authresult = false;                       
        string comp = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);            
        authresult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + comp ).Result.Succeeded;
        if (!authresult)
        {    
            return (StatusCode(401));        
        }                                                                         
        CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
        
        if (__context == null)
        {
            return StatusCode(404);
        }
        
        Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
        // The table policy checked is the one for the related rows, not for projects; the class
        // attribute still requires HasTableNproj.
        authresult = _authzService.AuthorizeAsync(this.User, "HasTableAnoml").Result.Succeeded;
        if (!authresult)
        {    
            return (StatusCode(401));        
        }                                                                         
        
        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());                                
        // If no project matches the key, FirstOrDefault returns null and so does the result.
        // Include names the navigation as a string, so it must match the model
        // property name exactly.
        return Ok(((IEnumerable<NominalProject>)__context.NominalProjects.Include("CashbookNominalTransfers")).FirstOrDefault(x => x.NominalProjectCode.ToString() == key)?.CashbookNominalTransfers);
    }
    /// <summary>
    /// Same pattern for the project's CashbookRecurringTrans collection, guarded by the
    /// HasTableArline policy.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetCashbookRecurringTrans(string __systemid, string __companyid, string key, string includeDeleted = "")
    {            
        bool authresult = false;                       
        string comp = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);            
        authresult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + comp ).Result.Succeeded;
        if (!authresult)
        {    
            return (StatusCode(401));        
        }                                                                         
        CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
        
        if (__context == null)
        {
            return StatusCode(404);
        }
        
        Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
        authresult = _authzService.AuthorizeAsync(this.User, "HasTableArline").Result.Succeeded;
        if (!authresult)
        {    
            return (StatusCode(401));        
        }                                                                         
        
        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());                                
        // Include loads the named navigation together with the project, so the returned collection
        // is populated. An unmatched key gives a null result rather than an empty collection.
        return Ok(((IEnumerable<NominalProject>)__context.NominalProjects.Include("CashbookRecurringTrans")).FirstOrDefault(x => x.NominalProjectCode.ToString() == key)?.CashbookRecurringTrans);
    }
    /// <summary>
    /// Returns the NominalAccountsNls collection of the project matching key, guarded by
    /// HasTableNacnt in addition to the class policy.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetNominalAccountsNls(string __systemid, string __companyid, string key, string includeDeleted = "")
    {            
        bool authresult = false;                       
        string comp = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);            
        authresult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + comp ).Result.Succeeded;
        if (!authresult)
        {    
            return (StatusCode(401));        
        }                                                                         
        CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
        
        if (__context == null)
        {
            return StatusCode(404);
        }
        
        Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
        authresult = _authzService.AuthorizeAsync(this.User, "HasTableNacnt").Result.Succeeded;
        if (!authresult)
        {    
            return (StatusCode(401));        
        }                                                                         
        
        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());                                
        // Like the other navigation endpoints, only a project visible through the context's query
        // filters can be matched here.
        return Ok(((IEnumerable<NominalProject>)__context.NominalProjects.Include("NominalAccountsNls")).FirstOrDefault(x => x.NominalProjectCode.ToString() == key)?.NominalAccountsNls);
    }
    /// <summary>
    /// Returns the NominalPreJournals collection of the project matching key, guarded by
    /// HasTableNdetl.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetNominalPreJournals(string __systemid, string __companyid, string key, string includeDeleted = "")
    {            
        bool authresult = false;                       
        string comp = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);            
        authresult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + comp ).Result.Succeeded;
        if (!authresult)
        {    
            return (StatusCode(401));        
        }                                                                         
        CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
        
        if (__context == null)
        {
            return StatusCode(404);
        }
        
        Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
        authresult = _authzService.AuthorizeAsync(this.User, "HasTableNdetl").Result.Succeeded;
        if (!authresult)
        {    
            return (StatusCode(401));        
        }                                                                         
        
        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());                                
        return Ok(((IEnumerable<NominalProject>)__context.NominalProjects.Include("NominalPreJournals")).FirstOrDefault(x => x.NominalProjectCode.ToString() == key)?.NominalPreJournals);
    }
    /// <summary>
    /// Returns the NominalHistories collection of the project matching key, guarded by
    /// HasTableNhist.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetNominalHistories(string __systemid, string __companyid, string key, string includeDeleted = "")
    {            
        bool authresult = false;                       
        string comp = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);            
        authresult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + comp ).Result.Succeeded;
        if (!authresult)
        {    
            return (StatusCode(401));        
        }                                                                         
        CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
        
        if (__context == null)
        {
            return StatusCode(404);
        }
        
        Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
        authresult = _authzService.AuthorizeAsync(this.User, "HasTableNhist").Result.Succeeded;
        if (!authresult)
        {    
            return (StatusCode(401));        
        }                                                                         
        
        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());                                
        return Ok(((IEnumerable<NominalProject>)__context.NominalProjects.Include("NominalHistories")).FirstOrDefault(x => x.NominalProjectCode.ToString() == key)?.NominalHistories);
    }
    /// <summary>
    /// Returns the NominalTransactions collection of the project matching key, guarded by
    /// HasTableNtran.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetNominalTransactions(string __systemid, string __companyid, string key, string includeDeleted = "")
    {            
        bool authresult = false;                       
        string comp = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);            
        authresult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + comp ).Result.Succeeded;
        if (!authresult)
        {    
            return (StatusCode(401));        
        }                                                                         
        CompanyContext __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
        
        if (__context == null)
        {
            return StatusCode(404);
        }
        
        Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
        authresult = _authzService.AuthorizeAsync(this.User, "HasTableNtran").Result.Succeeded;
        if (!authresult)
        {    
            return (StatusCode(401));        
        }                                                                         
        
        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());                                
        // The whole NominalTransactions collection of the matched project is loaded through
        // Include before it is returned.
        return Ok(((IEnumerable<NominalProject>)__context.NominalProjects.Include("NominalTransactions")).FirstOrDefault(x => x.NominalProjectCode.ToString() == key)?.NominalTransactions);
    }
}
