/*
 * Holds the shared state and the calendar steps of the nominal year end: it builds the next
 * financial year's calendar and adjusts the calendar of the year being closed.
 * CreateOpaHeaderCalendar adds the year header. CreateOpaDetailsCalendar adds one detail line per
 * period by copying a model year forward, and UpdatePeriodEndDate then derives each period's end
 * date from the next period's start. UpdateCalendarDetailsStatus marks the ended year's periods
 * when the close-all flag is set. Every step works through TargetCompanyContext, so
 * SetTargetCompanyContext must have run first. The calendar steps log failures and return false
 * rather than throw, while SetTargetCompanyContext throws.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCommonClasses;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.YearEnd.Models;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Transactions;
using EntityFramework.Extensions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.YearEnd
{
    public partial class NominalYearEndProcess : NominalProcessBase, IServerCommand
    {

        #region Constants
        protected const decimal UpdateProgressPercent = 5;
        #endregion

        /// <summary>
        /// Captured once when the instance is created, so every use within one run sees the same
        /// moment unless the setter replaces it.
        /// </summary>
        protected DateTime SystemDate { get; set; } = DateTime.Now;

        //progress bar status
        private int _totalTasksCount = 1;


        // Keep balance and Result to log
        private decimal _totalTypeBalance = 0.00M;        
        private StringBuilder _resultBuilder = new StringBuilder();

        #region Current Year Calendar Details

        /// <summary>
        /// The Count of this list sets how many periods CreateOpaDetailsCalendar reserves ids for
        /// and creates, so it must be filled before that call.
        /// </summary>
        private List<YearCalendarModel> _listCurrentYearCalendarDetailsModel = new List<YearCalendarModel>();
        private List<YearCalendarModel> _listNextYearCalendarDetailsModel = new List<YearCalendarModel>();
        private List<NominalAccountsModel> _listNominalAccountsModel = new List<NominalAccountsModel>();
        private List<NominalTypeModel> _listNominalTypeModel = new List<NominalTypeModel>();
        private List<NominalNbankModel> _listNominalNbankModel = new List<NominalNbankModel>();

        #endregion

        #region Nominal History

        // List to hold records of NominalHistory
        private List<NominalHistoryModel> _listNominalHistoryModel = new List<NominalHistoryModel>();
        private List<NominalHistory> _bulkNominalHistory = new List<NominalHistory>();

        /// <summary>
        /// Needs the period start dates of the year to be set already; a missing start date throws
        /// inside the loop, which is logged and reported as false.
        /// </summary>
        private bool UpdatePeriodEndDate(decimal yearToCreate, DateTime? yearEndDate)
        {
            try
            {
                // Periods are materialised and walked from the highest period number down, because
                // each period's end is taken from the start of the period after it.
                TargetCompanyContext.NominalCalendarDetails
                    .Where(d => d.Year == yearToCreate)
                    .OrderByDescending(d => d.PeriodNumber)
                    .ToList()
                    .ForEach(detail =>
                    {
                        // The EntityFramework.Extensions Update runs as a direct UPDATE statement
                        // in the database, not through the change tracker.
                        TargetCompanyContext.NominalCalendarDetails
                        .Where(d => d.Year == yearToCreate && d.PeriodNumber == detail.PeriodNumber)
                        .Update(d => new NominalCalendarDetail { PeriodEndDate = yearEndDate });

                        // Example: with year end 31 Mar 2025 and period 12 starting 1 Mar 2025,
                        // period 12 ends on 31 Mar 2025 and period 11 then gets 28 Feb 2025.
                        yearEndDate = detail.PeriodStartDate.Value.AddDays(-1);
                    });

                DipUtil.SaveChanges(TargetCompanyContext);
            }
            catch (Exception ex)
            {
                LogError("Error occured while updating Period End Date : " + ex.Message, ex);
                return false;
            }

            return true;
        }

        private bool UpdateCalendarDetailsStatus(decimal year)
        {
            // When the flag is off nothing is changed and the method still reports success.
            if (CloseAllPeriodsForTheYearEnded)
            {
                try
                {
                    foreach (var record in TargetCompanyContext.NominalCalendarDetails.Where(d => d.Year == year).ToList())
                    {
                        // Sets all six ledger status columns of every period of the given year to
                        // 2 in one direct database update.
                        TargetCompanyContext.NominalCalendarDetails
                        .Where(d => d.Year == year)
                        .Update(d => new NominalCalendarDetail
                        {
                            NominalLedgerPeriodStatus = 2,
                            SalesLedgerPeriodStatus = 2,
                            PurchaseLedgerPeriodStatus = 2,
                            PayrollPeriodStatus = 2,
                            StockPeriodStatus = 2,
                            FaPeriodStatus = 2
                        });
                    }

                    DipUtil.SaveChanges(TargetCompanyContext);
                }
                catch (Exception ex)
                {
                    LogError("Error occured while updating Calendar Detail Status : " + ex.Message, ex);
                    return false;
                }
            }

            return true;
        }

        private bool CreateOpaHeaderCalendar(decimal yearToCreate, DateTime? yearEndDate)
        {
            LogTrace("Starting CreateOpaHeaderCalendar().");
            try
            {
                // The header is added to the context and saved at once, so it exists even if
                // creating the detail lines later fails.
                NominalCalendarHeader nominalCalendarHeader = TargetCompanyContext.GetNewNominalCalendarHeader(true, true);

                nominalCalendarHeader.Year = yearToCreate;
                nominalCalendarHeader.YearEndDate = yearEndDate;
                nominalCalendarHeader.CreationDate = DateTime.Now.Date;
                // Time is stored as a 24-hour text such as "14:05:09", separate from the date-only
                // CreationDate.
                nominalCalendarHeader.CreationTime = DateTime.Now.ToString("HH:mm:ss");
                nominalCalendarHeader.CreationUser = InputBy;
                // For year 2025 this gives "Financial Year 2025".
                nominalCalendarHeader.YearDescription = string.Format("Financial Year {0}", yearToCreate);
                TargetCompanyContext.NominalCalendarHeaders.Add(nominalCalendarHeader);

                DipUtil.SaveChanges(TargetCompanyContext);
            }
            catch (Exception ex)
            {
                LogError("Error occured while creating OPA Calendar Header : " + ex.Message, ex);
                return false;
            }
            LogTrace("Finished CreateOpaHeaderCalendar().");
            return true;
        }

        private bool CreateOpaDetailsCalendar(decimal modelYear, decimal monthsInYear)
        {
            LogTrace("Starting CreateOpaDetailsCalendar()");
            bool retVal = true;
            try
            {
                string tableName = NominalCalendarDetail.GetDatabaseTableName();
                
                // Reserves one consecutive block of record ids, one for each period, and hands
                // them out in period order through nextId++.
                int nextId = TargetCompanyContext.GetNewRecordIdBatch(tableName, _listCurrentYearCalendarDetailsModel.Count);                
                for (int currentPeriod = 1; currentPeriod <= _listCurrentYearCalendarDetailsModel.Count; currentPeriod++)
                {
                    // Looks up the model year's line for this period; if none is found the null
                    // model makes CreateCalendarDetailLine fail and log, and the loop carries on
                    // with the next period.
                    YearCalendarModel selectedModel = GetYearCalendarModel(TargetCompanyContext, OpaInUse, modelYear, currentPeriod, false)
                        .FirstOrDefault();

                    // The results of all lines are combined, so a failure on any period is logged
                    // and makes the method report failure.
                    retVal &= CreateCalendarDetailLine(selectedModel, _listCurrentYearCalendarDetailsModel.Count, (int)monthsInYear, nextId++);
                }
            }
            catch (Exception ex)
            {
                LogError("Error occured while creating OPA Calendar Details : " + ex.Message, ex);
                return false;
            }
            LogTrace("Finished CreateOpaDetailsCalendar()");
            return retVal;
        }

        /// <summary>
        /// Builds the next year's line for one period from the model line; each line is saved on
        /// its own, so lines saved before a failure stay in the database.
        /// </summary>
        private bool CreateCalendarDetailLine(YearCalendarModel listDetailCalendarModel, int totalPeriods, int monthsInYear, int nextId)
        {
            try
            {
                LogTrace("Starting CreateCalendarDetailLine()");

                NominalCalendarDetail newNominalCalendarDetail = TargetCompanyContext.GetNewNominalCalendarDetail(false, true);

                string memo = listDetailCalendarModel.Memo;
                // A null memo is stored as an empty string.
                if (string.IsNullOrEmpty(memo))
                {
                    memo = string.Empty;
                }
                decimal period = listDetailCalendarModel.Period;

                newNominalCalendarDetail.RecordId = nextId;
                // Example: a model line for year 2024, period 1, starting 1 Apr 2024, with 12
                // months in the year, becomes year 2025, period 1, starting 1 Apr 2025.
                newNominalCalendarDetail.Year = listDetailCalendarModel.Year + 1;
                newNominalCalendarDetail.PeriodNumber = period;
                // Only the start date is set here; the end date is left to UpdatePeriodEndDate.
                newNominalCalendarDetail.PeriodStartDate = listDetailCalendarModel.StartDate.Value.AddMonths(monthsInYear);
                newNominalCalendarDetail.Memo = memo;                                
                // The description is built from the shifted start date, so it names the new year's
                // month.
                newNominalCalendarDetail.PeriodDescription = GetCalendarDescription(totalPeriods, newNominalCalendarDetail.PeriodStartDate, listDetailCalendarModel.Period);
                // All six ledger statuses of a new period get the same value 0.
                newNominalCalendarDetail.NominalLedgerPeriodStatus = 0;
                newNominalCalendarDetail.SalesLedgerPeriodStatus = 0;
                newNominalCalendarDetail.PurchaseLedgerPeriodStatus = 0;
                newNominalCalendarDetail.StockPeriodStatus = 0;
                newNominalCalendarDetail.PayrollPeriodStatus = 0;
                newNominalCalendarDetail.FaPeriodStatus = 0;
                newNominalCalendarDetail.CreationUser = InputBy;
                newNominalCalendarDetail.CreationDate = DateTime.Now.Date;
                newNominalCalendarDetail.CreationTime = DateTime.Now.ToString("HH:mm:ss");

                TargetCompanyContext.NominalCalendarDetails.Add(newNominalCalendarDetail);

                DipUtil.SaveChanges(TargetCompanyContext);
            }
            catch (Exception ex)
            {
                LogError("Error occured while adding records to OPA Calendar Details : " + ex.Message, ex);
                return false;
            }

            LogTrace("Finished CreateCalendarDetailLine()");
            return true;
        }

        private string GetCalendarDescription(int totalPeriods, DateTime? startDate, decimal period)
        {
            string retVal = string.Empty;
            // A 12-period year is labelled by month and year, for example a start of 1 Apr 2025
            // gives "Apr 2025"; any other period count gives text such as "Period 13".
            if (totalPeriods == 12)
            {
                // The month name follows the current culture and is cut to its first three
                // characters.
                string month = startDate.Value.ToString("MMMM").Substring(0, 3);
                int year = startDate.Value.Year;
                retVal = string.Format("{0} {1}", month, year);
            }
            else
            {
                retVal = string.Format("Period {0}", period);
            }

            return retVal;
        }

        private void UnlockAllTables()
        {
            LogTrace("Starting UnlockAllTables().");
            // The null check lets this run even when the context was never set, for example after
            // SetTargetCompanyContext threw.
            if (TargetCompanyContext != null) TargetCompanyContext.UnlockAllTables();
            LogTrace("Finished UnlockAllTables().");
        }

        private void SetTargetCompanyContext()
        {
            LogTrace("Starting SetTargetCompanyContext().");
            // The context is created only once; later calls keep the existing one and do nothing.
            if (TargetCompanyContext == null)
            {
                // Thrown before any connection is attempted, so an empty id never reaches
                // GetCompanyContext.
                if (string.IsNullOrEmpty(TargetCompanyId)) throw new DipValidationException("TargetCompanyId must not be null or empty.");

                TargetCompanyContext = DipUtil.GetCompanyContext(CoreObjects, TargetSystemId, TargetCompanyId, RequestHeader.UserSessionId, RequestHeader.CorrelationId, ProcessName);
                
                // Each ledger linked to the nominal needs its linked database opened; the first
                // that fails stops setup with an exception carrying the context's LastException
                // details.
                if (PurchaseLinkedToNominal)
                {
                    if (!TargetCompanyContext.OpenDatabaseForPurchaseToNominalCompany())
                    {
                        throw new Exception($"Could not open linked company database. SystemId : {TargetSystemId}, CompanyId : {SourceCompanyId}, " +
                                $"ExceptionType : {TargetCompanyContext.LastException.ExceptionType}, Message:{TargetCompanyContext.LastException.Message}, Details : {TargetCompanyContext.LastException.Details}.");
                    }
                }

                if (SalesLinkedToNominal)
                {
                    if (!TargetCompanyContext.OpenDatabaseForSalesToNominalCompany())
                    {
                        throw new Exception($"Could not open linked company database. SystemId : {TargetSystemId}, CompanyId : {SourceCompanyId}, " +
                                $"ExceptionType : {TargetCompanyContext.LastException.ExceptionType}, Message:{TargetCompanyContext.LastException.Message}, Details : {TargetCompanyContext.LastException.Details}.");
                    }
                }

                if (StockLinkedToNominal)
                {
                    if (!TargetCompanyContext.OpenDatabaseForStockToNominalCompany())
                    {
                        throw new Exception($"Could not open linked company database. SystemId : {TargetSystemId}, CompanyId : {SourceCompanyId}, " +
                                $"ExceptionType : {TargetCompanyContext.LastException.ExceptionType}, Message:{TargetCompanyContext.LastException.Message}, Details : {TargetCompanyContext.LastException.Details}.");
                    }
                }

                if (PayrollLinkedToNominal)
                {
                    if (!TargetCompanyContext.OpenDatabaseForPayrollToNominalCompany())
                    {
                        throw new Exception($"Could not open linked company database. SystemId : {TargetSystemId}, CompanyId : {SourceCompanyId}, " +
                                $"ExceptionType : {TargetCompanyContext.LastException.ExceptionType}, Message:{TargetCompanyContext.LastException.Message}, Details : {TargetCompanyContext.LastException.Details}.");
                    }
                }

                if ((TargetCompanyContext != null) && (TargetCompanyContext.Database != null))
                {
                    // CommandTimeout is in seconds, so database commands may run for up to 10
                    // minutes.
                    TargetCompanyContext.Database.CommandTimeout = 600;
                }
            }
            LogTrace("Finished SetTargetCompanyContext().");
        }

        /// <summary>
        /// The field is static, so the new value applies to every use of TransactionManager in the
        /// application domain, not just this process.
        /// </summary>
        private void SetTransactionManagerField(string fieldName, object value)
        {
            // Sets a private static field of System.Transactions.TransactionManager through
            // reflection. Where the runtime has no field of that name (Mono), GetField returns
            // null and the cap is left as it is.
            typeof(TransactionManager).GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, value);
        }

        #endregion
    }
}
