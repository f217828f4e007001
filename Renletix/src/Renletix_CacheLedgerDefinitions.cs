/*
 * Reports the company's current ledger period, period count and home currency code to a caller. It
 * reads the nominal options, takes the first row, and compares today's date with the year end and
 * the per-period end dates. The period count is read through reflection on the projected row. The
 * result goes back as a DTO through the base class's Success.
 */
using Renletix.Connectors.Opera.DTO;
using RENLETIX.Shared.QueryModels;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace RENLETIX
{
    /// <summary>
    /// The Export attribute publishes the class as an IServerCommand. ServerCommand sets its name
    /// and which callers and run modes may use it.
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Renletix_CacheLedgerDefinitions",
           Description = "Cache ledger definitions.",
           Author = "Renletix Software Limited",
           AllowCallerRoles = "ClientDLL",
           AllowUserTypes = "Renletix",
         AllowRunModes = "Sync,Async",
           AllowDetailTypes = "NamedStringsMessage",
           AllowOverride = true,
           AllowWhenNotActivated = false)]
    public class Renletix_CacheLedgerDefinitions : RenletixServerCommand
    {

        public override SimpleMessage MainBody()
        {
            // All nominal option rows are copied into a list, but only the first is used below.
            List<LedgerDefinitionQuery> responseData = Enumerable.ToList(Queryable.Select(base.TargetCompanyContext.NominalOptions, x => new LedgerDefinitionQuery
            {
                PeriodNumber = x.PeriodNumber,
                Year = x.Year,
                Periods = x.Periods,
                EndOfYear = x.EndOfYear,
                Period01 = x.Period01,
                Period02 = x.Period02,
                Period03 = x.Period03,
                Period04 = x.Period04,
                Period05 = x.Period05,
                Period06 = x.Period06,
                Period07 = x.Period07,
                Period08 = x.Period08,
                Period09 = x.Period09,
                Period10 = x.Period10,
                Period11 = x.Period11,
                Period12 = x.Period12,
                Period13 = x.Period13,
                Period14 = x.Period14,
                Period15 = x.Period15,
                Period16 = x.Period16,
                Period17 = x.Period17,
                Period18 = x.Period18,
                Period19 = x.Period19,
                Period20 = x.Period20,
                Period21 = x.Period21,
                Period22 = x.Period22,
                Period23 = x.Period23,
                Period24 = x.Period24
            }));

            // These stay empty when there are no nominal option rows.
            string np_period = String.Empty;
            string np_maxPeriods = String.Empty;

            if (responseData != null && Enumerable.Any(responseData))
            {
                var ledgerDefinition = responseData.First();

                int current_period = 1;
                var periodNumber = Convert.ToInt32(ledgerDefinition.PeriodNumber);
                var year = Convert.ToInt32(ledgerDefinition.Year);
                var maxPeriods = Convert.ToInt32(ledgerDefinition.Periods);
                var endOfYear = ledgerDefinition.EndOfYear;

                var dynamicDateNow = DateTime.Now.Date;

                if (dynamicDateNow > endOfYear)
                {
                    // Once the year end has passed, the last period is reported.
                    current_period = maxPeriods;
                }
                else
                {
                    var endOfPeriodDate = GetDynamicPeriod(ledgerDefinition, maxPeriods);
                    // If today falls between the last period's end and the year end, or the stored
                    // period is already the last one, the last period is reported.
                    if ((dynamicDateNow >= endOfPeriodDate && dynamicDateNow <= endOfYear) || periodNumber == maxPeriods)
                    {
                        current_period = maxPeriods;
                    }
                    else
                    {
                        // Iterate from the current period to the max period to find the correct current period
                        for (int i = periodNumber; i < maxPeriods; i++)
                        {
                            var endOfPeriodDate2 = GetDynamicPeriod(ledgerDefinition, i + 1);
                            // Given stored period 3 of 12, the first pass checks Period04. If
                            // today is before that date, the result is 3. If no pass breaks,
                            // current_period keeps its starting value of 1.
                            if (dynamicDateNow < endOfPeriodDate2)
                            {
                                current_period = i;
                                break;
                            }
                        }
                    }
                }

                // Period 3 becomes "03/" followed by the year. The period count is zero-padded to
                // three digits, so 12 becomes "012".
                np_period = $"{current_period:00}/{year}";
                np_maxPeriods = $"{maxPeriods:000}";
            }

            var result = new LedgerDefinitionDTO
            {
                CurrentPeriod = np_period,
                MaxPeriods = np_maxPeriods,
                BaseConversionCode = base.TargetCompanyContext.SystemExchangeRates
                .FirstOrDefault(x => x.HomeCurrencyCode)?.CurrencyCode ?? "GBP"
            };

            return Success(result);
        }

        private static DateTime GetDynamicPeriod(LedgerDefinitionQuery ledgerDefinition, int np_periods)
        {
            // A count of 7 reads Period07. A number with no matching property gives null, which
            // Convert.ToDateTime turns into DateTime.MinValue.
            return Convert.ToDateTime(ledgerDefinition.GetType().GetProperty($"Period{np_periods:00}")?.GetValue(ledgerDefinition, null));
        }
    }
}
