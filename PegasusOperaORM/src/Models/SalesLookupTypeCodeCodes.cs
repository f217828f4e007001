/*
 * Holds the lookup type letters, one per kind of lookup; several differ from the initials of their
 * names, such as Region as G, CustomerType as Y and CMOutcomeType as O.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SalesLookupTypeCodeCodes
    {
        public const string CMActionType = "A";
        public const string CMGroup = "C";
        public const string DespatchMethod = "D";
        public const string Region = "G";
        public const string CMOutcomeType = "O";
        public const string DeliveryRoute = "R";
        public const string Territory = "T";
        public const string CustomerType = "Y";
    }
}
