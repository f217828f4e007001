namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Identifiers for general or timesheet costing batches, without string codes.
    /// </summary>
    public enum CostingBatchHeaderTypeEnums : ulong
    {
        General = 7126748633822114573,
        Timesheet = 14334682905710700217,
        Unknown = 16785132881343879304
    }
}
