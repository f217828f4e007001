namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Budget variance display codes: Yes is Y, No is N and the lowercase no is the empty code,
    /// each with its own enum number.
    /// </summary>
    public static class NominalManagementReportShowBudgVarianceCodes
    {
        public const string no = "";
        public const string No = "N";
        public const string Yes = "Y";
    }

    public enum NominalManagementReportShowBudgVarianceEnums : ulong
    {
        no = 5383315326261240703,
        No = 2701572388682988986,
        Yes = 5362362551862610835,
        Unknown = 16785132881343879304
    }
}
