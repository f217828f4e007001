/*
 * Holds the codes for consolidating deliveries; no and No differ only by case yet hold different
 * codes.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SOPOptionConsolidateDeliveryCodes
    {
        public const string no = "";
        public const string No = "N";
        public const string Yes = "Y";
    }
}
