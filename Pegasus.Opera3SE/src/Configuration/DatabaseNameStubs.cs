namespace Pegasus.Opera3SE.Configuration
{
    /// <summary>
    /// Significant names that must be preserved with the registry settings when running the server as a service
    /// </summary>
    public struct DatabaseNameStubs
    {
        /// <summary>
        /// These stubs must match the names kept with the registry settings when running as a
        /// service.
        /// </summary>
        public const string OperaSystem = "Opera3SESystem";
        public const string OperaCompany = "Opera3SECompany";
    }
}
