/// <summary>
/// Payroll - Update Process
/// </summary>

#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Transactions;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Data.Entity.SqlServer;
using System.Collections.Concurrent;

using EntityFramework.Extensions;

using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data;

using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;

using Pegasus.Opera3SE.IMS.Messages;

using Pegasus.Opera3SE.OperaDips;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipUtils;

using OperaDips.DipCore.Payroll.Update;
using OperaDips.DipCore.Payroll.Update.Models;

#endregion Using Directives

namespace Pegasus.Opera3SE.OperaDips.DipCore.Payroll.Update
{
    /// <summary>
    /// Payroll - Update Process
    /// </summary>
    public partial class PayrollUpdateProcess : DipCoreBase, IServerCommand
    {
        #region Initialisation

        /// <summary>
        /// Initialise any data and prepare it for processing.
        /// </summary>
        protected virtual void InitialiseData()
        {
            // Sets the second progress text to this stage and pushes the progress message to the
            // caller before any data is read.
            LogTrace("Starting InitialiseData().");
            ProcessProgressMessage.MessageText2 = "Initialise Data";
            DipUtil.SendProgressUpdate(
                CoreObjects,
                RequestHeader,
                ProcessProgressMessage
            );

            // The base globals and the target company context have to be in place first, because
            // the locks and every query below go through TargetCompanyContext.
            SetupDipCoreBase(); // Setup all the Core Base Globals

			SetTargetCompanyContext();

            /*
             * Note: The usual procedures for handling thorws if a company is removed
             *       or if the incoming target company is in diferrent caompany to which
             *       this DIP is configured to work on, is not valid here since the incoming
             *       request contains disparate company code, system codes etc.
            */

            // Setup Core Mandatory tables as determined in Design
            SetSystemMandatory();

            // Setup Exclusive Tables List - Opera 3
            SetExclusiveCompanyTablesList();

            // Locks are requested only after SetExclusiveCompanyTablesList has filled
            // ExclusiveLocksTargetCompanyTablesList, so the call order above matters; a list
            // filled later would not be locked here.
            SetCompanyExclusiveLocks( TargetCompanyContext, ExclusiveLocksTargetCompanyTablesList );

            LogTrace("Called By " + CalledByProcessName);

            // Builds the company code as "C", the system id padded to two digits, then the company
            // id; a system id of 3 gives "C03" followed by the company id.
            var companyCode = string.Format("C{0:D2}{1}", TargetSystemId, TargetCompanyId);

            var companyPath = CoreObjects.Databases.GetOperaCompanyPath(companyCode);
            // The PDF folder sits directly under the company path returned for that code.
            companyPDFInvoiceFolder = Path.Combine(companyPath, "PDF");

            // Reads the payroll options row of the selected group into a PayrollOptionsModel;
            // FirstOrDefault takes the first match and yields null when the group has none.
            payrollOption = TargetCompanyContext.PayrollOptions
                    .Where(pr => pr.PayrollGroupCode == SelectedPayrollGroup)
                    .Select(p => new PayrollOptionsModel
                    {
                        RecordId = p.RecordId,
                        CurrentPeriod = p.CurrentPeriod,
                        PreviousPeriod = p.PreviousPeriod,
                        CurrentYear = p.CurrentYear,
                        BACsFlag = p.BacsFlag,
                        DateOfNewNiTable = p.DateOfNewNiTable,
                        PayrollGroupCode = p.PayrollGroupCode,
                        PayPeriods = p.PayPeriods,
                        PermittedPayMethods = p.PermittedPayMethds,
                        CompanyHolidayWeeks = p.CompanyHolsWeeks,
                        DaysCompanyHoliday = p.DaysCompanyHoliday,
                        StatutoryPayEndOfPeriod = p.PaySmpSppSapEndOfPeriod,
                        TaxRegulatoryPercLimit = p.TaxRegulatoryPercentageLimit,
                        TaxRegulatoryPercLimit2 = p.TaxRegulatoryPercentageLimit2,
                        ScotTaxRegulatoryPercLimit1 = p.ScotTaxRegulatoryPercentageLimit1,
                        ScotTaxRegulatoryPercLimit2 = p.ScotTaxRegulatoryPercentageLimit2,
                        MonthNumberNewNI = p.MonthNumberNewNi,
                        WeekNumberNewNI = p.WeekNumberNewNi,
                        YearNumberNewNI = p.YearNumberNewNi,
                        UseGroupsFlag = p.UseGroupsFlag,
                        PssRetainPeriods = p.PssRetainPeriods,
                        UseFullSsp = p.UseFullSsp,
                        UseFullSppBirthProcessing = p.UseFullSppBirthProcessing,
                        UseFullSppAdoptProcessing = p.UseFullSppAdoptProcessing,
                        UseFullSmp = p.UseFullSmp,
                        UseFullSapProcessing = p.UseFullSapProcessing,
                        UseFullAsppProcessing = p.UseFullAsppProcessing,
                        HistoryPeriods = p.HistoryPeriods,
                        HolidayPayWeeks = p.HolidayPayWeeks,
                        UseAdvancedPensions = p.UseAdvancedPensions,
                        SspSmpRetainYrs = p.SspSmpRetainYrs,
                        KeepHistoryTransactions = p.KeepHistoryTransactions,
                        UseAeProcessing = p.UseAeProcessing,
                        PayslipHistPers = p.PayslipHistPers,
                        PssPayslipHistoryPeriods = p.PssPayslipHistoryPeriods,
                        Departments = p.Departments,
                        NominalLedgerCompanyCode = p.NominalLedgerCompanyCode,
                        UseQuasalixDps = p.UseQuasalixDps,
                        DpsRetainMonths = p.DpsRetainMonths
                    })
                    .FirstOrDefault();
            // Without options there is no current period or year to check, so the update stops
            // here with a validation error.
            if (payrollOption == null)
                throw new DipValidationException("Payroll Update cannot start as Payroll Options are empty.");

            // Suffix used in every message below, of the form " for group <code> - <name>", or
            // empty when no group is selected; its leading space lets it follow the period number
            // directly.
            var groupName = SelectedPayrollGroup != null ? " for group " + SelectedPayrollGroup + " - " +
                TargetCompanyContext.PayrollGroups
                    .Where(g => g.PayrollGroupCode == SelectedPayrollGroup)
                    .SingleOrDefault().GroupName : string.Empty;

            // The requested period and tax year must equal the current ones in the options. For
            // example, a request for period 12 when the options already show period 13 fails with
            // "Pay period 13 has already been updated."
            if (Convert.ToDecimal(PayPeriodToBeUpdated) != payrollOption.CurrentPeriod ||
                Convert.ToDecimal(CurrentTaxYear) != payrollOption.CurrentYear)
                throw new DipValidationException(
                    string.Format("Pay period {0}{1} has already been updated.", payrollOption.CurrentPeriod, groupName)
                );

            // Loads the group's control flags and counters: calculation flag, BACS run count,
            // nominal transfer count and cashbook transfer flag, which the checks below test.
            payrollControls = TargetCompanyContext.PayrollControls
                    .Where(pr => pr.PayrollGroupCode == SelectedPayrollGroup)
                    .Select(p => new PayrollControlModel
                    {
                        PayrollGroupCode = p.PayrollGroupCode,
                        CalculationFlag = p.CalculationFlag,
                        NumberOfBacsRuns = p.NumberOfBacsRuns,
                        NumberOfNominalLedgerTransfers = p.NumberOfNominalLedgerTranfrs,
                        CashbookTransfer = p.CashbookTransfer
                    })
                    .FirstOrDefault();

            // Keeps every non-deleted payment and deduction record in memory for later steps.
            _paymentDeductions = TargetCompanyContext.PayrollPaymentsDeductns
                .Where(pe => pe.RecordStatus != Enums.OperaRecordStatusEnum.Deleted)
                .ToList();

            _payrollProfiles = TargetCompanyContext.PayrollProfiles
                    .Where(pe => pe.RecordStatus != Enums.OperaRecordStatusEnum.Deleted)
                    .ToList();

            // Only when CancelIfProcsNotRun is set must each earlier payroll step have been run;
            // the checks run in order and the first one that fails throws, so only one reason is
            // reported.
            if (CancelIfProcsNotRun)
            {
                if (!payrollControls.CalculationFlag)
                    throw new DipValidationException(
                        string.Format("Calculation has not been run for pay period {0}{1}.", payrollOption.CurrentPeriod,
                            groupName.TrimEnd()
                        )
                    );

                // The BACS check applies only when the BACS flag is not blank, the permitted pay
                // methods contain "B" and no BACS run is recorded.
                if (!string.IsNullOrWhiteSpace(payrollOption.BACsFlag))
                    if (payrollControls.NumberOfBacsRuns == 0 && payrollOption.PermittedPayMethods.Contains("B"))
                        throw new DipValidationException(
                            string.Format("BACS has not been run for pay period {0}{1}.", payrollOption.CurrentPeriod,
                                groupName.TrimEnd()
                            )
                        );

                // A zero nominal transfer count is an error only while payroll-to-nominal is
                // switched on.
                if (IsPayrollToNominalSwitchedOn() && payrollControls.NumberOfNominalLedgerTransfers == 0)
                    throw new DipValidationException(
                        string.Format("Nominal Analysis has not been run for pay period {0}{1}.", payrollOption.CurrentPeriod,
                            groupName.TrimEnd()
                        )
                    );

                // The cashbook transfer is required only when the cashbook is in use and
                // payroll-to-cashbook is enabled.
                if (IsCashbookInUse() && IsPayrollToCashbookEnabled() && !payrollControls.CashbookTransfer)
                    throw new DipValidationException(
                        string.Format("Cashbook Transfer has not been run for pay period {0}{1}.", payrollOption.CurrentPeriod,
                            groupName.TrimEnd()
                        )
                    );

                // Reads the group's online filing status; an FPSStatus of zero is treated as no
                // FPS having been produced.
                payrollGroupOnlineFiling = TargetCompanyContext.PayrollGroupOnlineFilings
                        .Where(pr => pr.PayrollGroupCode == SelectedPayrollGroup)
                        .Select(p => new PayrollGroupOnlineFilingModel
                        {
                            FPSStatus = p.FpsStatus
                        })
                        .FirstOrDefault();

                if (payrollGroupOnlineFiling.FPSStatus == 0)
                    throw new DipValidationException(
                        string.Format("No FPS has been produced for pay period {0}{1}.", payrollOption.CurrentPeriod,
                            groupName.TrimEnd()
                        )
                    );
            }

            // Takes the RTI flag from the company online filing record with a non-zero RecordId;
            // SingleOrDefault throws if more than one such record exists.
            isRTIInUse = (from pc in TargetCompanyContext.PayrollCompanyOnlineFilings
                          where pc.RecordId != 0
                          select pc).SingleOrDefault().RtiInUse;

            // Unlike groupName above, this falls back to an empty string when no group row
            // matches.
            payrollGroupName = (from pg in TargetCompanyContext.PayrollGroups
                                where pg.PayrollGroupCode == SelectedPayrollGroup
                                select pg).SingleOrDefault()?.GroupName ?? string.Empty;

            // The requested period is converted once to a decimal so it can be compared with the
            // calendar's PayPeriod.
            var payPeriodDecimal = Convert.ToDecimal(PayPeriodToBeUpdated);

            // Finds the live calendar row for this period, group and tax year; null when none
            // exists, and an exception if more than one matches.
            payrollCalendar = TargetCompanyContext.PayrollCalendars
                    .Where(pc => pc.PayPeriod == payPeriodDecimal &&
                        pc.PayrollGroupCode == SelectedPayrollGroup &&
                        pc.TaxYear == CurrentTaxYear &&
                        pc.RecordStatus == Enums.OperaRecordStatusEnum.Alive)
                    .SingleOrDefault();

            if (payrollCalendar != null)
            {
                // The statutory pay date criterion is the period end date when statutory pay is
                // set to end of period, otherwise the usual pay date; a missing date becomes
                // DateTime.MinValue, and with no calendar row the field is not set here.
                if (payrollOption.StatutoryPayEndOfPeriod)
                    currentSMPDateCriteria = payrollCalendar.EndDate ?? DateTime.MinValue;
                else
                    currentSMPDateCriteria = payrollCalendar.UsualPayDate ?? DateTime.MinValue;

            }

            // Counts the live calendar periods of the group for the current tax year.
            var noOfWeeks = TargetCompanyContext.PayrollCalendars
                .Where(pc => pc.PayrollGroupCode == SelectedPayrollGroup && pc.TaxYear == CurrentTaxYear && pc.RecordStatus == Enums.OperaRecordStatusEnum.Alive)
                .Count();

            // Exactly 53 periods sets the week 53 flag, which UpdatePayperiodCalendarRecord uses
            // to decide when holiday weeks run past the end of the year; any other count leaves
            // the flag unchanged.
            if (noOfWeeks == 53)
                payrollGroupHasWeek53 = true;

            // A usual pay date before the new NI table date selects the first pair of tax
            // regulatory limits. A missing calendar row, or a null date in the lifted comparison,
            // falls to the second pair.
            if (payrollCalendar != null &&
                payrollCalendar.UsualPayDate < payrollOption.DateOfNewNiTable)
            {
                tempLimit = payrollOption.TaxRegulatoryPercLimit;
                limitS1 = payrollOption.ScotTaxRegulatoryPercLimit1;
            }

            else
            {
                tempLimit = payrollOption.TaxRegulatoryPercLimit2;
                limitS1 = payrollOption.ScotTaxRegulatoryPercLimit2;
            }

            _payrollProfiles = TargetCompanyContext.PayrollProfiles
                    .Where(pe => pe.RecordStatus != Enums.OperaRecordStatusEnum.Deleted)
                    .ToList();

            _paymentDeductions = TargetCompanyContext.PayrollPaymentsDeductns
                .Where(pe => pe.RecordStatus != Enums.OperaRecordStatusEnum.Deleted)
                .ToList();

            // Loads the group's non-deleted history rows, with only the key, period, frequency,
            // memo and payslip image fields, into EmployeeHistoryModel objects.
            _payrollHistories = TargetCompanyContext.PayrollHistories.Where(pe => pe.PayrollGroupCode == SelectedPayrollGroup && pe.RecordStatus != Enums.OperaRecordStatusEnum.Deleted)
                            .Select(h => new
                            EmployeeHistoryModel
                            {
                                PayrollGroupCode = h.PayrollGroupCode,
                                EmployeeReference = h.EmployeeReference,
                                TaxYear = h.TaxYear,
                                Period = h.Period,
                                PayFrequency = h.PayFrequency,
                                RecordId = h.RecordId,
                                Memo = h.Memo,
                                PssPayslipImageFileName = h.PssPayslipImageFileName
                            }).ToList();

            // Logs the run mode once all of the data above has been loaded and validated.
            LogTrace(string.Format("Finished InitialiseData(). Dip is running in mode = {0}", DipCurrentRunMode));
        }


        /// <summary>
        /// Sets the company tables which are to be locked exclusively while the update runs.
        /// </summary>
        protected virtual void SetExclusiveCompanyTablesList()
        {
            // Adds twenty payroll, nominal and statutory pay tables to the exclusive lock list.
            // The list is appended to rather than cleared, and InitialiseData calls this before
            // SetCompanyExclusiveLocks.
            LogTrace("Starting SetExclusiveCompanyTablesList().");

            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PayrollPersonnels);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PayrollCalendars);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PayrollControls);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PayrollCommitteds);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PayrollHistories);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PayrollEmployees);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PayrollQuasalixSchemes);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PayrollProfiles);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.NominalUsualViews);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PayrollTransactions);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.TransactionPeriodicData);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.ProfilePeriods);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PayrollPaymentsDeductns);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PensionSchemes);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SspSmpHistories);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SmpWeeks);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SspWeeks);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.SapWeeks);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.PssWeeks);
            ExclusiveLocksTargetCompanyTablesList.Add(CompanyTables.AsppWeeks);

            LogTrace("Finished SetExclusiveCompanyTablesList().");
        }

        #endregion Initialisation


        /// <summary>
        /// Marks as updated every live, not-yet-updated calendar row of the current group and pay
        /// frequency up to the current period plus the company holiday weeks, inside one
        /// transaction. It returns false after logging any error, and true after sending progress.
        /// </summary>
        protected virtual bool UpdatePayperiodCalendarRecord()
        {
            int rAffected = 0;
            var taskName = PayrollUpdateTaskNames.UpdatePayperiodCalendarRecord;
            LogDebug("Starting " + taskName + ".");
            ProcessProgressMessage.MessageText2 = taskName;
            // Adding 10000 prefixes a digit so that characters 1 to 4 of the string are the year
            // value; a CurrentYear of 2425 gives 12425 and then "2425".
            var taxYEar = payrollOption.CurrentYear + 10000m;
            // The last period to mark is the current period plus the holiday weeks; for example,
            // period 10 with 2 holiday weeks gives 12.
            var period = payrollOption.CurrentPeriod + payrollOption.CompanyHolidayWeeks;
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
            {
                try
                {
                    // Is there a company Week 53 ?
                    if (payrollOption.PayrollGroupCode == "W" && payrollOption.CompanyHolidayWeeks != 0)
                    {
                        // Only for group "W" with holiday weeks: if the sum passes 52, or 53 when
                        // the group has week 53, the year moves on and the period wraps. For
                        // example, period 50 plus 4 weeks is 54, which is over 52, so the period
                        // becomes 2 and 2425 plus 10101 gives 12526, keyed as "2526".
                        if (payrollOption.CurrentPeriod + payrollOption.CompanyHolidayWeeks > (payrollGroupHasWeek53 ? 53 : 52))
                        {
                            taxYEar = payrollOption.CurrentYear + 10101m;
                            period = payrollOption.CurrentPeriod + payrollOption.CompanyHolidayWeeks - (payrollGroupHasWeek53 ? 53 : 52);
                        }
                    }
                    // The key is the four year characters followed by a two-digit period, for
                    // example "2526" and "02" giving "252602".
                    var lastParamKey = taxYEar.ToString().Substring(1, 4) + period.ToString("00").Substring(0, 2);

                    // Builds the same key for each row, with StringConvert right-aligning the
                    // period in two characters and spaces replaced by zeros, so period 2 becomes
                    // "02". Rows whose key sorts at or before lastParamKey are set Updated with
                    // the current time in one bulk statement, which returns the row count.
                    rAffected = TargetCompanyContext.PayrollCalendars
                        .Where(pc => pc.RecordStatus == Enums.OperaRecordStatusEnum.Alive
                    && pc.PayrollGroupCode == payrollOption.PayrollGroupCode
                    && pc.PayFrequency == payrollOption.PayPeriods
                    && !pc.Updated
                    && string.Compare(pc.TaxYear + SqlFunctions.StringConvert(pc.PayPeriod, 2, 0)
                        .Replace(" ", "0"), lastParamKey) <= 0)
                    .Update(t => new PayrollCalendar { Updated = true, RecordLastModifiedDate = DateTime.Now });

                    // Commits the bulk update; if this is not reached, disposing the scope rolls
                    // it back.
                    scope.Complete();
                    // Adds the number of calendar rows marked to the result summary.
                    resultBuilderList.AppendLine($"{taskName} (Updated {rAffected})");
                }
                catch (Exception e)
                {
                    // On failure the scope is never completed, so the update is rolled back, and
                    // no progress is sent before returning false.
                    LogError("Error occured while processing " + taskName + " : " + e.Message);
                    return false;
                }
            }

            // Send Progress Message.
            ProcessProgressMessage.Bar1Current++;
            // The progress bar is advanced and the same message is handed to BulkUpdateUtil before
            // it is sent, so both report the same position.
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            DipUtil.SendProgressUpdate(
                        CoreObjects,
                        RequestHeader,
                        ProcessProgressMessage
                    );

            // Reached only when the transaction committed.
            return true;
        }

    }
}
