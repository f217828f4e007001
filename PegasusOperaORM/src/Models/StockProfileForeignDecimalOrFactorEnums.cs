/*
 * Lists the decimal-or-factor states as fixed ulong values, followed by the shared Unknown value.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum StockProfileForeignDecimalOrFactorEnums : ulong
    {
        Decimal = 12632297994767857043ul,
        Factor = 3798660361904077628ul,
        Unknown = 16785132881343879304ul
    }
}
