/*
 * Rolls the nominal ledger's financial calendar forward at year end. ProcessOpaFinancialCalendar
 * decides which year, if any, needs a new calendar. That is the year after the current one, or, if
 * that already exists, the one after it, modelled on the year before it. CreateFinancialCalendar
 * builds that year through four helper calls in a fixed order and turns any failure or exception
 * into a false result. UpdateNominalOptions then moves the nominal options, and the fixed-assets
 * options when in use, to the next year, copying its period count, year-end date and period start
 * dates before saving the context.
 */
using System;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using EntityFramework.Extensions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
using Pegasus.Opera3SE.OperaDips.DipUtils;


namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.YearEnd
{
    public partial class NominalYearEndProcess : NominalProcessBase, IServerCommand
    {
        /// <summary>
        /// Returns false only when a calendar had to be built and building it failed. When both
        /// following years already exist, nothing is built and the result stays true; the options
        /// are rolled forward in every case.
        /// </summary>
        private bool ProcessOpaFinancialCalendar()
        {
            LogTrace("Starting ProcessOpaFinancialCalendar().");



            bool yearToProcesCompleted = true;
            var isFutureYearCreate = false;
            decimal futureYear = 0;
            decimal modelYear = NominalOptions.Year;

            var nomCalHeader = TargetCompanyContext
                .NominalCalendarHeaders
                .FirstOrDefault(h => h.Year == NominalOptions.Year && h.RecordStatus != (int)TransCalendarStatus.Closed);

            // current model year
            _listCurrentYearCalendarDetailsModel = GetYearCalendarModel(TargetCompanyContext, OpaInUse, NominalOptions.Year, 0, false);

            // First Check whether future year has already been created.
            // This is just one ahead of the normal NextYear
            futureYear = NominalOptions.Year + 1;
            // Case one: the next year is missing, so it is built from the current year. For
            // example, current year 10 creates year 11 modelled on year 10, and
            // FutureCalendarCreated is cleared.
            if (!IsOpaYearExistsInCalendar(TargetCompanyContext, futureYear))
            {
                isFutureYearCreate = true;
                FutureCalendarCreated = false;
            }
            else
            { 
                // The next year is already there, so it becomes the model
                // and the year after it is the one to create.
                modelYear = futureYear;
                futureYear += 1;

                // If years current+1 and current+2 both exist, isFutureYearCreate stays false and
                // no calendar is built.
                if (!IsOpaYearExistsInCalendar(TargetCompanyContext, futureYear))
                {
                    isFutureYearCreate = true;

                    // the next year already exists, so a future calendar is created
                    FutureCalendarCreated = true;

                    FutureYearCreated = futureYear;
                }
            }

            if (isFutureYearCreate)
            {
                // create the financial calendar. If OPA in use it will be created based on the
                // model year.
                yearToProcesCompleted = CreateFinancialCalendar(futureYear, modelYear);
            }

            NominalOptions.Year = NominalOptions.Year;
            NominalOptions.Periods = 1;
            NominalOptions.Period01 = _nextYearStartDate;
            NominalOptions.PeriodNumber = 1;


            // Rolls the options forward from the current year. Afterwards Year and Period01 in
            // NominalOptions are reloaded from the saved row, while Periods and PeriodNumber keep
            // the values set just above.
            UpdateNominalOptions(NominalOptions.Year);


            LogTrace("Fisnished ProcessOpaFinancialCalendar().");
            return yearToProcesCompleted;
        }

        private bool CreateFinancialCalendar(decimal yearToCreate, decimal modelYear)
        {
            LogTrace("Starting CreateFinancialCalendar().");

            // If an open (not closed) header for the target year already exists, nothing is built
            // and the method reports success.
            if (!TargetCompanyContext
                     .NominalCalendarHeaders
                     .Any(h => h.Year == yearToCreate
                                                        && h.RecordStatus != (int)TransCalendarStatus.Closed))

            {

                // get uplift date of model YECalendar

                // get new model calendar
                var YEModelCalHeader = TargetCompanyContext
               .NominalCalendarHeaders
               .Where(h => h.Year == modelYear
                                                    && h.RecordStatus != (int)TransCalendarStatus.Closed)
                 .Select(c => new
                 {
                     c.Year,
                     c.YearEndDate
                 })
              .FirstOrDefault();

                // The new year ends twelve months after the model's year end. AddMonths clamps to
                // the month's last day, so a model year ending on 29 February gives 28 February.
                var dayAfterYearEnd = YEModelCalHeader.YearEndDate.Value.AddDays(1);
                // upliftModel expresses the gap from the day after the model year end to the new
                // year end in 30.4-day months. A 364- or 365-day gap gives about 11.97 or 12.01,
                // which rounds to 12.
                var ModelNextYearEndate = YEModelCalHeader.YearEndDate.Value.AddMonths(12);

                // uplift date
                var upliftModel = Math.Round((decimal)((TimeSpan)(ModelNextYearEndate - dayAfterYearEnd)).Days / 30.4M);

                try
                {

                    // The steps run in order and stop at the first false. First comes the header
                    // for the new year, then details taken from the model year with the uplift.
                    // Next is a status update for the current options year, which is not modelYear
                    // when the next year already existed. Last come the period end dates.
                    if (!CreateOpaHeaderCalendar(yearToCreate, ModelNextYearEndate))
                    {
                        return false;
                    }

                    if (!CreateOpaDetailsCalendar(modelYear, upliftModel))
                    {
                        return false;
                    }

                    // Set Model year required to be closed
                    if (!UpdateCalendarDetailsStatus(NominalOptions.Year))
                    {
                        return false;
                    }


                    if (!UpdatePeriodEndDate(yearToCreate, ModelNextYearEndate))
                    {
                        return false;
                    }
                }
                catch (System.Exception ex)
                {
                    // Exceptions from any of the four helpers are logged with their message and
                    // reported as false rather than rethrown.
                    LogError("Error occured while creating OPA Calendar : " + ex.Message, ex);
                    return false;
                }
            }

            LogTrace("Finished CreateFinancialCalendar().");

            return true;
        }


        /// <summary>
        /// call once financial calendar has been created
        /// </summary>
        /// <param name="year"></param>
        private void UpdateNominalOptions(decimal year)
        {

            LogTrace("Starting UpdateNominalOptions().");

            // The period count for the next year is the number of its detail rows. yearEndDate is
            // null if that year has no header.
            var noOfPeriods = TargetCompanyContext.NominalCalendarDetails.Where(c => c.Year == year + 1).Count();

            var yearEndDate = TargetCompanyContext.NominalCalendarHeaders.Where(h => h.Year == year + 1).Select(h => h.YearEndDate).FirstOrDefault();
            // Update from EntityFramework.Extensions runs one set-based UPDATE in the database on
            // every options row. It increments Year rather than setting it, so each call advances
            // one more year.
            TargetCompanyContext.NominalOptions.Update(o => new NominalOption() { Year = o.Year + 1, PeriodNumber= 1, EndOfYear = yearEndDate, Periods = noOfPeriods});
            if (FixedAssetsInUse)
            {
                TargetCompanyContext.FixedAssetsOptions.Update(o => new FixedAssetsOption() { CurrentYear = o.CurrentYear + 1, CurrentPeriod = 1, EndOfYear = yearEndDate, Periods = noOfPeriods });
            }
            var noOption = TargetCompanyContext.NominalOptions.FirstOrDefault();
            var faOpiton = TargetCompanyContext.FixedAssetsOptions.FirstOrDefault();
            // Writes all 24 period columns. Columns up to noOfPeriods get that period's start date
            // and the rest are set to null, so 12 periods fills Period01 to Period12 and clears
            // Period13 to Period24.
            for (int i = 1; i <= 24; i++)
            {
                DateTime? periodDate = null;
                if(i <= noOfPeriods)
                {
                    periodDate = GetYearCalendarModel(TargetCompanyContext, OpaInUse, year + 1, i, false).FirstOrDefault().StartDate;
                    // Period 1's start date is kept for ProcessOpaFinancialCalendar.
                    if (i == 1) _nextYearStartDate = periodDate;

                }
               
                // Builds the two-digit column name, so 7 becomes Period07. The value is then set
                // by name through the change tracker and marked modified so that it is saved.
                var periodNumber = i < 10 ? "0" + i.ToString() : i.ToString();
                var periodField = String.Format("Period{0}", periodNumber);
                TargetCompanyContext.Entry(noOption).Property(periodField).CurrentValue = periodDate;
                TargetCompanyContext.Entry(noOption).Property(periodField).IsModified = true;

                if (FixedAssetsInUse && faOpiton != null)
                {
                    // Fixed-assets options only take the first 13 periods.
                    if (i <= 13)
                    {
                        TargetCompanyContext.Entry(faOpiton).Property(periodField).CurrentValue = periodDate;
                        TargetCompanyContext.Entry(faOpiton).Property(periodField).IsModified = true;
                    }
                }
            }

            DipUtil.SaveChanges(TargetCompanyContext);
            // Keeps the in-memory options in step with the saved row.
            NominalOptions.Year = noOption.Year;
            NominalOptions.Period01 = noOption.Period01;

            LogTrace("Finished UpdateNominalOptions().");
        }

        
    }
}
