/*
 * Looks up a VAT rate in a list by country and code, giving null when the country or code is null
 * or empty or when no row matches.
 */
using RENLETIX.Querying;
using System.Collections.Generic;
using System.Linq;

namespace RENLETIX.Services
{
    internal static class VatRateHelper
    {
        public static VatRateQuery Find(List<VatRateQuery> rates, string countryCode, string vatCode)
        {
            if (string.IsNullOrEmpty(countryCode))
            {
                return null;
            }

            if (string.IsNullOrEmpty(vatCode))
            {
                return null;
            }

            // Transaction type is ignored, so the first row with this country and code wins.
            return rates.FirstOrDefault(x => x.CountryTypeCode == countryCode && x.Code == vatCode);
        }
    }
}
