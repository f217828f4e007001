/*
 * Lists the BOM issue level states as fixed ulong values in code order, then Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum StockParameterBomIssueLevelEnums : ulong
    {
        BottomLevel = 16137253980230914006ul,
        HighestLevel = 14245446983464496684ul,
        TopLevel = 9900642292416226522ul,
        Unknown = 16785132881343879304ul
    }
}
