/*
 * Holds the forward option codes: no, No as "N" and Yes as "Y".
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SOPOptionForwardCodes
    {
        public const string no = "";
        public const string No = "N";
        public const string Yes = "Y";
    }
}
