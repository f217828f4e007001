/*
 * Empty subclass that holds only the inherited name, code and link fields.
 */
namespace Renletix.Connectors.Opera.DTO
{
    public class SupplierTypeDTO : CacheItemDTO
    {
    }
}
