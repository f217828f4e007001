/*
 * Holds the EditLineWHFlag codes: N and Y, plus the lower-case no constant.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SOPOptionEditLineWHFlagCodes
    {
        public const string no = "";
        public const string No = "N";
        public const string Yes = "Y";
    }
}
