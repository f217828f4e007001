namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Category depreciation method identifiers, identical in members and numbers to
    /// FixedAssetsAssetDeprMethodEnums, so an asset's method and its category's method compare
    /// equal as raw ulong values.
    /// </summary>
    public enum FixedAssetsCategoryDepreciationMethodEnums : ulong
    {
        StraightLinePercentage = 1815428235816931613,
        StraightLineAmount = 8910048509417511737,
        ReducingBalance = 11632661117218787494,
        ImmediateWriteDown = 18159812146196499493,
        Manual = 4290855806923291361,
        Unknown = 16785132881343879304
    }
}
