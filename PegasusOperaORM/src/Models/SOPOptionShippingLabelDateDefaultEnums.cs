/*
 * Lists the shipping-label date default choices as ulong values; NoDefault reuses its value in the
 * sequence-default enum.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SOPOptionShippingLabelDateDefaultEnums : ulong
    {
        NoDefault = 8209988818649522958ul,
        Number = 4871723340920909490ul,
        Date = 4474586655446496324ul,
        Unknown = 16785132881343879304ul
    }
}
