/*
 * Resets the target company's payroll data for the current payroll group as two separate steps of
 * the payroll update. Each step logs its start, advances the progress bar and sends a progress
 * update through DipUtil. It then runs set-based bulk updates with the EntityFramework.Extensions
 * Update call, without loading the entities, and adds up the affected row counts. On success it
 * completes its own TransactionScope and appends a summary line to resultBuilderList. Both steps
 * read payrollOption, transactionOptions and TargetCompanyContext from the rest of the class, so
 * these must be set before either is called.
 */
using System;
using System.Linq;
using System.Transactions;

using EntityFramework.Extensions;

using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.OperaDips.DipUtils;

using OperaDips.DipCore.Payroll.Update;
using OperaDips.DipCore.Payroll.Update.Models;
namespace Pegasus.Opera3SE.OperaDips.DipCore.Payroll.Update
{
    /// <summary>
    /// Update payroll details via SQL.
    /// </summary>
    public partial class PayrollUpdateProcess : DipCoreBase, IServerCommand
    {
        #region Process Task Methods

        /// <summary>
        /// Clears the calculation flag, run counters and cashbook transfer on the group's payroll
        /// control rows, and clears the payslip date on the current option record. Returns false
        /// after logging if any update throws, and true otherwise.
        /// </summary>
        protected virtual bool ClearPayrollGroupsWCTRLRecord()
        {
            // Holds the sum of the row counts returned by each bulk Update. For example, one
            // control row plus one option row gives "(Updated 2)".
            int result = 0;
            string processTask = PayrollUpdateTaskNames.ClearPayrollGroupsWCTRLRecord;

            LogDebug("Starting " + processTask + ".");

            this.ProcessProgressMessage.MessageText2 = processTask;
            // The bar is advanced before the work starts, so it moves on even when the step later
            // fails.
            this.ProcessProgressMessage.Bar1Current++;
            this.BulkUpdateUtil.ProgressMessage = this.ProcessProgressMessage;
            DipUtil.SendProgressUpdate(this.CoreObjects, this.RequestHeader, this.ProcessProgressMessage, false);
            
            // using transaction scope to rollback all changes when an exception occured
            using (var scope = new TransactionScope(TransactionScopeOption.Required, this.transactionOptions))
            {
                // The try sits inside the using block, so a caught exception leaves the scope
                // without Complete. Disposing it then rolls back every update made in this step.
                try
                {
                    // UPDATE PYCTRL SET CALCULATION_FLAG=0, PY_NO_BACS_RUNS=0 ,PY_NO_BOBS_RUNS=0, PY_NO_NL_TRANFRS=0, PY_CASHBOOK=0 
                    // WHERE PY_GROUP = @PAYGRP
                    result += this.TargetCompanyContext.PayrollControls
                        .Where(pc => pc.PayrollGroupCode == this.payrollOption.PayrollGroupCode)
                        .Update(p => new PayrollControl()
                        {
                            CalculationFlag = false,
                            NumberOfBacsRuns = 0,
                            NumberOfBobsRuns = 0,
                            NumberOfNominalLedgerTranfrs = 0,
                            CashbookTransfer = false,
                        });
                    
                    // Retention years below 3 (0, 1 or 2) are raised to 3, so a value of 2 becomes
                    // 3 while 5 is kept. Both branches null PayslipDate, and the RecordId filter
                    // limits each update to this option's own row.
                    if (this.payrollOption.SspSmpRetainYrs < 3)
                    {
                        // UPDATE PYOPTION SET PY_SSP_SMP_PAY_DATE = null, PY_SSP_SMP_RETAIN_YRS = '3' WHERE PY_SSP_SMP_RETAIN_YRS = '2' OR PY_SSP_SMP_RETAIN_YRS = '1' OR PY_SSP_SMP_RETAIN_YRS = '0'
                        result += this.TargetCompanyContext.PayrollOptions
                            .Where(po => po.RecordId == this.payrollOption.RecordId)
                            .Update(p => new PayrollOption()
                            {
                                PayslipDate = null,
                                SspSmpRetainYrs = 3
                            });
                    }
                    else
                    {
                        // UPDATE PYOPTION SET PY_SSP_SMP_PAY_DATE = null, WHERE PY_SSP_SMP_RETAIN_YRS = '3' OR PY_SSP_SMP_RETAIN_YRS = '4' OR PY_SSP_SMP_RETAIN_YRS > '4' 
                        result += this.TargetCompanyContext.PayrollOptions
                             .Where(po => po.RecordId == this.payrollOption.RecordId)
                             .Update(p => new PayrollOption()
                             {
                                 PayslipDate = null
                             });
                    }


                    // commit all changes
                    scope.Complete();

                    // Only reached after Complete, so the summary line describes a step whose
                    // changes are to be committed.
                    this.resultBuilderList.AppendLine(string.Format("{0} (Updated {1})", processTask, result));

                    LogDebug("Finished " + processTask + ".");
                }
                catch (Exception ex)
                {
                    LogError("Error occured while processing " + processTask + " : " + ex.Message, ex);
                    // The partial row count is discarded and no summary line is written for the
                    // failed step.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Resets real-time filing state after a payroll run. Employee and group-level changes
        /// happen only when isRTIInUse is set, while the company EPS status reset always runs.
        /// Returns false after logging on any exception.
        /// </summary>
        protected virtual bool ClearResetPayrollGroupAndOrCompanyRTIRelatedData()
        {
            int result = 0;
            string processTask = PayrollUpdateTaskNames.ClearResetPayrollGroupAndOrCompanyRTIRelatedData;

            LogDebug("Starting " + processTask + ".");

            this.ProcessProgressMessage.MessageText2 = processTask;
            this.ProcessProgressMessage.Bar1Current++;
            this.BulkUpdateUtil.ProgressMessage = this.ProcessProgressMessage;
            DipUtil.SendProgressUpdate(this.CoreObjects, this.RequestHeader, this.ProcessProgressMessage, false);

            // using transaction scope to rollback all changes when an exception occured
            using (var scope = new TransactionScope(TransactionScopeOption.Required, this.transactionOptions))
            {
                try
                {
                    // When RTI is not in use, employee extras and group filing rows are left
                    // untouched, and only the company EPS update below runs.
                    if (this.isRTIInUse)
                    {
                        //UPDATE PYEMP SET PY_RTI_RAND = ' ', SPBP_NI_TO_DATE = SPBP_TO_DATE_THIS where PY_GROUP = @PAYGRP
                        result += this.TargetCompanyContext.PayrollEmployeeExtras
                            .Where(pe => pe.PayrollGroupCode == this.payrollOption.PayrollGroupCode)
                            .Update(p => new PayrollEmployeeExtra()
                            {
                                RtiRandomStr = string.Empty,
                                SpbpNiToDate = p.SpbpToDateThisPeriod
                            });
                        
                        // Each conditional is evaluated per row in the database. FpsStatus,
                        // NvrStatus and EasStatus of 1 become 0, and other values such as 2 stay
                        // as they are. FirstFpsDate keeps its value and takes FpsDate only when it
                        // is null. FirstFpsStatus 0 becomes 1, and LatePayeReason is emptied.
                        result += this.TargetCompanyContext.PayrollGroupOnlineFilings
                            .Where(pg => pg.PayrollGroupCode == this.payrollOption.PayrollGroupCode)
                            .Update(p => new PayrollGroupOnlineFiling()
                            {
                                FpsStatus = p.FpsStatus == 1 ? 0 : p.FpsStatus,
                                FirstFpsDate = p.FirstFpsDate == null ? p.FpsDate : p.FirstFpsDate,
                                FirstFpsStatus = p.FirstFpsStatus == 0 ? 1 : p.FirstFpsStatus,
                                NvrStatus = p.NvrStatus == 1 ? 0 : p.NvrStatus,
                                EasStatus = p.EasStatus == 1 ? 0 : p.EasStatus,
                                LatePayeReason = string.Empty
                            });
                    }
                    
                    //UPDATE PYCOMP SET EPS_STATUS
                    //CASE 
                    //	WHEN EPS_STATUS = 1 OR EPS_STATUS = 2 THEN '0'
                    //	ELSE EPS_STATUS END
                    result += this.TargetCompanyContext.PayrollCompanyOnlineFilings
                        .Select(pc => pc)
                        .Update(p => new PayrollCompanyOnlineFiling()
                            {
                                EpsStatus = ( p.EpsStatus == 1 || p.EpsStatus == 2 ) ? 0 : p.EpsStatus
                            });

                    // commit all changes
                    scope.Complete();

                    // The total includes the company EPS update. That update has no group filter
                    // and so touches every row of the company filing table, turning an EpsStatus
                    // of 1 or 2 into 0 while, for example, 3 stays 3.
                    this.resultBuilderList.AppendLine(string.Format("{0} (Updated {1})", processTask, result));

                    LogDebug("Finished " + processTask + ".");
                }
                catch (Exception ex)
                {
                    // As in the other step, the scope is disposed without Complete, so the
                    // employee, group and company updates are all rolled back together.
                    LogError("Error occured while processing " + processTask + " : " + ex.Message, ex);
                    return false;
                }
            }

            return true;
        }
        #endregion
    }
}
