/*
 * Serves one company's payroll employee records over OData, along with read-only lookups of each
 * employee's related collections. Every action follows the same sequence. It checks that the
 * system and company pair is viable and that the caller passes that company's database policy. It
 * then gets a company context from ZenraLin.GetCompanyContext, arranges for
 * ZenraLin.ReturnCompanyContext to receive it after the response completes, checks a table policy,
 * writes a CustomPageSize header, and finally queries PayrollEmployees. The collection Get hands
 * back a deferred IQueryable, while the keyed Get and the navigation actions load a single
 * employee by comparing the text of EmployeeReference with key.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using System;
using System.Linq;

namespace ZalreZa.OData.Company.Controllers
{
    /// <summary>
    /// Every action runs behind this policy and these two schemes. A navigation action that checks
    /// its own table policy therefore requires both this policy and its own. GroupName places the
    /// visible actions in the Company API explorer group.
    /// </summary>
    [Authorize(Policy = "HasTableWname", AuthenticationSchemes = "basic,Negotiate")]
    [ApiExplorerSettings(GroupName = "Company")]
    public class PayrollEmployeesController : ODataController
    {
        /// <summary>
        /// Checks policies from inside the actions, because the database policy name depends on the
        /// __systemid and __companyid arguments of each call.
        /// </summary>
        private IAuthorizationService _authzService;
        /// <summary>
        /// This value is only written into the CustomPageSize response header. It stays 0 until the
        /// constructor assigns it.
        /// </summary>
        private int CustomPageSize = 0;

        /// <summary>
        /// ASP.NET Core creates controllers for each request, so this runs, and CustomPageSize is
        /// read from the options, on every call.
        /// </summary>
        public PayrollEmployeesController(IAuthorizationService authzService, IOptions<CustomAppSettings> options)
        {
            _authzService = authzService;
            // If the setting holds text, "50" becomes 50 and a null setting becomes 0. Text that
            // is not a whole number throws FormatException, and the controller is never built.
            CustomPageSize = Convert.ToInt32(options.Value.CustomPageSize);
        }

        /// <summary>
        /// Collection Get. The attribute's PageSize of 10000 is set on its own and has no link to
        /// the CustomPageSize header value written further down.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IQueryable<PayrollEmployee> Get(string __systemid, string __companyid,string includeDeleted = "")
        {
            bool _isAuthorized = false;
            // Builds the suffix that, appended to "HasDatabase", names the policy guarding this
            // one company's database.
            var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // The && short-circuits, so when IsViableCompany returns false AuthorizeAsync is never
            // called. .Result blocks until the authorization outcome is known.
            _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

            if (!_isAuthorized)
            {
                // This action returns IQueryable instead of IActionResult, so a failure sets the
                // status code on Response directly and returns null.
                Response.StatusCode = 401;
                return null;
            }
            // The context is requested only after the database check passes. A null context ends
            // the call with 404 before any hand-back is registered, since there is nothing to
            // return.
            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
            {
                Response.StatusCode = 404;
                return null;
            }
            // The hand-back is registered before the table check so the context is still returned
            // when that check fails with 401. It must wait for OnCompleted because the IQueryable
            // returned below is enumerated only while the response is written, and the context has
            // to remain usable until then.
            Response.OnCompleted(async () =>
            {
                // After sending the response
                ZenraLin.ReturnCompanyContext(__context);
            });

            // Checks the same policy the class attribute names again, this time inside the action.
            _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableWname").Result.Succeeded;
            if (!_isAuthorized)
            {
                Response.StatusCode = 401;
                return null;
            }
            // Only calls that pass every check reach this line, so failure responses never carry
            // the header.
            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            // The value is lowered with ToLowerInvariant, so "Y" and "y" both qualify but "yes" or
            // "true" do not. When the parameter is left out it defaults to the empty string and
            // falls through.
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // IgnoreQueryFilters drops the model's global query filters for this query, so
                // rows those filters would hide are returned as well.
                return __context.PayrollEmployees.IgnoreQueryFilters();
            }
            // Without the flag the DbSet is returned unchanged, so any global filters defined for
            // PayrollEmployee still apply.
            return __context.PayrollEmployees;
        }

        /// <summary>
        /// Keyed Get. Because it returns IActionResult, it can send failures back as StatusCode
        /// results instead of writing to Response.
        /// </summary>
        [CustomEnableQuery(PageSize = 10000)]
        public IActionResult Get(string __systemid, string __companyid, string key,string includeDeleted = "" )
        {
            bool _isAuthorized = false;
            var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
            // Same database check as the collection Get: viability first, then the policy named
            // "HasDatabase" plus the company code string.
            _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

            if (!_isAuthorized)
                return StatusCode(401);

            var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
            if (__context == null)
                return StatusCode(404);

            // Registered before the table check for the same reason as in the collection Get. Here
            // FirstOrDefault runs the query inside the action, yet the hand-back still waits until
            // the response has finished.
            Response.OnCompleted(async () =>
            {
                // After sending the response
                ZenraLin.ReturnCompanyContext(__context);
            });

            _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableWname").Result.Succeeded;
            if (!_isAuthorized)
                return StatusCode(401);

            Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
            if (includeDeleted.ToLowerInvariant() == "y")
            {
                // With the flag, the lookup ignores global filters. EmployeeReference is turned
                // into text and compared with key by plain equality with no trimming, and
                // FirstOrDefault yields null when nothing matches; that null is passed to Ok as it
                // is.
                return Ok(__context.PayrollEmployees.IgnoreQueryFilters().FirstOrDefault(x => x.EmployeeReference.ToString() == key));
            }
            // The same lookup with global filters applied. No OrderBy is given, so if several rows
            // matched, the one taken is whichever the database returns first.
            return Ok(__context.PayrollEmployees.FirstOrDefault(x => x.EmployeeReference.ToString() == key));
        }
    /// <summary>
    /// From here on, the navigation actions all share one shape and are named Get followed by the
    /// navigation property, following the OData routing convention. IgnoreApi keeps them out of the
    /// API explorer. This one returns an employee's PersonnelAbsenceRecords.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetPersonnelAbsenceRecords(string __systemid, string __companyid, string key,string includeDeleted = "" )
    {
      bool _isAuthorized = false;
      var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
      // Database-level check, identical in every action. A caller who fails it gets 401 before any
      // context is requested.
      _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

      if (!_isAuthorized)
        return StatusCode(401);

      var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null)
        return StatusCode(404);

      Response.OnCompleted(async () =>
      {
        // After sending the response
        ZenraLin.ReturnCompanyContext(__context);
      });

      // This action's table policy. Together with the class-level HasTableWname, the caller must
      // satisfy both.
      _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableHabtrn").Result.Succeeded;
      if (!_isAuthorized)
        return StatusCode(401);

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
      // Include by string name eager-loads the collection in the same query. The name must match a
      // navigation property of PayrollEmployee, or EF Core throws when the query runs. When no
      // employee's EmployeeReference text equals key, ?. yields null rather than an empty
      // collection, and the body holds only the collection, not the employee.
      return Ok(__context.PayrollEmployees
      .Include("PersonnelAbsenceRecords")
                .FirstOrDefault(x => x.EmployeeReference.ToString() == key)?.PersonnelAbsenceRecords);
    }
    /// <summary>
    /// Returns an employee's PersonnelDisciplineRecords once HasTableHdttrn passes. Failing either
    /// the database or the table check gives 401, while 404 comes only from a null context.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetPersonnelDisciplineRecords(string __systemid, string __companyid, string key,string includeDeleted = "" )
    {
      bool _isAuthorized = false;
      var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
      _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

      if (!_isAuthorized)
        return StatusCode(401);

      var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null)
        return StatusCode(404);

      Response.OnCompleted(async () =>
      {
          ZenraLin.ReturnCompanyContext(__context);
      });

      // Checked after the context is obtained, which is why the hand-back above was registered
      // first.
      _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableHdttrn").Result.Succeeded;
      if (!_isAuthorized)
        return StatusCode(401);

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
      return Ok(__context.PayrollEmployees
      .Include("PersonnelDisciplineRecords")
                .FirstOrDefault(x => x.EmployeeReference.ToString() == key)?.PersonnelDisciplineRecords);
    }
    /// <summary>
    /// Returns PersonnelEmployeePatterns and requires HasTableHewpr. The context is already held
    /// when that check runs, and the OnCompleted registration still hands it back if the check
    /// fails.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetPersonnelEmployeePatterns(string __systemid, string __companyid, string key,string includeDeleted = "" )
    {
      bool _isAuthorized = false;
      var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
      _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

      if (!_isAuthorized)
        return StatusCode(401);

      var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null)
        return StatusCode(404);

      Response.OnCompleted(async () =>
      {
          ZenraLin.ReturnCompanyContext(__context);
      });

      // A 401 here still leaves the OnCompleted callback registered, so the context is handed back
      // after the failure response is sent.
      _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableHewpr").Result.Succeeded;
      if (!_isAuthorized)
        return StatusCode(401);

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
      return Ok(__context.PayrollEmployees
      .Include("PersonnelEmployeePatterns")
                .FirstOrDefault(x => x.EmployeeReference.ToString() == key)?.PersonnelEmployeePatterns);
    }
    /// <summary>
    /// Returns PersonnelJobDetails and requires HasTableHjhtrn. Only this one navigation is
    /// included; the employee's other collections are not loaded by this query.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetPersonnelJobDetails(string __systemid, string __companyid, string key,string includeDeleted = "" )
    {
      bool _isAuthorized = false;
      var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
      _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

      if (!_isAuthorized)
        return StatusCode(401);

      var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null)
        return StatusCode(404);

      Response.OnCompleted(async () =>
      {
          ZenraLin.ReturnCompanyContext(__context);
      });

      _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableHjhtrn").Result.Succeeded;
      if (!_isAuthorized)
        return StatusCode(401);

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
      return Ok(__context.PayrollEmployees
      .Include("PersonnelJobDetails")
                .FirstOrDefault(x => x.EmployeeReference.ToString() == key)?.PersonnelJobDetails);
    }
    /// <summary>
    /// Returns PersonnelSalaryHistories and requires HasTableHsltrn. An employee whose
    /// EmployeeReference prints as 42 matches key "42" but not " 42" or "042", because the
    /// comparison is exact string equality.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetPersonnelSalaryHistories(string __systemid, string __companyid, string key,string includeDeleted = "" )
    {
      bool _isAuthorized = false;
      var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
      _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

      if (!_isAuthorized)
        return StatusCode(401);

      var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null)
        return StatusCode(404);

      Response.OnCompleted(async () =>
      {
          ZenraLin.ReturnCompanyContext(__context);
      });

      _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableHsltrn").Result.Succeeded;
      if (!_isAuthorized)
        return StatusCode(401);

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
      // FirstOrDefault limits the query to a single employee, so only that employee's related rows
      // are loaded.
      return Ok(__context.PayrollEmployees
      .Include("PersonnelSalaryHistories")
                .FirstOrDefault(x => x.EmployeeReference.ToString() == key)?.PersonnelSalaryHistories);
    }
    /// <summary>
    /// Returns PersonnelTrainingRecords and requires HasTableHtrtrn. The CustomPageSize header is
    /// appended only after both checks pass, just before the lookup.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetPersonnelTrainingRecords(string __systemid, string __companyid, string key,string includeDeleted = "" )
    {
      bool _isAuthorized = false;
      var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
      _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

      if (!_isAuthorized)
        return StatusCode(401);

      var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null)
        return StatusCode(404);

      Response.OnCompleted(async () =>
      {
          ZenraLin.ReturnCompanyContext(__context);
      });

      _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableHtrtrn").Result.Succeeded;
      if (!_isAuthorized)
        return StatusCode(401);

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
      return Ok(__context.PayrollEmployees
      .Include("PersonnelTrainingRecords")
                .FirstOrDefault(x => x.EmployeeReference.ToString() == key)?.PersonnelTrainingRecords);
    }
    /// <summary>
    /// Returns CostingBatchDetails and requires HasTableJbline. A null body means no employee
    /// matched key.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetCostingBatchDetails(string __systemid, string __companyid, string key,string includeDeleted = "" )
    {
      bool _isAuthorized = false;
      var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
      _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

      if (!_isAuthorized)
        return StatusCode(401);

      var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null)
        return StatusCode(404);

      Response.OnCompleted(async () =>
      {
          ZenraLin.ReturnCompanyContext(__context);
      });

      _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableJbline").Result.Succeeded;
      if (!_isAuthorized)
        return StatusCode(401);

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
      return Ok(__context.PayrollEmployees
      .Include("CostingBatchDetails")
                .FirstOrDefault(x => x.EmployeeReference.ToString() == key)?.CostingBatchDetails);
    }
    /// <summary>
    /// Returns CostingWorkInProgressItems and requires HasTableJwipr. Each .Result in this action
    /// blocks the request thread until its authorization outcome arrives.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetCostingWorkInProgressItems(string __systemid, string __companyid, string key,string includeDeleted = "" )
    {
      bool _isAuthorized = false;
      var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
      _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

      if (!_isAuthorized)
        return StatusCode(401);

      var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null)
        return StatusCode(404);

      Response.OnCompleted(async () =>
      {
          ZenraLin.ReturnCompanyContext(__context);
      });

      _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableJwipr").Result.Succeeded;
      if (!_isAuthorized)
        return StatusCode(401);

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
      return Ok(__context.PayrollEmployees
      .Include("CostingWorkInProgressItems")
                .FirstOrDefault(x => x.EmployeeReference.ToString() == key)?.CostingWorkInProgressItems);
    }
    /// <summary>
    /// Returns PayrollCoverLetterContents and requires HasTableWcvrlett. When IsViableCompany is
    /// false, no policy is evaluated and the call ends with 401.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetPayrollCoverLetterContents(string __systemid, string __companyid, string key,string includeDeleted = "" )
    {
      bool _isAuthorized = false;
      var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
      _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

      if (!_isAuthorized)
        return StatusCode(401);

      var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null)
        return StatusCode(404);

      Response.OnCompleted(async () =>
      {
          ZenraLin.ReturnCompanyContext(__context);
      });

      _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableWcvrlett").Result.Succeeded;
      if (!_isAuthorized)
        return StatusCode(401);

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
      return Ok(__context.PayrollEmployees
      .Include("PayrollCoverLetterContents")
                .FirstOrDefault(x => x.EmployeeReference.ToString() == key)?.PayrollCoverLetterContents);
    }
    /// <summary>
    /// Returns PayrollEmpAttachOrders and requires HasTableWeaos.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetPayrollEmpAttachOrders(string __systemid, string __companyid, string key,string includeDeleted = "" )
    {
      bool _isAuthorized = false;
      var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
      _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

      if (!_isAuthorized)
        return StatusCode(401);

      var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null)
        return StatusCode(404);

      // The lambda is marked async but awaits nothing, so ReturnCompanyContext runs synchronously
      // inside the completion callback.
      Response.OnCompleted(async () =>
      {
          ZenraLin.ReturnCompanyContext(__context);
      });

      _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableWeaos").Result.Succeeded;
      if (!_isAuthorized)
        return StatusCode(401);

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
      return Ok(__context.PayrollEmployees
      .Include("PayrollEmpAttachOrders")
                .FirstOrDefault(x => x.EmployeeReference.ToString() == key)?.PayrollEmpAttachOrders);
    }
    /// <summary>
    /// Returns PayrollP60Histories and requires HasTableWebp60, on top of the database and
    /// class-level policies.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetPayrollP60Histories(string __systemid, string __companyid, string key,string includeDeleted = "" )
    {
      bool _isAuthorized = false;
      var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
      _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

      if (!_isAuthorized)
        return StatusCode(401);

      var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null)
        return StatusCode(404);

      Response.OnCompleted(async () =>
      {
          ZenraLin.ReturnCompanyContext(__context);
      });

      _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableWebp60").Result.Succeeded;
      if (!_isAuthorized)
        return StatusCode(401);

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
      // Only the related collection goes into the body. The result is null when key matches no
      // employee.
      return Ok(__context.PayrollEmployees
      .Include("PayrollP60Histories")
                .FirstOrDefault(x => x.EmployeeReference.ToString() == key)?.PayrollP60Histories);
    }
    /// <summary>
    /// Returns PayrollNics and requires HasTableWenic.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetPayrollNics(string __systemid, string __companyid, string key,string includeDeleted = "" )
    {
      bool _isAuthorized = false;
      var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
      _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

      if (!_isAuthorized)
        return StatusCode(401);

      var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null)
        return StatusCode(404);

      Response.OnCompleted(async () =>
      {
          ZenraLin.ReturnCompanyContext(__context);
      });

      _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableWenic").Result.Succeeded;
      if (!_isAuthorized)
        return StatusCode(401);

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
      // The string passed to Include must stay in step with the navigation property read after ?.;
      // if either is renamed on its own, the query fails or loads the wrong data.
      return Ok(__context.PayrollEmployees
      .Include("PayrollNics")
                .FirstOrDefault(x => x.EmployeeReference.ToString() == key)?.PayrollNics);
    }
    /// <summary>
    /// Returns PayrollEmpPensionDetails and requires HasTableWepen.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetPayrollEmpPensionDetails(string __systemid, string __companyid, string key,string includeDeleted = "" )
    {
      bool _isAuthorized = false;
      var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
      _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

      if (!_isAuthorized)
        return StatusCode(401);

      var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null)
        return StatusCode(404);

      Response.OnCompleted(async () =>
      {
          ZenraLin.ReturnCompanyContext(__context);
      });

      _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableWepen").Result.Succeeded;
      if (!_isAuthorized)
        return StatusCode(401);

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
      return Ok(__context.PayrollEmployees
      .Include("PayrollEmpPensionDetails")
                .FirstOrDefault(x => x.EmployeeReference.ToString() == key)?.PayrollEmpPensionDetails);
    }
    /// <summary>
    /// Returns PayrollSmpEmpDetails and requires HasTableWesmp.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetPayrollSmpEmpDetails(string __systemid, string __companyid, string key,string includeDeleted = "" )
    {
      bool _isAuthorized = false;
      var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
      _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

      if (!_isAuthorized)
        return StatusCode(401);

      var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null)
        return StatusCode(404);

      Response.OnCompleted(async () =>
      {
          ZenraLin.ReturnCompanyContext(__context);
      });

      _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableWesmp").Result.Succeeded;
      if (!_isAuthorized)
        return StatusCode(401);

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
      return Ok(__context.PayrollEmployees
      .Include("PayrollSmpEmpDetails")
                .FirstOrDefault(x => x.EmployeeReference.ToString() == key)?.PayrollSmpEmpDetails);
    }
    /// <summary>
    /// Returns PayrollPaterAdoptEmpDetls and requires HasTableWespp.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetPayrollPaterAdoptEmpDetls(string __systemid, string __companyid, string key,string includeDeleted = "" )
    {
      bool _isAuthorized = false;
      var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
      _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

      if (!_isAuthorized)
        return StatusCode(401);

      var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null)
        return StatusCode(404);

      Response.OnCompleted(async () =>
      {
          ZenraLin.ReturnCompanyContext(__context);
      });

      _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableWespp").Result.Succeeded;
      if (!_isAuthorized)
        return StatusCode(401);

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
      return Ok(__context.PayrollEmployees
      .Include("PayrollPaterAdoptEmpDetls")
                .FirstOrDefault(x => x.EmployeeReference.ToString() == key)?.PayrollPaterAdoptEmpDetls);
    }
    /// <summary>
    /// Returns PayrollSspEmployeeQualifyingDays and requires HasTableWesqds.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetPayrollSspEmployeeQualifyingDays(string __systemid, string __companyid, string key,string includeDeleted = "" )
    {
      bool _isAuthorized = false;
      var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
      _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

      if (!_isAuthorized)
        return StatusCode(401);

      var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null)
        return StatusCode(404);

      Response.OnCompleted(async () =>
      {
          ZenraLin.ReturnCompanyContext(__context);
      });

      _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableWesqds").Result.Succeeded;
      if (!_isAuthorized)
        return StatusCode(401);

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
      return Ok(__context.PayrollEmployees
      .Include("PayrollSspEmployeeQualifyingDays")
                .FirstOrDefault(x => x.EmployeeReference.ToString() == key)?.PayrollSspEmployeeQualifyingDays);
    }
    /// <summary>
    /// Returns PayrollSspEmpDailyDetails and requires HasTableWesspt.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetPayrollSspEmpDailyDetails(string __systemid, string __companyid, string key,string includeDeleted = "" )
    {
      bool _isAuthorized = false;
      var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
      _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

      if (!_isAuthorized)
        return StatusCode(401);

      var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null)
        return StatusCode(404);

      Response.OnCompleted(async () =>
      {
          ZenraLin.ReturnCompanyContext(__context);
      });

      _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableWesspt").Result.Succeeded;
      if (!_isAuthorized)
        return StatusCode(401);

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
      return Ok(__context.PayrollEmployees
      .Include("PayrollSspEmpDailyDetails")
                .FirstOrDefault(x => x.EmployeeReference.ToString() == key)?.PayrollSspEmpDailyDetails);
    }
    /// <summary>
    /// Returns PayrollEmpTaxCredits and requires HasTableWetxc.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetPayrollEmpTaxCredits(string __systemid, string __companyid, string key,string includeDeleted = "" )
    {
      bool _isAuthorized = false;
      var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
      _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

      if (!_isAuthorized)
        return StatusCode(401);

      var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null)
        return StatusCode(404);

      Response.OnCompleted(async () =>
      {
          ZenraLin.ReturnCompanyContext(__context);
      });

      _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableWetxc").Result.Succeeded;
      if (!_isAuthorized)
        return StatusCode(401);

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
      return Ok(__context.PayrollEmployees
      .Include("PayrollEmpTaxCredits")
                .FirstOrDefault(x => x.EmployeeReference.ToString() == key)?.PayrollEmpTaxCredits);
    }
    /// <summary>
    /// Returns PayrollHistories and requires HasTableWhist.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetPayrollHistories(string __systemid, string __companyid, string key,string includeDeleted = "" )
    {
      bool _isAuthorized = false;
      var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
      _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

      if (!_isAuthorized)
        return StatusCode(401);

      var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null)
        return StatusCode(404);

      Response.OnCompleted(async () =>
      {
          ZenraLin.ReturnCompanyContext(__context);
      });

      _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableWhist").Result.Succeeded;
      if (!_isAuthorized)
        return StatusCode(401);

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
      return Ok(__context.PayrollEmployees
      .Include("PayrollHistories")
                .FirstOrDefault(x => x.EmployeeReference.ToString() == key)?.PayrollHistories);
    }
    /// <summary>
    /// Returns PayrollTransactionHistories and requires HasTableWhtran.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetPayrollTransactionHistories(string __systemid, string __companyid, string key,string includeDeleted = "" )
    {
      bool _isAuthorized = false;
      var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
      _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

      if (!_isAuthorized)
        return StatusCode(401);

      var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null)
        return StatusCode(404);

      Response.OnCompleted(async () =>
      {
          ZenraLin.ReturnCompanyContext(__context);
      });

      _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableWhtran").Result.Succeeded;
      if (!_isAuthorized)
        return StatusCode(401);

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
      return Ok(__context.PayrollEmployees
      .Include("PayrollTransactionHistories")
                .FirstOrDefault(x => x.EmployeeReference.ToString() == key)?.PayrollTransactionHistories);
    }
    /// <summary>
    /// Returns PayrollTransactions and requires HasTableWtran.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetPayrollTransactions(string __systemid, string __companyid, string key,string includeDeleted = "" )
    {
      bool _isAuthorized = false;
      var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
      _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

      if (!_isAuthorized)
        return StatusCode(401);

      var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null)
        return StatusCode(404);

      Response.OnCompleted(async () =>
      {
          ZenraLin.ReturnCompanyContext(__context);
      });

      _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableWtran").Result.Succeeded;
      if (!_isAuthorized)
        return StatusCode(401);

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
      return Ok(__context.PayrollEmployees
      .Include("PayrollTransactions")
                .FirstOrDefault(x => x.EmployeeReference.ToString() == key)?.PayrollTransactions);
    }
    /// <summary>
    /// Returns PayrollCompanyCarBenefits and requires HasTableWcrbnft.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetPayrollCompanyCarBenefits(string __systemid, string __companyid, string key,string includeDeleted = "" )
    {
      bool _isAuthorized = false;
      var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
      _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

      if (!_isAuthorized)
        return StatusCode(401);

      var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null)
        return StatusCode(404);

      Response.OnCompleted(async () =>
      {
          ZenraLin.ReturnCompanyContext(__context);
      });

      _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableWcrbnft").Result.Succeeded;
      if (!_isAuthorized)
        return StatusCode(401);

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
      return Ok(__context.PayrollEmployees
      .Include("PayrollCompanyCarBenefits")
                .FirstOrDefault(x => x.EmployeeReference.ToString() == key)?.PayrollCompanyCarBenefits);
    }
    /// <summary>
    /// Returns SalesCorrespHistories and requires HasTableZpubhist, a table policy outside the
    /// W-prefixed group the neighbouring actions use.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetSalesCorrespHistories(string __systemid, string __companyid, string key,string includeDeleted = "" )
    {
      bool _isAuthorized = false;
      var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
      _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

      if (!_isAuthorized)
        return StatusCode(401);

      var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null)
        return StatusCode(404);

      Response.OnCompleted(async () =>
      {
          ZenraLin.ReturnCompanyContext(__context);
      });

      _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableZpubhist").Result.Succeeded;
      if (!_isAuthorized)
        return StatusCode(401);

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
      return Ok(__context.PayrollEmployees
      .Include("SalesCorrespHistories")
                .FirstOrDefault(x => x.EmployeeReference.ToString() == key)?.SalesCorrespHistories);
    }
    /// <summary>
    /// Returns PayrollEeMainArchives and requires HasTableWenarc. Like every navigation action, it
    /// applies global query filters to the employee lookup, since no IgnoreQueryFilters call is
    /// made.
    /// </summary>
    [CustomEnableQuery(PageSize = 10000)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public IActionResult GetPayrollEeMainArchives(string __systemid, string __companyid, string key,string includeDeleted = "" )
    {
      bool _isAuthorized = false;
      var companyCodeString = OperaServiceHelper.MakeCompanyCodeString(__systemid, __companyid);
      _isAuthorized = OperaServiceHelper.IsViableCompany(__systemid, __companyid) && _authzService.AuthorizeAsync(User, "HasDatabase" + companyCodeString).Result.Succeeded;

      if (!_isAuthorized)
        return StatusCode(401);

      var __context = ZenraLin.GetCompanyContext(__systemid, __companyid);
      if (__context == null)
        return StatusCode(404);

      Response.OnCompleted(async () =>
      {
          ZenraLin.ReturnCompanyContext(__context);
      });

      _isAuthorized = _authzService.AuthorizeAsync(User, "HasTableWenarc").Result.Succeeded;
      if (!_isAuthorized)
        return StatusCode(401);

      Response.Headers.Append("CustomPageSize", CustomPageSize.ToString());
      return Ok(__context.PayrollEmployees
      .Include("PayrollEeMainArchives")
                .FirstOrDefault(x => x.EmployeeReference.ToString() == key)?.PayrollEeMainArchives);
    }
    }
}
