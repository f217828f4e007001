namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Credit and debit codes C and D with identifiers. Credit reuses the
    /// NominalVatTransferTypeEnums.Credit number.
    /// </summary>
    public static class NominalTypeCategoryCodes
    {
        public const string Credit = "C";
        public const string Debit = "D";
    }

    public enum NominalTypeCategoryEnums : ulong
    {
        Credit = 5473976091531120650,
        Debit = 2414646966650967296,
        Unknown = 16785132881343879304
    }
}
