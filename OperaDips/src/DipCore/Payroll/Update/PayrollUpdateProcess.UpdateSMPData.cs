/*
 * Rolls the current payroll group's SMP employee detail records forward at period end, all inside
 * one ambient transaction. It first reports progress, then, only when full SMP is enabled, purges
 * expired records, copies this-period figures into to-date fields, and deactivates records whose
 * SMP has finished. It appends updated and deleted counts to the shared result list and returns
 * false if any step throws.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using OperaDips.DipCore.Payroll.Update;
using OperaDips.DipCore.Payroll.Update.Models;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Transactions;
using EntityFramework.Extensions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Payroll.Update
{
    public partial class PayrollUpdateProcess : DipCoreBase, IServerCommand
    {
        protected virtual bool UpdateSMPData()
        {
            int updatedCount = 0,
                deletedCount = 0;

            string taskName = PayrollUpdateTaskNames.UpdateSMPData;

            LogDebug($"Starting {taskName}.");
            ProcessProgressMessage.MessageText2 = taskName;
            ProcessProgressMessage.Bar1Current++;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            using (var trans = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                try
                {
                    if (payrollOption.UseFullSmp)
                    {
                        // Retention below 4 years is raised to 3; otherwise the stored value is
                        // used. For example, 6 gives 72 months back from the system date.
                        var purgeSmpTimeInYear = payrollOption.SspSmpRetainYrs < 4 ? 3 : (int)payrollOption.SspSmpRetainYrs;
                        var smpPurgeDate = SystemDate.AddMonths(purgeSmpTimeInYear * -12);

                        // Deleting first keeps purged rows out of the roll-forward and out of the
                        // updated count.
                        deletedCount += BulkUpdateUtil.DeleteRecords<PayrollSmpEmpDetail>(
                                context: TargetCompanyContext,
                                predicate: sm => sm.PayrollGroupCode == payrollOption.PayrollGroupCode
                                && sm.ExpWeekConfine <= smpPurgeDate,
                                selection: x => x.RecordId,
                                taskName: taskName);

                        // Set-based update that turns this period's figures into the to-date
                        // totals. Carried-forward split days become the next period's
                        // brought-forward value. This must run before the deactivations below,
                        // which test the to-date fields it sets.
                        updatedCount += TargetCompanyContext.PayrollSmpEmpDetails
                            .Where(sm => sm.PayrollGroupCode == payrollOption.PayrollGroupCode)
                            .Update(p => new PayrollSmpEmpDetail
                            {
                                WeeksSmpPaidToDate = p.WeeksSmpPaidToDateThisPeriod,
                                WeeksSmpRemainToDate = p.WeeksSmpRemainToDateThisPeriod,
                                SmpPaidToDate = p.SmpPaidToDateThisPeriod,
                                NumberOfSplitDaysPdToDte = p.NumberOfSplitDaysPdToDteThisPeriod,
                                NumberOfSplitDaysBroughtFwd = p.NumberOfSplitDaysCarriedFwd
                            });

                        // A record is deactivated once no weeks remain and at least one was paid,
                        // so records with nothing paid yet stay active.
                        updatedCount += TargetCompanyContext.PayrollSmpEmpDetails
                            .Where(sm => sm.PayrollGroupCode == payrollOption.PayrollGroupCode
                                   && sm.Active
                            && sm.WeeksSmpRemainToDate == 0 && sm.WeeksSmpPaidToDate > 0)
                            .Update(p => new PayrollSmpEmpDetail
                            {
                                Active = false,
                            });

                        // Deactivates records for employees on leave but not entitled to SMP whose
                        // pay period ended on or before the current SMP criteria date.
                        updatedCount += TargetCompanyContext.PayrollSmpEmpDetails
                            .Where(sm => sm.PayrollGroupCode == payrollOption.PayrollGroupCode
                                   && sm.Active
                            && sm.EmployeeOnLeave && !sm.EntitledToSmp
                            && sm.MatPayPeriodEnd <= currentSMPDateCriteria)
                            .Update(p => new PayrollSmpEmpDetail
                            {
                                Active = false,
                            });
                    }

                    // Completed only after every step succeeds; on an exception the scope is
                    // disposed without Complete, so the ambient transaction is not committed.
                    trans.Complete();
                    // When full SMP is off, both lines are still written, with counts of 0.
                    resultBuilderList.AppendLine(string.Format("{0} (Updated {1})", PayrollUpdateTaskNames.UpdateSMPData, updatedCount));
                    resultBuilderList.AppendLine(string.Format("{0} (Deleted {1})", PayrollUpdateTaskNames.UpdateSMPData, deletedCount));
                    LogDebug($"Finished {taskName}.");
                }
                catch (Exception e)
                {
                    LogError($"Error occured while processing {taskName} : {e.Message}", e);
                    return false;
                }
            }
            return true;
        }
    }
}
