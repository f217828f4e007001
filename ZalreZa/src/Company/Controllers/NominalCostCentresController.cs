using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System.Net;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Controller class to return documents to Swagger as REST API endpoints
    /// </summary>
    [Authorize(Policy = "HasTableNcntr", AuthenticationSchemes ="basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class NominalCostCentresController : ODataController
    {
        private IAuthorizationService _authzService;

        // Custom page size for OData queries
        private int CustomPageSize = 0;

        /// <summary>
        /// The setting is converted once per controller instance, so a value that cannot be
        /// converted to an int fails construction, and with it every request to this controller.
        /// </summary>
        public NominalCostCentresController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// GET: api/NominalCostCentres?__systemid=S&__companyid=XYZ9
        /// Return all Nominal Cost Centres for the specified system and company
        /// </summary>
        /// <param name="__systemid">The controller needs access to the system id (S for Sage) and the </param>
        /// <param name="__companyid">Opera Company Code that is passed as part of the URL and passed as a parameter in each function</param>
        /// <returns>All Nominal Cost Centres for the specified company</returns>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<NominalCostCentre> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            // Returns the query unexecuted so OData can apply $filter, $select and paging before
            // it runs. A null return carries only the status code set on Response.
            CompanyContext __context;
            var result = false;

            // The code string is built first because the database policy name is "HasDatabase"
            // followed by it.
            var SECompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // Because && short-circuits, the database policy is checked only for a viable company.
            // .Result blocks this request's thread until authorization finishes.
            result = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + SECompanyCode).Result.Succeeded;

            if (!result)
            {
                Response.StatusCode = (int)HttpStatusCode.Unauthorized;
                return null;
            }
            else
            {
                // The database right is checked before a context is taken, so refused callers
                // never draw a context from the cache.
                __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

                // Return a 404 if the company requested doesn't exist or couldn't be found
                if (__context == null)
                {
                    Response.StatusCode = (int)HttpStatusCode.NotFound;
                    return null;
                }
                else
                {

                    // This is registered only once a context exists and before the table check, so
                    // the context goes back to the cache even when the table check refuses. It
                    // cannot be returned earlier, because OData enumerates the returned query
                    // after this method has returned.
                    Response.OnCompleted(async () =>
                    {
                        // After this response is completed, return the context to the cache for reuse, don't waste the context resource if not needed!!
                        ZenraLin.ReturnCompanyContext(__context);
                    });

                    // This is checked here as well as by the class-level policy of the same name.
                    result = _authzService.AuthorizeAsync(User, "HasTableNcntr").Result.Succeeded;

                    if (!result)
                    {
                        Response.StatusCode = (int)HttpStatusCode.Unauthorized;
                        return null;
                    }
                    else
                    {

                        // This header reports the configured page size. It is separate from the
                        // PageSize of 10000 on the attribute.
                        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
                        // Only "y" or "Y" includes deleted rows, by dropping the query filters. An
                        // empty or any other value keeps them, and a null value would throw here.
                        if (includeDeleted.ToLowerInvariant() == "y")
                        {
                            return __context.NominalCostCentres.IgnoreQueryFilters();
                        }
                        else
                        {
                            return __context.NominalCostCentres;
                        }

                    }

                }

            }

        }

        /// <summary>
        /// GET: api/NominalCostCentres?__systemid=S&__companyid=XYZ9&key='ABCDEFGHIJ'
        /// Return the specific Nominal Cost Centre for the specified system, company and nominal cost centre key value
        /// </summary>
        /// <param name="__systemid">The controller needs access to the system id (S for Sage) and the </param>
        /// <param name="__companyid">Opera Company Code that is passed as part of the URL and passed as a parameter in each function</param>
        /// <returns>Selected Nominal Cost Centre record for the specified company</returns>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            // Looks up one cost centre by key. An unknown key still answers 200 with a null body.
            CompanyContext __context;
            var result = false;

            var SECompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            
            result = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + SECompanyCode).Result.Succeeded;

            if (!result)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }
            else
            {

                __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

                // Return a 404 if the company requested doesn't exist or couldn't be found
                if (__context == null)
                {
                    return StatusCode((int)HttpStatusCode.NotFound);
                }
                else
                {

                    Response.OnCompleted(async () =>
                    {
                        // After this response is completed, return the context to the cache for reuse, don't waste the context resource if not needed!!
                        ZenraLin.ReturnCompanyContext(__context);
                    });

                    result = _authzService.AuthorizeAsync(User, "HasTableNcntr").Result.Succeeded;

                    if (!result)
                    {
                        return StatusCode((int)HttpStatusCode.Unauthorized);
                    }
                    else
                    {

                        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
                        if (includeDeleted.ToLowerInvariant() == "y")
                        {
                            // AsEnumerable loads every cost centre, deleted ones included, into
                            // memory before matching. The code's string form must equal key
                            // exactly, with case and any padding counting.
                            return Ok(__context.NominalCostCentres.IgnoreQueryFilters().AsEnumerable().FirstOrDefault(x => x.CostCentreCode.ToString() == key));
                        }
                        else
                        {
                            // Only rows passing the query filters are loaded into memory and
                            // scanned.
                            return Ok(__context.NominalCostCentres.AsEnumerable().FirstOrDefault(x => x.CostCentreCode.ToString() == key));
                        }

                    }

                }

            }

        }

        /// <summary>
        /// GET: api/NominalCostCentres?__systemid=S&__companyid=XYZ9&key='ABCDEFGHIJ'
        /// Return the Nominal Accounts of the specific Nominal Cost Centre for the specified system, company and nominal cost centre key value
        /// </summary>
        /// <param name="__systemid">The controller needs access to the system id (S for Sage) and the </param>
        /// <param name="__companyid">Opera Company Code that is passed as part of the URL and passed as a parameter in each function</param>
        /// <returns>Nominal Accounts of the selected Nominal Cost Centre for the specified company</returns>
        [CustomEnableQuery(PageSize = 10000)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public IActionResult GetNominalAccounts(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            // Hidden from the API explorer. The class policy still demands HasTableNcntr on top of
            // the accounts' own table right checked below.
            CompanyContext __context;
            var result = false;

            var SECompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            result = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + SECompanyCode).Result.Succeeded;

            if (!result)
            {
                return StatusCode((int)HttpStatusCode.Unauthorized);
            }
            else
            {

                __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

                // Return a 404 if the company requested doesn't exist or couldn't be found
                if (__context == null)
                {
                    return StatusCode((int)HttpStatusCode.NotFound);
                }
                else
                {

                    Response.OnCompleted(async () =>
                    {
                        // After this response is completed, return the context to the cache for reuse, don't waste the context resource if not needed!!
                        ZenraLin.ReturnCompanyContext(__context);
                    });

                    // This checks the right to the accounts' table rather than the cost-centre
                    // table, since the accounts are what is returned.
                    result = _authzService.AuthorizeAsync(User, "HasTableNacnt").Result.Succeeded;

                    if (!result)
                    {
                        return StatusCode((int)HttpStatusCode.Unauthorized);
                    }
                    else
                    {
                        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
                        // Include loads the accounts with each cost centre before the in-memory
                        // match. The query filters always apply here, since this action never
                        // honours includeDeleted. When no code matches, ?. gives 200 with a null
                        // body.
                        return Ok(__context.NominalCostCentres.Include("NominalAccounts").AsEnumerable().FirstOrDefault(x => x.CostCentreCode.ToString() == key)?.NominalAccounts);
                    }
                }

            }

        }

    }
}
