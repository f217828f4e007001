namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// VAT type codes S, P and N with identifiers. Sales and Purchase reuse the nominal transaction
    /// source numbers, while Nominal has its own.
    /// </summary>
    public static class NominalVatTransferVatTypeCodes
    {
        public const string Sales = "S";
        public const string Purchase = "P";
        public const string Nominal = "N";
    }

    public enum NominalVatTransferVatTypeEnums : ulong
    {
        Sales = 13094416781070565137,
        Purchase = 5862956649763092086,
        Nominal = 9974084572034836620,
        Unknown = 16785132881343879304
    }
}
