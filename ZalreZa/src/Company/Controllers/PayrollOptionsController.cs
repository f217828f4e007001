/*
 * Serves one company's PayrollOption records over OData in three shapes: the whole set as a query,
 * the single option whose group code equals a key, or one related collection of that option. Every
 * action passes the same gate. The system and company ids are checked and turned into a company
 * code for a per-database policy. A company context is then taken from ZenraLin and handed back
 * through Response.OnCompleted, a table policy is checked, and the configured page size is echoed
 * in a CustomPageSize header. Only the list Get and the key Get read includeDeleted, which
 * switches off the context's query filters.
 */
namespace ZalreZa.OData.Company.Controllers
{
using System;
using System.Collections.Generic; //for IEnumerable
using System.Linq; 					//for Queryable This is to support paging & expand & count
using System.Text.Json;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Formatter;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore; 
using Microsoft.Extensions.Options;

using ZalreZa.OData.Company.Context;
using ZalreZa.OData.Company.Models;
using ZalreZa.Helpers;

/// <summary>
/// The class policy applies to every action. The navigation actions therefore need HasTableWparm as
/// well as the table policy each one checks inside.
/// </summary>
[Authorize(AuthenticationSchemes = "basic,Negotiate", Policy = "HasTableWparm")]
[ApiExplorerSettings(GroupName="Company")]
public class PayrollOptionsController : ODataController
{
    private IAuthorizationService _authzService;
	/// <summary>
	/// Read once per controller instance from CustomAppSettings, and a value Convert.ToInt32 can't
	/// convert makes construction throw. It is only echoed in the response header and is separate
	/// from the PageSize set in the query attributes.
	/// </summary>
	private int CustomPageSize = 0;
	public PayrollOptionsController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
	{
		_authzService = authzService;
		CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
	}
	

	/// <summary>
	/// Because the return type is IQueryable, failures are reported by setting Response.StatusCode
	/// and returning null rather than through an action result.
	/// </summary>
	[CustomEnableQuery(PageSize=10000)]
	public IQueryable<ZalreZa.OData.Company.Models.PayrollOption> Get(
		string __systemid,
		string __companyid,
		string includeDeleted = "")
	{
		bool isAuthz = false;
		string companyVal = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

		// When the ids are not viable, the policy is never asked and isAuthz stays false, so the
		// request ends with 401 rather than 404.
		if (OperaServiceHelper.IsViableCompany(__systemid, __companyid)) {
			// The policy name is the literal prefix joined to the company code, so each company
			// database has its own policy. Reading .Result waits for the asynchronous check on the
			// request thread.
			isAuthz = _authzService.AuthorizeAsync(User, "HasDatabase"+companyVal).Result.Succeeded;
		}
		if (!isAuthz) {
			Response.StatusCode = 401;
			return null;
		}

		// A null context is reported as 404, and this is reached only after the caller has passed
		// the database policy.
		var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
        if (__context == null)
        {
			Response.StatusCode = 404;
			return null;
		}
		// Registered before the table check, so the context is handed back to ZenraLin even when
		// that check returns 401. The callback runs only once the response has completed, so the
		// context is held until the returned query has been serialised.
		Response.OnCompleted(async () => {
			ZenraLin.ReturnCompanyContext(__context);
		});
		
		// Repeats the class-level HasTableWparm policy, this time after the company checks have
		// passed.
		isAuthz = _authzService.AuthorizeAsync(User, "HasTableWparm").Result.Succeeded;
		if (!isAuthz) {
			Response.StatusCode = 401;
			return null;
		}
		// Append adds a value to the header list rather than replacing one.
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

		// Only "y" or "Y" turns the filters off. Null, empty or any other text, such as "yes",
		// keeps the context's query filters.
		if (includeDeleted?.ToLowerInvariant() == "y") {
            return __context.PayrollOptions.IgnoreQueryFilters();
        }

		return __context.PayrollOptions;
	}

	[CustomEnableQuery(PageSize=10000)]
	public IActionResult Get(
		string __systemid,
		string __companyid,
		string key,
		string includeDeleted = "")
	{
		bool isAuthz = false;
		string companyVal = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

		if (OperaServiceHelper.IsViableCompany(__systemid, __companyid)) {
			isAuthz = _authzService.AuthorizeAsync(User, "HasDatabase"+companyVal).Result.Succeeded;
		}
		if (!isAuthz) {
			return StatusCode(401);
		}
		// In the IActionResult actions, the context is returned to ZenraLin through
		// Response.OnCompleted, as in the list Get.
		var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
        if (__context == null)
        {
			return StatusCode(404);
		}
		Response.OnCompleted(async () => {
			ZenraLin.ReturnCompanyContext(__context);
		});
 
		isAuthz = _authzService.AuthorizeAsync(User, "HasTableWparm").Result.Succeeded;
		if (!isAuthz) {
			return StatusCode(401);
		}
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

		if (includeDeleted?.ToLowerInvariant() == "y") {
            // The cast makes FirstOrDefault walk the fetched rows in memory, comparing each group
            // code's ToString with key by exact, case-sensitive string equality. A key that
            // differs only in case or padding finds nothing, and Ok is then given null.
            return Ok(((IEnumerable<ZalreZa.OData.Company.Models.PayrollOption>)__context.PayrollOptions.IgnoreQueryFilters()).FirstOrDefault(x => (x.PayrollGroupCode).ToString() == key));
        }

		// Same match as above but with the query filters in force, so a row the filters hide gives
		// a null result even when its group code equals key.
		return Ok(((IEnumerable<ZalreZa.OData.Company.Models.PayrollOption>)__context.PayrollOptions).FirstOrDefault(x => (x.PayrollGroupCode).ToString() == key));
	}
	
	/// <summary>
	/// The related-record actions share one shape: find the parent option by key, load its
	/// navigation collection through Include, and return that collection. Each one checks the table
	/// policy for its own collection after the class-level one.
	/// </summary>
	[CustomEnableQuery(PageSize=10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
	public IActionResult GetPersonnelAbsenceRecords(
		string __systemid,
		string __companyid,
		string key,
		string includeDeleted = "")
	{
		bool isAuthz = false;
		string companyVal = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

		if (OperaServiceHelper.IsViableCompany(__systemid, __companyid)) {
			isAuthz = _authzService.AuthorizeAsync(User, "HasDatabase"+companyVal).Result.Succeeded;
		}
		if (!isAuthz) {
			return StatusCode(401);
		}
		var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
        if (__context == null)
        {
			return StatusCode(404);
		}
 
		Response.OnCompleted(async () => {
			ZenraLin.ReturnCompanyContext(__context);
		});
		// HasTableHabtrn guards the absence collection, and the caller must also have passed
		// HasTableWparm at class level.
		isAuthz = _authzService.AuthorizeAsync(User, "HasTableHabtrn").Result.Succeeded;
		if (!isAuthz) {
			return StatusCode(401);
		}
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

		// Gives a null result when no option has this group code. The casts to
		// IEnumerable make the key match run in memory, so every PayrollOption row is loaded with
		// its related records before the filter.
		return Ok(((IEnumerable<ZalreZa.OData.Company.Models.PayrollOption>)__context.PayrollOptions.Include($"PersonnelAbsenceRecords")).FirstOrDefault(x => (x.PayrollGroupCode).ToString() == key)?.PersonnelAbsenceRecords);
	}
	/// <summary>
	/// Same flow as GetPersonnelAbsenceRecords, but with the discipline collection and the
	/// HasTableHdttrn policy.
	/// </summary>
	[CustomEnableQuery(PageSize=10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
	public IActionResult GetPersonnelDisciplineRecords(
		string __systemid,
		string __companyid,
		string key,
		string includeDeleted = "")
	{
		bool isAuthz = false;
		string companyVal = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

		if (OperaServiceHelper.IsViableCompany(__systemid, __companyid)) {
			isAuthz = _authzService.AuthorizeAsync(User, "HasDatabase"+companyVal).Result.Succeeded;
		}
		if (!isAuthz) {
			return StatusCode(401);
		}
		var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
        if (__context == null)
        {
			return StatusCode(404);
		}
 
		// As in the other actions, this callback is set before the table check so a 401 below
		// still returns the context.
		Response.OnCompleted(async () => {
			ZenraLin.ReturnCompanyContext(__context);
		});
		isAuthz = _authzService.AuthorizeAsync(User, "HasTableHdttrn").Result.Succeeded;
		if (!isAuthz) {
			return StatusCode(401);
		}
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

		// Include takes the navigation name as text, so renaming the model property without
		// changing this string fails only when the query runs.
		return Ok(((IEnumerable<ZalreZa.OData.Company.Models.PayrollOption>)__context.PayrollOptions.Include($"PersonnelDisciplineRecords")).FirstOrDefault(x => (x.PayrollGroupCode).ToString() == key)?.PersonnelDisciplineRecords);
	}
	/// <summary>
	/// Same flow, returning the job-detail collection of the matched option under the
	/// HasTableHjhtrn policy.
	/// </summary>
	[CustomEnableQuery(PageSize=10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
	public IActionResult GetPersonnelJobDetails(
		string __systemid,
		string __companyid,
		string key,
		string includeDeleted = "")
	{
		bool isAuthz = false;
		string companyVal = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

		if (OperaServiceHelper.IsViableCompany(__systemid, __companyid)) {
			isAuthz = _authzService.AuthorizeAsync(User, "HasDatabase"+companyVal).Result.Succeeded;
		}
		if (!isAuthz) {
			return StatusCode(401);
		}
		var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
        if (__context == null)
        {
			return StatusCode(404);
		}
 
		Response.OnCompleted(async () => {
			ZenraLin.ReturnCompanyContext(__context);
		});
		isAuthz = _authzService.AuthorizeAsync(User, "HasTableHjhtrn").Result.Succeeded;
		if (!isAuthz) {
			return StatusCode(401);
		}
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

		// A null body here means no PayrollOption had a group code equal to key, because the
		// null-conditional stops before the collection is read.
		return Ok(((IEnumerable<ZalreZa.OData.Company.Models.PayrollOption>)__context.PayrollOptions.Include($"PersonnelJobDetails")).FirstOrDefault(x => (x.PayrollGroupCode).ToString() == key)?.PersonnelJobDetails);
	}
	/// <summary>
	/// Same flow, returning the salary-history collection under the HasTableHsltrn policy.
	/// </summary>
	[CustomEnableQuery(PageSize=10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
	public IActionResult GetPersonnelSalaryHistories(
		string __systemid,
		string __companyid,
		string key,
		string includeDeleted = "")
	{
		bool isAuthz = false;
		string companyVal = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

		if (OperaServiceHelper.IsViableCompany(__systemid, __companyid)) {
			isAuthz = _authzService.AuthorizeAsync(User, "HasDatabase"+companyVal).Result.Succeeded;
		}
		if (!isAuthz) {
			return StatusCode(401);
		}
		var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
        if (__context == null)
        {
			return StatusCode(404);
		}
 
		Response.OnCompleted(async () => {
			ZenraLin.ReturnCompanyContext(__context);
		});
		isAuthz = _authzService.AuthorizeAsync(User, "HasTableHsltrn").Result.Succeeded;
		if (!isAuthz) {
			return StatusCode(401);
		}
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

		// All options are loaded with their salary histories before the key filter, so the cost
		// grows with the whole table, not with one option.
		return Ok(((IEnumerable<ZalreZa.OData.Company.Models.PayrollOption>)__context.PayrollOptions.Include($"PersonnelSalaryHistories")).FirstOrDefault(x => (x.PayrollGroupCode).ToString() == key)?.PersonnelSalaryHistories);
	}
	/// <summary>
	/// Same flow, returning the training-record collection under the HasTableHtrtrn policy.
	/// </summary>
	[CustomEnableQuery(PageSize=10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
	public IActionResult GetPersonnelTrainingRecords(
		string __systemid,
		string __companyid,
		string key,
		string includeDeleted = "")
	{
		bool isAuthz = false;
		string companyVal = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

		if (OperaServiceHelper.IsViableCompany(__systemid, __companyid)) {
			isAuthz = _authzService.AuthorizeAsync(User, "HasDatabase"+companyVal).Result.Succeeded;
		}
		if (!isAuthz) {
			return StatusCode(401);
		}
		var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
        if (__context == null)
        {
			return StatusCode(404);
		}
 
		Response.OnCompleted(async () => {
			ZenraLin.ReturnCompanyContext(__context);
		});
		isAuthz = _authzService.AuthorizeAsync(User, "HasTableHtrtrn").Result.Succeeded;
		if (!isAuthz) {
			return StatusCode(401);
		}
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

		return Ok(((IEnumerable<ZalreZa.OData.Company.Models.PayrollOption>)__context.PayrollOptions.Include($"PersonnelTrainingRecords")).FirstOrDefault(x => (x.PayrollGroupCode).ToString() == key)?.PersonnelTrainingRecords);
	}
	/// <summary>
	/// Same flow, returning the attachment-order collection under the HasTableWeaos policy.
	/// </summary>
	[CustomEnableQuery(PageSize=10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
	public IActionResult GetPayrollEmpAttachOrders(
		string __systemid,
		string __companyid,
		string key,
		string includeDeleted = "")
	{
		bool isAuthz = false;
		string companyVal = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

		if (OperaServiceHelper.IsViableCompany(__systemid, __companyid)) {
			isAuthz = _authzService.AuthorizeAsync(User, "HasDatabase"+companyVal).Result.Succeeded;
		}
		if (!isAuthz) {
			return StatusCode(401);
		}
		var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
        if (__context == null)
        {
			return StatusCode(404);
		}
 
		Response.OnCompleted(async () => {
			ZenraLin.ReturnCompanyContext(__context);
		});
		// A caller who has HasTableWparm but lacks HasTableWeaos gets 401 here, after the context
		// has been taken and its return already scheduled.
		isAuthz = _authzService.AuthorizeAsync(User, "HasTableWeaos").Result.Succeeded;
		if (!isAuthz) {
			return StatusCode(401);
		}
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

		return Ok(((IEnumerable<ZalreZa.OData.Company.Models.PayrollOption>)__context.PayrollOptions.Include($"PayrollEmpAttachOrders")).FirstOrDefault(x => (x.PayrollGroupCode).ToString() == key)?.PayrollEmpAttachOrders);
	}
	/// <summary>
	/// Same flow, returning the auto-enrolment collection under the HasTableWenrol policy.
	/// </summary>
	[CustomEnableQuery(PageSize=10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
	public IActionResult GetPayrollEmpAutoEnrols(
		string __systemid,
		string __companyid,
		string key,
		string includeDeleted = "")
	{
		bool isAuthz = false;
		string companyVal = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

		if (OperaServiceHelper.IsViableCompany(__systemid, __companyid)) {
			isAuthz = _authzService.AuthorizeAsync(User, "HasDatabase"+companyVal).Result.Succeeded;
		}
		if (!isAuthz) {
			return StatusCode(401);
		}
		var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
        if (__context == null)
        {
			return StatusCode(404);
		}
 
		Response.OnCompleted(async () => {
			ZenraLin.ReturnCompanyContext(__context);
		});
		isAuthz = _authzService.AuthorizeAsync(User, "HasTableWenrol").Result.Succeeded;
		if (!isAuthz) {
			return StatusCode(401);
		}
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

		return Ok(((IEnumerable<ZalreZa.OData.Company.Models.PayrollOption>)__context.PayrollOptions.Include($"PayrollEmpAutoEnrols")).FirstOrDefault(x => (x.PayrollGroupCode).ToString() == key)?.PayrollEmpAutoEnrols);
	}
	/// <summary>
	/// Same flow, returning the payroll-history collection under the HasTableWhist policy.
	/// </summary>
	[CustomEnableQuery(PageSize=10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
	public IActionResult GetPayrollHistories(
		string __systemid,
		string __companyid,
		string key,
		string includeDeleted = "")
	{
		bool isAuthz = false;
		string companyVal = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

		if (OperaServiceHelper.IsViableCompany(__systemid, __companyid)) {
			isAuthz = _authzService.AuthorizeAsync(User, "HasDatabase"+companyVal).Result.Succeeded;
		}
		if (!isAuthz) {
			return StatusCode(401);
		}
		var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
        if (__context == null)
        {
			return StatusCode(404);
		}
 
		Response.OnCompleted(async () => {
			ZenraLin.ReturnCompanyContext(__context);
		});
		isAuthz = _authzService.AuthorizeAsync(User, "HasTableWhist").Result.Succeeded;
		if (!isAuthz) {
			return StatusCode(401);
		}
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

		return Ok(((IEnumerable<ZalreZa.OData.Company.Models.PayrollOption>)__context.PayrollOptions.Include($"PayrollHistories")).FirstOrDefault(x => (x.PayrollGroupCode).ToString() == key)?.PayrollHistories);
	}
	/// <summary>
	/// Same flow, returning the employee collection under the HasTableWname policy.
	/// </summary>
	[CustomEnableQuery(PageSize=10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
	public IActionResult GetPayrollEmployees(
		string __systemid,
		string __companyid,
		string key,
		string includeDeleted = "")
	{
		bool isAuthz = false;
		string companyVal = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

		if (OperaServiceHelper.IsViableCompany(__systemid, __companyid)) {
			isAuthz = _authzService.AuthorizeAsync(User, "HasDatabase"+companyVal).Result.Succeeded;
		}
		if (!isAuthz) {
			return StatusCode(401);
		}
		var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
        if (__context == null)
        {
			return StatusCode(404);
		}
 
		Response.OnCompleted(async () => {
			ZenraLin.ReturnCompanyContext(__context);
		});
		isAuthz = _authzService.AuthorizeAsync(User, "HasTableWname").Result.Succeeded;
		if (!isAuthz) {
			return StatusCode(401);
		}
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

		return Ok(((IEnumerable<ZalreZa.OData.Company.Models.PayrollOption>)__context.PayrollOptions.Include($"PayrollEmployees")).FirstOrDefault(x => (x.PayrollGroupCode).ToString() == key)?.PayrollEmployees);
	}
	/// <summary>
	/// Same flow, returning the company-car benefit collection under the HasTableWcrbnft policy.
	/// </summary>
	[CustomEnableQuery(PageSize=10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
	public IActionResult GetPayrollCompanyCarBenefits(
		string __systemid,
		string __companyid,
		string key,
		string includeDeleted = "")
	{
		bool isAuthz = false;
		string companyVal = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);

		if (OperaServiceHelper.IsViableCompany(__systemid, __companyid)) {
			isAuthz = _authzService.AuthorizeAsync(User, "HasDatabase"+companyVal).Result.Succeeded;
		}
		if (!isAuthz) {
			return StatusCode(401);
		}
		var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
        if (__context == null)
        {
			return StatusCode(404);
		}
 
		Response.OnCompleted(async () => {
			ZenraLin.ReturnCompanyContext(__context);
		});
		isAuthz = _authzService.AuthorizeAsync(User, "HasTableWcrbnft").Result.Succeeded;
		if (!isAuthz) {
			return StatusCode(401);
		}
		Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());

		// The query filters stay in force here, so an option the filters hide yields a null body
		// even when its group code equals key.
		return Ok(((IEnumerable<ZalreZa.OData.Company.Models.PayrollOption>)__context.PayrollOptions.Include($"PayrollCompanyCarBenefits")).FirstOrDefault(x => (x.PayrollGroupCode).ToString() == key)?.PayrollCompanyCarBenefits);
	}
}
}
