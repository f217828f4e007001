/*
 * Exposes the company StockGRNLinesMatcheds set as a read-only OData endpoint, either as the whole
 * queryable set or as one row found by its two-part key. Both actions run the same checks in
 * order: company viability and the database policy, then obtaining a pooled company context, then
 * the table policy. Only after all three pass do they touch data. The context is handed back to
 * ZenraLin only when the response completes, so the deferred query can still run while results are
 * written.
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
/// This class-level policy applies to every action, on top of the checks each method makes itself.
/// </summary>
[Authorize(Policy = "HasTableCmatch", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings( GroupName = "Company")]

public class StockGRNLinesMatchedsController : ODataController
{
    private IAuthorizationService _authzService;        
     private int CustomPageSize = 0;
   
    public  StockGRNLinesMatchedsController( IAuthorizationService authzService, IOptions <CustomAppSettings> options )
    {
        _authzService = authzService;
        // Converted once per controller instance and echoed to clients in a CustomPageSize header
        // on each successful path.
        CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
    }
    [CustomEnableQuery(PageSize = 10000)]
    public IQueryable<StockGRNLinesMatched> Get(string __systemid, string __companyid, string includeDeleted = "")
    {
        var bAuth = false;
        var sCategory = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
        // The database policy name is built per company, so each system/company pair needs its own
        // grant. The viability check short-circuits before authorization is asked.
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

        // This is registered before the table check, so the context is still returned when that
        // check then fails with 401. The returned IQueryable is enumerated after this method
        // exits, which is why release cannot happen sooner.
        Response.OnCompleted(async () =>
        {
            ZenraLin.ReturnCompanyContext(__context);
        });
        bAuth = _authzService.AuthorizeAsync(User, "HasTableCmatch").Result.Succeeded;

        if (!bAuth)
        {
            Response.StatusCode = 401;
            return null;
        }

        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        // Only "y", in any case, disables the EF Core global query filters, so rows those filters
        // hide are included; any other value keeps them.
        if(includeDeleted.ToLowerInvariant() == "y" )
                {
                    return __context.StockGRNLinesMatcheds.IgnoreQueryFilters();
                }
                else
                {
                    return __context.StockGRNLinesMatcheds;
                }
    }// End Of Get


[CustomEnableQuery(PageSize = 10000)]
    public IActionResult Get(string __systemid, string __companyid, string keyGrnReference = " ", string keyDeliveryLineNumber = " ", string includeDeleted = "")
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
        bAuth = _authzService.AuthorizeAsync(User, "HasTableCmatch").Result.Succeeded;

        if (!bAuth)
        {
            return StatusCode(401);
        }

        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
        if(includeDeleted.ToLowerInvariant() == "y" )
        {
            // Keys are matched as text against ToString() of each field. For example,
            // keyGrnReference "G100" and keyDeliveryLineNumber "2" find the row whose
            // DeliveryLineNumber prints as "2". When nothing matches, FirstOrDefault gives null
            // and Ok carries it.
            return Ok(__context.StockGRNLinesMatcheds.IgnoreQueryFilters().FirstOrDefault(x => x.GrnReference.ToString() == keyGrnReference && x.DeliveryLineNumber.ToString() == keyDeliveryLineNumber ));
        }
        else
        {
            return Ok(__context.StockGRNLinesMatcheds.FirstOrDefault(x => x.GrnReference.ToString() == keyGrnReference && x.DeliveryLineNumber.ToString() == keyDeliveryLineNumber ));
        }
    }// End Of Get




}// End Of class


}//End Of Namespace
