namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Identifiers for which rate a cost code uses: its own setting, sell, cost or pay.
    /// </summary>
    public enum CostingCostCodeRateUseExtCostEnums : ulong
    {
        ByCostCode = 11096530794352424894,
        Sell = 10967391596697708592,
        Cost = 7155951322975941664,
        Pay = 16100388223230645145,
        Unknown = 16785132881343879304
    }
}
