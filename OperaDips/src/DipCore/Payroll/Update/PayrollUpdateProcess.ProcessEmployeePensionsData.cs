/*
 * Rolls a payroll group's employee pension records forward at the end of a pay run, as one step of
 * the partial payroll update process. It runs a series of set-based bulk UPDATE statements, from
 * EntityFramework.Extensions, inside a single TransactionScope, so either all of them commit or
 * none do. Every statement is scoped to payrollOption.PayrollGroupCode, and most also depend on
 * whether a record's scheme code is in PensionSchemeCodesList. The class-level payrollOption,
 * transactionOptions and PensionSchemeCodesList must be set before this runs. The summed row count
 * is appended to resultBuilderList for reporting.
 */
using EntityFramework.Extensions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System;
using OperaDips.DipCore.Payroll.Update;
using OperaDips.DipCore.Payroll.Update.Models;
using System.Data.Entity;
using System.Linq;
using System.Transactions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Payroll.Update
{
    public partial class PayrollUpdateProcess : DipCoreBase, IServerCommand
    {
        /// <summary>
        /// Returns true both on success and when advanced pensions are off, in which case nothing
        /// is updated and "Updated 0" is reported. Returns false only when an exception is caught,
        /// and then the whole transaction is rolled back.
        /// </summary>
        protected virtual bool ProcessEmployeePensionsData()
        {
            // Sums the row counts returned by each bulk update, so a record touched by several
            // statements is counted once per statement. For example, 10 in-list records in the
            // group, split 4 and 6 by the hold predicate, add 10 + 4 + 6 = 20 before the
            // auto-enrol, out-of-list and held-contribution counts.
            int rowsUpdated = 0;
            string taskName = PayrollUpdateTaskNames.ProcessEmployeePensionsData;

            LogDebug($"Starting {taskName}.");
            ProcessProgressMessage.MessageText2 = taskName;
            // Advances the outer progress bar by one step for this task, and passes the same
            // message object to BulkUpdateUtil so later bulk work reports against it.
            ProcessProgressMessage.Bar1Current++;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            // With Required, an ambient transaction from the caller is joined rather than
            // replaced, so Complete below only votes to commit.
            using (TransactionScope TransactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                try
                {
                    //This is set at the beginning of the process when we are checking values informational 
                    if (payrollOption.UseAdvancedPensions)
                    {

                        //Update pension that are fine
                        rowsUpdated += TargetCompanyContext.PayrollEmpPensionDetails
                            .Where(pe => pe.PayrollGroupCode == payrollOption.PayrollGroupCode)
                            .Update(p => new Opera3SE.Data.OperaORM.Company.Models.PayrollEmpPensionDetail
                            {
                                EmployerContToDate = p.EmployerContToDateThisPeriod,
                                EmployeeContToDate = p.EmployeeContToDateThisPeriod,
                                EmployeeMinCompToDate = p.EmployeeMinCompToDateThisPeriod,
                                EmployerMinCompToDate = p.EmployerMinCompToDateThisPeriod,
                                EmployeeAvcToDate = p.EmployeeAvcToDateThisPeriod,
                                PensionablePayToDate = p.PensionablePayToDateThisPeriod,
                                HoldOntoContLastperiod = p.HoldOntoContThisPeriod,
                                TakenOffHoldThisPeriod = false,
                                EarningsToDate = p.EarningsToDateThisPeriod,
                                SchemeInactive = p.DateLeft != null && !p.SchemeInactive ? true : p.SchemeInactive
                            });
                        // Targets in-list records whose hold count this period is zero or whose
                        // scheme has HoldOntoMethod set. The inner join means records with no
                        // matching scheme row are skipped here and in the next statement. This
                        // statement zeroes the last-to-date and previous figures, and keeps the
                        // contribution reason, its override flag and its date only when the reason
                        // is 3. The earlier update does not change HoldOntoContThisPeriod, so this
                        // predicate sees the same values whichever runs first.
                        rowsUpdated += TargetCompanyContext.PayrollEmpPensionDetails
                            .Join(TargetCompanyContext.PayrollPayPensionSchemes,
                            pension => pension.PensionSchemeCode,
                            pensionScheme => pensionScheme.PensionSchemeCode,
                            (pension, pensionScheme) => new { PayrollEmpPensionDetail = pension, HoldOnToMethod = pensionScheme.HoldOntoMethod }
                            )
                            .Where(pe => pe.PayrollEmpPensionDetail.PayrollGroupCode == payrollOption.PayrollGroupCode &&
                            PensionSchemeCodesList.Contains(pe.PayrollEmpPensionDetail.PensionSchemeCode) &&
                            (pe.PayrollEmpPensionDetail.HoldOntoContThisPeriod == 0 || pe.HoldOnToMethod))
                            .Select(pd => pd.PayrollEmpPensionDetail)
                            .Update(p => new Opera3SE.Data.OperaORM.Company.Models.PayrollEmpPensionDetail
                            {
                                PensionPayLastToDate = 0,
                                PensionPayLastToDateThisPeriod = 0,
                                EmployerPensionPayToDate = 0,
                                EmployerPensionPayToDateThisPeriod = 0,
                                PreviousEmployerContrib = 0,
                                PreviousEmployeeContrib = 0,
                                PreviousPenablePay = 0,
                                ContributionReason = p.ContributionReason != 3 ? 0 : p.ContributionReason,
                                OverrideReason = p.ContributionReason != 3 ? false : p.OverrideReason,
                                ReasonDate = p.ContributionReason != 3 ? null : p.ReasonDate,
                                OldPensionGroupCode = p.CurrentPensionGroupCode,
                                OldPensionPaymentSourceCode = p.CurrentPensionPaymentSourceCode,
                                PreviousPensionGroupCode = string.Empty,
                                PreviousPensionPaymentSourceCode = string.Empty,
                                DateChanged = null,
                                EmployerLastToDate = 0,
                                EmployeeLastToDate = 0,
                                EmployeeCompLastToDate = 0,
                                EmployerCompLastToDate = 0,
                                EmployeeAvcLastToDate = 0,
                                EmployerLastToDateThisPeriod = 0,
                                EmployeeLastToDateThisPeriod = 0,
                                EmployeeCompLastToDateThisPeriod = 0,
                                EmployerCompLastToDateThisPeriod = 0,
                                EmployeeAvcLastToDateThisPeriod = 0,
                                EarningsLastToDate = 0,
                                EarningsLastToDateThisPeriod = 0
                            });
                        // Uses the exact negation of the previous predicate, so between them the
                        // two statements split the joined in-list records with no overlap. These
                        // held records keep their figures instead: each last-to-date column takes
                        // its this-period value.
                        rowsUpdated += TargetCompanyContext.PayrollEmpPensionDetails
                            .Join(TargetCompanyContext.PayrollPayPensionSchemes,
                            pension => pension.PensionSchemeCode,
                            pensionScheme => pensionScheme.PensionSchemeCode,
                            (pension, pensionScheme) => new { PayrollEmpPensionDetail = pension, HoldOnToMethod = pensionScheme.HoldOntoMethod }
                            )
                            .Where(pe => pe.PayrollEmpPensionDetail.PayrollGroupCode == payrollOption.PayrollGroupCode &&
                            PensionSchemeCodesList.Contains(pe.PayrollEmpPensionDetail.PensionSchemeCode) &&
                            !(pe.PayrollEmpPensionDetail.HoldOntoContThisPeriod == 0 || pe.HoldOnToMethod))
                            .Select(pd => pd.PayrollEmpPensionDetail)
                            .Update(p => new Opera3SE.Data.OperaORM.Company.Models.PayrollEmpPensionDetail
                            {
                                EmployerLastToDate = p.EmployerLastToDateThisPeriod,
                                EmployeeLastToDate = p.EmployeeLastToDateThisPeriod,
                                EmployeeCompLastToDate = p.EmployeeCompLastToDateThisPeriod,
                                EmployerCompLastToDate = p.EmployerCompLastToDateThisPeriod,
                                EmployeeAvcLastToDate = p.EmployeeAvcLastToDateThisPeriod,
                                PensionPayLastToDate = p.PensionPayLastToDateThisPeriod,
                                EmployerPensionPayToDate = p.EmployerPensionPayToDateThisPeriod,
                                EarningsLastToDate = p.EarningsLastToDateThisPeriod
                            });

                        // Local alias for the DbSet, used only to build the auto-enrol query
                        // below.
                        DbSet<PayrollEmpPensionDetail> PayrollEmpPensionDetails = TargetCompanyContext.PayrollEmpPensionDetails;

                        // Builds a deferred query and does not execute it. It joins pension
                        // details to schemes, then to auto-enrol rows on the pair of employee
                        // reference and payroll group, and carries the hold fields forward for
                        // filtering.
                        var firstQuery = PayrollEmpPensionDetails
                            .Join(TargetCompanyContext.PayrollPayPensionSchemes,
                            pension => pension.PensionSchemeCode,
                            pensionScheme => pensionScheme.PensionSchemeCode,
                            (pension, pensionScheme) => new { PayrollEmpPensionDetail = pension, HoldOnToMethod = pensionScheme.HoldOntoMethod })
                            .Join(TargetCompanyContext.PayrollEmpAutoEnrols,
                            pen => new { pen.PayrollEmpPensionDetail.EmployeeReference, pen.PayrollEmpPensionDetail.PayrollGroupCode },
                            auto => new { auto.EmployeeReference, auto.PayrollGroupCode },
                            (pen, auto) => new
                            {
                                PayrollGroupCode = pen.PayrollEmpPensionDetail.PayrollGroupCode,
                                PensionSchemeCode = pen.PayrollEmpPensionDetail.PensionSchemeCode,
                                HoldOntoContThisPeriod = pen.PayrollEmpPensionDetail.HoldOntoContThisPeriod,
                                HoldOnToMethod = pen.HoldOnToMethod,
                                PayrollEmpAutoEnrol = auto
                            }
                            );

                        //We only update the auto enrol records for the auto pen scheme
                        rowsUpdated += firstQuery
                            .Where(pen => pen.PayrollGroupCode == payrollOption.PayrollGroupCode &&
                            PensionSchemeCodesList.Contains(pen.PensionSchemeCode) &&
                            payrollOption.UseAeProcessing &&
                            (pen.HoldOntoContThisPeriod == 0 || pen.HoldOnToMethod))
                            .Select(pd => pd.PayrollEmpAutoEnrol)
                            .Update(p => new Pegasus.Opera3SE.Data.OperaORM.Company.Models.PayrollEmpAutoEnrol
                            {
                                PreviousPensionPeriodStat = p.CurrPensionPeriodStat
                            });

                        //Update pension that are not in the list of our pension scheme codes, since we might have swapped the pension scheme for this employee
                        //(just want to clear out the old code)
                        //for advanced pensions spec 7811
                        rowsUpdated += TargetCompanyContext.PayrollEmpPensionDetails.Where(pe => pe.PayrollGroupCode == payrollOption.PayrollGroupCode &&
                            !PensionSchemeCodesList.Contains(pe.PensionSchemeCode))
                            .Update(p => new Opera3SE.Data.OperaORM.Company.Models.PayrollEmpPensionDetail
                            {
                                EmployerLastToDate = p.EmployerLastToDateThisPeriod,
                                EmployeeLastToDate = p.EmployeeLastToDateThisPeriod,
                                EmployeeCompLastToDate = p.EmployeeCompLastToDateThisPeriod,
                                EmployerCompLastToDate = p.EmployerCompLastToDateThisPeriod,
                                EmployeeAvcLastToDate = p.EmployeeAvcLastToDateThisPeriod,
                                PensionPayLastToDate = p.PensionPayLastToDateThisPeriod,
                                EmployerPensionPayToDate = p.EmployerPensionPayToDateThisPeriod,
                                EarningsLastToDate = p.EarningsLastToDateThisPeriod
                            });
                        // Held contributions are counted separately first and then folded into the
                        // overall total.
                        int rowsUpdatedHeldContrib = 0;
                        // Selects only rows whose released indicator changed this period, and
                        // excludes RecordStatus 2. Setting the last-period value equal to the
                        // current one means a second run matches no rows.
                        rowsUpdatedHeldContrib += TargetCompanyContext.PayrollEmpPenHeldContribs.Where
                            (ep => ep.PayrollGroupCode == payrollOption.PayrollGroupCode &&
                             ep.ReleasedIndicatorLastperiod != ep.ReleasedIndicatorThisPeriod && (int)ep.RecordStatus != 2)
                                    .Update(c => new PayrollEmpPenHeldContrib
                                    {
                                        ReleasedIndicatorLastperiod = c.ReleasedIndicatorThisPeriod,
                                    });
                        rowsUpdated += rowsUpdatedHeldContrib;
                    }

                    // Votes to commit all the bulk updates above. If an exception is thrown before
                    // this point, disposing the scope rolls everything back.
                    TransactionScope.Complete();
                    // Runs only after Complete, so a failed task leaves no result line.
                    resultBuilderList.AppendLine($"{taskName} (Updated {rowsUpdated})");
                    LogDebug($"Finished {taskName}.");
                }

                catch (Exception ex)
                {
                    // Any failure in any statement ends up here. The message is logged together
                    // with the exception, and the summary line is never written.
                    LogError($"Error occured while processing {taskName} : {ex.Message}", ex);
                    // Returning from inside the using block still disposes the scope without
                    // Complete, which discards the partial updates.
                    return false;
                }

            }
            return true;
        }
    }
}
