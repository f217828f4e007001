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
    [Authorize(Policy = "HasTableNdetl", AuthenticationSchemes ="basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class NominalPreJournalsController : ODataController
    {
        private IAuthorizationService _authzService;

        // Custom page size for OData queries
        private int CustomPageSize = 0;

        /// <summary>
        /// The setting is converted once per controller instance, so a value that cannot be
        /// converted to an int fails construction, and with it every request to this controller.
        /// </summary>
        public NominalPreJournalsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options )
        {
            _authzService = authzService;
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// GET: api/NominalPreJournals?__systemid=S&__companyid=XYZ9
        /// Return all nominal pre-journals for the specified system and company
        /// </summary>
        /// <param name="__systemid">The controller needs access to the system id (S for Sage) and the </param>
        /// <param name="__companyid">Opera Company Code that is passed as part of the URL and passed as a parameter in each function</param>
        /// <returns>All nominal pre-journals for the specified company</returns>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<NominalPreJournal> Get(string __systemid, string __companyid, string includeDeleted = "")
        {
            // Returns the query unexecuted so OData can apply its options before it runs. A null
            // return carries only the status code set on Response.
            CompanyContext __context;
            var result = false;

            var SECompanyCode = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

            // Because && short-circuits, the database policy is checked only for a viable company.
            // The policy name is "HasDatabase" plus the combined code.
            result = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + SECompanyCode).Result.Succeeded;

            if (!result)
            {
                Response.StatusCode = (int)HttpStatusCode.Unauthorized;
                return null;
            }
            else
            {
                // The database right is checked before a context is taken, so refused callers
                // never draw one from the cache.
                __context = ZenraLin.GetCompanyContext(__systemid, __companyid);

                // Return a 404 if the company requested doesn't exist or couldn't be found
                if (__context == null)
                {
                    Response.StatusCode = (int)HttpStatusCode.NotFound;
                    return null;
                }
                else
                {

                    // This is registered before the table check, so the context goes back to the
                    // cache even if that check refuses. OData enumerates the query only after this
                    // method returns.
                    Response.OnCompleted(async () =>
                    {
                        // After this response is completed, return the context to the cache for reuse, don't waste the context resource if not needed!!
                        ZenraLin.ReturnCompanyContext(__context);
                    });

                    result = _authzService.AuthorizeAsync(User, "HasTableNdetl").Result.Succeeded;

                    if (!result)
                    {
                        Response.StatusCode = (int)HttpStatusCode.Unauthorized;
                        return null;
                    }
                    else
                    {

                        // This header reports the configured page size. It is separate from the
                        // attribute's PageSize of 10000.
                        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
                        // Only "y" or "Y" drops the query filters. An empty or any other value
                        // keeps them, and null would throw here.
                        if (includeDeleted.ToLowerInvariant() == "y")
                        {
                            return __context.NominalPreJournals.IgnoreQueryFilters();
                        }
                        else
                        {
                            return __context.NominalPreJournals;
                        }

                    }

                }

            }

        }

        /// <summary>
        /// GET: api/NominalPreJournals?__systemid=S&__companyid=XYZ9&record_id=ABCDEFGHIJ
        /// Return the specific nominal pre-journal for the specified system, company and record_id key value
        /// </summary>
        /// <param name="__systemid">The controller needs access to the system id (S for Sage) and the </param>
        /// <param name="__companyid">Opera Company Code that is passed as part of the URL and passed as a parameter in each function</param>
        /// <returns>Selected nominal pre-journal record for the specified company</returns>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key, string includeDeleted = "")
        {
            // Looks up one pre-journal by its record id given as text. An unknown key answers 200
            // with a null body.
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
                        // After this response is completed, return the context to the cache for reuse
                        ZenraLin.ReturnCompanyContext(__context);
                    });

                    result = _authzService.AuthorizeAsync(User, "HasTableNdetl").Result.Succeeded;

                    if (!result)
                    {
                        return StatusCode((int)HttpStatusCode.Unauthorized);
                    }
                    else
                    {

                        Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
                        // Only "y" or "Y" also matches deleted rows.
                        if (includeDeleted.ToLowerInvariant() == "y")
                        {
                            // The match stays in the query for EF Core to translate, rather than
                            // loading every row first. key must equal RecordId's string form
                            // exactly.
                            return Ok(__context.NominalPreJournals.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key));
                        }
                        else
                        {
                            return Ok(__context.NominalPreJournals.FirstOrDefault(x => x.RecordId.ToString() == key));
                        }

                    }

                }

            }

        }

    }
}
