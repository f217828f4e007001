/*
 * Advances a payroll group's period counters and removes old calendar rows during a payroll
 * update. DeleteHistoricalCalendarRecords loads calendar record ids with their tax years, picks
 * those below a cutoff derived from the current year, and bulk-deletes them inside a transaction.
 * StoreLastThisPeriods works out the next current and previous period from the pay frequency, the
 * holiday weeks and whether the calendar holds a final extra period. It then writes them to the
 * group's active options row. Both methods append a result line, log start and finish, and return
 * false after logging any exception, which leaves their transaction uncompleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using OperaDips.DipCore.Payroll.Update;
using OperaDips.DipCore.Payroll.Update.Models;
using EntityFramework.Extensions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Payroll.Update
{
    public partial class PayrollUpdateProcess : DipCoreBase, IServerCommand
    {
        /// <summary>
        /// Returns true on success, including when no rows qualify; the progress bar advances only
        /// after the transaction completes.
        /// </summary>
        protected virtual bool DeleteHistoricalCalendarRecords()
        {
            int rowUpdated = 0;
            string taskName = PayrollUpdateTaskNames.DeleteHistoricalCalendarRecords;
            LogDebug("Starting " + taskName + ".");
            ProcessProgressMessage.MessageText2 = taskName;
            // Unless Complete is reached, disposing the scope rolls the delete back, so a failure
            // part way leaves the calendar unchanged.
            using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                try
                {

                    // only applies to Payroll installations on version 3.04
                    if (payrollOption.CurrentYear >= 304)
                    {
                        // Only the id and tax year are projected, and the filtering runs in memory
                        // because TaxYear is text that has to be parsed.
                        var calendarRecords = TargetCompanyContext.PayrollCalendars.Select(c => new { RecordId = c.RecordId, TaxYear = c.TaxYear }).ToList();
                        var clndrIds = new List<int>();
                        foreach (var recordId in calendarRecords)
                        {
                            // A non-numeric tax year makes decimal.Parse throw, which ends the
                            // task with false before anything is deleted.
                            var calYear = decimal.Parse(recordId.TaxYear);
                            // Example: with CurrentYear 310 the cutoff is 7, so rows with tax year
                            // 6 or lower are collected and year 7 is kept.
                            if (calYear < payrollOption.CurrentYear - 303)
                                clndrIds.Add(recordId.RecordId);
                        }
                        // An empty id list matches nothing and yields a count of 0.
                        rowUpdated = BulkUpdateUtil.DeleteRecords<PayrollCalendar>(TargetCompanyContext, c => clndrIds.Contains(c.RecordId), x => x.RecordId, taskName, sendProgressUpdate: false);

                        resultBuilderList.AppendLine(String.Format("{0} (Deleted {1})", taskName, rowUpdated));
                        calendarRecords.Clear();
                    }
                    transactionScope.Complete();
                    LogDebug("Finished " + taskName + ".");

                }
                catch (Exception ex)
                {
                    LogError("Error occured while processing " + taskName + " : " + ex.Message);
                    return false;
                }
            }
            // Not reached when the catch returns false.
            ProcessProgressMessage.Bar1Current++;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);
            return true;
        }

        #region *********** Update Calculation Last and This Periods **********


        /// <summary>
        /// lastPeriod starts as the current period and drops to 0 only when the count wraps into a
        /// new year.
        /// </summary>
        protected virtual bool StoreLastThisPeriods()
        {
            int rowUpdated = 0;
            string taskName = PayrollUpdateTaskNames.StoreLastThisPeriods;
            LogDebug("Starting " + taskName + ".");
            ProcessProgressMessage.MessageText2 = taskName;
            // Progress is sent before the work here, whereas the delete task sends it only after
            // success.
            ProcessProgressMessage.Bar1Current++;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage);

            // thisPeriod1 keeps the period being closed, while thisPeriod is overwritten below
            // with the new one; both are class fields and stay set after this method returns.
            thisPeriod1 = payrollOption.CurrentPeriod;
            thisPeriod = payrollOption.CurrentPeriod;
            var lastPeriod = payrollOption.CurrentPeriod;

            // Only the first character of PayPeriods selects the frequency, and an empty string
            // makes Substring throw outside the try block. An unmatched character leaves both
            // periods equal to the current one.
            if (payrollOption.PayPeriods.Substring(0, 1) == "W")
            {
                if (payrollOption.CompanyHolidayWeeks > 0)
                {
                    // The holiday weeks are skipped as well as the next week, so current week 20
                    // with 2 holiday weeks gives 23.
                    thisPeriod = payrollOption.CurrentPeriod + payrollOption.CompanyHolidayWeeks + 1;
                }
                else
                    thisPeriod = payrollOption.CurrentPeriod + 1;

                // Week 53 is kept only when the calendar has a period 53 row for this group and
                // tax year; otherwise the count wraps to week 1.
                if (thisPeriod == 53)
                {
                    if (!TargetCompanyContext.PayrollCalendars.Any(n => n.PayrollGroupCode == payrollOption.PayrollGroupCode && n.TaxYear == payrollOption.CurrentYear.ToString() && n.PayPeriod == 53))
                    {
                        thisPeriod = 1;
                        lastPeriod = 0;
                    }
                }
                // With no holiday weeks, only week 53 leads here (53 + 1 = 54) and wraps to 1;
                // with holiday weeks, the overflow carries into the new year.
                if (thisPeriod > 53)
                {
                    if (payrollOption.CompanyHolidayWeeks == 0)
                    {
                        thisPeriod = 1;
                        lastPeriod = 0;
                    }
                    else
                    {
                        if (payrollGroupHasWeek53)
                        {
                            // The new week is thisPeriod minus the weeks in the year. With week
                            // 53 and current week 52 plus 2 holiday weeks, this gives 2.
                            thisPeriod = thisPeriod - 53;
                            lastPeriod = 0;
                        }
                        else
                        {
                            // Without week 53, current week 52 plus 2 holiday weeks gives 55, and
                            // 55 - 52 = 3.
                            thisPeriod = thisPeriod - 52;
                            lastPeriod = 0;
                        }
                    }
                }
            }

            else if (payrollOption.PayPeriods.Substring(0, 1) == "2")
            {
                // Fortnightly periods step by 2, so a wrap restarts at 2 rather than 1.
                thisPeriod = payrollOption.CurrentPeriod + 2;
                if (thisPeriod == 54)
                {
                    if (!TargetCompanyContext.PayrollCalendars.Any(n => n.PayrollGroupCode == payrollOption.PayrollGroupCode && n.TaxYear == payrollOption.CurrentYear.ToString() && n.PayPeriod == 54))
                    {
                        thisPeriod = 2;
                        lastPeriod = 0;
                    }
                }
                if (thisPeriod > 54)
                {
                    thisPeriod = 2;
                    lastPeriod = 0;
                }
            }

            else if (payrollOption.PayPeriods.Substring(0, 1) == "4")
            {
                // Four-weekly periods step by 4, with 56 as the optional extra period and 4 as the
                // first.
                thisPeriod = payrollOption.CurrentPeriod + 4;
                if (thisPeriod == 56)
                {
                    if (!TargetCompanyContext.PayrollCalendars.Any(n => n.PayrollGroupCode == payrollOption.PayrollGroupCode && n.TaxYear == payrollOption.CurrentYear.ToString() && n.PayPeriod == 56))
                    {
                        thisPeriod = 4;
                        lastPeriod = 0;
                    }
                }
                if (thisPeriod > 56)
                {
                    thisPeriod = 4;
                    lastPeriod = 0;
                }
            }

            else if (payrollOption.PayPeriods.Substring(0, 1) == "M")
            {
                // Monthly periods wrap after 12 without any calendar check.
                thisPeriod = payrollOption.CurrentPeriod + 1;
                if (thisPeriod == 13)
                {
                    thisPeriod = 1;
                    lastPeriod = 0;
                }
            }

            // The in-memory options take the new values before the database write and keep them
            // even if that write fails.
            payrollOption.CurrentPeriod = thisPeriod;
            payrollOption.PreviousPeriod = lastPeriod;

            using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                try
                {
                    // The bulk update runs as one statement on each active options row for the
                    // selected group. Holiday weeks and days go back to 0 so they are not skipped
                    // again on the next run.
                    rowUpdated = TargetCompanyContext.PayrollOptions.Where(pc => pc.RecordStatus == 1 && pc.PayrollGroupCode == SelectedPayrollGroup)
                        .Update(t => new PayrollOption
                        {
                            PreviousPeriod = lastPeriod,
                            CurrentPeriod = thisPeriod,
                            CompanyHolsWeeks = 0,
                            DaysCompanyHoliday = 0,
                            RecordLastModifiedDate = DateTime.Now
                        });

                    transactionScope.Complete();

                    resultBuilderList.AppendLine(String.Format("{0} (Updated {1})", taskName, rowUpdated));
                    LogDebug("Finished " + taskName + ".");
                }
                catch (Exception ex)
                {
                    LogError("Error occured while processing " + taskName + " : " + ex.Message);
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
