/*
 * Helper members for the payroll update: bit-flag merging, period-end carry-forward of
 * auto-enrolment values, removal of every record and P60 image belonging to an erased employee,
 * building transaction-history rows, period arithmetic and year comparison. Several helpers read
 * shared state held elsewhere in the class: payrollOption for the current year, period and pay
 * frequency, payrollCalendar, TargetCompanyContext and OperaUserId. Each database helper logs a
 * start line, appends a "name (Updated n)" or "name (Deleted n)" line to resultBuilderList, and
 * logs any exception rather than throwing, so a failing step does not stop the steps that follow.
 */
using EntityFramework.Extensions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Text;
using System.Transactions;
using OperaDips.DipCore.Payroll.Update;
using OperaDips.DipCore.Payroll.Update.Models;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Payroll.Update
{
    public partial class PayrollUpdateProcess : DipCoreBase, IServerCommand
    {
        #region [Fields]
        /// <summary>
        /// Collects one summary line per completed update step. A step that throws adds no line
        /// here, because the append is inside its try block.
        /// </summary>
        private StringBuilder resultBuilderList = new StringBuilder();
        Dictionary<int, string> vatKeySearchFields = new Dictionary<int, string>();

        private List<PayrollEmployeeModel> _payrollEmployees = new List<PayrollEmployeeModel>();
        private List<PayrollPaymentsDeductn> _paymentDeductions = new List<PayrollPaymentsDeductn>();
        private List<PayrollProfile> _payrollProfiles = new List<PayrollProfile>();

        private List<PayrollNic> _payrollNics = new List<PayrollNic>();

        private const decimal UpdateProgressPercent = 20;
        #endregion

        #region [Auxillary Functions]

        /// <summary>
        /// The initializer runs when the instance is built, so by default this holds the
        /// construction time rather than the time of each read.
        /// </summary>
        protected DateTime SystemDate { get; set; } = DateTime.Now;

        /// <summary>
        /// Merges flags into an existing value by OR only, so set bits are never cleared. The cast
        /// drops any fraction. For example, currentValue 5 with only pendb true gives 5 | 2 = 7,
        /// and with sals true as well gives 7 | 16 = 23.
        /// </summary>
        int UpdateBitFlags(decimal currentValue, bool flexpen, bool pendb, bool pensih, bool pcels, bool sals)
        {
            int bits = (int)currentValue;

            if (flexpen)
                bits |= 0x001;
            if (pendb)
                bits |= 0x002;
            if (pensih)
                bits |= 0x004;
            if (pcels)
                bits |= 0x008;
            if (sals)
                bits |= 16;

            return bits;
        }

        /// <summary>
        /// Rolls the enrolment's this-period values into the last-period columns and clears the
        /// period overrides and PRP dates. A null enrol still logs "(Updated 0)".
        /// </summary>
        private void UpdateEmployeeEnrolmentDetails(PayrollEmpAutoEnrol enrol)
        {
            int modifiedCount = 0;
            string methodName = PayrollUpdateTaskNames.UpdateEmployeeEnrolmentDetails;

            LogDebug("Starting " + methodName + ".");

            try
            {
                if (enrol != null)
                {
                    // Clearing the notice flag on the passed object before the update means the
                    // value written below is false for a leaver.
                    if (employeeLeaver)
                        enrol.InNoticePeriod = false;

                    // A set-based update issued against the database for the matching RecordId.
                    // The enrol object itself only supplies the values, and the count returned is
                    // the number of rows changed.
                    modifiedCount = TargetCompanyContext.PayrollEmpAutoEnrols
                        .Where(pe => pe.RecordId == enrol.RecordId)
                        .Update(pe => new PayrollEmpAutoEnrol
                        {
                            CategoryLastperiod = enrol.CategoryThisPeriod,
                            OverrideCategoryThisPeriod = false,
                            StatusLastperiod = enrol.StatusThisPeriod,
                            OverrideAeEarn = false,
                            FirstEjDateLastperiod = enrol.FirstEjDateCp,
                            DateEjRegainedLastperiod = enrol.DateEjRegainedThisPeriod,
                            FirstNejDateLastperiod = enrol.FirstNejDateThisPeriod,
                            FirstEwDateLastperiod = enrol.FirstEwDateThisPeriod,
                            PrpStartDate = null,
                            PrpEndDate = null,
                            InNoticePeriod = enrol.InNoticePeriod,
                            RecordLastModifiedDate = DateTime.Now
                        });
                }

                resultBuilderList.AppendLine(string.Format("{0} (Updated {1})", methodName, modifiedCount));
                LogDebug("Finished " + methodName + ".");
            }
            catch (Exception err)
            {
                LogError("Exception occurred in " + methodName + " - " + err.Message, err);
            }
        }

        /// <summary>
        /// Acts only on employees whose LvrStatus is "X". For any other status nothing is deleted
        /// and "(Deleted 0)" is still recorded. The deletion counts from every table are summed
        /// into a single figure.
        /// </summary>
        private void DeleteChildRecordsForAnErasedEmployee(PayrollEmployee emp)
        {
            int deletedCount = 0;
            var methodName = PayrollUpdateTaskNames.DeleteChildRecordsForAnErasedEmployee;

            LogDebug("Starting " + methodName + ".");

            try
            {
                if (emp.LvrStatus == "X")
                {
                    deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext,
                        (PayrollTransaction t) => t.EmployeeReference == emp.EmployeeReference,
                        (PayrollTransaction x) => x.RecordId,
                        methodName, false);

                    #region Delete P60 image childs

                    // Image deletion has its own try block, so a failing file removal is logged
                    // and the row deletions below still run.
                    try
                    {
                        // Reads from the in-memory history list rather than the database. Only
                        // rows with a non-empty Memo are kept, and that value is used as the image
                        // file name.
                        var payrollHistories = this._payrollHistories.Where(ph => ph.EmployeeReference == emp.EmployeeReference && ph.Memo != string.Empty).ToList();
                        if (payrollHistories != null)
                        {
                            foreach (var his in payrollHistories)
                            {
                                DeletePDFs(his.Memo, "PayImage");
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        LogError("Exception occurred in " + methodName + " - " + err.Message + " Employee Ref. " + emp.EmployeeReference, err);
                    }
                    #endregion

                    // The history rows are deleted after their image files, while the Memo names
                    // are still available in the cached list.
                    deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PayrollHistory h) => h.EmployeeReference == emp.EmployeeReference, (PayrollHistory x) => x.RecordId, methodName, false);
                    deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PayrollNic n) => n.EmployeeReference == emp.EmployeeReference, (PayrollNic x) => x.RecordId, methodName, false);
                    deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PersonnelEmployee e) => e.EmployeeReference == emp.EmployeeReference, (PersonnelEmployee x) => x.RecordId, methodName, false);
                    deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PayrollSspEmpDailyDetail s) => s.EmployeeReference == emp.EmployeeReference, (PayrollSspEmpDailyDetail x) => x.RecordId, methodName, false);
                    deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PayrollSspEmployeeQualifyingDay s) => s.EmployeeReference == emp.EmployeeReference, (PayrollSspEmployeeQualifyingDay x) => x.RecordId, methodName, false);
                    deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PayrollSmpEmpDetail s) => s.EmployeeReference == emp.EmployeeReference, (PayrollSmpEmpDetail x) => x.RecordId, methodName, false);
                    deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PayrollPaterAdoptEmpDetl p) => p.EmployeeReference == emp.EmployeeReference, (PayrollPaterAdoptEmpDetl x) => x.RecordId, methodName, false);
                    deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PayrollEmpTaxCredit e) => e.EmployeeReference == emp.EmployeeReference, (PayrollEmpTaxCredit x) => x.RecordId, methodName, false);
                    deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PayrollEmpPensionDetail e) => e.EmployeeReference == emp.EmployeeReference, (PayrollEmpPensionDetail x) => x.RecordId, methodName, false);
                    deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PayrollEmpAttachOrder e) => e.EmployeeReference == emp.EmployeeReference, (PayrollEmpAttachOrder x) => x.RecordId, methodName, false);
                    deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PayrollTransactionHistory t) => t.EmployeeReference == emp.EmployeeReference, (PayrollTransactionHistory x) => x.RecordId, methodName, false);
                    deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PersonnelSalaryHistory s) => s.EmployeeReference == emp.EmployeeReference, (PersonnelSalaryHistory x) => x.RecordId, methodName, false);
                    deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PersonnelJobDetail j) => j.EmployeeReference == emp.EmployeeReference, (PersonnelJobDetail x) => x.RecordId, methodName, false);
                    deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PersonnelAbsenceRecord a) => a.EmployeeReference == emp.EmployeeReference, (PersonnelAbsenceRecord x) => x.RecordId, methodName, false);
                    deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PersonnelDisciplineRecord d) => d.EmployeeReference == emp.EmployeeReference, (PersonnelDisciplineRecord x) => x.RecordId, methodName, false);
                    deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PersonnelTrainingRecord t) => t.EmployeeReference == emp.EmployeeReference, (PersonnelTrainingRecord x) => x.RecordId, methodName, false);
                    deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PersonnelEmployeePattern e) => e.EmployeeReference == emp.EmployeeReference, (PersonnelEmployeePattern x) => x.RecordId, methodName, false);
                    deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PayrollEmpAutoEnrol a) => a.EmployeeReference == emp.EmployeeReference, (PayrollEmpAutoEnrol x) => x.RecordId, methodName, false);
                    deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PayrollEmployeeContact e) => e.EmployeeReference == emp.EmployeeReference, (PayrollEmployeeContact x) => x.RecordId, methodName, false);
                    // Held pension contributions, and the car benefit rows below, are matched on
                    // payroll group as well as on employee reference. Rows for this reference
                    // under another group are kept.
                    deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PayrollEmpPenHeldContrib t) => t.EmployeeReference == emp.EmployeeReference && t.PayrollGroupCode == emp.PayrollGroupCode, (PayrollEmpPenHeldContrib x) => x.RecordId, methodName, false);
                    deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PayrollCompanyCarBenefit c) => c.EmployeeReference == emp.EmployeeReference && c.PayrollGroupCode == emp.PayrollGroupCode, (PayrollCompanyCarBenefit x) => x.RecordId, methodName, false);
                    deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PayrollEeMainArchive ee) => ee.EmployeeReference == emp.EmployeeReference, (PayrollEeMainArchive x) => x.RecordId, methodName, false);
                    deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PayrollEeNiArchive en) => en.EmployeeReference == emp.EmployeeReference, (PayrollEeNiArchive x) => x.RecordId, methodName, false);
                    // The employee master row is removed after all of its dependent tables.
                    deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PayrollEmployee e) => e.EmployeeReference == emp.EmployeeReference, (PayrollEmployee x) => x.RecordId, methodName, false);

                    // The DPS tables are cleared only when QUASALIX DPS is in use. Otherwise their
                    // rows for this employee are left as they are.
                    if (payrollOption.UseQuasalixDps)
                    {
                        deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PayrollEeDpsHistory en) => en.EmployeeReference == emp.EmployeeReference, (PayrollEeDpsHistory x) => x.RecordId, methodName, false);
                        deletedCount += BulkUpdateUtil.DeleteRecords(TargetCompanyContext, (PayrollEeDpsAction e) => e.EmployeeReference == emp.EmployeeReference, (PayrollEeDpsAction x) => x.RecordId, methodName, false);
                    }
                }
                resultBuilderList.AppendLine(string.Format("{0} (Deleted {1})", methodName, deletedCount));
                LogDebug("Finished " + methodName + ".");
            }
            catch (Exception err)
            {
                LogError("Exception occurred in " + methodName + " - " + err.Message, err);
            }

        }

        /// <summary>
        /// Remove images file linked to P60 result.
        /// </summary>
        /// <param name="fileName">Name of the image file.</param>
        private void DeletePDFs(string fileName, string pdfFolder)
        {
            LogTrace("Deleting File " + fileName);
            try
            {
                // Builds companyPDFInvoiceFolder\pdfFolder\fileName. A file that does not exist is
                // skipped silently, and I/O errors are logged rather than thrown.
                var filePath = Path.Combine(this.companyPDFInvoiceFolder, pdfFolder, fileName);
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                    LogTrace("File - " + fileName + " deleted successfully");
                }
            }
            catch (Exception err)
            {
                LogError("Remove File failed. " + fileName + ".", err);
            }
        }

        private void PurgeHistoricalP60Images()
        {

        }

        /// <summary>
        /// Copies a live transaction into a new history row with the supplied id and stamps it with
        /// the current tax year, period, frequency, pay date and user.
        /// </summary>
        private PayrollTransactionHistory CreateTransactionHistory(PayrollTransaction tran, int newId)
        {
            PayrollTransactionHistory his = new PayrollTransactionHistory();

            his.RecordId = newId;
            his.EmployeeReference = tran.EmployeeReference;
            his.PaymentDeductionCode = tran.Code;
            his.PermanentValue = tran.PermValue;
            his.TemporaryValue = tran.TempValue;
            his.UnitsHours = tran.Units;
            his.Rate = tran.Rate;
            his.ThisPeriodPayValue = tran.ThisPeriodValue;
            his.BalanceToDate = tran.ToDateBalance;
            his.BalanceToDatePlusThisPeriod = tran.ToDateThisPeriodBalance;
            his.PercentageIndicator = tran.PercFlag;
            his.ZeroiseThisPeriodIndicator = tran.TempZeroFlag;
            his.PayrollGroupCode = tran.PayrollGroupCode;
            his.NominalProjectCode = tran.NominalProjectCode;
            his.NominalDepartmentCode = tran.NominalDepartmentCode;
            // Zero-padded text: year 23 becomes "0023", and the period on the next line, 3,
            // becomes "03".
            his.TaxYear = Convert.ToString(payrollOption.CurrentYear).Trim().PadLeft(4, '0');
            his.PaymentPeriod = Convert.ToString(payrollOption.CurrentPeriod).Trim().PadLeft(2, '0');
            his.PaymentFrequency = payrollOption.PayPeriods.Trim();
            his.ActualPaymentDate = payrollCalendar.ActualPayDate;
            his.CreationDate = DateTime.Now.Date;
            // TimeOfDay text such as "14:05:09.1234567" is cut to "14:05:09". When the time is a
            // whole second the text is already eight characters long.
            his.CreationTime = DateTime.Now.TimeOfDay.ToString().Substring(0, 8);
            his.CreationUser = OperaUserId;
            // A new GUID written as 32 hex characters with the hyphens removed.
            his.PwxUniqueId = Guid.NewGuid().ToString().Replace("-", string.Empty);
            his.RecordCreationDate = DateTime.Now;
            his.RecordLastModifiedDate = DateTime.Now;
            his.RecordStatus = 1;

            return his;
        }

        /// <summary>
        /// Turns a count of periods into a combined year/period figure counted back from the
        /// current year and period. The first character of PayPeriods must exist, or Substring
        /// throws.
        /// </summary>
        private decimal GetEstimatedValue(decimal sumNP)
        {
            // With a "2" or "4" prefix the count is doubled or quadrupled before splitting. These
            // prefixes still use 52 periods per year below.
            if (payrollOption.PayPeriods.Substring(0, 1) == "2") { sumNP *= 2m; }
            else if (payrollOption.PayPeriods.Substring(0, 1) == "4") { sumNP *= 4m; }

            decimal periodVal = (payrollOption.PayPeriods.Substring(0, 1) == "M") ? 12 : 52;
            decimal currentPeriod = payrollOption.CurrentPeriod;
            // Both values are truncated: 60 weekly periods give years 1 and quotient 8.
            int years = (int)(sumNP / periodVal);
            int quotient = (int)(sumNP % periodVal);

            string year = Convert.ToString(payrollOption.CurrentYear).Trim().PadLeft(4, '0');
            // Built from the year text. "2023" gives "1"+"20"+"1"+"23" = 120123, and "1999" gives
            // "1"+"19"+"0"+"99" = 119099.
            int zeroCounter = Convert.ToInt32((Convert.ToInt32(year.Substring(0, 2)) < 50 ? "1" : "0") + year.Substring(0, 2) +
                                               (Convert.ToInt32(year.Substring(year.Length - 2, 2)) < 50 ? "1" : "0") + year.Substring(year.Length - 2, 2));

            decimal IncYear;
            decimal IncCurrentPeriod;
            // Worked example, with 2023, period 5, weekly and sumNP 60: quotient 8 >= 5, so
            // IncYear = 120123 - 1000 - 1000 - 1 - 1 = 118121 and IncCurrentPeriod = 52 - 8 + 5 =
            // 49. With sumNP 55, quotient 3 < 5, so IncYear = 120123 - 1000 - 1 = 119122 and the
            // period is 2.
            if (quotient >= currentPeriod)
            {
                IncYear = zeroCounter - (years * 1000) - 1000 - years - 1;
                IncCurrentPeriod = periodVal - quotient + currentPeriod;
            }
            else
            {
                IncYear = zeroCounter - (years * 1000) - years;
                IncCurrentPeriod = currentPeriod - quotient;
            }

            return (IncYear * UpdateProgressMinCount + IncCurrentPeriod);
        }

        /// <summary>
        /// Returns true only when year1 is strictly greater. Equal years give false.
        /// </summary>
        private bool CompareYears(decimal year1, decimal year2)
        {
            year1 = year1 + 10000;
            year2 = year2 + 10000;
            if (year1 > year2)
            {
                return true;
            }
            return false;
        }

        private bool CompareYears(string year1, string year2)
        {
            decimal y1, y2;
            // Convert.ToDecimal throws on text that is not numeric.
            y1 = Convert.ToDecimal(year1) + 10000;
            y2 = Convert.ToDecimal(year2) + 10000;
            if (y1 > y2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets a non-public static field of System.Transactions.TransactionManager by reflection.
        /// If no field with that name exists, GetField returns null and the call does nothing.
        /// </summary>
        private void SetTransactionManagerField(string fieldName, object value)
        {
            typeof(TransactionManager).GetField(fieldName,
                BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, value);
        }

        #endregion
    }
}
