/*
 * Groups sets of named decimal codes for user-control settings, each set a static class of static
 * readonly fields, so callers can compare or assign a setting by name instead of a bare number.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    /// <summary>
    /// These fields are static readonly rather than const, so they cannot be used as switch case
    /// labels or attribute arguments.
    /// </summary>
    public static class SystemUserControlDesktopImageStyleCodes
    {
        public static readonly decimal Centred = 0;

        public static readonly decimal Tiled = 1;

        public static readonly decimal Streched = 2;

    }

    public static class SystemUserControlDesktopImageDefaultCodes
    {
        public static readonly decimal Default = 0;

        public static readonly decimal Enabled = 1;

        public static readonly decimal Disabled = 2;

    }

    /// <summary>
    /// This set and the version checking set start at one, so a stored zero matches none of their
    /// names.
    /// </summary>
    public static class SystemUserControlToolbarsizeCodes
    {
        public static readonly decimal Small = 1;

        public static readonly decimal Large = 2;
    }

    public static class SystemUserControlVersionCheckingCodes
    {
        public static readonly decimal Never = 1;

        public static readonly decimal EveryLogin = 2;

        public static readonly decimal Weekly = 3;

        public static readonly decimal Fortnightly = 4;

        public static readonly decimal Monthly = 5;
    }

    public static class SystemUserControlRepeatInvEmailPrintCodes
    {
        public static readonly decimal NotSet = 0;

        public static readonly decimal EmailOnly = 1;

        public static readonly decimal PrintNonEmailOnly = 2;

        public static readonly decimal Both = 3;
    }
}
