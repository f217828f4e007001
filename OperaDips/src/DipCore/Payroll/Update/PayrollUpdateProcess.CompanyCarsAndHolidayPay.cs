/*
 * Runs two payroll-update steps for the current payroll group against the target company database.
 * Each step advances the shared progress message and sends it, then works inside a
 * TransactionScope built from the shared transactionOptions. On success it appends a result line
 * to resultBuilderList and returns true; on an exception it logs and returns false. The first step
 * rolls company car benefit data forward by copying each "this period" column into its "last
 * period" column. The second sets each employee's ThirteenWeekAveragePay from their payroll
 * history over payrollOption.HolidayPayWeeks records.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using OperaDips.DipCore.Payroll.Update;
using OperaDips.DipCore.Payroll.Update.Models;

using System.Transactions;
using System.Data.Entity;
using EntityFramework.Extensions;
using System.Linq.Expressions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Payroll.Update
{
    public partial class PayrollUpdateProcess : DipCoreBase, IServerCommand
    {
        protected virtual bool UpdateEmployeeCompanyCarRelatedData()
        {
            int rowAffected = 0;
            string currentTaskName = PayrollUpdateTaskNames.UpdateEmployeeCompanyCarRelatedData;
            LogDebug("Starting " + currentTaskName + ".");
            ProcessProgressMessage.MessageText2 = currentTaskName;
            // Each step moves the progress bar on by one, and BulkUpdateUtil is given the same
            // message object so its own updates report against this step.
            ProcessProgressMessage.Bar1Current += 1;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            // With TransactionScopeOption.Required the scope joins any ambient transaction. If
            // Complete is not reached, both car updates are rolled back together.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                try
                {
                    // The EntityFramework.Extensions Update runs one set-based UPDATE in the
                    // database without loading entities and returns the affected row count. Each
                    // row's last-period columns take that same row's this-period values.
                    rowAffected += TargetCompanyContext.PayrollCompanyCarBenefits.Where(pc => pc.PayrollGroupCode == payrollOption.PayrollGroupCode).Update(p => new Opera3SE.Data.OperaORM.Company.Models.PayrollCompanyCarBenefit()
                    {
                        MakeAndModelLastperiod = p.MakeAndModelThisPeriod,
                        Co2EmissionsLastperiod = p.Co2EmissionsThisPeriod,
                        FuelTypeLastperiod = p.FuelTypeThisPeriod,
                        CarIdentifierLastperiod = p.CarIdentifierThisPeriod,
                        CalculatedPriceLastperiod = p.CalculatedPriceThisPeriod,
                        AvailableFromLastperiod = p.AvailableFromThisPeriod,
                        CashEquivalentLastperiod = p.CashEquivalentThisPeriod,
                        AvailableToLastperiod = p.AvailableToThisPeriod,
                        FreeFuelLastperiod = p.FreeFuelThisPeriod,
                        FreeFuelProvidedLastperiod = p.FreeFuelProvidedThisPeriod,
                        CashEquivalentFuelLastperiod = p.CashEquivalentFuelThisPeriod,
                        FreeFuelWithdrawnLastperiod = p.FreeFuelWithdrawnThisPeriod,
                        NoApprovedCo2Lastperiod = p.NoApprovedCo2ThisPeriod
                    });

                    // The three extra columns are copied only from year 2021 onward. Both counts
                    // are added, so 10 car rows report "Updated 20".
                    if (payrollOption.CurrentYear >= 2021)
                    {
                        rowAffected += TargetCompanyContext.PayrollCompanyCarBenefits.Where(pc => pc.PayrollGroupCode == payrollOption.PayrollGroupCode).Update(p => new Opera3SE.Data.OperaORM.Company.Models.PayrollCompanyCarBenefit
                        {
                            DateFirstRegdLastperiod = p.DateFirstRegdThisPeriod,
                            ZeroEmissVehcLastperiod = p.ZeroEmissVehcThisPeriod,
                            ZeroEmissMileLastperiod = p.ZeroEmissMileThisPeriod
                        });
                    }

                    // The scope is committed here, before the result line is written, so a
                    // reported step has been committed within its scope.
                    scope.Complete();
                    resultBuilderList.AppendLine(String.Format("{0} (Updated {1})", currentTaskName, rowAffected));
                    LogDebug("Finished " + currentTaskName + ".");
                }
                catch (Exception ex)
                {
                    LogError("Error occured while processing " + currentTaskName + " : " + ex.Message, ex);
                    // Returning here leaves the scope uncompleted, so disposal rolls back its
                    // changes.
                    return false;
                }
            }
            return true;
        }

        protected virtual bool CalculateAndApplyHolidayPayAverageingValues()
        {
            int rowAffected = 0;
            string currentTaskName = PayrollUpdateTaskNames.CalculateAndApplyHolidayPayAverageingValues;
            LogDebug("Starting " + currentTaskName + ".");
            ProcessProgressMessage.MessageText2 = currentTaskName;
            ProcessProgressMessage.Bar1Current += 1;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                try
                {
                    // A HolidayPayWeeks of zero or less skips the calculation, but the step still
                    // completes and reports success.
                    if (payrollOption.HolidayPayWeeks > 0)
                    {
                        // Only employees in the group whose RecordStatus is not 2 and whose
                        // OnlyPersonnelFlag is false are loaded. Their histories are loaded
                        // eagerly in the same query.
                        var empEntities = TargetCompanyContext.PayrollEmployees
                            .Where(pe => pe.PayrollGroupCode == payrollOption.PayrollGroupCode && pe.RecordStatus != 2 && pe.OnlyPersonnelFlag == false)
                            .Include(ph => ph.PayrollHistories)
                            .ToList();

                        foreach (var emp in empEntities)
                        {
                            decimal weeksCount = 0;
                            decimal pay = 0;

                            // YearPeriod joins the tax year and period as text, so ordering is by
                            // string comparison. For example, tax year 2021 period 3 becomes
                            // "20213".
                            var holPayAveragingList = emp.PayrollHistories.Where(ph => ph.EmployeeReference == emp.EmployeeReference && ph.RecordStatus != 2)
                                                                    .Select(hi => new EmployeeHolidayAveragingHistoriesModel
                                                                    {
                                                                        YearPeriod = hi.TaxYear.ToString() + hi.Period.ToString(),
                                                                        PayForHolPayAv = hi.PayForHolPayAv,
                                                                        HrsForHolPayAv = hi.HrsForHolPayAv
                                                                    })
                                                                    .OrderBy(h => h.YearPeriod)
                                                                    .ToList();

                            // With fewer history records than the required weeks, every record is
                            // summed and counted.
                            if (holPayAveragingList.LongCount() < payrollOption.HolidayPayWeeks)
                            {
                                //if weeks count is less than required weeks
                                foreach (var hph in holPayAveragingList)
                                {
                                    weeksCount++;
                                    pay += hph.PayForHolPayAv;
                                }
                            }
                            else
                            {
                                //if weeks count is not less than required weeks, we cnt from last one
                                weeksCount = payrollOption.HolidayPayWeeks;
                                // Reversing puts the latest records first, so the loop sums the
                                // most recent HolidayPayWeeks entries.
                                holPayAveragingList.Reverse();

                                foreach (var hph in holPayAveragingList)
                                {
                                    // The counter starts at HolidayPayWeeks and stops the sum once
                                    // that many records are taken.
                                    if (weeksCount <= 0)
                                    {
                                        break;
                                    }
                                    pay += hph.PayForHolPayAv;
                                    weeksCount--;
                                }
                                // The loop has counted weeksCount down to zero, so it is reset and
                                // the divisor is HolidayPayWeeks. With 13 weeks and 20 records,
                                // the latest 13 are summed and divided by 13.
                                weeksCount = payrollOption.HolidayPayWeeks;
                            }

                            // weeksCount is zero only when the employee has no matching history
                            // records. That employee is skipped, which avoids dividing by zero and
                            // leaves their stored average unchanged.
                            if (weeksCount != 0)
                            {
                                // Each employee is updated by RecordId in its own bulk statement,
                                // inside the same transaction scope.
                                TargetCompanyContext.PayrollEmployees.Where(pem => pem.RecordId == emp.RecordId).Update(pemp => new Pegasus.Opera3SE.Data.OperaORM.Company.Models.PayrollEmployee()
                                {
                                    ThirteenWeekAveragePay = pay / weeksCount
                                });
                            }
                        }
                        empEntities.Clear();
                    }

                    scope.Complete();
                    // rowAffected is never increased in this method, so this line always reports
                    // "Updated 0".
                    resultBuilderList.AppendLine(String.Format("{0} (Updated {1})", currentTaskName, rowAffected));
                    LogDebug("Finished " + currentTaskName + ".");
                }
                catch (Exception ex)
                {
                    LogError("Error occured while processing " + currentTaskName + " : " + ex.Message, ex);
                    return false;
                }
            }

            return true;
        }
    }
}
