/*
 * Empty subclass, so instances hold only the inherited name, code and link strings.
 */
namespace Renletix.Connectors.Opera.DTO
{
    public class JournalDefinitionDTO : CacheItemDTO
    {
    }
}
