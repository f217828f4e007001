/*
 * Holds the foreign value format codes: D for Decimal, F for Factor.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class StockProfileForeignDecimalOrFactorCodes
    {
        public const string Decimal = "D";
        public const string Factor = "F";
    }
}
