/*
 * Holds the VAT type letters; BeyondScopeOfVAT is N and ReverseChargeSales is V, which are not
 * their initials.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SalesAnalysisVatTypeCodeCodes
    {
        public const string Sale = "S";
        public const string BeyondScopeOfVAT = "N";
        public const string SalesUnregisteredCustomer = "U";
        public const string ReverseChargeSales = "V";
    }
}
