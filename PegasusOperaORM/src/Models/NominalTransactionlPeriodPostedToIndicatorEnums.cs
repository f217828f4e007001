namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Same members and numbers as NominalTransactionPeriodPostedToIndicatorEnums, so raw values
    /// carry over between the two enums.
    /// </summary>
    public enum NominalTransactionlPeriodPostedToIndicatorEnums : ulong
    {
        CurrentPeriod = 578169490146189999,
        PriorPeriod = 14725250350528916116,
        NextPeriod = 11087821345170832786,
        MoreThanOnePeriodAdvance = 514266354309557112,
        Unknown = 16785132881343879304
    }
}
