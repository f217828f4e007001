/*
 * Holds the GRN line originator codes, with the same strings as the header codes: DRCPT, DGRN and
 * DPOP, plus DirectReceipt.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class StockGRNLineGrnOriginatorCodes
    {
        public const string DirectReceipt = "";
        public const string DirectReceipts = "DRCPT";
        public const string GRNReceipts = "DGRN";
        public const string POPReceipts = "DPOP";
    }
}
