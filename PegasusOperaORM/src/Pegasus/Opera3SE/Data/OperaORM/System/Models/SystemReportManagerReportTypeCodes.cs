namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    /// <summary>
    /// SystemReportManagerReportTypeCodes contains static report type values.
    /// </summary>
    public static class SystemReportManagerReportTypeCodes
    {
        /// <summary>
        /// <para>List</para>
        /// </summary>
        public const decimal List = 1;
        /// <summary>
        /// <para>Summary</para>
        /// </summary>
        public const decimal Summary = 2;
    }
}
