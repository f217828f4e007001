namespace Pegasus.Opera3SE.Configuration
{
    /// <summary>
    /// Names of the file areas that FileAreas.GetAreaPath knows
    /// </summary>
    internal static class FileArea
    {
        internal const string COMPANY = "Company";
        internal const string COMMON = "Common";
        internal const string REPORTS = "Reports";
        internal const string LABELS = "Labels";
    }
}
