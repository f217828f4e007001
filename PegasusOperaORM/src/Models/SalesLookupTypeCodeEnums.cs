/*
 * Lists the lookup type states as ulong constants in the same order as the letter codes, then
 * Unknown; several values, CMOutcomeType among them, exceed long.MaxValue, so the ulong base is
 * required.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SalesLookupTypeCodeEnums : ulong
    {
        CMActionType = 5982674207060008775ul,
        CMGroup = 2809979336347843147ul,
        DespatchMethod = 6710893079071505913ul,
        Region = 4860085961040349172ul,
        CMOutcomeType = 18223983542285174179ul,
        DeliveryRoute = 6042699202418435337ul,
        Territory = 11266435617849424897ul,
        CustomerType = 14138428512660000366ul,
        Unknown = 16785132881343879304ul
    }
}
