/*
 * Lists the publisher destination states; Scheduled shares its ulong value with Scheduled in the
 * publisher status enum.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SalesCorrespHistoryPublisherDestEnums : ulong
    {
        Print = 2923345654172539667ul,
        EMail = 8019860595683163165ul,
        Scheduled = 16405336912642669867ul,
        Unknown = 16785132881343879304ul
    }
}
