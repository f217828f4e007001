/*
 * Holds the stock gateway flag codes: CurrentlyUsed is "Y" and FormerlyUsed is "N".
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class StockNamesStkGatewayFlagCodes
    {
        public const string NeverUsed = "";
        public const string CurrentlyUsed = "Y";
        public const string FormerlyUsed = "N";
    }
}
