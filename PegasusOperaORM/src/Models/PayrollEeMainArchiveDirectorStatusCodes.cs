/*
 * Director status codes with no matching enum. Standard is the empty code.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class PayrollEeMainArchiveDirectorStatusCodes
    {
        public const string Standard = "";
        public const string PaymentOnAccount = "S";
        public const string Special = "T";
    }
}
