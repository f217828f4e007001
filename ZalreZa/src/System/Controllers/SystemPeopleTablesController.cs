using System;
using System.Linq;
using ZalreZa.Helpers;
using ZalreZa.OData.SystemData.Context;
using ZalreZa.OData.SystemData.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;

namespace ZalreZa.OData.SystemData.Controllers 
{
	/// <summary>
	/// The policy name must match the one checked again inside both Get actions.
	/// </summary>
	[Authorize(Policy = "HasTableSeqpeopl", AuthenticationSchemes = "basic,Negotiate")]
	[ApiExplorerSettings(GroupName = "System")]
	public class SystemPeopleTablesController : ODataController
	{
		private readonly IAuthorizationService _authzService;
		int CustomPageSize = 0;
		public SystemPeopleTablesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options) 
		{
			_authzService = authzService;
			// Convert.ToInt32 throws if the configured value is not numeric, which fails
			// controller construction for every request.
			CustomPageSize = global::System.Convert.ToInt32((options.Value).CustomPageSize);
	    }



		/// <summary>
		/// The PageSize of 10000 caps the rows per response. The CustomPageSize header is only a
		/// hint and does not change it.
		/// </summary>
		[CustomEnableQuery(PageSize = 10000)]
		public IQueryable<SystemPeopleTable> Get(string includeDeleted = "")
		{
			// A null context means no system database is available, so the request is answered
			// with 404 before authorization is checked.
			SystemContext __context = ZalreZa.Helpers.ZenraLin.GetSystemContext();
			if (__context == null)
			{
				Response.StatusCode = 404;
				return null;
			}

			// The context goes back to the helper only after the response completes. Returning it
			// earlier would dispose or reuse it while OData is still enumerating the query.
			Response.OnCompleted(async () => {
				ZalreZa.Helpers.ZenraLin.ReturnSystemContext(__context);
			});
			

		
			// Blocks on the async authorization result. The policy name must match the class
			// attribute.
			var authz = _authzService.AuthorizeAsync(User, "HasTableSeqpeopl");

			var isAuthorized = authz.Result.Succeeded;

			if (!isAuthorized)
			{
				Response.StatusCode = 401;
				return null;
			}

			// The header is added only on success, after the 404 and 401 checks.
			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());



			//OData FilterQueryAttribute does not accept the IgnoreQueryFilters pattern set in the repository to include deleted reocrds
			//For now do the below so that the IQueryable back from this method can be sorted by the FilterQueryAttribute for queries that 
			//specifically filter on IsSoftDeleted property
			if (includeDeleted.ToLowerInvariant() == "y")
			{
				return __context.SystemPeopleTables.IgnoreQueryFilters();
			}
			else
			{
				return __context.SystemPeopleTables;
			}

		}

        [CustomEnableQuery(PageSize = 10000)]
		public IActionResult Get(string key, string includeDeleted = "")
		{
			SystemContext __context = ZalreZa.Helpers.ZenraLin.GetSystemContext();
			if (__context == null)
			{
				return StatusCode(404);
			}

			Response.OnCompleted(async () => {
				ZalreZa.Helpers.ZenraLin.ReturnSystemContext(__context);
			});

			

			var authz = _authzService.AuthorizeAsync(User, "HasTableSeqpeopl");

			var isAuthorized = authz.Result.Succeeded;

			if (!isAuthorized)
			{
				return StatusCode(401);
			}

			Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());



			//OData query adds a Skip(1) command that is appended onto the Where Id== filter predicate which extracts two values from the database
			//Appears that unless it is explicit in the filter, the Skip command is added extraneously where a result set does not have at least two values present
			//Applies for both by key and single value queries
			//Workaround provided is to not use ODataModelBuilder in conjunction with an EdmModel mapped SPECIFICALLY to a ODataConventionModelBuilder
			//Confirmed that the resulting OData execution path is as defined in the OdataQuerySqlGenerator


			if (includeDeleted.ToLowerInvariant() == "y")
			{
				// Comparing RecordId.ToString() to the key string means a key like "007" matches
				// nothing. A missing record gives Ok(null), not 404.
				return Ok(__context.SystemPeopleTables.IgnoreQueryFilters().FirstOrDefault(x => x.RecordId.ToString() == key));
			}
			else
			{
				return Ok(__context.SystemPeopleTables.FirstOrDefault(x => x.RecordId.ToString() == key));
			}

			

		}

		

	}



}
