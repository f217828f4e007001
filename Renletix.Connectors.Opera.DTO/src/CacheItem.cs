/*
 * Declares the four-string contract shared by cached lookup records, plus an abstract base that
 * implements it with auto-properties. Subclasses inherit name, code and the link fields, and add
 * only their own extras.
 */
namespace Renletix.Connectors.Opera.DTO
{
    public abstract class CacheItemDTO : ICacheItem
    {
        public string Name { get; set; }

        public string Code { get; set; }

        public string LinkedCodes { get; set; }

        public string LinkedFieldName { get; set; }
    }

    public interface ICacheItem
    {
        string Name { get; set; }

        string Code { get; set; }

        string LinkedCodes { get; set; }

        string LinkedFieldName { get; set; }
    }
}
