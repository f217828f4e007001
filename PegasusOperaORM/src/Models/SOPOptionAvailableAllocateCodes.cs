/*
 * Holds the N and Y codes, plus a lower-case no member whose code differs from No's.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SOPOptionAvailableAllocateCodes
    {
        public const string no = "";
        public const string No = "N";
        public const string Yes = "Y";
    }
}
