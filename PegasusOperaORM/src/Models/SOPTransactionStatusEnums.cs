/*
 * Lists the transaction status states as ulong values; Edited's value also appears as Edited in
 * the stock price detail status enum.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SOPTransactionStatusEnums : ulong
    {
        OrderLine = 12553043927169941042ul,
        Deleted = 14489739122874312287ul,
        Edited = 2525263189716626791ul,
        Actioned = 9001854960471075086ul,
        Unknown = 16785132881343879304ul
    }
}
