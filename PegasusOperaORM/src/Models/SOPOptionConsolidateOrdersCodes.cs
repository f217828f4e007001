/*
 * Holds the N and Y codes for consolidating orders, with a separate lower-case no constant.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SOPOptionConsolidateOrdersCodes
    {
        public const string no = "";
        public const string No = "N";
        public const string Yes = "Y";
    }
}
