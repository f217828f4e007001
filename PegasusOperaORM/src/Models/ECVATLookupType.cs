/*
 * EC VAT lookup type codes L, M and N, paired by member name with ulong identifiers. Only the enum
 * has Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class ECVATLookupTypeCodes
    {
        public const string DeliveryTerms = "L";
        public const string TransportMode = "M";
        public const string NatureOfTransaction = "N";
    }

    public enum ECVATLookupTypeEnums : ulong
    {
        DeliveryTerms = 8073678208609463056,
        TransportMode = 12528321865209888717,
        NatureOfTransaction = 2085777152048764021,
        Unknown = 16785132881343879304
    }
}
