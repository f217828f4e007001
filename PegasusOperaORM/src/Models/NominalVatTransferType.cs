namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// VAT transfer type codes with identifiers. Invoice reuses the costing Invoice transaction
    /// type number.
    /// </summary>
    public static class NominalVatTransferTypeCodes
    {
        public const string Credit = "C";
        public const string Invoice = "I";
    }

    public enum NominalVatTransferTypeEnums : ulong
    {
        Credit = 5473976091531120650,
        Invoice = 6345637896475471430,
        Unknown = 16785132881343879304
    }
}
