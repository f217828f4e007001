/*
 * Holds the contract invoice date flag codes: N, Y, and a distinct lower-case no entry.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SOPOptionContractInvDateCodes
    {
        public const string no = "";
        public const string No = "N";
        public const string Yes = "Y";
    }
}
