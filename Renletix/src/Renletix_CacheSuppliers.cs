/*
 * Builds supplier cache data and adds tax details to each supplier from the company's VAT rates.
 * GetCachedData loads the VAT rates once. For every supplier it gets a country type code from
 * GetCountryCode. It uses that code to replace the supplier's VAT code with the matching rate's
 * display code. It also uses it to build the supplier's allowed tax codes through FilterTaxCodes.
 * Suppliers without a country code are returned as loaded.
 */
using Renletix.Connectors.Opera.DTO;
using RENLETIX.Commands.Caching.Helpers;
using RENLETIX.Extensions;
using RENLETIX.Services;
using Pegasus.Opera3SE;
using Pegasus.Opera3SE.Commands;
using System.Collections.Generic;
using Renletix.Connectors.Opera.DTO.Caching;
using System.ComponentModel.Composition;
using Renletix.Connectors.Opera.DTO.Enums;
using System.Linq;

namespace RENLETIX
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(
                   Name = "Renletix_CacheSuppliers",
                   Description = "Cache supplier details.",
                   Author = "Renletix Software Limited",
                   AllowCallerRoles = CommandCallerTypes.ClientDLL,
                   AllowUserTypes = UserTypes.Renletix,
                   AllowRunModes = CommandRunModes.SyncOrAsync,
                   AllowDetailTypes = CommandMessageTypes.NamedStringsMessage,
                   AllowOverride = true,
                   AllowWhenNotActivated = false
                   )]
    public class Renletix_CacheSuppliers : RenletixCacheServerCommand<SupplierDTO>
    {
        public override IEnumerable<SupplierDTO> GetCachedData()
        {
            // Materialized once, so the same list serves the lookup and the filter for every
            // supplier.
            var vatRates = TargetCompanyContext.GetVatRates().ToList();

            // Materialized, so the objects changed in the loop are the same ones returned.
            var suppliers = ExecutePaging(OperaHelper.GetSuppliers(TargetCompanyContext)).ToList();

            foreach (var supplier in suppliers)
            {
                var countryCode = GetCountryCode(supplier);

                // With no country code there is no country type, so VatCode and
                // AnalysisRestrictions stay as loaded.
                if (string.IsNullOrEmpty(countryCode))
                {
                    continue;
                }

                if (!string.IsNullOrEmpty(supplier.VatCode))
                    supplier.VatCode = VatRateHelper.Find(vatRates, countryCode, supplier.VatCode)?.CodeDisplay;

                // Example: an EC supplier that is VAT registered gets type R, so every rate whose
                // CountryTypeCode is R becomes a tax-code restriction, replacing any earlier list.
                supplier.AnalysisRestrictions = FilterTaxCodes(vatRates, countryCode);
            }

            return suppliers;
        }

        /// <summary>
        /// The checks run in order, so a home country that is also flagged as an EC member still
        /// gives H. Countries outside the EC give N.
        /// </summary>
        private static string GetCountryCode(SupplierDTO supplier)
        {
            if (string.IsNullOrEmpty(supplier.Country.CountryCode))
            {
                return string.Empty;
            }

            if (supplier.Country.IsHomeCountry)
            {
                return "H";
            }

            if (supplier.Country.IsEcMember)
            {
                if (supplier.Country.IsVatRegistered)
                {
                    return "R";
                }

                return "U";
            }

            return "N";
        }

        private static List<AnalysisRestrictionDTO> FilterTaxCodes(IEnumerable<Querying.VatRateQuery> vatCodes, string countryCode)
        {
            return vatCodes
                .Where(x => x.CountryTypeCode.Equals(countryCode))
                .Select(s => new AnalysisRestrictionDTO
                {
                    Code = s.CodeDisplay,
                    AnalysisRestrictionType = AnalysisRestrictionType.TaxCode
                }).ToList();
        }

    }
}
