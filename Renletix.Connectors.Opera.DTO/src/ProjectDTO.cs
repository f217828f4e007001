/*
 * Adds no members of its own, only the inherited cache item fields.
 */
namespace Renletix.Connectors.Opera.DTO
{
    public class ProjectDTO : CacheItemDTO
    {
    }
}
