/*
 * Holds the UserOrder option codes: N, Y, and a separate lower-case no.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SOPOptionUserOrderCodes
    {
        public const string no = "";
        public const string No = "N";
        public const string Yes = "Y";
    }
}
