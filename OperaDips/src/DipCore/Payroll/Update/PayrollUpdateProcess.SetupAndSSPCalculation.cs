/*
 * Sets up a payroll update run and works out its SSP figures. SetParameters reads the request's
 * named values into properties, and DoValidations checks them again. SetTargetCompanyContext then
 * opens a company context from those values. DeriveCurrentNextTaxYears needs that context, because
 * it loads one of two sets of SSP table rows into sspTablesList1. CalculateSSP then uses those
 * rows to turn an employee's averaged gross pay into a band number. UpdateSSPRelatedValues rolls
 * the employee's eight-slot gross pay history.
 */
namespace Pegasus.Opera3SE.OperaDips.DipCore.Payroll.Update
{
    using System;
    using System.Linq;
    using System.Transactions;
    using Pegasus.Opera3SE.Commands;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
    using Pegasus.Opera3SE.IMS.Messages;
    using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
    using Pegasus.Opera3SE.OperaDips.DipUtils;

    public partial class PayrollUpdateProcess : DipCoreBase, IServerCommand
    {
        /// <summary>
        /// Builds a scope that always starts its own transaction, even inside an ambient one, with
        /// ReadCommitted isolation. TransactionScope caps a requested timeout at the transaction
        /// manager's maximum, so the two named fields, the cached flag and the maximum itself, are
        /// set before the scope is created.
        /// </summary>
        private TransactionScope CreatePayrollUpdateTransactionScope(TimeSpan timeout)
        {
            SetTransactionManagerField("_cachedMaxTimeout", true);
            SetTransactionManagerField("_maximumTimeout", timeout);

            var transactionOptions = new TransactionOptions
            {
                Timeout = timeout,
                IsolationLevel = IsolationLevel.ReadCommitted
            };

            return new TransactionScope(TransactionScopeOption.RequiresNew, transactionOptions);
        }


        private void SetParameters()
        {
            // Names are matched without regard to case by lowering both sides, and only the first
            // match is used. SystemDate is optional and keeps its prior value when absent, but a
            // value DateTime.Parse cannot read throws.
            string systemDate = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(SystemDate).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (!string.IsNullOrEmpty(systemDate))
            {
                SystemDate = DateTime.Parse(systemDate);
            }

            string targetCompanyId = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(TargetCompanyId).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(targetCompanyId))
            {
                throw new Exception($"{nameof(TargetCompanyId)} was not provided.");
            }
            TargetCompanyId = targetCompanyId;

            // int.Parse throws on a value that is not a whole number, so a present but non-numeric
            // id still fails here.
            string targetSystemId = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "targetsystemid").Select(x => x.ItemValue).FirstOrDefault();

            if (string.IsNullOrEmpty(targetSystemId))
            {
                throw new Exception($"{nameof(TargetSystemId)} was not provided.");
            }
            TargetSystemId = int.Parse(targetSystemId);

            string payrollGroup = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(SelectedPayrollGroup).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(payrollGroup))
            {
                throw new Exception($"{nameof(SelectedPayrollGroup)} was not provided.");
            }
            SelectedPayrollGroup = payrollGroup;

            string payrollPeriod = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "PayPeriod".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(payrollPeriod))
            {
                throw new Exception("PayPeriod was not provided.");
            }
            PayPeriodToBeUpdated = payrollPeriod;

            string payrollTaxYear = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(CurrentTaxYear).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(payrollTaxYear))
            {
                throw new Exception($"{nameof(CurrentTaxYear)} was not provided.");
            }
            CurrentTaxYear = payrollTaxYear;

            // The raw value is split on '|', so "A|B" gives two codes and "A" gives one.
            string pensionSchemeCodeList = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "PensionSchemeCodeList".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            PensionSchemeCodesList = pensionSchemeCodeList.Split('|').ToList();


            string cancelIfProcsNotRun = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "CancelIfPayPeriodNotProcessed".ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(cancelIfProcsNotRun))
            {
                throw new Exception($"{nameof(CancelIfProcsNotRun)} was not provided.");
            }
            // bool.Parse accepts "true" or "false" in any case and throws on anything else, such
            // as "1" or "yes".
            CancelIfProcsNotRun = bool.Parse(cancelIfProcsNotRun);

            string inputBy = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == nameof(InputBy).ToLower()).Select(x => x.ItemValue).FirstOrDefault();
            if (string.IsNullOrEmpty(inputBy))
            {
                throw new Exception($"{nameof(InputBy)} was not provided.");
            }
            // The value supplied as InputBy becomes OperaUserId, which DoValidations and later
            // steps check.
            OperaUserId = inputBy;

            string isSUPMode = MessageDetails.NamedStrings.Where(x => x.ItemName.ToLower() == "SunSystemsPayroll".ToLower()).Select(x => x.ItemValue).FirstOrDefault();

            if (string.IsNullOrEmpty(isSUPMode))
            {
                throw new Exception("SunSystemsPayroll was not provided.");
            }
            IsSUPMode = bool.Parse(isSUPMode);

            // The pension codes are logged as the raw pipe-joined string, not the split list.
            LogInfo($"Initialised {ProcessName} with parameters {nameof(SystemDate)} = {SystemDate.ToShortDateString()}, {nameof(TargetCompanyId)} = {TargetCompanyId}, {nameof(TargetSystemId)} = {TargetSystemId}, {nameof(SelectedPayrollGroup)} = {SelectedPayrollGroup}, {nameof(PayPeriodToBeUpdated)} = {PayPeriodToBeUpdated}, {nameof(CurrentTaxYear)} = {CurrentTaxYear}, {nameof(PensionSchemeCodesList)} = {pensionSchemeCodeList}, {nameof(CancelIfProcsNotRun)} = {CancelIfProcsNotRun}, {nameof(OperaUserId)} = {OperaUserId}.");
        }

        /// <summary>
        /// These checks throw DipValidationException rather than the plain Exception that
        /// SetParameters raises. They repeat the emptiness checks on values SetParameters already
        /// required, so they also cover properties set by any other route. TargetSystemId is not
        /// checked here.
        /// </summary>
        private void DoValidations()
        {
            LogTrace("Starting DoValidations().");

            if (string.IsNullOrEmpty(TargetCompanyId))
            {
                throw new DipValidationException($"Payroll Update cannot start as Target Company ID is empty.");
            }
            if (string.IsNullOrEmpty(PayPeriodToBeUpdated))
            {
                throw new DipValidationException($"Payroll Update cannot start as Pay Period to be updated is empty.");
            }

            if (string.IsNullOrEmpty(OperaUserId))
            {
                throw new DipValidationException($"Payroll Update cannot start as Opera User ID is empty.");
            }

            if (string.IsNullOrEmpty(SelectedPayrollGroup))
            {
                throw new DipValidationException($"Selected Payroll Group cannot be empty");
            }
            if (string.IsNullOrEmpty(CurrentTaxYear))
            {
                throw new DipValidationException($"Current Tax Year cannot be empty");
            }

            LogTrace("Finished DoValidations().");
        }

        /// <summary>
        /// The null-conditional call makes this a no-op when no context has been created yet.
        /// </summary>
        private void UnlockAllTables()
        {
            if(TargetCompanyId== SourceCompanyId)
            {
                this.TargetCompanyContext?.UnlockAllTables();
            }
            else
            {
                this.TargetCompanyContext?.UnlockAllTables();
            }
            
        }

        /// <summary>
        /// The context is created once and then reused on later calls. It is built from
        /// TargetSystemId and TargetCompanyId, so SetParameters must have run first.
        /// </summary>
        private void SetTargetCompanyContext()
        {
            LogTrace("Starting SetTargetCompanyContext().");

            if (TargetCompanyContext == null)
            {
                if (string.IsNullOrEmpty(TargetCompanyId))
                {
                    throw new DipValidationException("TargetCompanyId must not be null or empty.");
                }

                TargetCompanyContext = DipUtil.GetCompanyContext(this.CoreObjects, TargetSystemId, TargetCompanyId, RequestHeader.UserSessionId, RequestHeader.CorrelationId, ProcessName);
            }

            LogTrace("Finished SetTargetCompanyContext().");
        }

        private void SetSystemMandatory()
        {
        }

        #region Pay Period logic

        /// <summary>
        /// Picks which SSP table rows later band lookups use. Rows numbered 1 to 10 are chosen when
        /// the current year is earlier than the year in YearNumberNewNI, or when the current period
        /// is at or before the week or month number in the year set by YearNumberNewNI, or when
        /// YearNumberNewNI is zero. Rows numbered above 10 are chosen otherwise.
        /// </summary>
        private void DeriveCurrentNextTaxYears()
        {
            decimal weekNumber;
            // A PayPeriods value starting with "M" compares against the month number, and any
            // other value compares against the week number. An empty PayPeriods throws.
            if (payrollOption.PayPeriods.Substring(0, 1) == "M")
            {
                weekNumber = payrollOption.MonthNumberNewNI;
            }
            else
            {
                weekNumber = payrollOption.WeekNumberNewNI;
            }

            // CurrentYear is padded to four characters, so 324 becomes "0324".
            string currentTaxYear = Convert.ToString(payrollOption.CurrentYear).Trim().PadLeft(4, '0');

            // Each two-digit half gets a leading "1" if under 50 and "0" otherwise, so 00 to 49
            // sort above 50 to 99. For example "2324" becomes "123124" and "9900" becomes
            // "099100".
            string currentPayPeriodTaxYear = (Convert.ToDecimal(currentTaxYear.Substring(0, 2)) < 50 ? "1" : "0") + currentTaxYear.Substring(0, 2) + (Convert.ToDecimal(currentTaxYear.Substring(currentTaxYear.Length - 2)) < 50 ? "1" : "0") + currentTaxYear.Substring(currentTaxYear.Length - 2);

            // YearNumberNewNI gets the same treatment and must be at least two characters long.
            // The zero test in the condition below comes after this, so "0000" still reaches it as
            // "100100".
            string nextTaxyear22 = (Convert.ToDecimal(payrollOption.YearNumberNewNI.Substring(0, 2)) < 50 ? "1" : "0") + payrollOption.YearNumberNewNI.Substring(0, 2) + (Convert.ToDecimal(payrollOption.YearNumberNewNI.Substring(payrollOption.YearNumberNewNI.Length - 2)) < 50 ? "1" : "0") + payrollOption.YearNumberNewNI.Substring(payrollOption.YearNumberNewNI.Length - 2);

            decimal payPeriodTaxYear = Convert.ToDecimal(currentPayPeriodTaxYear);
            decimal nextTaxYear = Convert.ToDecimal(nextTaxyear22);

            // Each year is scaled by UpdateProgressMinCount before its period is added, so the
            // year outweighs the period in the second comparison.
            if (payPeriodTaxYear < nextTaxYear || ((payPeriodTaxYear * UpdateProgressMinCount) + payrollOption.CurrentPeriod <= (nextTaxYear * UpdateProgressMinCount) + weekNumber) || Convert.ToDecimal(payrollOption.YearNumberNewNI) == decimal.Zero)
            {
                sspTablesList1 = TargetCompanyContext.PayrollSspTables.Where(ss => ss.SspNumber < 11).ToList();
            }
            else
            {
                sspTablesList1 = TargetCompanyContext.PayrollSspTables.Where(ss => ss.SspNumber > 10).ToList();
            }
        }

        /// <summary>
        /// Example with one holiday and slots a, b, c and so on. Pass one gives storePay, a, b.
        /// Pass two gives 0, storePay, a. The loop counter is a decimal, so 0.5 runs once. The old
        /// slot 8 value is lost on every pass.
        /// </summary>
        private void UpdateSSPRelatedValues(PayrollEmployee emp, decimal storePay, decimal tempCompHolidays)
        {
            var tempSpp1 = emp.Ssp1CalculationGrossPay;
            var tempSpp2 = emp.Ssp2CalculationGrossPay;
            var tempSpp3 = emp.Ssp3CalculationGrossPay;
            var tempSpp4 = emp.Ssp4CalculationGrossPay;
            var tempSpp5 = emp.Ssp5CalculationGrossPay;
            var tempSpp6 = emp.Ssp6CalculationGrossPay;
            var tempSpp7 = emp.Ssp7CalculationGrossPay;
            // This runs tempCompHolidays + 1 times, and a negative count leaves the fields
            // untouched. Every pass shifts the current slots down by one, so the history moves one
            // slot per pass. storePay lands in slot 1 only on the first pass, and later passes
            // write 0 there.
            while (tempCompHolidays >= 0)
            {
                emp.Ssp8CalculationGrossPay = emp.Ssp7CalculationGrossPay;
                emp.Ssp7CalculationGrossPay = emp.Ssp6CalculationGrossPay;
                emp.Ssp6CalculationGrossPay = emp.Ssp5CalculationGrossPay;
                emp.Ssp5CalculationGrossPay = emp.Ssp4CalculationGrossPay;
                emp.Ssp4CalculationGrossPay = emp.Ssp3CalculationGrossPay;
                emp.Ssp3CalculationGrossPay = emp.Ssp2CalculationGrossPay;
                emp.Ssp2CalculationGrossPay = emp.Ssp1CalculationGrossPay;
                emp.Ssp1CalculationGrossPay = storePay;
                tempCompHolidays = tempCompHolidays - 1;
                storePay = 0;
            }
        }

        /// <summary>
        /// Returns a band number from 1 to 11 by comparing average weekly pay against
        /// sspTablesList1, so DeriveCurrentNextTaxYears must run first.
        /// </summary>
        private int CalculateSSP(PayrollEmployee emp)
        {
            int weekCount = emp.PayFrequency == "W" ? 8 : 4;
            decimal tempStore;
            // Only a weekly or fortnightly employee who started within 56 days of the machine
            // clock, not SystemDate, has the divisor shortened. It counts down from the oldest
            // slot past empty ones, stopping at 1. A weekly employee with slots 8 and 7 at zero
            // and slot 6 set ends with a count of 6.
            if (emp.StartDate != null)
            {
                if (emp.PayFrequency == "2" || emp.PayFrequency == "W")
                {
                    if (emp.StartDate > DateTime.Now.AddDays(-56))
                    {
                        weekCount = emp.PayFrequency == "W" ? 8 : 4;
                        tempStore = this.GetSSPFieldByPeriodCount(weekCount, emp);
                        while (weekCount > 1 && tempStore == 0)
                        {
                            weekCount = weekCount - 1;
                            tempStore = this.GetSSPFieldByPeriodCount(weekCount, emp);
                        }
                    }
                }
            }

            decimal quotient;

            switch (emp.PayFrequency)
            {
                case "M":
                    // Two months are about 52 × 2 / 12 weeks, so multiplying their total by 6 / 52
                    // gives a weekly average.
                    quotient = (emp.Ssp1CalculationGrossPay + emp.Ssp2CalculationGrossPay) * 6 / 52;
                    break;
                case "2":
                    // Four fortnights are divided by twice the count. The default count of 4 gives
                    // 8 weeks, and a count shortened to 2 gives 4 weeks.
                    quotient = (emp.Ssp1CalculationGrossPay + emp.Ssp2CalculationGrossPay + emp.Ssp3CalculationGrossPay + emp.Ssp4CalculationGrossPay) / (weekCount * 2);
                    break;
                case "4":
                    // Two four-weekly periods cover 8 weeks.
                    quotient = (emp.Ssp1CalculationGrossPay + emp.Ssp2CalculationGrossPay) / 8;
                    break;
                case "W":
                    // All eight slots are summed, but only weekCount weeks divide them. Slots
                    // skipped while counting down were zero anyway.
                    quotient = (emp.Ssp1CalculationGrossPay + emp.Ssp2CalculationGrossPay + emp.Ssp3CalculationGrossPay + emp.Ssp4CalculationGrossPay + emp.Ssp5CalculationGrossPay + emp.Ssp6CalculationGrossPay + emp.Ssp7CalculationGrossPay + emp.Ssp8CalculationGrossPay) / weekCount;
                    break;
                default:
                    // An unknown frequency averages to 0, which gives band 1 when the first row's
                    // SspRange is above zero.
                    quotient = 0;
                    break;
            }

            // i moves past each row whose SspRange the average reaches, and stops at 11 or at a
            // row whose SspRange is zero. With ranges 100, 200, 300 and then 0, an average of 250
            // returns 3, 50 returns 1, and 400 returns 4. The test for 11 runs before the row is
            // read, so the lookup reads no further than the tenth row.
            int i = 1;

            while (quotient >= sspTablesList1[i - 1].SspRange)
            {
                i++;
                if (i == 11 || sspTablesList1[i - 1].SspRange == decimal.Zero) { break; }
            }

            return i;
        }

        /// <summary>
        /// Maps 1 to 8 onto the matching gross pay slot. Any other count returns 0.
        /// </summary>
        private decimal GetSSPFieldByPeriodCount(int periodCount, PayrollEmployee emp)
        {
            decimal fieldValue = 0;
            switch (periodCount)
            {
                case 1:
                    fieldValue = emp.Ssp1CalculationGrossPay;
                    break;

                case 2:
                    fieldValue = emp.Ssp2CalculationGrossPay;
                    break;

                case 3:
                    fieldValue = emp.Ssp3CalculationGrossPay;
                    break;

                case 4:
                    fieldValue = emp.Ssp4CalculationGrossPay;
                    break;

                case 5:
                    fieldValue = emp.Ssp5CalculationGrossPay;
                    break;

                case 6:
                    fieldValue = emp.Ssp6CalculationGrossPay;
                    break;

                case 7:
                    fieldValue = emp.Ssp7CalculationGrossPay;
                    break;

                case 8:
                    fieldValue = emp.Ssp8CalculationGrossPay;
                    break;
            }

            return fieldValue;
        }

        #endregion
    }
}
