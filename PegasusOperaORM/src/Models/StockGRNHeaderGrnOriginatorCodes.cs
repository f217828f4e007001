/*
 * Holds the GRN originator codes for headers; DirectReceipt and DirectReceipts are separate
 * members with different strings, and DRCPT belongs to DirectReceipts.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class StockGRNHeaderGrnOriginatorCodes
    {
        public const string DirectReceipt = "";
        public const string DirectReceipts = "DRCPT";
        public const string GRNReceipts = "DGRN";
        public const string POPReceipts = "DPOP";
    }
}
