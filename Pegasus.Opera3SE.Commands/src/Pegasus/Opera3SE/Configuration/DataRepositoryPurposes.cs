namespace Pegasus.Opera3SE.Configuration
{
    /// <summary>
    /// Generic purpose descriptive tags
    /// </summary>
    public struct DataRepositoryPurposes
    {
        /// <summary>
        /// Opera Company (from Company House).
        /// </summary>
        public const string OperaCompany = "OperaCompany";

        /// <summary>
        /// Opera System (internal Pegasus Opera3).
        /// </summary>
        public const string OperaSystem = "OperaSystem";
    }
}
