namespace Pegasus.Opera3SE.OperaMigrator.Constants
{
    /// <summary>
    /// The CSS style classes for the log file.
    /// </summary>
    internal static class LogFileStyleClasses
    {
        /// <summary>
        /// The style class of informatative (error detail) messages.
        /// </summary>
        public const string ErrorInformationText = "error-text";

        /// <summary>
        /// The style class for warning information messages.
        /// </summary>
        public const string WarningInformationText = "warning-text";

        /// <summary>
        /// The style class for information messages.
        /// </summary>
        public const string InformationText = "info-text";

        /// <summary>
        /// Used for in-process information that may not be material.
        /// </summary>
        public const string LogSubNote = "subnote-text";
    }
}
