namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Codes for showing the budget variance percentage. The three members and their numbers match
    /// every other NominalManagementReport yes/no pair here.
    /// </summary>
    public static class NominalManagementReportShowBudgVarncePercentageCodes
    {
        public const string no = "";
        public const string No = "N";
        public const string Yes = "Y";
    }

    public enum NominalManagementReportShowBudgVarncePercentageEnums : ulong
    {
        no = 5383315326261240703,
        No = 2701572388682988986,
        Yes = 5362362551862610835,
        Unknown = 16785132881343879304
    }
}
