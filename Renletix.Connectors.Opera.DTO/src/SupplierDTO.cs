/*
 * Carries a supplier record: the shared cache item fields, tax, currency and analysis codes,
 * payment terms, and nested address, contact, bank and country objects. The constructor creates
 * all four nested objects and the restriction list. A new instance therefore has none of them
 * null, and callers can set their fields or add restrictions directly. CountryCode is a separate
 * string from the Country object, and nothing here keeps the two in step.
 */
using Renletix.Connectors.Opera.DTO.Caching;
using System.Collections.Generic;

namespace Renletix.Connectors.Opera.DTO
{
    public class SupplierDTO : CacheItemDTO
    {
        public SupplierDTO()
        {
            SupplierAddress = new AddressDTO();
            SupplierContact = new ContactDTO();
            SupplierBankDetails = new BankDetailsDTO();
            Country = new CountryDTO();
            AnalysisRestrictions = new List<AnalysisRestrictionDTO>();
        }

        public string VatRegNumber { get; set; }
        public string CountryCode { get; set; }
        /// <summary>
        /// Nullable, so payment terms can be absent rather than defaulting to zero.
        /// </summary>
        public int? PaymentDueDays { get; set; }
        public int? PaymentDueType { get; set; }
        public string CurrencyCode { get; set; }
        public string VatCode { get; set; }
        public string DepartmentCode { get; set; }
        public string ProjectCode { get; set; }
        public string SupplyCode { get; set; }
        public string SupplierTypeCode { get; set; }
        public string SupplierAnalysis { get; set; }
        public AddressDTO SupplierAddress { get; set; }
        public ContactDTO SupplierContact { get; set; }
        public BankDetailsDTO SupplierBankDetails { get; set; }
        public CountryDTO Country { get; set; }
        public List<AnalysisRestrictionDTO> AnalysisRestrictions { get; set; }
    }
}
