/*
 * Lists the StockLcType calculation methods, FixedVal, AggCostPcnt and PcntOfLineVal, as ulong
 * constants, plus Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum StockLcTypeCalcMethodEnums : ulong
    {
        FixedVal = 6981997491437192917ul,
        AggCostPcnt = 841473285769680081ul,
        PcntOfLineVal = 4605400772149871001ul,
        Unknown = 16785132881343879304ul
    }
}
