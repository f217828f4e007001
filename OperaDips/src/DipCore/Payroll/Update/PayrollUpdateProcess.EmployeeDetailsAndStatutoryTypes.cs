using EntityFramework.Extensions;
using OperaDips.DipCore.Payroll.Update;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System;
using System.Linq;
using System.Transactions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Payroll.Update
{
    /// <summary>
    /// Written here from their callers (no file held them), after the SMP and auto-enrolment
    /// updates beside them.
    /// </summary>
    public partial class PayrollUpdateProcess
    {
        /// <summary>
        /// Moves the employee on to the next period: the holiday pay rate worked out for the
        /// period is kept, and a leaver of this period ("L") becomes a past leaver ("H").
        /// Sets employeeLeaver, which the auto-enrolment update that follows reads.
        /// </summary>
        private void UpdateEmployeeDetails(PayrollEmployee emp, decimal originalEmpHolPayRate)
        {
            string methodName = PayrollUpdateTaskNames.UpdateEmployeeDetails;
            LogDebug("Starting " + methodName + ".");

            employeeLeaver = emp.LvrStatus == "L";
            string leaverStatus = employeeLeaver ? "H" : emp.LvrStatus;

            int modifiedCount = TargetCompanyContext.PayrollEmployees
                .Where(pe => pe.RecordId == emp.RecordId)
                .Update(pe => new PayrollEmployee
                {
                    SspRate = originalEmpHolPayRate,
                    LvrStatus = leaverStatus,
                    RecordLastModifiedDate = DateTime.Now
                });

            resultBuilderList.AppendLine(string.Format("{0} (Updated {1})", methodName, modifiedCount));
            LogDebug("Finished " + methodName + ".");
        }

        /// <summary>
        /// The paternity, adoption and shared parental pay records of the group take this
        /// period's to-date figures, and an absence with weeks paid and none remaining is
        /// finished. Returns false on any exception; the work is rolled back with the scope.
        /// </summary>
        protected virtual bool UpdateOtherStatutoryTypes()
        {
            int updatedCount = 0;
            string taskName = PayrollUpdateTaskNames.UpdateOtherStatutoryTypes;

            LogDebug($"Starting {taskName}.");
            ProcessProgressMessage.MessageText2 = taskName;
            ProcessProgressMessage.Bar1Current++;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            using (var trans = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                try
                {
                    updatedCount += TargetCompanyContext.PayrollPaterAdoptEmpDetls
                        .Where(pp => pp.PayrollGroupCode == payrollOption.PayrollGroupCode)
                        .Update(p => new PayrollPaterAdoptEmpDetl
                        {
                            WeeksPaidToDate = p.WeeksPaidToDateThisPeriod,
                            WeeksRemainingToDate = p.WeeksRemainingToDateThisPeriod,
                            AmountPaidToDate = p.PaidToDateThisPeriod,
                            NumberOfSplitDaysPdToDte = p.NumberOfSplitDaysPdToDteThisPeriod,
                            NumberOfSplitDaysBroughtFwd = p.NumberOfSplitDaysCarriedFwd
                        });

                    updatedCount += TargetCompanyContext.PayrollPaterAdoptEmpDetls
                        .Where(pp => pp.PayrollGroupCode == payrollOption.PayrollGroupCode
                               && pp.RecordActive && pp.WeeksRemainingToDate == 0 && pp.WeeksPaidToDate > 0)
                        .Update(p => new PayrollPaterAdoptEmpDetl
                        {
                            RecordActive = false
                        });

                    trans.Complete();
                    resultBuilderList.AppendLine(string.Format("{0} (Updated {1})", taskName, updatedCount));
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
