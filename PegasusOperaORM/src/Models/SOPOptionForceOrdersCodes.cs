/*
 * Holds the codes for the force-orders option, including a lower-case no separate from No.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SOPOptionForceOrdersCodes
    {
        public const string no = "";
        public const string No = "N";
        public const string Yes = "Y";
    }
}
