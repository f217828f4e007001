/*
 * Gives each consolidate-delivery state a ulong value; no, No and Yes reuse the values found in
 * the other yes/no enums.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SOPOptionConsolidateDeliveryEnums : ulong
    {
        no = 5383315326261240703ul,
        No = 2701572388682988986ul,
        Yes = 5362362551862610835ul,
        Unknown = 16785132881343879304ul
    }
}
