namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Asset depreciation method identifiers. The category enum uses the same five members and
    /// numbers, while the transaction extra enums use ManualPerPeriod instead of Manual and add
    /// NotSet.
    /// </summary>
    public enum FixedAssetsAssetDeprMethodEnums : ulong
    {
        StraightLinePercentage = 1815428235816931613,
        StraightLineAmount = 8910048509417511737,
        ReducingBalance = 11632661117218787494,
        ImmediateWriteDown = 18159812146196499493,
        Manual = 4290855806923291361,
        Unknown = 16785132881343879304
    }
}
