namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Nominal ledger period status identifiers (Open, Blocked or Closed), with numbers shared by
    /// the other ledgers' period enums.
    /// </summary>
    public enum NominalNlCalendarDetailNominalLedgerPeriodStatusEnums : ulong
    {
        Open = 8228893093391548355,
        Blocked = 11803584903747849294,
        Closed = 8607497299412972547,
        Unknown = 16785132881343879304
    }
}
