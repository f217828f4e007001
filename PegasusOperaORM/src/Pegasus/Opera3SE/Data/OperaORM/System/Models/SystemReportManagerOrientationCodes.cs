namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    /// <summary>
    /// SystemReportManagerOrientationCodes contains static page orientation values.
    /// </summary>
    public static class SystemReportManagerOrientationCodes
    {
        /// <summary>
        /// <para>Protrait</para>
        /// </summary>
        public const decimal Protrait = 1;
        /// <summary>
        /// <para>Landscape</para>
        /// </summary>
        public const decimal Landscape = 2;
    }
}
