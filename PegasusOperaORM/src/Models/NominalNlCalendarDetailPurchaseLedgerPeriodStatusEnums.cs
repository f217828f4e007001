namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Purchase ledger period status identifiers, identical in members and numbers to the sales
    /// ledger period status enum.
    /// </summary>
    public enum NominalNlCalendarDetailPurchaseLedgerPeriodStatusEnums : ulong
    {
        Open = 8228893093391548355,
        Blocked = 11803584903747849294,
        Closed = 8607497299412972547,
        Unknown = 16785132881343879304
    }
}
