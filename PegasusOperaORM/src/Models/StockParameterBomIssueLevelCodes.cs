/*
 * Holds the BOM issue level codes: B for bottom, H for highest, T for top.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class StockParameterBomIssueLevelCodes
    {
        public const string BottomLevel = "B";
        public const string HighestLevel = "H";
        public const string TopLevel = "T";
    }
}
