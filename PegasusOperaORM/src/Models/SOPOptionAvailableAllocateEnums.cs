/*
 * Uses the member names of the AvailableAllocate codes class and appends Unknown, each with a
 * fixed ulong value.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SOPOptionAvailableAllocateEnums : ulong
    {
        no = 5383315326261240703ul,
        No = 2701572388682988986ul,
        Yes = 5362362551862610835ul,
        Unknown = 16785132881343879304ul
    }
}
