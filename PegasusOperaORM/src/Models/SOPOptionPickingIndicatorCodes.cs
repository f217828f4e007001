/*
 * Holds the picking indicator codes, with Yes as "Y" and No as "N".
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SOPOptionPickingIndicatorCodes
    {
        public const string no = "";
        public const string No = "N";
        public const string Yes = "Y";
    }
}
