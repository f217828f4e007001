using System;
using System.Linq;
using Renletix.Connectors.Opera.DTO;
using RENLETIX.Extensions;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace RENLETIX.Commands.Caching.Helpers
{
    internal static class OperaHelper
    {
        /// <summary>
        /// Excludes deleted records and trims the fixed-width code and description columns, so
        /// consumers compare codes without padding.
        /// </summary>
        public static IQueryable<SupplierTypeDTO> GetSupplierTypes(CompanyDatabase companyDatabase)
            => companyDatabase.PurchaseLookups
                .Where(s => s.RecordStatus != Constants.Opera.RecordStatus.Deleted)
                .Select(s => new SupplierTypeDTO
                {
                    Name = s.Description.Trim(),
                    Code = s.Code.Trim()
                });

        public static IQueryable<VatCodeDTO> GetVatCodes(CompanyDatabase companyDatabase)
            => companyDatabase.GetVatRates()
                .AsEnumerable()
                .Select(s =>
                {
                    return new VatCodeDTO
                    {
                        Name = s.Description,
                        Code = s.CodeDisplay,
                        ActualRate = s.ActualRate,
                        DisplayRate = s.Rate,
                        IsPvaAdjustment = s.PvaAdjustment,
                        IsPvaImport = s.PvaImport,
                        IsDomesticReverseCharge = s.DomesticReverseCharge
                    };
                })
                .AsQueryable();
    }
}
