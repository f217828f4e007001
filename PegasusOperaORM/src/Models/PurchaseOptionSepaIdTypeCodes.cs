/*
 * Decimal codes telling whether a SEPA identifier is an organisation or private ID.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class PurchaseOptionSepaIdTypeCodes
    {
        public const decimal OrganisationId = 0;
        public const decimal PrivateId = 1;
    }
}
