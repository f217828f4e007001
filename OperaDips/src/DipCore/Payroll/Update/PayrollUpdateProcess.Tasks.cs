/*
 * Holds two payroll update steps that share one pattern: log the start, advance the progress bar
 * and send a progress update, then do their work inside a required transaction scope. On success
 * each completes the scope, appends a result line and returns true. Any exception is logged and
 * the method returns false; the scope is disposed without being completed, so its database changes
 * roll back. The first step clears retention flags on leavers, and the second totals holiday pay
 * per employee before refreshing each employee's records.
 */
#pragma warning disable CS1591
using static OperaDips.DipCore.Payroll.Update.PayrollUpdateTaskNames;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using OperaDips.DipCore.Payroll.Update.Models;

#region PegasusUsingStatements
//------------------------------------------------------------------------------
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.Entity.Core.Objects;
using System.Diagnostics;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM;
using Pegasus.Opera3SE.Data.OperaORM.Company;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;
//------------------------------------------------------------------------------
#endregion

namespace Pegasus.Opera3SE.OperaDips.DipCore.Payroll.Update
{
    public partial class PayrollUpdateProcess : DipCoreBase, IServerCommand
    {
        /// <summary>
        /// Clears PssRetainIndicator on leavers of the current pay group (LvrStatus "H", indicator
        /// 1), either all of them or only those whose retention period has run out.
        /// </summary>
        protected virtual bool UpdatePWXRetentionData()
        {

            var rowsAffected = default(int);
            var database = TargetCompanyContext;
            string taskName = global::OperaDips.DipCore.Payroll.Update.PayrollUpdateTaskNames.UpdatePWXRetentionData;
            LogDebug("Starting " + taskName + ".");
            ProcessProgressMessage.MessageText2 = taskName;
            ProcessProgressMessage.Bar1Current += 1;
            // BulkUpdateUtil is given the progress message before its update calls below run.
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

            using (var scope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, transactionOptions))
            {
                try
                {

                    // A retention setting of zero means leavers keep no retention, so every
                    // flagged leaver in the group is reset. Group codes are trimmed on both sides
                    // for this comparison.
                    if (payrollOption.PssRetainPeriods == 0)
                    {
                        //reset pss flag for all leavers in the selected pay group
                        rowsAffected = BulkUpdateUtil.UpdateRecords<PayrollEmployee>(database,
                            pe => pe.PayrollGroupCode.Trim() == payrollOption.PayrollGroupCode.Trim() && pe.PssRetainIndicator == 1M
                                  && pe.LvrStatus == "H",
                            pe => new PayrollEmployee { PssRetainIndicator = 0, RecordLastModifiedDate = DateTime.Now },
                            x => x.RecordId, taskName);
                    }
                    else
                    {
                        // Works out the year in which the tax year containing SystemDate ends,
                        // with 5 April as the last day. For example, 3 April 2023 gives 2023, and
                        // 10 May 2023 gives 2024.
                        var systemYear = SystemDate.Month <= 4 && (SystemDate.Month != 4 || SystemDate.Day <= 5) ? SystemDate.Year : SystemDate.Year + 1;
                        // Sets the number of pay periods in a year: "W" gives 52, "2" gives 26,
                        // "4" gives 13, and any other value keeps 12.
                        var payPeriod = 12M;
                        if (payrollOption.PayPeriods == "W")
                        {
                            payPeriod = 52M;
                        }
                        else if (payrollOption.PayPeriods == "2")
                        {
                            payPeriod = 26M;
                        }
                        else if (payrollOption.PayPeriods == "4")
                        {
                            // The filter below finds the end year of the leaver's tax year the
                            // same way, then counts periods elapsed as whole tax years in between
                            // times periods per year, plus the current period. For example, a
                            // leaver on 1 June 2022 (tax year ending 2023), with a system date of
                            // 10 May 2024 (2025), monthly pay and current period 2, gives
                            // (2025−2023−1)×12+2 = 14. That is reset if PssRetainPeriods is below
                            // 14.
                            payPeriod = 13M;
                        }

                        //reset pss flag for all leavers whose retention periods have passed
                        rowsAffected = BulkUpdateUtil.UpdateRecords<PayrollEmployee>(database,
                            pe => pe.PayrollGroupCode == payrollOption.PayrollGroupCode && pe.PssRetainIndicator == 1M
                                  && pe.LvrStatus == "H" && (systemYear - (pe.LeaveDate.Value.Year +
                                  (pe.LeaveDate.Value.Month > 4 || pe.LeaveDate.Value.Month == 4 && pe.LeaveDate.Value.Day > 5 ? 1 : 0)) - 1)
                                  * payPeriod + payrollOption.CurrentPeriod > payrollOption.PssRetainPeriods,
                            pe => new PayrollEmployee { PssRetainIndicator = 0, RecordLastModifiedDate = DateTime.Now },
                            x => x.RecordId, taskName);
                    }
                    // The scope is completed only after the update succeeds. An exception skips
                    // this line, so the scope is disposed uncommitted.
                    scope.Complete();
                    // Append a line to the Result Builder to indicate what we did.
                    resultBuilderList.AppendLine($"{taskName} (Updated {rowsAffected})");
                    LogDebug("Finished " + taskName + ".");
                }

                catch (Exception ex)
                {
                    LogError($"Error occured while processing {taskName} : {ex.Message}");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Process employee holiday payments
        /// </summary>
        /// <returns></returns>
        protected virtual bool ProcessEmployeeHolidayPayments()
        {
            // Runs only when at least one payment code starting with "A" is marked holable.
            // Otherwise the transaction completes with nothing changed.
            var taskName = global::OperaDips.DipCore.Payroll.Update.PayrollUpdateTaskNames.ProcessEmployeeHolidayPayments;
            LogDebug("Starting " + taskName + ".");
            ProcessProgressMessage.MessageText2 = taskName;
            ProcessProgressMessage.Bar1Current += 1;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
            var rowsAffected = 0;
            var employeePrimayKey = new PayrollEmployee();
            using (var scope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, transactionOptions))
            {
                try
                {
                    if (_paymentDeductions.Where(ppd => ppd.Code.StartsWith("A") && ppd.Holable == "Y").Any())
                    {
                        decimal originalEmpHolPayRate;
                        empHistHolPayList = new List<EmployeeHistoryHolidayPayModel>();
                        // The raw query qualifies its tables with the name of the current
                        // connection's database. It returns one row per employee reference,
                        // holding summed units and pay value from live "A" transactions whose code
                        // is holable. Only live, non-personnel-only employees in the group given
                        // as @p0 are included.
                        var database = TargetCompanyContext.Database.Connection.Database;
                        var empUnitsPayValueQuery = "select [wr_ref] as EmployeeReference, SUM([wr_units]) AS Units, SUM([wr_payval]) as PayValue"
                                                    + " FROM " + database +
                                                    ".[dbo].[wtran] LEFT JOIN " + database +
                                                    ".[dbo].[wpayd] on [wr_trncde] = [wy_cde] where [wtran].[wr_trncde] LIKE 'A%'"
                                                    + " And [wtran].[state] = 1 AND [wy_holable]='Y' And wr_ref In (Select wn_ref from [dbo].[wname] where "
                                                    + "wn_group = @p0 And state= 1 And hr_onlyper = 0 ) "
                                                    + "group by [wtran].[wr_ref]";
                        var empTransactionSumFields = new List<EmployeeTransactionSumFieldsModel>();

                        try
                        {
                            // A null selected group is passed as an empty string. A query failure
                            // returns false straight away, so the outer scope is never completed.
                            empTransactionSumFields = TargetCompanyContext.Database.SqlQuery<EmployeeTransactionSumFieldsModel>(empUnitsPayValueQuery, SelectedPayrollGroup ?? string.Empty).ToList();
                        }
                        catch (Exception ex)
                        {
                            LogError("Error occured  while " + taskName + ": " + ex.Message, ex);
                            return false;
                        }

                        // The employee list and the auto-enrolment list are each loaded once and
                        // then searched in memory inside the loop. Employees with RecordStatus 2
                        // or the personnel-only flag are excluded, and the rest are ordered by
                        // RecordId.
                        var employees = TargetCompanyContext.PayrollEmployees
                            .Where(pe => pe.PayrollGroupCode == SelectedPayrollGroup && pe.RecordStatus != 2 && !pe.OnlyPersonnelFlag).OrderBy(em => em.RecordId).ToList();
                        var autoEnrolledEmpRefs =
                            TargetCompanyContext.PayrollEmpAutoEnrols.Where(pe => pe.RecordStatus != 2).ToList();
                        _payrollNics = TargetCompanyContext.PayrollNics.Where(ni => ni.PayrollGroupCode == SelectedPayrollGroup).ToList();
                        // The current period is set before the loop so every per-employee call
                        // sees the same value.
                        payrollOption.CurrentPeriod = thisPeriod1;

                        foreach (var emp in employees)
                        {
                            employeePrimayKey.RecordId = emp.RecordId;

                            // SingleOrDefault throws if two summary rows carry the same reference,
                            // and that aborts the whole step.
                            var empHolPayDetail = empTransactionSumFields.SingleOrDefault(s => s.EmployeeReference == emp.EmployeeReference);

                            if (empHolPayDetail != null)
                            {
                                holidayHrs = empHolPayDetail.Units;
                                holidayPayValue = empHolPayDetail.PayValue;
                            }
                            else
                            {
                                // The totals are reset to zero so that a previous employee's
                                // figures are not left in the shared fields.
                                holidayHrs = 0;
                                holidayPayValue = 0;
                            }

                            UpdateSSPRelatedValues(emp, emp.SspablePay, payrollOption.CompanyHolidayWeeks);

                            // The rate is read only after UpdateSSPRelatedValues has run for this
                            // employee.
                            originalEmpHolPayRate = emp.SspRate;

                            if (!payrollOption.UseFullSsp)
                            {
                                // When full SSP is not used, a CalculateSSP result below 11
                                // replaces the rate with that result minus one. For example, 8
                                // gives 7.
                                var pwksMinus = (decimal)CalculateSSP(emp);
                                if (pwksMinus < 11)
                                {
                                    originalEmpHolPayRate = pwksMinus - 1;
                                }
                            }

                            // The profile is null if none matches, and the call throws if more
                            // than one profile has the same number.
                            payrollProfile = _payrollProfiles.SingleOrDefault(pp => pp.ProfileNumber == emp.ProfileNumber);
                            UpdateHistoryRecords(emp);
                            UpdateEmployeeDetails(emp, originalEmpHolPayRate);
                            // The enrolment argument is null for an employee who has no live
                            // auto-enrolment record.
                            UpdateEmployeeEnrolmentDetails(autoEnrolledEmpRefs.SingleOrDefault(pe => pe.EmployeeReference == emp.EmployeeReference));
                            DeleteChildRecordsForAnErasedEmployee(emp);
                        }

                        // The in-memory lists are emptied once all employees have been processed.
                        employees.Clear();
                        autoEnrolledEmpRefs.Clear();
                        empTransactionSumFields.Clear();
                    }

                    // Completion commits the per-employee changes together, and an exception from
                    // any employee rolls back all of them.
                    scope.Complete();
                    // Append a line to the Result Builder to indicate what we did.
                    resultBuilderList.AppendLine($"{taskName} (Updated {rowsAffected})");
                    LogDebug("Finished " + taskName + ".");
                }

                catch (Exception ex)
                {
                    LogError($"Error occured while processing {taskName} : {ex.Message}");
                    return false;
                }
            }

            return true;
        }
    }
}
#pragma warning restore CS1591
