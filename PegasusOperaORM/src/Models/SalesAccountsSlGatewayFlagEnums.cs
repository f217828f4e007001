/*
 * Lists the gateway flag states with fixed ulong values, in the same order as the codes and
 * followed by Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SalesAccountsSlGatewayFlagEnums : ulong
    {
        NeverActive = 3226198111452077326ul,
        CurrentlyActive = 10347195930301560331ul,
        FormerlyActive = 4838072423830012787ul,
        Unknown = 16785132881343879304ul
    }
}
