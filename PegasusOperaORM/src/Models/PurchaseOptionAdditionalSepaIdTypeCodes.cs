/*
 * Decimal codes telling whether an additional SEPA identifier is an organisation or private ID.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class PurchaseOptionAdditionalSepaIdTypeCodes
    {
        public const decimal OrganisationId = 0;
        public const decimal PrivateId = 1;
    }
}
