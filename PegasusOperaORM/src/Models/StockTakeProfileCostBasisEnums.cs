/*
 * Lists the stock take cost bases, StdAvg and Last, as ulong constants, plus Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum StockTakeProfileCostBasisEnums : ulong
    {
        StdAvg = 13776238114960963727ul,
        Last = 2781582433532795861ul,
        Unknown = 16785132881343879304ul
    }
}
