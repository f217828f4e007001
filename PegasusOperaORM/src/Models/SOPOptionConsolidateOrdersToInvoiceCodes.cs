/*
 * Holds the constant codes for the orders-to-invoice setting; being const, their values are
 * compiled into every caller.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SOPOptionConsolidateOrdersToInvoiceCodes
    {
        public const string no = "";
        public const string No = "N";
        public const string Yes = "Y";
    }
}
