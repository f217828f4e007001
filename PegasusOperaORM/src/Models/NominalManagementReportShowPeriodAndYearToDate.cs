namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Codes for showing period and year-to-date figures. Yes and No share their numbers with
    /// PayrollCoOnlineFilingEpsFinalQuest01Enums.
    /// </summary>
    public static class NominalManagementReportShowPeriodAndYearToDateCodes
    {
        public const string no = "";
        public const string No = "N";
        public const string Yes = "Y";
    }

    public enum NominalManagementReportShowPeriodAndYearToDateEnums : ulong
    {
        no = 5383315326261240703,
        No = 2701572388682988986,
        Yes = 5362362551862610835,
        Unknown = 16785132881343879304
    }
}
