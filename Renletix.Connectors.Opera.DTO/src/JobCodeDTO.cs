/*
 * Adds no members and keeps only the inherited cache item fields.
 */
namespace Renletix.Connectors.Opera.DTO
{
    public class JobCodeDTO : CacheItemDTO
    {
    }
}
