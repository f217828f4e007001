/*
 * Holds the delivery process flag codes; a case-insensitive match on names would merge no and No.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SOPOptionDeliveryProcessCodes
    {
        public const string no = "";
        public const string No = "N";
        public const string Yes = "Y";
    }
}
