/*
 * Lists the delivery process states with fixed ulong values, including an Unknown member that the
 * codes class lacks.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SOPOptionDeliveryProcessEnums : ulong
    {
        no = 5383315326261240703ul,
        No = 2701572388682988986ul,
        Yes = 5362362551862610835ul,
        Unknown = 16785132881343879304ul
    }
}
