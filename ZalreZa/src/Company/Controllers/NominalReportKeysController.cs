/*
 * Serves nominal report key rows over OData from one company's database, using the same sequence
 * as the project controller. That sequence is company viability and the database policy, a
 * CompanyContext borrowed from ZenraLin and handed back when the response completes, a
 * HasTableNrpkey check, then the CustomPageSize header. Rows are addressed by a two-part key, Key
 * plus Code, and includeDeleted can lift the context's query filters in both Get actions.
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
/// Class-level policy, so both actions require HasTableNrpkey before they run; each action then
/// checks the same policy again itself.
/// </summary>
[Authorize(Policy = "HasTableNrpkey", AuthenticationSchemes = "basic,Negotiate")]
[ApiExplorerSettings(GroupName = "Company")]
public class NominalReportKeysController : ODataController
{    
    private IAuthorizationService _authzService;
    /// <summary>
    /// Only used for the CustomPageSize response header; filled from settings in the constructor.
    /// </summary>
    private int CustomPageSize = 0;

    public NominalReportKeysController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
    {
        _authzService = authzService;
        CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
    }
    
    /// <summary>
    /// Returns an unexecuted query, or null with Response.StatusCode set to 401 or 404 when a check
    /// or the context lookup fails.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    public IQueryable<NominalReportKey> Get(string __systemid, string __companyid, string includeDeleted = "")
    {        
        bool authresult = false;                       
        string comp = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);            
        authresult = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(this.User, "HasDatabase" + comp ).Result.Succeeded;
        if (!authresult)
        {    
            Response.StatusCode = 401;
            return null;        
        }                                                                         
        var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
        
        if (__context == null)
        {
            Response.StatusCode = 404;
            return null;
        }
        
        // Registered before the table policy check, so the context is handed back even when that
        // check returns 401.
        Response.OnCompleted(async () => { ZenraLin.ReturnCompanyContext(__context); });
                                        
        authresult = _authzService.AuthorizeAsync(this.User, "HasTableNrpkey").Result.Succeeded;
        if (!authresult)
        {    
            Response.StatusCode = 401;
            return null;        
        }                                                                         
        
        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        
        // Only "y" or "Y" lifts the query filters; the empty default keeps them.
        if (includeDeleted.ToLowerInvariant() == "y")
        {
            return __context.NominalReportKeys.IgnoreQueryFilters();
        }
        else
        {
            return __context.NominalReportKeys;
        }
    }
    /// <summary>
    /// Both key parts default to a single space, so omitting one matches only rows whose part
    /// converts to " ". For example, keyKey "A" with keyCode omitted finds only a row with Key "A"
    /// and Code " ".
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    public IActionResult Get(string __systemid, string __companyid, string keyKey = " ", string keyCode = " ", string includeDeleted = "")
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
        
        authresult = _authzService.AuthorizeAsync(this.User, "HasTableNrpkey").Result.Succeeded;
        if (!authresult)
        {    
            return (StatusCode(401));        
        }                                                                         
        
        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        
        if (includeDeleted.ToLowerInvariant() == "y")
        {
            // Both parts must match by ordinal string equality after ToString. The comparison runs
            // in memory after the cast, reading rows until the first match, and with no match the
            // result is Ok(null).
            return(Ok(((IEnumerable<NominalReportKey>)__context.NominalReportKeys.IgnoreQueryFilters()).FirstOrDefault(x => x.Key.ToString() == keyKey && x.Code.ToString() == keyCode)));
        }
        else
        {
            // Same two-part in-memory match, with the query filters in effect.
            return(Ok(((IEnumerable<NominalReportKey>)__context.NominalReportKeys).FirstOrDefault(x => x.Key.ToString() == keyKey && x.Code.ToString() == keyCode)));
        }
    }
}
