namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Uncommitted document order identifiers: the requisition members plus NotOrdered, which has
    /// its own number.
    /// </summary>
    public enum POPUncommittedDocumentOnOrderEnums : ulong
    {
        NotOrdered = 10730514831252208106,
        Progress = 4799543677912921414,
        Ordered = 9904350032840810534,
        PProgressed = 13854707472830285840,
        PurchaseOrdered = 8037592895294857830,
        Unknown = 16785132881343879304
    }
}
