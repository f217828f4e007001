/*
 * Runs three period-end payroll steps as bulk database operations, each inside its own
 * TransactionScope. The steps mark leavers, copy carried-forward NI figures into their totals, and
 * purge and commit SSP absence data. Before doing any work, each step advances the shared progress
 * message and sends it. On success it appends a row count to resultBuilderList and returns true.
 * On any exception it logs and returns false without completing its scope, so that step's
 * transaction is not committed. All three read payrollOption, TargetCompanyContext and
 * transactionOptions from the rest of the partial class.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using System.ComponentModel.Composition;
using OperaDips.DipCore.Payroll.Update;
using OperaDips.DipCore.Payroll.Update.Models;
using System.Data.Entity.Core.EntityClient;
using EntityFramework.Extensions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Payroll.Update
{
    public partial class PayrollUpdateProcess : DipCoreBase, IServerCommand
    {
        /// <summary>
        /// Changes leaver status "L" to "D" for every employee in the current payroll group that is
        /// not personnel-only. The batch Update issues one UPDATE statement without loading the
        /// entities and returns the number of affected rows.
        /// </summary>
        protected virtual bool SetPeriodLeavers()
        {
            var numRowsAffected = default(int);
            var taskDescription = PayrollUpdateTaskNames.SetPeriodLeavers;

            LogDebug($"Starting {taskDescription}.");
            ProcessProgressMessage.MessageText2 = taskDescription;
            // The bar is advanced before the work runs, so it moves on even if this step then
            // fails.
            ProcessProgressMessage.Bar1Current++;
            // Gives the bulk helper the same progress message instance that this step has just
            // updated.
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

            // Required joins an ambient transaction if one exists and otherwise starts a new one.
            using (var scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                try
                {
                    // Define update statements
                    numRowsAffected += TargetCompanyContext.PayrollEmployees
                        .Where(pe => pe.PayrollGroupCode == payrollOption.PayrollGroupCode && !pe.OnlyPersonnelFlag && pe.LvrStatus == "L")
                        .Update(p => new PayrollEmployee
                        {
                            LvrStatus = "D"
                        });

                    // Without Complete, disposing the scope aborts the transaction and the update
                    // is discarded.
                    scope.Complete();
                    resultBuilderList.AppendLine($"{taskDescription} (Updated {numRowsAffected})");
                    LogDebug($"Finished {taskDescription}.");
                }
                catch (Exception ex)
                {
                    LogError($"Error occured while processing {taskDescription} : {ex.Message}", ex);
                    // Returning here disposes the scope without Complete, so nothing from this
                    // step is committed and the caller sees false.
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// For NI records in the current group, copies each carry-forward value into its matching
        /// total or brought-forward field. Only records with at least one of the eight tested
        /// carry-forward amounts non-zero are changed. The four earnings-up-to carry-forward fields
        /// are copied but not tested, so a record whose only non-zero values are in those fields is
        /// left alone.
        /// </summary>
        protected virtual bool ProcessNIRecords()
        {
            var numRowsAffected = default(int);
            var taskDescription = PayrollUpdateTaskNames.ProcessNIRecords;

            LogDebug($"Starting {taskDescription}.");
            ProcessProgressMessage.MessageText2 = taskDescription;
            ProcessProgressMessage.Bar1Current++;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

            using (var scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                try
                {
                    // Both group codes are trimmed, so codes padded with spaces still match. The
                    // count is assigned from this single call, and RecordId is the key the helper
                    // uses to pick out rows.
                    numRowsAffected = BulkUpdateUtil.UpdateRecords(TargetCompanyContext, (PayrollNic pn) => pn.PayrollGroupCode.Trim() == payrollOption.PayrollGroupCode.Trim()
                        && (pn.CarryForwardEmployerNi != 0 || pn.CarryForwardEmployeeNi != 0 || pn.CarryForwardContractedOut != 0 || pn.CarryForwardNiableEarnings != 0 || pn.CarryForwardContractedOutEarnings != 0||
                        pn.EmployerRebateCarryForward != 0 || pn.EmployeeCalcdRebateCarryForward != 0 || pn.EmployeeRebatePaidCarryForward != 0),
                    (PayrollNic pe) => new PayrollNic()
                    {
                        TotalEmployerNi = pe.CarryForwardEmployerNi,
                        TotalEmployeeNi = pe.CarryForwardEmployeeNi,
                        TotalContractedOut = pe.CarryForwardContractedOut,
                        TotNiableEarnings = pe.CarryForwardNiableEarnings,
                        TotalContractedOutEarnings = pe.CarryForwardContractedOutEarnings,
                        EarningsUpToLelTotal = pe.EarningsUpToLelCarryForward,
                        EarningsUpToUapTotal = pe.EarningsUpToUapCarryForward,
                        EarningsUpToThrTotal = pe.EarningsUpToThrCarryForward,
                        EarningsUpToUelTotal = pe.EarningsUpToUelCarryForward,
                        EmployerRebateBroughtForward = pe.EmployerRebateCarryForward,
                        EmployeeCalcdRebateBroughtForward = pe.EmployeeCalcdRebateCarryForward,
                        EmployeeRebatePaidBroughtForward = pe.EmployeeRebatePaidCarryForward
                    }, x => x.RecordId, taskDescription);
                    scope.Complete();
                    resultBuilderList.AppendLine($"{taskDescription} (Updated {numRowsAffected})");
                    LogDebug($"Finished {taskDescription}.");
                }
                catch (Exception ex)
                {
                    LogError($"Error occured while processing {taskDescription} : {ex.Message}", ex);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// All the work depends on UseFullSsp. When it is off, an empty scope is completed and both
        /// counts are reported as zero.
        /// </summary>
        protected virtual bool UpdateSSPData()
        {
            var numRowsAffected = default(int);
            var numRowsDeleted = default(int);
            var taskDescription = PayrollUpdateTaskNames.UpdateSSPDate;

            LogDebug($"Starting {taskDescription}.");
            ProcessProgressMessage.MessageText2 = taskDescription;
            ProcessProgressMessage.Bar1Current++;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

            using (var scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                try
                {
                    if (payrollOption.UseFullSsp)
                    {
                        // The retention period is at least three years. For example,
                        // SspSmpRetainYrs of 2 gives 36 months, while 6 gives 72 months.
                        int sspRetentionTimeMonth = payrollOption.SspSmpRetainYrs < 4 ? 3 * 12 : (int)payrollOption.SspSmpRetainYrs * 12;
                        // Absence records whose ToDate falls on or before this date are purged.
                        var sspPurgeDate = SystemDate.AddMonths(-sspRetentionTimeMonth);

                        // Deletes "S" absence records in the current group that ended on or before
                        // the purge date.
                        numRowsDeleted += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, pa => pa.PayrollGroupCode == payrollOption.PayrollGroupCode && pa.AbsenceCode == "S" && pa.ToDate <= sspPurgeDate,
                            (PersonnelAbsenceRecord x) => x.RecordId, taskDescription);

                        // This query is not run here; it becomes a subquery of the next delete. So
                        // it sees the absence records left after the purge above, across all
                        // payroll groups.
                        var parentIds = TargetCompanyContext.PersonnelAbsenceRecords
                            .Select(ar => ar.RecordId);

                        // A parent ID of -1 means manually entered absence.
                        numRowsDeleted += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PayrollSspEmpDailyDetail ss) => !parentIds.Contains(ss.ParentId) && ss.ParentId != -1,
                            (PayrollSspEmpDailyDetail x) => x.RecordId, taskDescription);

                        // Define update statements
                        numRowsAffected += TargetCompanyContext.PersonnelAbsenceRecords.Where(pa => pa.PayrollGroupCode == payrollOption.PayrollGroupCode && pa.AbsenceCode == "S")
                            .Update(p => new PersonnelAbsenceRecord
                            {
                                SspPaidInPiwToDate = p.SspPaidInPiwToDateThisPeriod,
                                OverallPiwSspToDate = p.OverallPiwSspToDateThisPeriod
                            });

                        // Marks uncommitted daily details in the group as committed. Rows with
                        // PayPeriod 0 are left uncommitted.
                        numRowsAffected += TargetCompanyContext.PayrollSspEmpDailyDetails.Where(ss => ss.PayrollGroupCode == payrollOption.PayrollGroupCode
                        && !ss.Committed && ss.PayPeriod != 0)
                            .Update(p => new PayrollSspEmpDailyDetail
                            {
                                Committed = true
                            });

                    }
                    
                    scope.Complete();
                    resultBuilderList.AppendLine($"{taskDescription} (Updated {numRowsAffected})");
                    // The deleted count is reported separately from the updated count, and both
                    // lines are written even when nothing ran.
                    resultBuilderList.AppendLine($"{taskDescription} (Deleted {numRowsDeleted})");
                    LogDebug($"Finished {taskDescription}.");
                }
                catch (Exception ex)
                {
                    LogError($"Error occured while processing {taskDescription} : {ex.Message}", ex);
                    return false;
                }
            }
            return true;
        }
    }
}
