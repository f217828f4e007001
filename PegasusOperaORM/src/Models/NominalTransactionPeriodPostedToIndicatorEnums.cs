namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Identifiers for which period a nominal transaction was posted to, relative to the current
    /// one, with no string codes.
    /// </summary>
    public enum NominalTransactionPeriodPostedToIndicatorEnums : ulong
    {
        CurrentPeriod = 578169490146189999,
        PriorPeriod = 14725250350528916116,
        NextPeriod = 11087821345170832786,
        MoreThanOnePeriodAdvance = 514266354309557112,
        Unknown = 16785132881343879304
    }
}
