/*
 * Lists the contract invoice date states as ulong values equal to those of the other yes/no enums.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SOPOptionContractInvDateEnums : ulong
    {
        no = 5383315326261240703ul,
        No = 2701572388682988986ul,
        Yes = 5362362551862610835ul,
        Unknown = 16785132881343879304ul
    }
}
