/*
 * Lists the price detail status states; Edited matches the Edited value of the transaction status
 * enum, while the other values are distinct.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum StockPriceDetailStatusEnums : ulong
    {
        NotSet = 13197580836323914746ul,
        Added = 6463332392023858674ul,
        Edited = 2525263189716626791ul,
        Inserted = 406336188501425429ul,
        Unknown = 16785132881343879304ul
    }
}
