namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Show-budget codes in which the empty code pairs by name with no and N pairs with No, so an
    /// empty field and an explicit N stay separate.
    /// </summary>
    public static class NominalManagementReportShowBudgetCodes
    {
        public const string no = "";
        public const string No = "N";
        public const string Yes = "Y";
    }

    public enum NominalManagementReportShowBudgetEnums : ulong
    {
        no = 5383315326261240703,
        No = 2701572388682988986,
        Yes = 5362362551862610835,
        Unknown = 16785132881343879304
    }
}
