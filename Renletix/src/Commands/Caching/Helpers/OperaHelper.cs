/*
 * Builds queries that read supplier types, suppliers and VAT codes from an Opera company database
 * and shape them into DTOs. The supplier-type and supplier queries stay as provider queries, so
 * their filtering, ordering, lookups and trimming run only when a caller enumerates the result.
 * VAT codes take a different path: the rates come from a method on the database context and are
 * mapped to DTOs in memory. The methods share no state and take the caller's CompanyDatabase, so
 * they can be called in any order and on any context the caller supplies.
 */
using System;
using System.Linq;
using Renletix.Connectors.Opera.DTO;
using Renletix.Connectors.Opera.DTO.Caching;
using RENLETIX.Extensions;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace RENLETIX.Commands.Caching.Helpers
{
    /// <summary>
    /// Stateless helpers whose results are deferred sequences tied to the CompanyDatabase passed
    /// in, so a caller has to enumerate each result before that context is disposed, and
    /// enumerating a result twice runs its work twice.
    /// </summary>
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

        /// <summary>
        /// Suppliers not deleted, in account order (so they can be paged), with their own profile
        /// and terms (the rows holding their account code and no profile code, as the ORM links
        /// them) and their country's EC flags; codes are trimmed as elsewhere.
        /// </summary>
        public static IQueryable<SupplierDTO> GetSuppliers(CompanyDatabase companyDatabase)
            => companyDatabase.PurchaseAccounts
                .Where(s => s.RecordStatus != Constants.Opera.RecordStatus.Deleted)
                .OrderBy(s => s.PurchaseAccountCode)
                .Select(s => new
                {
                    Account = s,
                    Profile = companyDatabase.PurchaseSupplierProfiles.FirstOrDefault(p => p.PurchaseAccountCode == s.PurchaseAccountCode && p.Code == ""),
                    Terms = companyDatabase.PurchaseTermsProfiles.FirstOrDefault(t => t.PurchaseAccountCode == s.PurchaseAccountCode && t.TermsProfileCode == ""),
                    Country = companyDatabase.ECVATCountries.FirstOrDefault(c => c.Code == s.CountryCode)
                })
                .Select(x => new SupplierDTO
                {
                    Name = x.Account.Name.Trim(),
                    Code = x.Account.PurchaseAccountCode.Trim(),
                    VatRegNumber = x.Account.VatRegNumber.Trim(),
                    CountryCode = x.Account.CountryCode.Trim(),
                    PaymentDueDays = (int?)x.Terms.DueDateDay,
                    PaymentDueType = (int?)x.Terms.DueDateType,
                    CurrencyCode = x.Profile.CurrencyCode.Trim(),
                    VatCode = x.Profile.DefaultVatCode.Trim(),
                    DepartmentCode = x.Account.NominalDepartmentCode.Trim(),
                    ProjectCode = x.Account.NominalProjectCode.Trim(),
                    SupplyCode = x.Account.SupplyCode.Trim(),
                    SupplierTypeCode = x.Account.SuppTypeCode.Trim(),
                    SupplierAnalysis = x.Account.SuppAnalysis.Trim(),
                    SupplierAddress = new AddressDTO
                    {
                        AddressLine1 = x.Account.AddressLine1.Trim(),
                        AddressLine2 = x.Account.AddressLine2.Trim(),
                        AddressLine3 = x.Account.AddressLine3.Trim(),
                        AddressLine4 = x.Account.AddressLine4.Trim(),
                        PostCode = x.Account.PostCode.Trim(),
                        Telephone = x.Account.TelephoneNumber.Trim()
                    },
                    SupplierContact = new ContactDTO
                    {
                        Telephone = x.Account.TelephoneNumber.Trim(),
                        Email = x.Account.SuppliersEmail.Trim()
                    },
                    SupplierBankDetails = new BankDetailsDTO
                    {
                        BankAccountCode = x.Account.BankAccountCode.Trim(),
                        BankAccountName = x.Account.BankAccountName.Trim(),
                        BankReference = x.Account.BankReference.Trim(),
                        BankSortCode = x.Account.BankSortCode.Trim()
                    },
                    Country = new CountryDTO
                    {
                        CountryCode = x.Country.Code.Trim(),
                        IsHomeCountry = (bool?)x.Country.HomeIndicator ?? false,
                        IsEcMember = (bool?)x.Country.EcMember ?? false,
                        IsVatRegistered = (bool?)x.Country.VatRegistered ?? false
                    }
                });

        /// <summary>
        /// Calls GetVatRates on the context and switches to LINQ to Objects with AsEnumerable, so
        /// the mapping lambda runs in memory rather than being translated by the provider.
        /// AsQueryable then only wraps that in-memory sequence: any Where or OrderBy a caller adds
        /// to the result is also evaluated in memory, not in the database, even though the return
        /// type matches the other two methods.
        /// </summary>
        public static IQueryable<VatCodeDTO> GetVatCodes(CompanyDatabase companyDatabase)
            => companyDatabase.GetVatRates()
                .AsEnumerable()
                .Select(s =>
                {
                    // Fields are copied as they come from the rate rows, without the Trim used by
                    // the other two methods, so padding in Description or CodeDisplay reaches the
                    // DTO unchanged. Code takes the display form of the code, and both rates are
                    // kept: ActualRate from ActualRate and DisplayRate from Rate.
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
