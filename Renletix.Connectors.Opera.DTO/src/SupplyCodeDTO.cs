/*
 * Cache item that adds a VAT code and an account code as strings.
 */
namespace Renletix.Connectors.Opera.DTO
{
    public class SupplyCodeDTO : CacheItemDTO
    {
        public string VatCode { get; set; }
        public string AccountCode { get; set; }
    }
}
