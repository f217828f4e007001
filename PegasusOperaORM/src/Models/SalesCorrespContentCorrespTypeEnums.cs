/*
 * Lists the correspondence content type states as ulong values in code order, followed by the
 * common Unknown value.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SalesCorrespContentCorrespTypeEnums : ulong
    {
        Both = 12285755407080295443ul,
        CorrespLetter = 14591506336659162150ul,
        EMailCoverLetter = 5473491474672504671ul,
        Unknown = 16785132881343879304ul
    }
}
