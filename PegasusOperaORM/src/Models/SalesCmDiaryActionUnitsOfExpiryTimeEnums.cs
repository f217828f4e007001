/*
 * Lists the expiry time unit states as ulong values, ordered Seconds, Days, Hours, Minutes as in
 * the codes, then Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SalesCmDiaryActionUnitsOfExpiryTimeEnums : ulong
    {
        Seconds = 5689570625201904015ul,
        Days = 10109687229570025448ul,
        Hours = 8923886055035469418ul,
        Minutes = 858411608822149366ul,
        Unknown = 16785132881343879304ul
    }
}
