namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Depreciation method identifiers that match FixedAssetsTransactionsExtraDifDeprMethodEnums
    /// exactly. NotSet reuses the BOM work order NotSet number.
    /// </summary>
    public enum FixedAssetsTransactionsExtraOrgDeprMethodEnums : ulong
    {
        NotSet = 13197580836323914746,
        StraightLinePercentage = 1815428235816931613,
        StraightLineAmount = 8910048509417511737,
        ReducingBalance = 11632661117218787494,
        ImmediateWriteDown = 18159812146196499493,
        ManualPerPeriod = 12032994466382968377,
        Unknown = 16785132881343879304
    }
}
