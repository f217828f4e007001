namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Yes/no codes for calculating variances. The lowercase no member is the empty code and has a
    /// number distinct from No.
    /// </summary>
    public static class NominalManagementReportCalculateVariancesCodes
    {
        public const string no = "";
        public const string No = "N";
        public const string Yes = "Y";
    }

    public enum NominalManagementReportCalculateVariancesEnums : ulong
    {
        no = 5383315326261240703,
        No = 2701572388682988986,
        Yes = 5362362551862610835,
        Unknown = 16785132881343879304
    }
}
