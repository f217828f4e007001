/*
 * Runs two period-end steps of the payroll update for the current payroll group. The first deletes
 * old completed tax credit records and copies each remaining record's this-period values into its
 * to-date fields. The second deletes transaction history that falls before a cutoff counted in pay
 * periods. Each step posts a progress update, shares its progress message with BulkUpdateUtil and
 * does its database work inside a TransactionScope built from transactionOptions. On success it
 * appends its counts to resultBuilderList and returns true; if anything in its scope throws, it
 * logs and returns false without completing the scope.
 */
using EntityFramework.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using System.Transactions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using OperaDips.DipCore.Payroll.Update.Models;
using OperaDips.DipCore.Payroll.Update;
using System.Data.SqlClient;
using System.Data.Entity;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Payroll.Update
{
    public partial class PayrollUpdateProcess : DipCoreBase, IServerCommand
    {
        /// <summary>
        /// Returns true only when both the delete and the copy complete; the counts are reported
        /// only on that path.
        /// </summary>
        protected virtual Boolean ProcessTaxCreditData()
        {
            var updateCount = 0;
            var deleteCount = 0;
            var taskName = PayrollUpdateTaskNames.ProcessTaxCreditData;

            LogDebug($"Starting {taskName}.");

            ProcessProgressMessage.MessageText2 = taskName;
            ProcessProgressMessage.Bar1Current++;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            // Retention is never shorter than three years: any setting below 4 gives 3, while 5
            // stays 5.
            int smpSspRetentionYear = payrollOption.SspSmpRetainYrs < 4 ? 3 : (int)payrollOption.SspSmpRetainYrs;
            // With 3 years the cutoff is 36 months before SystemDate, and records paid on or
            // before it can be deleted.
            DateTime smpSspRetentionDate = SystemDate.AddMonths(smpSspRetentionYear * (-12));
            // The delete filters on CompletedToDate as set by the previous copy, so it must run
            // before the update below overwrites that field. Nothing under this scope is committed
            // unless Complete is reached.
            using (var transactions = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                try
                {
                    // DO DELETION
                    deleteCount += BulkUpdateUtil.DeleteRecords<PayrollEmpTaxCredit>
                        (
                        TargetCompanyContext,
                        tc => tc.PayrollGroupCode == payrollOption.PayrollGroupCode
                            && tc.PayDateToDateThisPeriod <= smpSspRetentionDate
                            && tc.CompletedToDate,
                        x => x.RecordId,
                        taskName
                        );

                    // This runs after the deletion, so it only copies records that still exist. It
                    // moves this period's values into the to-date fields.
                    // ActiveToDateThisPeriod is cleared as well for records completed this
                    // period.
                    updateCount += TargetCompanyContext.PayrollEmpTaxCredits
                        .Where(tc => tc.PayrollGroupCode == payrollOption.PayrollGroupCode
                        )
                        .Update(p => new PayrollEmpTaxCredit()
                        {
                            ActiveToDateThisPeriod = p.CompletedToDateThisPeriod ? false : p.ActiveToDateThisPeriod,
                            AmountRemainToDate = p.AmountRemainToDateThisPeriod,
                            CompletedToDate = p.CompletedToDateThisPeriod,
                            ActiveToDate = p.ActiveToDateThisPeriod,
                            PayDateToDate = p.PayDateToDateThisPeriod,
                            PayPeriodToDate = p.PayPeriodToDateThisPeriod,
                            TotalPaidToDate = p.TotalPaidToDateThisPeriod,
                            DaysPaidToDate = p.DaysPaidToDateThisPeriod
                        });

                    // This is reached only if both calls succeed; disposing the scope without it
                    // rolls the work back.
                    transactions.Complete();
                }
                catch (Exception e)
                {
                    // The exception is swallowed after logging, so callers see only false, and no
                    // result lines are written.
                    LogError($"Error occured while processing {taskName} : " + e.Message, e);
                    return false;
                }
            }

            // Both lines are added on success, even when the counts are zero.
            resultBuilderList.AppendLine(string.Format("{0} (Updated {1})", taskName, updateCount));
            resultBuilderList.AppendLine(string.Format("{0} (Deleted {1})", taskName, deleteCount));

            LogDebug($"Finished {taskName}.");

            return true;
        }

        /// <summary>
        /// Deletes this group's transaction history rows whose tax year and period pack to a number
        /// below a cutoff built from the retention length and the current period.
        /// </summary>
        protected virtual Boolean PurgeTransactionHistory()
        {
            var deleteCount = 0;
            var taskName = PayrollUpdateTaskNames.PurgeTransactionHistory;

            LogDebug($"Starting {taskName}.");

            ProcessProgressMessage.MessageText2 = taskName;
            ProcessProgressMessage.Bar1Current++;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);


            // The current period is set first because the cutoff below reads
            // payrollOption.CurrentPeriod.
            payrollOption.CurrentPeriod = thisPeriod;
            // Only key columns are loaded, and they are read before the scope opens; the age test
            // runs in memory below.
            var tranHistoryList = TargetCompanyContext
                .PayrollTransactionHistories
                .Where(th => th.PayrollGroupCode == payrollOption.PayrollGroupCode)
                .Select(t => new
                {
                    t.PayrollGroupCode,
                    t.TaxYear,
                    t.PaymentPeriod,
                    t.RecordId
                })
                .ToList();

            using (var transactions = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                try
                {
                    // keepHistoryTransaction is used as a period count: it is doubled when
                    // PayPeriods starts with "2" and quadrupled when it starts with "4", e.g. 26
                    // becomes 52 or 104.
                    var transHistPurgingAmtPeriods = (decimal)(keepHistoryTransaction);
                    if (payrollOption.PayPeriods.Substring(0, 1) == "2") transHistPurgingAmtPeriods = transHistPurgingAmtPeriods * 2;
                    if (payrollOption.PayPeriods.Substring(0, 1) == "4") transHistPurgingAmtPeriods = transHistPurgingAmtPeriods * 4;
                    // The option's KeepHistoryTransactions acts as a floor on that count.
                    if (transHistPurgingAmtPeriods < payrollOption.KeepHistoryTransactions) transHistPurgingAmtPeriods = payrollOption.KeepHistoryTransactions;

                    // Any PayPeriods code that doesn't start with "M" is treated as 52 periods a
                    // year.
                    decimal thisPayPeriods = payrollOption.PayPeriods.Substring(0, 1) == "M" ? 12 : 52;
                    decimal thisCurrentPayPeriod = payrollOption.CurrentPeriod;

                    // Padding to four characters, e.g. 324 to "0324", lets the two-digit halves be
                    // taken below.
                    var thisCurrentTaxYear = Convert.ToString(payrollOption.CurrentYear).Trim().PadLeft(4, '0');

                    // The whole number of years is taken rounding down, e.g. 40/52 gives 0.
                    decimal yearCount = Convert.ToInt32(Math.Floor(transHistPurgingAmtPeriods / thisPayPeriods));
                    // The remainder holds the leftover periods, e.g. 14 monthly periods give one
                    // year and 2 periods.
                    decimal periodCount = Convert.ToInt32((transHistPurgingAmtPeriods % thisPayPeriods));

                    // Each two-digit half of the tax year is prefixed with 1 if below 50, else 0,
                    // so "2324" becomes 123124 and "9900" becomes 099100, keeping later years
                    // larger across the century. Subtracting 1000 steps the first half back one
                    // year; subtracting 1 steps the second half back.
                    decimal codeTaxYear = Convert.ToDecimal(((Convert.ToDecimal(thisCurrentTaxYear.Substring(0, 2)) < 50) ? "1" : "0") + thisCurrentTaxYear.Substring(0, 2) + ((Convert.ToDecimal(thisCurrentTaxYear.Substring(thisCurrentTaxYear.Length - 2)) < 50) ? "1" : "0") + thisCurrentTaxYear.Substring(thisCurrentTaxYear.Length - 2));
                    decimal d_purgeTaxYear;
                    decimal d_purgePeriod;

                    // When the leftover periods reach past the start of this year, one extra year
                    // is taken and the period wraps. For example, monthly at period 3 with 5 kept
                    // gives "2324" to 122123 and period 12 - 5 + 3 = 10.
                    if (periodCount >= thisCurrentPayPeriod)
                    {
                        d_purgeTaxYear = (codeTaxYear - (yearCount * 1000) - 1000 - yearCount - 1);
                        d_purgePeriod = (thisPayPeriods - periodCount) + thisCurrentPayPeriod;
                    }
                    else
                    {
                        // For example, monthly at period 3 with 14 kept gives 122123 and period 1.
                        d_purgeTaxYear = (codeTaxYear - (yearCount * 1000) - yearCount);
                        d_purgePeriod = thisCurrentPayPeriod - periodCount;
                    }

                    // Year code and period are packed into one number with the period in the last
                    // two digits, e.g. 122123 and 10 give 12212310.
                    decimal d_purgeFormat = (d_purgeTaxYear * 100) + d_purgePeriod;

                    List<int> tranHistIDs = new List<int>();
                    foreach (var th in tranHistoryList.Where(th => th.PayrollGroupCode == payrollOption.PayrollGroupCode))
                    {
                        var tmpCodeTaxYear = Convert.ToString((Convert.ToDecimal(th.TaxYear.Substring(0, 2)) < 50) ? "1" : "0") + th.TaxYear.Substring(0, 2) + ((Convert.ToDecimal(th.TaxYear.Substring(th.TaxYear.Length - 2)) < 50) ? "1" : "0") + th.TaxYear.Substring(th.TaxYear.Length - 2);
                        // The row's year code followed by its PaymentPeriod text is compared as
                        // one number against the packed cutoff.
                        if (decimal.Parse(tmpCodeTaxYear + th.PaymentPeriod) < d_purgeFormat)
                        {
                            tranHistIDs.Add(th.RecordId);
                        }
                    }

                    // Only the collected IDs are deleted, and they all come from this group's
                    // rows.
                    deleteCount += BulkUpdateUtil.DeleteRecords<PayrollTransactionHistory>
                        (
                        TargetCompanyContext,
                        th => tranHistIDs.Contains(th.RecordId),
                        x => x.RecordId,
                        taskName
                        );

                    transactions.Complete();
                }
                catch (Exception e)
                {
                    LogError($"Error occured while processing {taskName} : " + e.Message, e);
                    return false;
                }
            }

            resultBuilderList.AppendLine(string.Format("{0} (Deleted {1})", taskName, deleteCount));

            LogDebug($"Finished {taskName}.");

            tranHistoryList.Clear();

            return true;
        }
    }
}
