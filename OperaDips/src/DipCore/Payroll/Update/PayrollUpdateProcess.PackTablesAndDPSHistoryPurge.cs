/*
 * Removes payroll data during the payroll update in two steps. One method deletes rows whose
 * record status marks them deleted, across the payroll, personnel and DPS tables, and the
 * department and nominal tables under conditions. The other purges DPS audit, history and action
 * rows by retention period and selected payroll group. Both follow the same pattern: put the task
 * name on the shared progress message, advance the first progress bar and push an update. Each
 * then runs its deletions in one TransactionScope, completes it, appends a line with the summed
 * deletion count to resultBuilderList and logs start and finish.
 */
using System;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using OperaDips.DipCore.Payroll.Update;
using System.Transactions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Payroll.Update
{
    public partial class PayrollUpdateProcess : DipCoreBase, IServerCommand
    {
        /// <summary>
        /// Pack or tidy tables which contain empty records
        /// </summary>        
        protected virtual bool PackOrTidyTables()
        {
            // Running total of the counts returned by each DeleteRecords call; it is reported in
            // the result line rather than returned.
            int delRecords = 0;
            string taskName = PayrollUpdateTaskNames.PackOrTidyTables;
            LogDebug($"Starting {taskName}.");
            ProcessProgressMessage.MessageText2 = taskName;
            // The first bar advances before the try block, so it moves once per call of this
            // method whether or not the deletions succeed.
            ProcessProgressMessage.Bar1Current++;
            // BulkUpdateUtil is given the current progress message before any of this task's
            // delete calls run.
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            DipUtils.DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            // TransactionScopeOption.Required joins an ambient transaction if one exists and
            // otherwise starts a new one. Every deletion below shares it, so if any call throws,
            // the earlier deletions are rolled back when the scope is disposed without Complete.
            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                try
                {
                    // Each call targets rows of one entity type whose RecordStatus equals the
                    // deleted status, keyed by RecordId. It adds its returned count to the total;
                    // rows in any other status are left in place.
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollEmployee>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollOption>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollHistory>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollTransaction>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollEmpAttachOrder>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollNic>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollCalendar>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollSspEmpDailyDetail>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollSspEmployeeQualifyingDay>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollSmpEmpDetail>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollPaterAdoptEmpDetl>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollEmpTaxCredit>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollTransactionHistory>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollView>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollNominalTransfer>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollProfile>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollBankDetail>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollGroup>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollP32Transaction>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollP32Payment>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollFundingDetail>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollEmpPensionDetail>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollPayPensionScheme>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollPayPenSchPaymt>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollSspQdsProfHeader>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollSspQdsProfDetail>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollEmpAutoEnrol>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollP60History>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollEmpAllowance>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollEmployeeContact>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollEmpPenHeldContrib>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollCompanyCarBenefit>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PersonnelEmployee>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PersonnelAbsenceRecord>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollEeMainArchive>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollEeNiArchive>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollEeDpsAction>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollDpsAudit>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollEeDpsHistory>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    delRecords += BulkUpdateUtil.DeleteRecords<PayrollGovGatewayUser>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);

                    // Departments are packed only when the company's payroll option enables them;
                    // otherwise their deleted-status rows remain.
                    if (payrollOption.Departments)
                    {
                        delRecords += BulkUpdateUtil.DeleteRecords<PayrollDepartment>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                    }

                    // Nominal accounts and cost centres are packed only when payroll-to-nominal is
                    // switched on and either SUP mode is set or the nominal module is not
                    // activated. With an activated nominal module outside SUP mode they are left
                    // alone.
                    if (IsSUPMode || !IsNominalModuleActivated())
                    {
                        if (IsPayrollToNominalSwitchedOn())
                        {
                            delRecords += BulkUpdateUtil.DeleteRecords<NominalAccount>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                            delRecords += BulkUpdateUtil.DeleteRecords<NominalCostCentre>(TargetCompanyContext, delR => delR.RecordStatus == (short)RECORD_INUSE_STATUS.DELETED, delPK => delPK.RecordId, taskName);
                        }
                    }

                    // Complete is reached only after every deletion above has returned. An
                    // exception before this point skips it, so the scope aborts on dispose.
                    transaction.Complete();

                    // Written only when the try block runs this far. For example, 5 rows from one
                    // table and 7 from another give the task name followed by (Deleted 12).
                    resultBuilderList.AppendLine($"{taskName} (Deleted {delRecords})");
                    LogDebug($"Finished {taskName}.");
                }

                catch (System.Exception ex)
                {
                    // The exception is logged and swallowed, so no result line is added for this
                    // task and the method still continues to its return.
                    LogError($"Exception occurred in {taskName} - {ex.Message}", ex);
                }
            }

            // Returns true on both the success path and the caught-exception path.
            return true;
        }


        /// <summary>
        /// Purge QUASALIX DPS History Files related records
        /// </summary>
        protected virtual bool DPSHistoryPurge()
        {
            // Sum of the counts returned by the three purge calls, or zero when DPS is not in use.
            int delRecords = 0;
            string taskName = PayrollUpdateTaskNames.DPSHistoryPurge;
            LogDebug($"Starting {taskName}.");
            ProcessProgressMessage.MessageText2 = taskName;
            // As in the pack step, the bar advances before any deletion, so a failed purge still
            // moves it one step.
            ProcessProgressMessage.Bar1Current++;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            DipUtils.DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            // Same transaction pattern as the pack step: the three purges commit together or are
            // rolled back together.
            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {

                try
                {
                    // Nothing is deleted unless the company option for DPS is on. The transaction
                    // still completes, and a result line with (Deleted 0) is written.
                    if (payrollOption.UseQuasalixDps)
                    {
                        var payrollDpsPurgeMonth = payrollOption.DpsRetainMonths;
                        // The retained month count is negated so AddMonths moves backwards from
                        // SystemDate, clamping to the last valid day of the target month when
                        // needed. With DpsRetainMonths of 6 the result is six months before
                        // SystemDate; with 0 it is SystemDate itself.
                        var purgedMonth = SystemDate.AddMonths(-(int)payrollDpsPurgeMonth);
                        // One day is taken off, and the comparisons below use <=. So with 6
                        // retained months, rows created up to one day before the six-month point
                        // are purged. The value keeps SystemDate's time of day, since AddMonths
                        // and AddDays preserve it.
                        var smpPurgeDate = purgedMonth.AddDays(-1);

                        // Audit rows are purged by creation date alone, across every payroll
                        // group. History rows are limited to SelectedPayrollGroup and the same
                        // cutoff. Action rows for that group are removed when State is above zero,
                        // regardless of age.
                        delRecords += BulkUpdateUtil.DeleteRecords<PayrollDpsAudit>(TargetCompanyContext, sm => sm.CreationDate <= smpPurgeDate, x => x.RecordId, taskName);
                        //delete or purge of PayrollEeDpsHistory table
                        delRecords += BulkUpdateUtil.DeleteRecords<PayrollEeDpsHistory>(TargetCompanyContext, sm => sm.GroupCode == SelectedPayrollGroup && sm.CreationDate <= smpPurgeDate, x => x.RecordId, taskName);
                        //delete or purge of PayrollEeDpsAction table
                        delRecords += BulkUpdateUtil.DeleteRecords<PayrollEeDpsAction>(TargetCompanyContext, sm => sm.GroupCode == SelectedPayrollGroup && sm.State > 0, x => x.RecordId, taskName);
                    }

                    // Reached only if all three deletions return without throwing.
                    transaction.Complete();

                    resultBuilderList.AppendLine($"{taskName} (Deleted {delRecords})");
                    LogDebug($"Finished {taskName}.");
                }
                catch (Exception ex)
                {
                    // Unlike the pack step, a failure here is reported to the caller by returning
                    // false. Leaving the using block on this return disposes the uncompleted
                    // scope, rolling the purge back.
                    LogError($"Error occured while processing {taskName} : " + ex.Message, ex);
                    return false;
                }
            }
            // True whenever the try block finished, including when DPS is off and nothing was
            // deleted.
            return true;
        }
    }
}
