/*
 * Holds the transferred flag codes: N, Y, A for Advanced, and a separate lower-case no.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SalesNominalTransferTransferredCodes
    {
        public const string no = "";
        public const string No = "N";
        public const string Yes = "Y";
        public const string Advanced = "A";
    }
}
