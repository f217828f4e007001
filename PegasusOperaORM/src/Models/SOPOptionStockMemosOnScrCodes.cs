/*
 * Holds the StockMemosOnScr codes: N and Y, with an extra lower-case no.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SOPOptionStockMemosOnScrCodes
    {
        public const string no = "";
        public const string No = "N";
        public const string Yes = "Y";
    }
}
