/*
 * Adds no members, so instances carry only the inherited name, code and link strings.
 */
namespace Renletix.Connectors.Opera.DTO
{
    public class AccountCodeDTO : CacheItemDTO
    {
    }
}
