namespace Pegasus.Opera3SE.Commands.Activation
{
    /// <summary>
    /// Name of a key into the dictionary of countable activation information - returned from ICoreActivation.GetCountables()
    /// </summary>
    public struct Countables
    {
        /// <summary>
        /// Maximum number of Opera companies allowed by the activation key.
        /// </summary>
        public const string MaxCompanies = "MaxCompanies";

        /// <summary>
        /// Maximum number of named Opera users allowed by the activation key.
        /// </summary>
        public const string MaxUsers = "MaxUsers";

        /// <summary>
        /// Maximum number of payroll personnel records allowed by the activation key.
        /// </summary>
        public const string MaxEmployees = "MaxEmployees";
    }
}
