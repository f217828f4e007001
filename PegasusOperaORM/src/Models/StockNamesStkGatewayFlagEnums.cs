/*
 * Lists the stock gateway flag states as ulong values, ordered NeverUsed, CurrentlyUsed,
 * FormerlyUsed like the codes.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum StockNamesStkGatewayFlagEnums : ulong
    {
        NeverUsed = 8301231022918704278ul,
        CurrentlyUsed = 16172754583650599961ul,
        FormerlyUsed = 2762465139874544639ul,
        Unknown = 16785132881343879304ul
    }
}
