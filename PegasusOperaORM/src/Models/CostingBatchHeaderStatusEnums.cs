namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Batch status identifiers with no string code class. None of the four status numbers recurs
    /// in the other enums here.
    /// </summary>
    public enum CostingBatchHeaderStatusEnums : ulong
    {
        Posted = 10971786677592640790,
        OnHold = 18415859876716200624,
        Unbalanced = 10391147849574635612,
        Cancelled = 10514970838609447329,
        Unknown = 16785132881343879304
    }
}
