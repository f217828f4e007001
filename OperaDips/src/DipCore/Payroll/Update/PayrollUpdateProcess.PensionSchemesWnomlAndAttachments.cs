/*
 * Runs three payroll update steps. The first removes payment rows of pension schemes that are
 * deleted or apply to all payments. The second deletes nominal transfer rows already marked as
 * transferred. The third copies this-period attachment order values into their to-date fields.
 * Each step logs its start, advances the shared progress message, hands that message to
 * BulkUpdateUtil and sends a progress update. It then works inside its own TransactionScope:
 * success completes the scope and appends a count line to resultBuilderList, and any exception is
 * logged and returns false without completing the scope.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Payroll.Update
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Transactions;

    using EntityFramework.Extensions;

    using Pegasus.Opera3SE.Commands;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
    using Pegasus.Opera3SE.IMS.Messages;
    using Pegasus.Opera3SE.OperaDips.DipUtils;

    using global::OperaDips.DipCore.Payroll.Update;
    using global::OperaDips.DipCore.Payroll.Update.Models;


    public partial class PayrollUpdateProcess : DipCoreBase, IServerCommand
    {
        #region Task Procedures

        /// <summary>
        /// Delete from the PayrollPayPenSchPaymts table the payment records of the
        /// pension schemes that apply to all payments or are deleted,
        /// when advanced pensions are in use.
        /// </summary>
        /// <returns></returns>
        protected virtual bool ProcessEmployeePensionSchemeData()
        {
            int recordsAffected = 0;
            string taskName = PayrollUpdateTaskNames.ProcessEmployeePensionSchemeData;
            LogDebug($"Starting {taskName}.");

            this.ProcessProgressMessage.MessageText2 = taskName;
            // Bar1Current goes up by one for each task procedure, so the progress bar moves one
            // step per task.
            this.ProcessProgressMessage.Bar1Current++;

            // BulkUpdateUtil is given this task's message before any of its bulk calls run in this
            // method.
            BulkUpdateUtil.ProgressMessage = this.ProcessProgressMessage;
            DipUtil.SendProgressUpdate(this.CoreObjects, this.RequestHeader, this.ProcessProgressMessage, false);

            // With Required, the scope joins an ambient transaction if one exists and otherwise
            // starts its own. Leaving the using block without Complete means the changes are not
            // committed.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                try
                {
                    // Without advanced pensions nothing is deleted, but the scope still completes
                    // and the result line reports Deleted 0.
                    if (payrollOption.UseAdvancedPensions)
                    {
                        var penSchPaymentIDs = new List<int>();

                        // A scheme qualifies if PercAllPaym is set or its RecordStatus is Deleted,
                        // and either condition alone is enough.
                        var schemes = TargetCompanyContext.PayrollPayPensionSchemes
                                        .Where(ps => ps.PercAllPaym || ps.RecordStatus == (int)RecordStatuses.Deleted);

                        foreach (var penScheme in schemes)
                        {
                            // Payment rows already marked Deleted are skipped, so only live rows
                            // under a qualifying scheme code are collected.
                            var pensSchemeRecs = TargetCompanyContext.PayrollPayPenSchPaymts
                                                    .Where(pp => pp.PensionSchemeCode == penScheme.PensionSchemeCode
                                                            && pp.RecordStatus != (int)RecordStatuses.Deleted);

                            foreach (var paymentRec in pensSchemeRecs)
                            {
                                penSchPaymentIDs.Add(paymentRec.RecordId);
                            }
                        }

                        // IDs are gathered first and then deleted in one call keyed on RecordId.
                        // An empty list makes the predicate match no rows, and repeated IDs do not
                        // change which rows match.
                        recordsAffected += this.BulkUpdateUtil.DeleteRecords<PayrollPayPenSchPaymt>(this.TargetCompanyContext, pp =>
                                            penSchPaymentIDs.Contains(pp.RecordId), x => x.RecordId, taskName);
                    }

                    scope.Complete();
                    // resultBuilderList is shared by all three procedures, so each adds its own
                    // line with the count it got back.
                    this.resultBuilderList.AppendLine($"{taskName} (Deleted {recordsAffected})");
                    LogDebug($"Finished {taskName}.");
                }
                catch (Exception ex)
                {
                    LogError($"Error occured while processing {taskName} : {ex.Message}", ex);
                    // Returning false here disposes the scope before Complete is called, so none
                    // of this task's deletions are committed.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Purge transferred WNOML records.
        /// </summary>
        /// <returns></returns>
        protected virtual bool PurgeTransferredWNOMLRecords()
        {
            int recordsAffected = 0;
            string taskName = PayrollUpdateTaskNames.PurgeTransferredWNOMLRecords;
            LogDebug($"Starting {taskName}.");

            this.ProcessProgressMessage.MessageText2 = taskName;
            this.ProcessProgressMessage.Bar1Current++;

            BulkUpdateUtil.ProgressMessage = this.ProcessProgressMessage;
            DipUtil.SendProgressUpdate(this.CoreObjects, this.RequestHeader, this.ProcessProgressMessage, false);

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                try
                {
                    // Only rows whose Transferred value equals "Y" are removed, and no payroll
                    // group filter is applied, so matching rows from every group are deleted.
                    recordsAffected += this.BulkUpdateUtil.DeleteRecords<PayrollNominalTransfer>(this.TargetCompanyContext, pn => pn.Transferred == "Y",
                                            x => x.RecordId, taskName);

                    scope.Complete();
                    this.resultBuilderList.AppendLine($"{taskName} (Deleted {recordsAffected})");
                    LogDebug($"Finished {taskName}.");
                }
                catch (Exception ex)
                {
                    LogError($"Error occured while processing {taskName} : {ex.Message}", ex);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Updates the attachment order data of the payroll group.
        /// </summary>
        /// <returns></returns>
        protected virtual bool ProcessAttachmentOrderData()
        {
            int recordsAffected = 0;
            string taskName = PayrollUpdateTaskNames.UpdateSMPData;
            LogDebug($"Starting {taskName}.");

            this.ProcessProgressMessage.MessageText2 = taskName;
            this.ProcessProgressMessage.Bar1Current++;

            BulkUpdateUtil.ProgressMessage = this.ProcessProgressMessage;
            DipUtil.SendProgressUpdate(this.CoreObjects, this.RequestHeader, this.ProcessProgressMessage, false);

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                try
                {
                    // The batch Update runs as one set-based statement limited to the current
                    // payroll group and returns the number of rows changed. Each to-date field is
                    // overwritten by its this-period value, not added to: TotalDeductedToDate 120
                    // with TotalDeductedToDateThisPeriod 150 becomes 150. AutoCompleted and both
                    // override flags become false, AttachableEarningsThisPeriod becomes 0, and
                    // Reason1 and Reason2 are set to 1.
                    recordsAffected += this.TargetCompanyContext.PayrollEmpAttachOrders.Where(pe => pe.PayrollGroupCode == payrollOption.PayrollGroupCode)
                                        .Update(p => new PayrollEmpAttachOrder
                                        {
                                            AdminFeeChargedToDate = p.AdminFeeChargedToDateThisPeriod,
                                            TotalDeductedToDate = p.TotalDeductedToDateThisPeriod,
                                            CfwdProtectEarningsToDate = p.CfwdProtectEarningsToDateThisPeriod,
                                            CfwdDeductionToDate = p.CfwdDeductionToDateThisPeriod,
                                            OrderCompletedToDateIndicator = p.OrderCompletedToDateThisPeriodIndicator,
                                            AutoCompleted = false,
                                            AttachableEarningsThisPeriod = 0,
                                            Reason1 = 1,
                                            OverrideReason1 = false,
                                            Reason2 = 1,
                                            OverrideReason2 = false
                                        }
                                        );

                    // The group update is committed only once the Update call has returned without
                    // an exception.
                    scope.Complete();
                    this.resultBuilderList.AppendLine($"{taskName} (Updated {recordsAffected})");
                    LogDebug($"Finished {taskName}.");
                }
                catch (Exception ex)
                {
                    LogError($"Error occured while processing {taskName} : {ex.Message}", ex);
                    return false;
                }
            }

            return true;
        }

        #endregion // Task Procedures
    }
}
