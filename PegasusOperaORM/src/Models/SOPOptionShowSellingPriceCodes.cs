/*
 * Holds the ShowSellingPrice option codes, including both no and No.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SOPOptionShowSellingPriceCodes
    {
        public const string no = "";
        public const string No = "N";
        public const string Yes = "Y";
    }
}
