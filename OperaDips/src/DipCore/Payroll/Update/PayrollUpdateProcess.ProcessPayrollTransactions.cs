/*
 * Closes a payroll group's period inside one transaction scope by copying pay transactions with a
 * non-zero period value into transaction history, then resetting each transaction's period fields.
 * History rows are built with record ids reserved in one block up front, and they are bulk
 * inserted in batches of 500 with a final flush. A second pass over the same rows chooses, per
 * deduction type and employee status, which permanent values and to-date balances to keep, zero or
 * roll forward, and updates each row by record id. A group-wide update then clears the remaining
 * period fields, and the scope is completed only if no exception reaches the outer handler.
 */
using EntityFramework.Extensions;
using OperaDips.DipCore.Payroll.Update;
using OperaDips.DipCore.Payroll.Update.Models;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Payroll.Update
{
    public partial class PayrollUpdateProcess : DipCoreBase, IServerCommand
    {
        /// <summary>
        /// Archives this period's pay transactions for the payroll group into history, then resets
        /// period values and balances per deduction type and the payroll settings. Returns false
        /// if an exception escapes to the outer handler, including a failed final history insert or
        /// per-record update; other failures inside the inner try blocks are logged and processing
        /// goes on.
        /// </summary>
        protected virtual bool ProcessPayrollTransactions()
        {
            var updatedCount = 0;
            var taskName = PayrollUpdateTaskNames.ProcessPayrollTransactions;
            LogDebug($"Starting {taskName}.");
            ProcessProgressMessage.MessageText2 = taskName;
            ProcessProgressMessage.Bar1Current++;
            // Hands the same progress message object to BulkUpdateUtil.
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            // Loads only the four employee fields that the reset pass reads, for employees in this
            // payroll group.
            _payrollEmployees = TargetCompanyContext.PayrollEmployees.Where(pe => pe.PayrollGroupCode == payrollOption.PayrollGroupCode).Select(p => new PayrollEmployeeModel()
            {
                PayrollGroupCode = p.PayrollGroupCode,
                EmployeeReference = p.EmployeeReference,
                HolLastPeriod = p.HolLastPeriod,
                LvrStatus = p.LvrStatus
            }).ToList();

            // Records with RecordStatus 2 are left out, so a transaction whose code matches only
            // such a record gets no per-record update.
            var paymentDeductions = _paymentDeductions.Where(p => p.RecordStatus != 2).ToList();
            // Read before the scope opens and used only by the J/K rule in the reset pass.
            var pEmpAdgDtl = TargetCompanyContext.PayrollPaterAdoptEmpDetls.Where(pe => pe.PayrollGroupCode == payrollOption.PayrollGroupCode && (int)pe.RecordStatus != 2).ToList();

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                try
                {
                    // An empty PayPeriods string makes Substring throw, which the outer catch
                    // turns into a false result. Any other leading character leaves
                    // keepHistoryTransaction as it was before this call.
                    string payrollPeriod = payrollOption.PayPeriods.Substring(0, 1);
                    switch (payrollPeriod)
                    {
                        case "W":
                            keepHistoryTransaction = 13;
                            break;
                        case "M":
                            keepHistoryTransaction = 3;
                            break;
                        case "2":
                            keepHistoryTransaction = 7;
                            break;
                        case "4":
                            keepHistoryTransaction = 3;
                            break;
                    }

                    // Picks every group row with any of the four values non-zero. The sort fixes
                    // the order in which the reserved history ids are handed out.
                    var viewOperaPayrollTrans = TargetCompanyContext.PayrollTransactions
                                                      .Where(pt => pt.PayrollGroupCode == payrollOption.PayrollGroupCode
                        && ((pt.PermValue != 0 || pt.ThisPeriodValue != 0)
                                                          || (pt.ToDateBalance != 0
                                                          || pt.ToDateThisPeriodBalance != 0)))
                                                      .OrderBy(p => p.PayrollGroupCode).ThenBy(p => p.EmployeeReference).ThenBy(p => p.Code).ToList();

                    if (payrollOption.PayslipHistPers > 0)
                    {
                        // Runs before the history rows are built.
                        payrollOption.CurrentPeriod = thisPeriod1;
                    }

                    List<PayrollTransactionHistory> transactionHistories = new List<PayrollTransactionHistory>();
                    // This count uses the same test as the loop below, so the reserved block holds
                    // exactly one id per history row. When history is off, no ids are reserved and
                    // id stays 0 unused.
                    var historyCount = keepHistoryTransaction > 0 ? viewOperaPayrollTrans.Count(t => t.ThisPeriodValue != 0) : 0;
                    // Allocate record ids for every history row before any row is built
                    int id = historyCount > 0 ? TargetCompanyContext.GetNewRecordIdBatch(PayrollTransactionHistory.GetDatabaseTableName(), historyCount) : 0;
                    try
                    {
                        foreach (var tran in viewOperaPayrollTrans)
                        {
                            // With history off, the loop adds nothing and the final flush is
                            // skipped.
                            if (keepHistoryTransaction <= 0)
                                continue;

                            if (tran.ThisPeriodValue != 0)
                            {
                                // The id passed here counts up from the start of the block
                                // allocated before the loop.
                                transactionHistories.Add(this.CreateTransactionHistory(tran, id++));

                                // Flushing in batches of 500 caps memory use. Ids were already
                                // allocated for all rows before the loop.
                                if (transactionHistories.Count >= 500)
                                {
                                    try
                                    {

                                        BulkUpdateUtil.BulkInsert(transactionHistories, TargetCompanyContext.Database.Connection as SqlConnection,
                                            PayrollTransactionHistory.GetDatabaseTableName(), false,
                                            180, 10000);

                                        // Clearing only after a successful insert means a failed
                                        // batch stays in the list and is sent again with the next
                                        // flush.
                                        transactionHistories.Clear();
                                    }
                                    catch (Exception ex)
                                    {
                                        // Logged and not rethrown, so the loop goes on building
                                        // rows.
                                        LogError($"Error occured while calling BulkInsert, trying to insert {transactionHistories.Count} records. " + ex.Message, ex);
                                    }
                                }
                            }
                        }
                    }
                    catch (AggregateException forEachAggregateException)
                    {
                        // Logs each inner exception separately so that none is lost in the
                        // aggregate message.
                        foreach (var innerException in forEachAggregateException.InnerExceptions)
                        {
                            LogError("InnerException while creating TxnHistory:  " + innerException.Message, innerException);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogError("Error occured while creating TxnHistory " + ex.Message, ex);
                    }

                    // Sends whatever is left after the last full batch of 500. With 1,203 history
                    // rows, two batches go in the loop and 203 go here.
                    if (transactionHistories.Any())
                    {
                        try
                        {

                            BulkUpdateUtil.BulkInsert(transactionHistories, TargetCompanyContext.Database.Connection as SqlConnection,
                            PayrollTransactionHistory.GetDatabaseTableName(), false,
                            180, 10000);

                            transactionHistories.Clear();
                        }

                        catch (Exception ex)
                        {
                            LogError($"Error occured while calling BulkInsert, trying to insert {transactionHistories.Count} records. " + ex.Message, ex);
                            // Unlike the batch failures, this one is rethrown, so the outer
                            // handler returns false and the scope is disposed without Complete.
                            throw;
                        }

                    }

                    foreach (PayrollTransaction tran in viewOperaPayrollTrans)
                    {
                        // Holiday codes A to F exempt an employee's HolLastPeriod from the R-type
                        // reset and the H/A roll-forward below.
                        List<string> holidayAccrualTransCodes = new List<string>() { "A", "B", "C", "D", "E", "F" };
                        var permValue = tran.PermValue;
                        var toDateBal = tran.ToDateBalance;
                        var toDateThisPeriodBal = tran.ToDateThisPeriodBalance;
                        var retain = string.Empty;
                        var percFlag = tran.PercFlag;

                        // SingleOrDefault throws if two records share a code, and that exception
                        // ends the whole process with false.
                        var deduction = paymentDeductions.SingleOrDefault(p => p.Code == tran.Code);
                        var employee = _payrollEmployees.SingleOrDefault(p => p.EmployeeReference == tran.EmployeeReference);
                        // Rows with no matching employee or deduction are skipped here and get
                        // only the group-wide reset below.
                        if (employee != null && deduction != null)
                        {
                            retain = deduction.Retain;
                            if (deduction.Type == "R")
                            {
                                if (payrollControls.CalculationFlag && !holidayAccrualTransCodes.Contains(employee.HolLastPeriod))
                                {

                                    // The balance is cleared when it does not exceed this period's
                                    // value by more than 0.01. ToDateBalance 100.00 with
                                    // ThisPeriodValue 100.00 gives 0, so all three are zeroed.
                                    // 150.00 with 100.00 gives 50, so ToDateThisPeriodBalance
                                    // becomes the new ToDateBalance. With CalculationFlag off, R
                                    // rows keep the values read.
                                    if (tran.ToDateBalance - tran.ThisPeriodValue <= 0.01M)
                                    {
                                        permValue = 0;
                                        toDateBal = 0;
                                        toDateThisPeriodBal = 0;
                                    }
                                    else
                                    {
                                        toDateBal = tran.ToDateThisPeriodBalance;
                                        toDateThisPeriodBal = 0;
                                    }
                                }
                            }
                            else
                            {
                                // string.Contains is used for the type tests, so an empty Type
                                // also passes "HA".Contains. A row with period activity rolls its
                                // this-period balance into the to-date balance, as does an H/A row
                                // for an employee whose HolLastPeriod is outside A to F and whose
                                // LvrStatus is empty or not one of L, D, R.
                                if ((tran.ToDateThisPeriodBalance != 0 || tran.ThisPeriodValue != 0) ||
                                    ("HA".Contains(deduction.Type) && !holidayAccrualTransCodes.Contains(employee.HolLastPeriod) && (string.IsNullOrEmpty(employee.LvrStatus) || !"LDR".Contains(employee.LvrStatus))))
                                {
                                    toDateBal = tran.ToDateThisPeriodBalance;
                                    toDateThisPeriodBal = 0;
                                }
                                else if (employee.LvrStatus == "L" && "HA".Contains(deduction.Type))
                                {
                                    // For leavers on H/A types, the to-date balance is rolled
                                    // forward but ToDateThisPeriodBalance keeps its value.
                                    toDateBal = tran.ToDateThisPeriodBalance;
                                }
                            }

                            if (payrollOption.UseAdvancedPensions)
                            {
                                // P, V and X deductions tied to a pension scheme lose both the
                                // permanent value and the percentage flag.
                                if ("PVX".Contains(deduction.Type) && !string.IsNullOrWhiteSpace(deduction.PensionSchemeCode))
                                {
                                    permValue = 0;
                                    percFlag = string.Empty;
                                }

                                // An empty deduction code makes Substring throw, which the outer
                                // handler turns into false.
                                if (deduction.Code.Substring(0, 1) == "A" && deduction.SalSac && deduction.SalSacType == 1)
                                {
                                    permValue = 0;
                                }
                            }

                            // Type O always clears the permanent value. Types D, E and F clear it
                            // only when the matching full-processing option is on.
                            if (deduction.Type == "O" || (payrollOption.UseFullSppBirthProcessing && deduction.Type == "D")
                                                      || (payrollOption.UseFullSppAdoptProcessing && deduction.Type == "E")
                                                      || (payrollOption.UseFullSapProcessing && deduction.Type == "F"))
                            {
                                permValue = 0;
                            }

                            // Cleared only when the employee also appears in the active
                            // paternity/adoption employee details.
                            if (payrollOption.UseFullSsp && "JK".Contains(deduction.Type) && tran.PermValue != 0 && pEmpAdgDtl.Any(p => p.EmployeeReference == tran.EmployeeReference))
                            {
                                permValue = 0;
                            }

                            try
                            {
                                // Update returns the number of rows it changed, so updatedCount
                                // sums one per matched record id. Units survive only when the
                                // deduction's Retain is "Y".
                                updatedCount += TargetCompanyContext.PayrollTransactions.Where(pt => pt.RecordId == tran.RecordId)
                                    .Update(s => new PayrollTransaction()
                                    {
                                        TaxYear = "    ",
                                        Period = "  ",
                                        ActualPaymentDate = null,
                                        PayFrequency = " ",
                                        TempValue = 0,
                                        TaxCreditOverride = false,
                                        Units = (retain == "Y" ? tran.Units : 0),
                                        PermValue = permValue,
                                        ToDateBalance = toDateBal,
                                        ToDateThisPeriodBalance = toDateThisPeriodBal,
                                        ThisPeriodValue = 0,
                                        TempZeroFlag = "N",
                                        PercFlag = percFlag,
                                        RecordLastModifiedDate = DateTime.Now
                                    });
                            }
                            catch (Exception ex)
                            {
                                LogError("Error occured while processing " + taskName + " Updating permvalue: " + ex.Message, ex);
                                // Rethrown so a failed row update ends the process with false.
                                throw;
                            }
                        }
                    }

                    try
                    {
                        // Covers every group row, including all-zero rows outside the filtered
                        // list and rows skipped for a missing match. ThisPeriodValue, TempValue
                        // and the other period fields are reset here, while PermValue and the
                        // balances are left as they are.
                        TargetCompanyContext.PayrollTransactions.Where(pt => pt.PayrollGroupCode == payrollOption.PayrollGroupCode)
                            .Update(s => new PayrollTransaction()
                            {
                                TaxYear = "    ",
                                Period = "  ",
                                ActualPaymentDate = null,
                                PayFrequency = " ",
                                ThisPeriodValue = 0,
                                TempValue = 0,
                                TaxCreditOverride = false,
                                TempZeroFlag = "N",
                                RecordLastModifiedDate = DateTime.Now
                            });
                    }
                    catch (Exception ex)
                    {
                        // Logged only, so the scope still completes with the earlier updates.
                        LogError("Error occured while processing " + taskName + " and updating Payroll Transactions for the group: " + ex.Message, ex);
                    }

                    // Reached only when no exception got past the inner handlers.
                    scope.Complete();
                    resultBuilderList.AppendLine($"{taskName} (Updated {updatedCount})");
                    LogDebug($"Finished {taskName}.");
                }
                catch (Exception ex)
                {
                    LogError("Error occured while processing " + taskName + " : " + ex.Message, ex);
                    // Leaving the using block without Complete rolls back the work enlisted in the
                    // scope.
                    return false;
                }
            }

            // Reached only after Complete has been called.
            return true;
        }
    }
}
