/*
 * Lists the numeric states for the OverrideDeliveryNo option, which share their ulong values with
 * the other yes/no enums in this namespace.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SOPOptionOverrideDeliveryNoEnums : ulong
    {
        no = 5383315326261240703ul,
        No = 2701572388682988986ul,
        Yes = 5362362551862610835ul,
        Unknown = 16785132881343879304ul
    }
}
