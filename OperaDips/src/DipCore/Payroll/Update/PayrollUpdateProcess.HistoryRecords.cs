/*
 * Writes payroll history for one employee during a payroll update. UpdateHistoryRecords first
 * checks DoHistory and the HistoryPeriods option. It then either updates the existing history row
 * for the current year and period, or builds one with GetNewPayrollHistoryRecord and bulk-inserts
 * it, and finally bulk-inserts rows for the following holiday periods. For holiday-pay employees
 * it divides the class-level holidayPayValue and holidayHrs before use, so every row and list
 * entry written afterwards carries the divided figures. Matching of existing rows uses cached
 * lists, while GetNewPayrollHistoryRecord queries the database context directly, and every
 * exception is logged rather than escaping the method.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using EntityFramework.Extensions;
using OperaDips.DipCore.Payroll.Update;
using OperaDips.DipCore.Payroll.Update.Models;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.OperaDips.DipUtils;

#endregion

namespace Pegasus.Opera3SE.OperaDips.DipCore.Payroll.Update
{
    public partial class PayrollUpdateProcess : DipCoreBase, IServerCommand
    {
        /// <summary>
        /// Runs once per employee and does nothing, not even the result line, when DoHistory is
        /// false or no history periods are configured. The count it reports covers only rows
        /// changed by the in-place update, not rows inserted.
        /// </summary>
        private void UpdateHistoryRecords(PayrollEmployee emp)
        {
            var result = 0;
            var taskName = PayrollUpdateTaskNames.UpdateHistoryRecords;

            LogDebug("Starting " + taskName + ".");
            try
            {
                var payrollHistList = new List<PayrollHistory>();
                if (DoHistory(emp) && payrollOption.HistoryPeriods > 0)
                {
                    // A non-numeric HolIndicator makes Convert.ToDecimal throw here; the error is
                    // logged and the holiday values stay undivided.
                    try
                    {
                        // With a numeric HolIndicator of N, the figures are split over the current
                        // period plus the N future rows written below. E.g. holidayPayValue 400
                        // with HolIndicator 3 becomes 100 per period.
                        if (payrollOption.HolidayPayWeeks > 0 &&
                            !string.IsNullOrWhiteSpace(emp.HolIndicator) && Convert.ToDecimal(emp.HolIndicator) > 0)
                        {
                            holidayPayValue /= (Convert.ToDecimal(emp.HolIndicator) + 1);
                            holidayHrs /= (Convert.ToDecimal(emp.HolIndicator) + 1);
                        }

                    }
                    catch (Exception ex)
                    {
                        LogError("Exception occurred in " + taskName + " - " + ex.Message + " Employee " + emp.EmployeeReference, ex);
                    }

                    try
                    {
                        // Builds the same concatenated key the lookup below compares: group code,
                        // trimmed reference, year, period and pay frequency. The period is
                        // CurrentPeriod + UpdateProgressMinCount with its first character dropped,
                        // the same way GetNewPayrollHistoryRecord writes Period, so a row created
                        // earlier is found again.
                        var employeeDetails = emp.PayrollGroupCode + emp.EmployeeReference.Trim()
                                              + Convert.ToString(payrollOption.CurrentYear).Trim()
                                              + Convert.ToString(payrollOption.CurrentPeriod + UpdateProgressMinCount)
                                                  .Trim().Substring(1) + emp.PayFrequency;

                        // No match means the row must be created. More than one match makes
                        // SingleOrDefault throw, which the catch below logs, so neither update nor
                        // insert happens for this employee.
                        var payrollHistoryRecord =
                            _payrollHistories.SingleOrDefault(ph => ph.PayrollGroupCode + ph.EmployeeReference.Trim() +
                            ph.TaxYear + ph.Period + ph.PayFrequency == employeeDetails);

                        if (payrollHistoryRecord != null)
                        {
                            decimal earningsUpToLelToDateThisPeriod;
                            decimal earningsUpToThrToDateThisPeriod;
                            decimal earningsUpToUelToDateThisPeriod;

                            earningsUpToLelToDateThisPeriod = 0;
                            earningsUpToThrToDateThisPeriod = 0;
                            earningsUpToUelToDateThisPeriod = 0;

                            // Zero-pads the year code to four characters to match NiYear: 2526
                            // gives "12526" then "2526", and 910 gives "10910" then "0910".
                            var currYear = Convert.ToString(payrollOption.CurrentYear + 10000).Substring(1, 4);

                            // The NIC summary is matched on NI code and the director flag of the
                            // employee's profile; with no summary the three to-date earnings are
                            // written as zero. A missing profile throws and is logged by the catch
                            // below.
                            var profileFlag = _payrollProfiles.SingleOrDefault(pp => pp.ProfileNumber == emp.ProfileNumber).DirsFlag;
                            var nicSummary = _payrollNics.SingleOrDefault(ni => ni.PayrollGroupCode == emp.PayrollGroupCode && ni.EmployeeReference == emp.EmployeeReference && ni.NiYear == currYear && ni.NiCode == emp.NiCode && ni.DirectorFlag == profileFlag);
                            if (nicSummary != null)
                            {
                                earningsUpToLelToDateThisPeriod = nicSummary.EarningsUpToLelCarryForward;
                                earningsUpToThrToDateThisPeriod = nicSummary.EarningsUpToThrCarryForward;
                                earningsUpToUelToDateThisPeriod = nicSummary.EarningsUpToUelCarryForward;
                            }

                            // The EntityFramework.Extensions batch Update issues one UPDATE for
                            // the matching RecordId without loading the entity, and its
                            // affected-row count feeds the result line.
                            result += TargetCompanyContext.PayrollHistories
                                .Where(ph => ph.RecordId == payrollHistoryRecord.RecordId)
                                .Update(s => new PayrollHistory
                                {
                                    PayForHolPayAv = holidayPayValue,
                                    HrsForHolPayAv = holidayHrs,
                                    RecordLastModifiedDate = DateTime.Now,
                                    EarningsUpToLelToDateThisPeriod = earningsUpToLelToDateThisPeriod,
                                    EarningsUpToThrToDateThisPeriod = earningsUpToThrToDateThisPeriod,
                                    EarningsUpToUelToDateThisPeriod = earningsUpToUelToDateThisPeriod
                                });

                            // empHistHolPayList is a class-level list, so entries for each updated
                            // history row accumulate across employees, pairing the row id with the
                            // holiday figures written to it.
                            empHistHolPayList.Add(new EmployeeHistoryHolidayPayModel
                            {
                                EmpId = emp.RecordId,
                                HolidayHrs = holidayHrs,
                                HolidayPayValue = holidayPayValue,
                                HistRecordId = payrollHistoryRecord.RecordId
                            });
                        }
                        else
                        {
                            // Reserves a single record id; this row is inserted at once rather
                            // than with the future-period rows below.
                            var newRecId = TargetCompanyContext.GetNewRecordIdBatch(PayrollHistory.GetDatabaseTableName(), 1);
                            payrollHistList.Add(GetNewPayrollHistoryRecord(emp, newRecId));

                            BulkUpdateUtil.BulkInsert(payrollHistList,
                                TargetCompanyContext.Database.Connection as SqlConnection, PayrollHistory.GetDatabaseTableName(), false, 180, 10000);
                            // Clearing matters because payrollHistList is reused for the
                            // future-period rows; without it the current-period row would be
                            // bulk-inserted a second time.
                            payrollHistList.Clear();
                        }
                    }
                    catch (Exception ex)
                    {
                        LogError("Exception occurred in " + taskName + " - " + ex.Message + " Employee " + emp.EmployeeReference, ex);
                    }

                    // Both start at the current period and year code and are moved on by the loops
                    // below when the year rolls over.
                    var currPeriod = payrollOption.CurrentPeriod;
                    var histYear = payrollOption.CurrentYear;

                    // Holiday-pay employees get one row per holiday period carrying the divided
                    // pay and hours; otherwise rows are still created for the holiday weeks, but
                    // without those two values.
                    if (payrollOption.HolidayPayWeeks > 0 &&
                        !string.IsNullOrWhiteSpace(emp.HolIndicator) && Convert.ToDecimal(emp.HolIndicator) > 0)
                    {
                        for (var j = 1; j <= Convert.ToDecimal(emp.HolIndicator); j++)
                        {
                            // Rolls into the next year after period 52, or 53 for groups with a
                            // week 53. Setting currPeriod to 1 - j makes currPeriod + j equal 1 on
                            // this pass, and later passes continue 2, 3 and so on. Adding 101
                            // moves both halves of the year code on by one, e.g. 2526 to 2627.
                            // Trace: current period 51, 52-week group, three holiday periods gives
                            // 52, then 1 and 2 of the next year.
                            if (payrollGroupHasWeek53 && currPeriod + j > 53 ||
                                !payrollGroupHasWeek53 && currPeriod + j > 52)
                            {
                                currPeriod = 1 - j;
                                histYear = histYear + 101;
                            }

                            // Period is the last two characters of the offset sum, so the sum must
                            // have at least two characters or Substring throws and the outer catch
                            // logs it.
                            var currPeriodStr = Convert.ToString(currPeriod + UpdateProgressMinCount + j);

                            var ph = TargetCompanyContext.GetNewPayrollHistory(true, true);

                            ph.EmployeeReference = emp.EmployeeReference;
                            ph.TaxYear = Convert.ToString(histYear);
                            ph.Period = currPeriodStr.Substring(currPeriodStr.Length - 2);
                            ph.PayrollGroupCode = emp.PayrollGroupCode;

                            ph.PayForHolPayAv = holidayPayValue;
                            ph.HrsForHolPayAv = holidayHrs;
                            ph.NumberPeriodsPaidFor = 0;
                            // Each future row's pay date is the usual pay date plus one week per
                            // step, so j = 2 gives the usual date plus 14 days; a null
                            // UsualPayDate makes .Value throw.
                            ph.PayDateForPeriod = payrollCalendar.UsualPayDate.Value.AddDays(j * 7);
                            ph.ActualPayDate = payrollCalendar.ActualPayDate;
                            ph.PayFrequency = emp.PayFrequency;
                            ph.RecordCreationDate = DateTime.Now;
                            payrollHistList.Add(ph);
                        }
                    }
                    else
                    {
                        // count resolves to HolIndicator when it is numeric and positive,
                        // otherwise to CompanyHolidayWeeks. With a blank indicator and no company
                        // holiday weeks it stays 0 and no rows are built; HolIndicator "0" with
                        // CompanyHolidayWeeks 2 gives 2 rows.
                        decimal count = 0;
                        if (payrollOption.CompanyHolidayWeeks > 0 || !string.IsNullOrWhiteSpace(emp.HolIndicator))
                        {
                            if (!string.IsNullOrWhiteSpace(emp.HolIndicator))
                            {
                                count = Convert.ToDecimal(emp.HolIndicator) > 0
                                            ? Convert.ToDecimal(emp.HolIndicator)
                                            : payrollOption.CompanyHolidayWeeks;
                            }
                            else
                            {
                                count = payrollOption.CompanyHolidayWeeks;
                            }
                        }
                        for (var i = 1; i <= count; i++)
                        {
                            // Same year rollover as in the holiday-pay loop above.
                            if (payrollGroupHasWeek53 && currPeriod + i > 53 ||
                                !payrollGroupHasWeek53 && currPeriod + i > 52)
                            {
                                currPeriod = 1 - i;
                                histYear = histYear + 101;
                            }

                            var currPeriodStr = Convert.ToString(currPeriod + UpdateProgressMinCount + i);

                            var ph = TargetCompanyContext.GetNewPayrollHistory(true, true);

                            ph.EmployeeReference = emp.EmployeeReference;
                            ph.TaxYear = Convert.ToString(histYear);
                            ph.Period = currPeriodStr.Substring(currPeriodStr.Length - 2);
                            ph.PayrollGroupCode = emp.PayrollGroupCode;

                            ph.NumberPeriodsPaidFor = 0;
                            ph.PayDateForPeriod = payrollCalendar.UsualPayDate.Value.AddDays(i * 7);
                            ph.ActualPayDate = payrollCalendar.ActualPayDate;
                            ph.PayFrequency = emp.PayFrequency;
                            ph.RecordCreationDate = DateTime.Now;
                            payrollHistList.Add(ph);
                        }
                    }


                    // One bulk insert for all future-period rows, with the same table, timeout and
                    // batch arguments as the single-row insert.
                    if (payrollHistList.Count > 0)
                    {
                        BulkUpdateUtil.BulkInsert(payrollHistList,
                            TargetCompanyContext.Database.Connection as SqlConnection, PayrollHistory.GetDatabaseTableName(), false, 180, 10000);
                        payrollHistList.Clear();
                    }

                    // Reached only when history was processed and no exception escaped to the
                    // outer catch.
                    resultBuilderList.AppendLine(string.Format("{0} (Updated {1})", taskName, result));
                    LogDebug("Finished " + taskName + ".");
                }
            }
            catch (Exception ex)
            {
                // Covers DoHistory, the HolIndicator conversions in the loop conditions and the
                // final bulk insert; when reached, the result line and finish message are skipped.
                LogError("Exception occurred in " + taskName + " - " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns false for any employee whose LvrStatus is D or H, and for weekly-paid employees
        /// whose HolIndicator is one of A to F; every other employee returns true. A null
        /// HolIndicator or LvrStatus is simply not found in the lists.
        /// </summary>
        private bool DoHistory(PayrollEmployee emp)
        {
            var doHist = false;

            var holallowanceList = new List<string>() { "A", "B", "C", "D", "E", "F" };
            var lvrStatusList = new List<string>();
            lvrStatusList.Add("D"); // Derived From LVR (For WK 53 Week)
            lvrStatusList.Add("H"); // Derived From LVR (For Prev Yr Updates)

            if (emp.LvrStatus != "D")
            {
                if (emp.PayFrequency == "W")
                {
                    if (!holallowanceList.Contains(emp.HolIndicator))
                    {
                        doHist = true;
                    }
                }
                else
                {
                    doHist = true;
                }
            }

            if (lvrStatusList.Contains(emp.LvrStatus))
                doHist = false;

            return doHist;
        }

        /// <summary>
        /// Builds, but does not save, the current-period history row; the caller supplies the
        /// record id and performs the insert. Per-period amounts such as Ssp are the
        /// to-date-this-period total minus the to-date total, e.g. 300 - 200 gives 100.
        /// </summary>
        private PayrollHistory GetNewPayrollHistoryRecord(PayrollEmployee emp, int recId)
        {
            // The extras row is optional: when none matches, both Spbp values fall back to 0. More
            // than one match throws, which the caller's catch logs.
            var payrollEmployeeExtraData = TargetCompanyContext.PayrollEmployeeExtras.SingleOrDefault(pp =>
                pp.EmployeeReference == emp.EmployeeReference &&
                pp.PayrollGroupCode == emp.PayrollGroupCode);
            var spbpToDateThisPeriod = payrollEmployeeExtraData?.SpbpToDateThisPeriod ?? 0;
            var spbpNiToDate = payrollEmployeeExtraData?.SpbpNiToDate ?? 0;
            // Unused text columns are set to a single space and the date columns to null, and
            // RecordStatus becomes 2 for LvrStatus X. The stored tax code is the trimmed Taxpayer
            // value joined to TaxCode. TaxDueThisPeriod and TaxRegulatoryLimitThisPeriod start at
            // 0 and are set only for K codes below.
            var ph = new PayrollHistory
            {
                RecordId = recId,
                PayrollGroupCode = emp.PayrollGroupCode,
                EmployeeReference = emp.EmployeeReference,
                TaxYear = Convert.ToString(payrollOption.CurrentYear).Trim(),
                Period = Convert.ToString(payrollOption.CurrentPeriod + UpdateProgressMinCount).Trim()
                    .Substring(1),

                Ssp = emp.ToDateThisPeriodSspReceived - emp.ToDateSspReceived,
                Smp = emp.ToDateThisPeriodSmpReceived - emp.ToDateSmpReceived,
                TotalPay = emp.TPGrossPay2,
                AccrHolPay = emp.ToDateThisPeriodHoliday,
                TaxablePay = emp.ThisPeriodTaxablePay,
                Tax = emp.ThisPeriodTax,
                NetPay = emp.ThisPeriodNetPay,
                EmployersNi = emp.ThisPeriodEmployersNi,
                EmployeesNi = emp.ThisPeriodEmployeesNi,
                ContractedOutNi = emp.ThisPeriodContractedOutNi,
                EarningsNi = emp.ThisPeriodNiablePay,
                EarningsContractedOutNi = emp.ThisPeriodContractedOutNiablePay,
                EmployeesComp = emp.ThisPeriodEmployeesComp,
                EmployersComp = emp.ThisPeriodEmployersComp,
                Pension = emp.ThisPeriodPension,
                Pensionable = emp.ThisPeriodPensionable,
                TaxCode = emp.Taxpayer.Trim() + emp.TaxCode,
                NiCode = emp.NiCode,
                TaxNotDeducted = emp.TaxNotDeducted,
                StudentLoan = emp.StudentLoanThisPeriod,
                EmployeesNiRefund = emp.EmployeeNiRefundThisPeriod,
                SspableEarnings = emp.SspablePay,
                SmpableEarnings = emp.SspablePay,
                PayFrequency = emp.PayFrequency,
                SppAdoptionThisPeriod = emp.SppAdoptionToDateThisPeriod - emp.SppAdoptionToDate,
                SppBirthThisPeriod = emp.SppBirthToDateThisPeriod - emp.SppBirthToDate,
                SapThisPeriod = emp.SapToDateThisPeriod - emp.SapToDate,

                EmployersNiToDate = emp.EmployersNiToDateThisPeriod,
                EmployeesNiToDate = emp.EmployeesNiToDateThisPeriod,
                NiableEarningsToDate = emp.NiableEarningsToDateThisPeriod,
                DirectorFlag = payrollProfile.DirsFlag,
                EarningsThisPeriodToLel = emp.EarningsUpToLelThisPeriod,
                EarningsThisPeriodToThr = emp.EarningsUpToThrThisPeriod,
                EarningsThisPeriodToUel = emp.EarningsUpToUelThisPeriod,
                EarningsThisPeriodToUap = emp.EarningsUpToUapThisPeriod,
                TotalFreePayToDate = emp.TotalFreePayToDateThisPeriod,
                TotalAdditionalPayToDate = emp.TotalAdditionalPayToDateThisPeriod,
                TaxDueThisPeriod = 0,
                TaxRegulatoryLimitThisPeriod = 0,
                TaxCodeChangedThisPeriod = !string.IsNullOrWhiteSpace(emp.TaxCodeAtPrevPeriod) && emp.TaxCodeAtPrevPeriod != emp.TaxCode,

                PostGradLoan = emp.PostGradThisPeriod,
                AsppShppBirthThisPeriod = emp.ShppBirthToDateThisPeriod - emp.ShppBirthToDate,
                AsppShppAdoptThisPeriod = emp.ShppAdoptToDateThisPeriod - emp.ShppAdoptToDate,
                PayForHolPayAv = holidayPayValue,
                HrsForHolPayAv = holidayHrs,

                Memo = " ",
                TextMemo = " ",
                SconApplicableForPayPeriod = " ",
                NiAdjNiCode = " ",
                NiAdjScon = " ",
                PssPayslipImageFileName = " ",
                PssImageTime = " ",
                PwxUniqueId = " ",
                WeekMonth1Flag = " ",
                ActualPayDate = null,
                EmailPayslipDate = null,
                PayDateForPeriod = null,
                PssImageDate = null,
                GrossPayToDateThisPeriod = emp.TotalGrossPayTptd,
                CharityPaidToDateThisPeriod = emp.ToDateThisPeriodCharityPaid,
                SspToDateThisPeriod = emp.ToDateThisPeriodSspReceived,
                SmpToDateThisPeriod = emp.ToDateThisPeriodSmpReceived,
                SppBirthToDateThisPeriod = emp.SppBirthToDateThisPeriod,
                SppAdoptToDateThisPeriod = emp.SppAdoptionToDateThisPeriod,
                SapToDateThisPeriod = emp.SapToDateThisPeriod,
                ShppBirthToDateThisPeriod = emp.ShppBirthToDateThisPeriod,
                ShppAdoptToDateThisPeriod = emp.ShppAdoptToDateThisPeriod,
                SpbpToDateThisPeriod = emp.SpbpToDateThisPeriod,
                SncpToDateThisPeriod = emp.SncpToDateThisPeriod,
                SpbpNiPd = spbpToDateThisPeriod,
                PensionablePayToDateThisPeriod = emp.ToDateThisPeriodPensionable,
                NetPayPenToDateThisPeriod = emp.ToDateThisPeriodPensionPaid,
                NotNetPayPenToDateThisPeriod = emp.NotNetPayPenToDateThisPeriod,
                BenfTaxedToDateThisPeriod = emp.BenfTaxedToDateThisPeriod,
                StudentLoanToDateThisPeriod = emp.StudentLoanCarryForward,
                PostgradLoanToDateThisPeriod = emp.PostGradCarryForward,
                Class1aToDateThisPeriod = emp.Class1aNicToDateThisPeriod,
                RecordCreationDate = DateTime.Now,
                RecordLastModifiedDate = DateTime.Now,
                RecordStatus = emp.LvrStatus == "X" ? (short)2 : emp.RecordStatus
            };

            // For K codes the tax due is the tax deducted plus the tax not deducted. The limit
            // multiplies taxable pay by tempLimit for taxpayer S, otherwise by limitS1. The inner
            // Floor truncates that product, and the outer Floor truncates it, divided by
            // UpdateProgressMinCount, to three decimal places.
            if (emp.TaxCode.StartsWith("K"))
            {
                ph.TaxDueThisPeriod = emp.TaxNotDeducted + emp.ThisPeriodTax;
                ph.TaxRegulatoryLimitThisPeriod =
                    Math.Floor(Math.Floor(emp.ThisPeriodTaxablePay * (emp.Taxpayer == "S" ? tempLimit : limitS1) / UpdateProgressMinCount * UpdateProgressMinCount) / UpdateProgressMinCount * 1000) / 1000;
            }

            // These columns are filled only from the given year codes on; for earlier years they
            // keep the values of the newly constructed object.
            if (payrollOption.CurrentYear >= 2021)
            {
                ph.SpbpThisPeriod = emp.SpbpToDateThisPeriod - emp.SpbpToDate;
                ph.Class1aNicThisPeriod = emp.Class1aNicToDateThisPeriod - emp.Class1aNicToDate;
            }

            if (payrollOption.CurrentYear >= 2526)
            {
                ph.SncpThisPeriod = emp.SncpToDateThisPeriod - emp.SncpToDate;
            }

            if (payrollOption.CurrentYear >= 2627)
            {
                // Uses the extras values read at the top, so a missing extras row gives 0 here.
                ph.SpbpNiToDateThisPeriod = spbpToDateThisPeriod - spbpNiToDate;
            }

            // Employees with Wk1Mth1Flag Y, and D codes from year code 1112, store zero pay and
            // tax to date. NT codes keep pay to date but zero tax; all others copy both to-date
            // totals.
            if (emp.Wk1Mth1Flag == "Y" || (emp.TaxCode.StartsWith("D") && payrollOption.CurrentYear >= 1112))
            {
                ph.TotalPayToDate = 0;
                ph.TotalTaxDueToDate = 0;
            }
            else if (emp.TaxCode.StartsWith("NT"))
            {
                ph.TotalPayToDate = emp.ToDateThisPeriodTaxablePay;
                ph.TotalTaxDueToDate = 0;
            }
            else
            {              
                ph.TotalPayToDate = emp.ToDateThisPeriodTaxablePay;
                ph.TotalTaxDueToDate = emp.ToDateThisPeriodTaxPaid;
            }

            // Same four-character padded year as in UpdateHistoryRecords.
            var currYear = Convert.ToString(payrollOption.CurrentYear + 10000).Substring(1, 4);
            try
            {
                // Unlike the caller's cached lookup, this reads the database and takes the first
                // of several NIC summaries instead of throwing. A missing profile throws; the
                // error is logged, and the row is still returned without these three earnings
                // columns set here.
                var profileFlag = TargetCompanyContext.PayrollProfiles.SingleOrDefault(pp => pp.ProfileNumber == emp.ProfileNumber).DirsFlag;
                var nicSummary = TargetCompanyContext.PayrollNics.Where(ni => ni.PayrollGroupCode == emp.PayrollGroupCode && ni.EmployeeReference == emp.EmployeeReference && ni.NiYear == currYear && ni.NiCode == emp.NiCode && ni.DirectorFlag == profileFlag).ToList();
                if (nicSummary.Count() > 0)
                {
                    var empNicSummaryRecord = nicSummary.First();
                    ph.EarningsUpToLelToDateThisPeriod = empNicSummaryRecord.EarningsUpToLelCarryForward;
                    ph.EarningsUpToThrToDateThisPeriod = empNicSummaryRecord.EarningsUpToThrCarryForward;
                    ph.EarningsUpToUelToDateThisPeriod = empNicSummaryRecord.EarningsUpToUelCarryForward;
                }
                else
                {
                    ph.EarningsUpToLelToDateThisPeriod = 0;
                    ph.EarningsUpToThrToDateThisPeriod = 0;
                    ph.EarningsUpToUelToDateThisPeriod = 0;
                }
            }
            catch (Exception ex)
            {
                LogError("Exception occurred in GetNewPayrollHistoryRecord()  - " + ex.Message + " Employee " + emp.EmployeeReference, ex);
            }

            return ph;
        }
    }
}
