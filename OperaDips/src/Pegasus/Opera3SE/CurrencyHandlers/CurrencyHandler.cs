/*
 * Answers currency questions and converts amounts for one company by reading its
 * SystemExchangeRates table. It keeps no state, so every call queries the database again. The
 * public entry points are overloads grouped by return type (bool, decimal, int, string, DateTime).
 * Each switches on a CurrencyHandlerAction and throws NotSupportedException or ArgumentException
 * for actions it does not handle. Conversions go through ForeignConversion, which takes each
 * currency's rate, decimal places and multiply flag from GetRateInfo. It converts foreign to home
 * or home to foreign, and goes through the home currency when both sides are foreign.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using System;
using System.Linq;
using System.Transactions;

namespace Pegasus.Opera3SE.CurrencyHandlers
{
    public static class CurrencyHandler
    {
        #region [ Main public entry points ] // Matching functions names  taken from AO

        /// <summary>
        /// Handles actions that need no currency: CE asks whether any row is flagged as home
        /// currency, GM reads the multiply flag of the row with an empty code, and TR and TV give
        /// fixed answers; any other action throws ArgumentException.
        /// </summary>
        public static bool sqg_emufunc_l(CompanyDatabase companyDB, CurrencyHandlerAction actionType)
        {
            bool result = false;

            switch (actionType)
            {
                case CurrencyHandlerAction.CE:
                    // Does a home currency exist?

                    result = companyDB.SystemExchangeRates.Any(er => er.HomeCurrencyCode);
                    break;

                case CurrencyHandlerAction.GM:
                    result = GetUsesMultiplication(companyDB, string.Empty);
                    break;

                case CurrencyHandlerAction.TR:
                    result = false; //CurrencyRateChanged
                    break;

                case CurrencyHandlerAction.TV:
                    result = true; //CurrencyValueChanged
                    break;

                default:
                    throw new System.ArgumentException();
            }

            return result;
        }

        /// <summary>
        /// Overload for one currency: CE and GM act on sourceCurrency, GN, RP and TR throw
        /// NotSupportedException, and every other action throws ArgumentException.
        /// </summary>
        public static bool sqg_emufunc_l(CompanyDatabase companyDB, CurrencyHandlerAction actionType, decimal sourceValue, decimal destinationValue, string sourceCurrency,
                                          string destinationCurrency = "", DateTime? processingDate = null, string ledgerType = "", bool quiet = false)
        {
            bool result = false;

            switch (actionType)
            {
                // An empty sourceCurrency falls back to the two-argument overload's home-currency
                // test; otherwise the answer is whether any row has exactly that code.
                case CurrencyHandlerAction.CE: // Check exists returns boolean
                    // Does the currency exist in the SEEX?
                    if (sourceCurrency == string.Empty)
                        result = sqg_emufunc_l(companyDB, actionType);
                    else
                        result = companyDB.SystemExchangeRates.Any(er => er.CurrencyCode == sourceCurrency);
                    break;

                case CurrencyHandlerAction.GM: // Uses Multiplication
                    result = GetUsesMultiplication(companyDB, sourceCurrency);
                    break;

                case CurrencyHandlerAction.GN: // Truncate
                    throw new NotSupportedException();

                case CurrencyHandlerAction.RP: // Should Be Reported
                    throw new NotSupportedException();

                case CurrencyHandlerAction.TR: // Currency Rate Changed
                    throw new NotSupportedException();


                default:
                    throw new System.ArgumentException();
            }

            return result;
        }

        /// <summary>
        /// Differs from the overload above by taking string ignore1 where that one takes DateTime?
        /// processingDate, which keeps the two apart at call sites.
        /// </summary>
        public static bool sqg_emufunc_l(CompanyDatabase companyDB, CurrencyHandlerAction actionType, decimal sourceValue, decimal destinationValue, string sourceCurrency,
                                          string destinationCurrency, string ignore1, string ignore2 = "", bool quiet = false)
        {
            bool result = false;

            switch (actionType)
            {
                case CurrencyHandlerAction.CE:
                    // With five arguments only the overload above fits, since this one requires
                    // destinationCurrency and ignore1.
                    result = sqg_emufunc_l(companyDB, actionType, 0, 0, sourceCurrency);
                    break;

                case CurrencyHandlerAction.GM: // Uses Multiplication
                    result = GetUsesMultiplication(companyDB, sourceCurrency);
                    break;

                default:
                    throw new System.ArgumentException();
            }

            return result;
        }

        /// <summary>
        /// EX derives a rate from a pair of amounts: destination divided by source, rounded to 6
        /// places and made positive. A zero on either side leaves the result at 0.
        /// </summary>
        public static decimal sqg_emufunc_n(CompanyDatabase companyDB, CurrencyHandlerAction actionType, decimal sourceValue, decimal destinationValue, string sourceCurrency = "")
        {
            decimal result = 0.000000M;

            // These handler types have return decimal results.
            if (actionType == CurrencyHandlerAction.EX)
            {
                // Expected to be only called from Exchange Rates window.
                if (sourceValue != 0 && destinationValue != 0)
                {
                    // Example: a source of -2 and a destination of 3 give 1.5 after Abs.
                    result = Math.Abs(Math.Round(destinationValue / sourceValue, 6)); // BKFX AUFX 0.743761;
                    // Results outside 0.000001 to 9999.999999 are set to the upper bound, tiny
                    // ones included: a source of 10000000 and a destination of 1 round to 0 and
                    // become 9999.999999.
                    if (result < 0.000001m || result > 9999.999999m)
                    {
                        result = 9999.999999m;
                    }
                }
            }
            else
                throw new System.ArgumentException();

            return result;
        }

        /// <summary>
        /// String ignore1 overload: FF, FH and GR throw NotSupportedException, and every other
        /// action returns 0 instead of throwing.
        /// </summary>
        public static decimal sqg_emufunc_n(CompanyDatabase companyDB, CurrencyHandlerAction actionType, decimal sourceValue, decimal destinationValue,
                                            string sourceCurrency, string destinationCurrency, string ignore1, string ignore2 = "", bool quiet = false)
        {
            decimal result = 0;

            switch (actionType)
            {
                case CurrencyHandlerAction.FF: // Foreign to Foreign
                    throw new NotSupportedException();

                case CurrencyHandlerAction.FH: // No dp Overload
                    throw new NotSupportedException();

                case CurrencyHandlerAction.GR: // Get Rate
                    throw new NotSupportedException();

                default:
                    return result;
            }
        }

        /// <summary>
        /// Main conversion overload. FH and HF round to the destination currency's own decimal
        /// places because they pass overrideDP as false.
        /// </summary>
        public static decimal sqg_emufunc_n(CompanyDatabase companyDB, CurrencyHandlerAction actionType, decimal sourceValue, decimal destinationValue,
                                           string sourceCurrency, string destinationCurrency, DateTime? processingDate = null,
                                           string ledgerType = "", bool quiet = false, int decimalPlaces = 2)
        {
            decimal result = 0;

            switch (actionType)
            {
                case CurrencyHandlerAction.FF: // Foreign to Foreign
                    throw new NotSupportedException();

                case CurrencyHandlerAction.FH: // Foreign to Home
                    // Converts foreign to home, or foreign to foreign when destinationCurrency is
                    // set; a nonzero destinationValue is passed as foreignSourceRate and replaces
                    // the stored source rate.
                    result = ForeignConversion(companyDB, sourceValue, ledgerType, sourceCurrency, destinationCurrency, decimalPlaces, false, destinationValue);
                    break;

                case CurrencyHandlerAction.GR: // Get Rate - Exchange rate of the originating currency for the ledger type
                    int dp;

                    decimal rate;
                    bool usesMultiplication;

                    // GR returns the source currency's rate for ledgerType, or 0 when no row has
                    // that currency.
                    GetRateInfo(companyDB, sourceCurrency, ledgerType, out dp, out rate, out usesMultiplication);
                    result = rate;
                    break;

                case CurrencyHandlerAction.HF:
                    // Home to foreign needs a target, so an empty destinationCurrency leaves the
                    // result at 0. These seven arguments bind to the overload without rate
                    // overrides, since C# prefers the candidate that fills no optional parameters.
                    if (!string.IsNullOrEmpty(destinationCurrency))
                    {
                        result = ForeignConversion(companyDB, sourceValue, ledgerType, string.Empty, destinationCurrency, decimalPlaces, false);
                    }
                    break;


                default:
                    throw new System.ArgumentException();
            }

            return result;
        }

        /// <summary>
        /// Only GD is served: it returns the decimal places stored for sourceCurrency, or 2 when no
        /// row has that code.
        /// </summary>
        public static int sqg_emufunc_i(CompanyDatabase companyDB, CurrencyHandlerAction actionType, decimal sourceValue, decimal destinationValue,
                                         string sourceCurrency, string destinationCurrency = "", DateTime? processingDate = null, string ledgerType = "", bool quiet = false)
        {
            int result = 0;

            switch (actionType)
            {
                case CurrencyHandlerAction.FF: // Foreign to Foreign, No DP
                    throw new NotSupportedException();

                case CurrencyHandlerAction.FH: // Foreign to Home, No DP
                    throw new NotSupportedException();

                case CurrencyHandlerAction.GD: // Grab Decimal Places
                    int dp;

                    decimal rate;
                    bool usesMultiplication;

                    // An empty ledgerType only steers which rate GetRateInfo fills, and that rate
                    // is discarded here.
                    GetRateInfo(companyDB, sourceCurrency, string.Empty, out dp, out rate, out usesMultiplication);
                    result = dp;
                    break;

                default:
                    throw new System.ArgumentException();
            }

            return result;
        }


        /// <summary>
        /// GH returns the home currency code, or an empty string when no row is flagged home; GN
        /// throws, and other actions fall through to an empty string because there is no default
        /// branch.
        /// </summary>
        public static string sqg_emufunc_c(CompanyDatabase companyDB, CurrencyHandlerAction actionType, decimal sourceValue = 0m, decimal destinationValue = 0m,
                                           string sourceCurrency = "")
        {
            string result = string.Empty;

            switch (actionType)
            {

                case CurrencyHandlerAction.GH: // Grab Currency Code of Home Currency
                    result = GetHomeCurrencyCode(companyDB);
                    break;

                case CurrencyHandlerAction.GN: // Get Sort Indicies for ledgers in currency order
                    throw new ArgumentException();
            }

            return result;
        }

        /// <summary>
        /// Every action named here throws NotSupportedException; the rest return an empty string.
        /// </summary>
        public static string sqg_emufunc_c(CompanyDatabase companyDB, CurrencyHandlerAction actionType, decimal sourceValue, decimal destinationValue,
                                            string sourceCurrency, string destinationCurrency, DateTime processingDate, string ledgerType, bool quiet)
        {
            string result = string.Empty;

            switch (actionType)
            {
                case CurrencyHandlerAction.GCT: // Get Currency Tax?
                    throw new NotSupportedException();

                case CurrencyHandlerAction.GH: // Grab Currency Description Text of Home Currency? Only used in GL_AN
                    throw new NotSupportedException();

                case CurrencyHandlerAction.GRD: // Get Currency Relative Date (get exchange rate for date)
                    throw new NotSupportedException();
            }

            return result;
        }

        /// <summary>
        /// GTD throws NotSupportedException; any other action returns DateTime.MinValue.
        /// </summary>
        public static DateTime sqg_emufunc_t(CompanyDatabase companyDB, CurrencyHandlerAction actionType, decimal sourceValue, decimal destinationValue,
                                              string sourceCurrency, string destinationCurrency, DateTime processingDate)
        {
            DateTime result = DateTime.MinValue;

            if (actionType == CurrencyHandlerAction.GTD) // Get Date - // Not used
            { // Get Currency Relative Date (GetTaxDate)
                throw new NotSupportedException();
            }

            return result;
        }

        #endregion

        #region [ private calculation methods ]

        /// <summary>
        /// Converts with stored rates only. Both rate lookups run first; the tests below are then
        /// tried in order, and the first that applies sets foundMatch so later branches are
        /// skipped.
        /// </summary>
        private static decimal ForeignConversion(CompanyDatabase companyDB, decimal sourceValue, string ledgerType, string sourceCurrency, string destinationCurrency,
                                              int decPlaceDestinationOriginal, bool overrideDP)
        {
            #region [ Declaration Section ]

            bool denomMultSrce = false;
            bool denomMultDest = false;

            bool foundMatch = false;

            int srceDP = 0;
            int destDP = 0;

            decimal destinationRate = 0;
            decimal sourceRate = 0;

            decimal destinationValue = 0;

            #endregion

            #region [ Setup Section ]

            GetRateInfo(companyDB, sourceCurrency, ledgerType, out srceDP, out sourceRate, out denomMultSrce);
            GetRateInfo(companyDB, destinationCurrency, ledgerType, out destDP, out destinationRate, out denomMultDest);

            // With overrideDP the caller's decimal places replace the destination currency's; the
            // cross conversion uses this to keep 6 places on the intermediate home amount.
            if (overrideDP)
            {
                destDP = decPlaceDestinationOriginal;
            }

            #endregion

            #region [ pretty much obsolete ]

            if (!foundMatch && sourceCurrency == string.Empty && destinationCurrency == string.Empty)
            {
                // no conversion necessary!
                foundMatch = true;
            }

            // The same code on both sides copies the value unchanged, apart from the final
            // rounding.
            if (!foundMatch && sourceCurrency == destinationCurrency)
            {
                // no conversion necessary!
                foundMatch = true;
                destinationValue = sourceValue;
            }

            #endregion

            #region [ Conversion Tests ]

            // Foreign to home. With the multiply flag, 120 at rate 1.2 gives 144; without it, 120
            // / 1.2 gives 100. A currency with no row has rate 0, and decimal division by zero
            // throws DivideByZeroException.
            if (!foundMatch && string.IsNullOrEmpty(destinationCurrency))
            {
                foundMatch = true;
                if (denomMultSrce)
                {
                    destinationValue = sourceValue * sourceRate;
                }
                else
                {
                    destinationValue = sourceValue / sourceRate;
                }
            }

            // Home to foreign is the inverse: without the multiply flag, 100 at rate 1.15 gives
            // 115; with it, 100 / 1.15 gives 86.956..., which rounds to 86.96 at 2 places.
            if (!foundMatch && string.IsNullOrEmpty(sourceCurrency))
            {
                foundMatch = true;
                if (denomMultDest)
                {
                    destinationValue = sourceValue / destinationRate;
                }
                else
                {
                    destinationValue = sourceValue * destinationRate;
                }
            }

            // For two foreign currencies, converts first to home at 6 places, then from home to
            // the destination at its own places. Example: 100 at source rate 1.25 without multiply
            // gives 80.000000, then destination rate 1.15 without multiply gives 92.00.
            if (!foundMatch)
            {
                foundMatch = true;
                destinationValue = ForeignConversion(companyDB, ForeignConversion(companyDB, sourceValue, ledgerType, sourceCurrency, string.Empty, 6, true), ledgerType, string.Empty, destinationCurrency, 6, false);
            }
            #endregion

            // Math.Round on decimal rounds half to even by default, so 2.125 at 2 places gives
            // 2.12.
            return Math.Round(destinationValue, destDP);
        }

        #endregion

        #region [ read only status information methods ]
        /// <summary>
        /// Takes the first row flagged as home currency; if there is none, it returns an empty
        /// string.
        /// </summary>
        private static string GetHomeCurrencyCode(CompanyDatabase companyDB)
        {
            string result = string.Empty;

            var home = companyDB.SystemExchangeRates.FirstOrDefault(er => er.HomeCurrencyCode);
            if (home != null)
            {
                result = home.CurrencyCode;
            }

            return result;
        }

        /// <summary>
        /// Looks up the row whose code equals currencyOriginal. Without one it reports 2 places, no
        /// multiplication and rate 0, which callers that divide by the rate must avoid.
        /// </summary>
        private static void GetRateInfo(CompanyDatabase companyDB, string currencyOriginal, string ledgerType, out int decimalPlaces, out decimal exchangeRate, out bool usesMultiplication)
        {
            var home = companyDB.SystemExchangeRates.FirstOrDefault(er => er.CurrencyCode == currencyOriginal);
            if (home == null)
            {
                decimalPlaces = 2;
                usesMultiplication = false;
                exchangeRate = 0;

                return;
            }

            decimalPlaces = (int)home.DecPlaces;
            usesMultiplication = home.MultiplyRate;

            // S selects the sales rate, P the purchase rate, and any other ledgerType, empty
            // included, the nominal rate.
            switch (ledgerType)
            {
                case "S":
                    exchangeRate = home.SalesLedgerExchangeRate;
                    break;

                case "P":
                    exchangeRate = home.PurchaseLedgerExchangeRate;
                    break;

                default:
                    exchangeRate = home.NominalLedgerExchangeRate;
                    break;
            }
        }

        /// <summary>
        /// Returns false when no row has that code, so an unknown currency takes the dividing
        /// branch in foreign-to-home conversion.
        /// </summary>
        private static bool GetUsesMultiplication(CompanyDatabase companyDB, string currencyCode)
        {
            var home = companyDB.SystemExchangeRates.FirstOrDefault(er => er.CurrencyCode == currencyCode);

            return home == null ? false : home.MultiplyRate;
        }


        #endregion

        #region [ ERP SDK overload of the handler methods for calculation of foreign currency values ]

        /// <summary>
        /// Follows the same steps as the overload above, adds optional rate overrides, and returns
        /// sourceValue unchanged when both codes are empty.
        /// </summary>
        private static decimal ForeignConversion(CompanyDatabase companyDB, decimal sourceValue, string ledgerType, string sourceCurrency, string destinationCurrency,
                                      int decPlaceDestinationOriginal, bool overrideDP, decimal foreignSourceRate = 0m, decimal foreignDestinationRate = 0m)
        {
            #region [ Declaration Section ]

            bool denomMultSrce = false;
            bool denomMultDest = false;

            bool foundMatch = false;

            int srceDP = 0;
            int destDP = 0;

            decimal destinationRate = 0;
            decimal sourceRate = 0;

            decimal destinationValue = 0;

            #endregion

            #region [ Setup Section ]

            GetRateInfo(companyDB, sourceCurrency, ledgerType, out srceDP, out sourceRate, out denomMultSrce);
            GetRateInfo(companyDB, destinationCurrency, ledgerType, out destDP, out destinationRate, out denomMultDest);

            // A zero override means no override, so a stored rate cannot be replaced by 0.
            if (foreignSourceRate != 0)
            {
                sourceRate = foreignSourceRate;
            }
            if (foreignDestinationRate != 0)
            {
                destinationRate = foreignDestinationRate;
            }

            if (overrideDP)
            {
                destDP = decPlaceDestinationOriginal;
            }

            #endregion

            #region [ pretty much obsolete ]

            if (!foundMatch && sourceCurrency == string.Empty && destinationCurrency == string.Empty)
            {
                // no conversion necessary!
                foundMatch = true;
                destinationValue = sourceValue;
            }

            if (!foundMatch && sourceCurrency == destinationCurrency)
            {
                // no conversion necessary!
                foundMatch = true;
                destinationValue = sourceValue;
            }

            #endregion

            #region [ Conversion Tests ]

            if (!foundMatch && string.IsNullOrEmpty(destinationCurrency))
            {
                foundMatch = true;
                if (denomMultSrce)
                {
                    destinationValue = sourceValue * sourceRate;
                }
                else
                {
                    destinationValue = sourceValue / sourceRate;
                }
            }

            if (!foundMatch && string.IsNullOrEmpty(sourceCurrency))
            {
                foundMatch = true;
                if (denomMultDest)
                {
                    destinationValue = sourceValue / destinationRate;
                }
                else
                {
                    destinationValue = sourceValue * destinationRate;
                }
            }

            if (!foundMatch)
            {
                foundMatch = true;
                // Both nested calls take seven arguments and bind to the first overload, so
                // foreignSourceRate and foreignDestinationRate are not applied on this path and
                // the stored rates are used.
                destinationValue = ForeignConversion(companyDB, ForeignConversion(companyDB, sourceValue, ledgerType, sourceCurrency, string.Empty, 6, true), ledgerType, string.Empty, destinationCurrency, 6, false);
            }
            #endregion

            return Math.Round(destinationValue, destDP);
        }

        #endregion
    }
}
