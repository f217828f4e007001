namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Payroll period status identifiers whose numbers match the nominal ledger period status
    /// members of the same name.
    /// </summary>
    public enum NominalNlCalendarDetailPayrollPeriodStatusEnums : ulong
    {
        Open = 8228893093391548355,
        Blocked = 11803584903747849294,
        Closed = 8607497299412972547,
        Unknown = 16785132881343879304
    }
}
