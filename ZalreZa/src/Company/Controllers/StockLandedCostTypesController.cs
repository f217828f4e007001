/*
 * Serves the company StockLandedCostTypes set over OData: the whole queryable set, one record by
 * RecordId, or the StockNameExtras or StockTransactionExtras collection of one record. Every
 * action repeats the same ordered checks: company viability plus the per-company database policy,
 * then a pooled context from ZenraLin, then a table policy. A failed check ends the request with
 * 401, or 404 when no context is available. The context goes back to ZenraLin in a
 * response-completed callback, so deferred queries can still execute while the response is
 * written. The two navigation actions check a table policy other than HasTableClndct.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Formatter;
using Microsoft.AspNetCore.OData.Routing;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System;
using System.Linq;


namespace ZalreZa.OData.Company.Controllers
{
/// <summary>
/// Applies to all four actions, so the navigation actions need this policy as well as their own
/// table policy.
/// </summary>
[Authorize(Policy = "HasTableClndct", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings( GroupName = "Company")]

public class StockLandedCostTypesController : ODataController
{
    private IAuthorizationService _authzService;        
     private int CustomPageSize = 0;
   
    public  StockLandedCostTypesController( IAuthorizationService authzService, IOptions <CustomAppSettings> options )
    {
        _authzService = authzService;
        // Read from configuration per instance; it is only reported to clients, in the
        // CustomPageSize header.
        CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
    }
    [CustomEnableQuery(PageSize = 10000)]
    public IQueryable<StockLandedCostType> Get(string __systemid, string __companyid, string includeDeleted = "")
    {
        var bAuth = false;
        var sCategory = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
        // Both conditions must hold. A company that is not viable gets 401 without the database
        // policy being evaluated.
        bAuth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && (_authzService.AuthorizeAsync(User, "HasDatabase" + sCategory).Result.Succeeded);

        if (!bAuth)
        {
            Response.StatusCode = 401;
            return null;
        }

        var __context = ZenraLin.GetCompanyContext( __systemid,  __companyid);

        if (__context == null)
        {
           Response.StatusCode = 404;
            return null;
        }

        // This callback runs after the response is sent. Because the returned IQueryable is only
        // enumerated during serialization, releasing the context here keeps it alive long enough.
        // A later 401 still releases it through this callback.
        Response.OnCompleted(async () =>
        {
            ZenraLin.ReturnCompanyContext(__context);
        });
        bAuth = _authzService.AuthorizeAsync(User, "HasTableClndct").Result.Succeeded;

        if (!bAuth)
        {
            Response.StatusCode = 401;
            return null;
        }

        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        // A case-insensitive "y" bypasses the EF Core global query filters. Anything else,
        // including the empty default, keeps them applied.
        if(includeDeleted.ToLowerInvariant() == "y" )
                {
                    return __context.StockLandedCostTypes.IgnoreQueryFilters();
                }
                else
                {
                    return __context.StockLandedCostTypes;
                }
    }// End Of Get


[CustomEnableQuery(PageSize = 10000)]
    public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
    {
        var bAuth = false;
        var sCategory = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

        bAuth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && (_authzService.AuthorizeAsync(User, "HasDatabase" + sCategory).Result.Succeeded);

        if (!bAuth)
        {
            return StatusCode(401);
            
        }

        var __context = ZenraLin.GetCompanyContext( __systemid,  __companyid);

        if (__context == null)
        {
            return StatusCode(404);
        }

        Response.OnCompleted(async () =>
        {
            ZenraLin.ReturnCompanyContext(__context);
        });
        bAuth = _authzService.AuthorizeAsync(User, "HasTableClndct").Result.Succeeded;

        if (!bAuth)
        {
            return StatusCode(401);
        }

        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        if(includeDeleted.ToLowerInvariant() == "y" )
        {
            // RecordId is compared as text, so key "15" matches a record whose RecordId prints as
            // "15". With no match, FirstOrDefault yields null, which is passed to Ok rather than
            // turned into a 404.
            return Ok(__context.StockLandedCostTypes.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key ));
        }
        else
        {
            return Ok(__context.StockLandedCostTypes.FirstOrDefault(x => x.RecordId.ToString() == key ));
        }
    }// End Of Get


//**************start of GetStockNameExtras*-2********************************
[CustomEnableQuery(PageSize = 10000)]
[ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetStockNameExtras(string __systemid, string __companyid, string key, string includeDeleted = "")
    {
        var bAuth = false;
        var sCategory = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

        bAuth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && (_authzService.AuthorizeAsync(User, "HasDatabase" + sCategory).Result.Succeeded);

        if (!bAuth)
        {
            return StatusCode(401);
            
        }

        var __context = ZenraLin.GetCompanyContext( __systemid,  __companyid);

        if (__context == null)
        {
            return StatusCode(404);
        }

        Response.OnCompleted(async () =>
        {
            ZenraLin.ReturnCompanyContext(__context);
        });
        // Authorized against the StockNameExtras table policy, since the data returned comes from
        // that table rather than from landed cost types.
        bAuth = _authzService.AuthorizeAsync(User, "HasTableCnxtra").Result.Succeeded;

        if (!bAuth)
        {
            return StatusCode(401);
        }

        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        // Include loads the navigation collection together with the record. The null-conditional
        // yields null instead of throwing when no RecordId matches.
        return Ok(__context.StockLandedCostTypes.Include("StockNameExtras").FirstOrDefault(x => x.RecordId.ToString() == key )?.StockNameExtras);
    }// End Of Get
    
//***********************end of GetStockNameExtras*-2**********
//**************start of GetStockTransactionExtras*-2********************************
[CustomEnableQuery(PageSize = 10000)]
[ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetStockTransactionExtras(string __systemid, string __companyid, string key, string includeDeleted = "")
    {
        var bAuth = false;
        var sCategory = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

        bAuth = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && (_authzService.AuthorizeAsync(User, "HasDatabase" + sCategory).Result.Succeeded);

        if (!bAuth)
        {
            return StatusCode(401);
            
        }

        var __context = ZenraLin.GetCompanyContext( __systemid,  __companyid);

        if (__context == null)
        {
            return StatusCode(404);
        }

        Response.OnCompleted(async () =>
        {
            ZenraLin.ReturnCompanyContext(__context);
        });
        // Same sequence as GetStockNameExtras, but authorized against the StockTransactionExtras
        // table policy.
        bAuth = _authzService.AuthorizeAsync(User, "HasTableCtxtra").Result.Succeeded;

        if (!bAuth)
        {
            return StatusCode(401);
        }

        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        // The string form of Include names the navigation and is resolved only when the query
        // runs. A missing record again yields null through the null-conditional.
        return Ok(__context.StockLandedCostTypes.Include("StockTransactionExtras").FirstOrDefault(x => x.RecordId.ToString() == key )?.StockTransactionExtras);
    }// End Of Get
    
//***********************end of GetStockTransactionExtras*-2**********

}// End Of class


}//End Of Namespace
