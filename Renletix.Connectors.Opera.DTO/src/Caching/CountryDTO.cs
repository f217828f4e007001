/*
 * Holds a country code and three flags, and SupplierDTO's constructor creates an empty one, so
 * every flag starts false.
 */
namespace Renletix.Connectors.Opera.DTO.Caching
{
    public class CountryDTO
    {
        public string CountryCode { get; set; }

        public bool IsHomeCountry { get; set; }

        public bool IsEcMember { get; set; }

        public bool IsVatRegistered { get; set; }
    }
}
