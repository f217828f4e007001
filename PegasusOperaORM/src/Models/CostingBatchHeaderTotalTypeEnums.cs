namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Identifiers telling whether a batch total counts units or value.
    /// </summary>
    public enum CostingBatchHeaderTotalTypeEnums : ulong
    {
        Unit = 6721036862160553241,
        Value = 4284128990052127336,
        Unknown = 16785132881343879304
    }
}
