/*
 * Holds four address lines, a post code and a telephone number as plain strings with no validation
 * or defaults.
 */
namespace Renletix.Connectors.Opera.DTO
{
    public class AddressDTO
    {
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string AddressLine4 { get; set; }
        public string PostCode { get; set; }
        public string Telephone { get; set; }
    }
}
