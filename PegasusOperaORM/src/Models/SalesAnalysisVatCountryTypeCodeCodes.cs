/*
 * Holds the VAT country type letters: H for Home, R for RegisteredEC, U for UnregisteredEC, N for
 * NonEC.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SalesAnalysisVatCountryTypeCodeCodes
    {
        public const string Home = "H";
        public const string RegisteredEC = "R";
        public const string UnregisteredEC = "U";
        public const string NonEC = "N";
    }
}
