/*
 * Internal contract exposing an integer record id, implemented by the purchase order header and
 * line classes.
 */
namespace Renletix.Connectors.Opera.DTO.Common.Caching.Interfaces
{
    internal interface IRecord
    {
        int RecordId { get; set; }
    }
}
