/*
 * Holds the codes for the OverrideDeliveryNo option: N, Y and a separate lower-case no.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SOPOptionOverrideDeliveryNoCodes
    {
        public const string no = "";
        public const string No = "N";
        public const string Yes = "Y";
    }
}
