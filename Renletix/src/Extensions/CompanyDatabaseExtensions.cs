/*
 * Builds a deferred Entity Framework query over the company's system VAT rate table, projecting
 * live, non-dormant rows into VatRateQuery objects. The rate in force is chosen and formatted as
 * text inside the database, so nothing runs until the caller enumerates.
 */
using RENLETIX.Querying;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.Data.Entity.SqlServer;
using System.Linq;
using System;

namespace RENLETIX.Extensions
{
    internal static class CompanyDatabaseExtensions
    {
        /// <summary>
        /// When Rate2Date is set and already past, Rate2Percentage is used, else Rate1Percentage.
        /// StringConvert pads the number to width 10 with 2 decimals, so 17.5 becomes "     17.50"
        /// and Trim leaves "17.50".
        /// </summary>
        public static IQueryable<VatRateQuery> GetVatRates(this CompanyDatabase companyDatabase)
        {
            // Only these four transaction types are returned; other types are filtered out.
            var transactionTypes = new[] { "P", "N", "R", "C" };

            // Excludes records with status 2 and dormant codes; text fields are trimmed.
            return companyDatabase.SystemVatRates
                .Where(s => s.RecordStatus != Constants.Opera.RecordStatus.Deleted)
                .Where(x => x.TaxCodeDormant == false)
                .Where(x => transactionTypes.Contains(x.TransactionTypeCode))
                .Select(s => new VatRateQuery
                {
                    Code = s.Code.Trim(),
                    CountryTypeCode = s.CountryTypeCode.Trim(),
                    TransactionTypeCode = s.TransactionTypeCode.Trim(),
                    Description = s.Description.Trim(),
                    Rate = SqlFunctions.StringConvert(s.Rate2Date.HasValue && s.Rate2Date.Value < DateTime.Now ? s.Rate2Percentage : s.Rate1Percentage, 10, 2).Trim(),
                    PvaAdjustment = s.PvaAdjustment,
                    PvaImport = s.PvaImport,
                    DomesticReverseCharge = s.DomesticReverseCharge
                });
        }
    }
}
