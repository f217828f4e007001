/*
 * Adds two identifier strings and an order-import flag to the shared cache item.
 */
namespace Renletix.Connectors.Opera.DTO
{
    public class CompanyDTO : CacheItemDTO
    {
        public string SystemId { get; set; }

        public string CompanyId { get; set; }

        public bool HasOrderImport { get; set; }
    }
}
