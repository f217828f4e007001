/*
 * Holds the correspondence content type codes: B for Both, C for CorrespLetter, E for
 * EMailCoverLetter.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SalesCorrespContentCorrespTypeCodes
    {
        public const string Both = "B";
        public const string CorrespLetter = "C";
        public const string EMailCoverLetter = "E";
    }
}
