/*
 * Holds the RuntimeLineRecalc option codes: N, Y, and a distinct lower-case no.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SOPOptionRuntimeLineRecalcCodes
    {
        public const string no = "";
        public const string No = "N";
        public const string Yes = "Y";
    }
}
