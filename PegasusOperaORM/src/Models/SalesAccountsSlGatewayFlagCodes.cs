/*
 * Holds the gateway flag codes: CurrentlyActive is "Y", FormerlyActive is "N", and NeverActive has
 * its own constant.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SalesAccountsSlGatewayFlagCodes
    {
        public const string NeverActive = "";
        public const string CurrentlyActive = "Y";
        public const string FormerlyActive = "N";
    }
}
