/*
 * Lists the auto-extension option's states as fixed ulong values, with an added Unknown member.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SOPOptionAutoExtensionEnums : ulong
    {
        no = 5383315326261240703ul,
        No = 2701572388682988986ul,
        Yes = 5362362551862610835ul,
        Unknown = 16785132881343879304ul
    }
}
