namespace Pegasus.Opera3SE.Commands.Activation
{
    /// <summary>
    /// Name of a key into the dictionary of date activation information - returned from ICoreActivation.GetDates(). 
    /// </summary>
    public struct Dates
    {
        /// <summary>
        /// Date that this installation was activated.
        /// </summary>
        public const string ActivationDate = "ActivationDate";

        /// <summary>
        /// Date that the Bespoke flag will no longer be considered valid, if present.
        /// </summary>
        public const string BespokeExpiryDate = "BespokeExpiryDate";

        /// <summary>
        /// Date that the Dataconnector flag will no longer be considered valid, if present.
        /// </summary>
        public const string DataConnectorExpiryDate = "DataConnectorExpiryDate";
    }
}
