namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// Provide from Core to Commands access to the Core's internal service objects (not exposed normally)
    /// </summary>
    public interface ICoreObjects
    {
        /// <summary>
        ///Access to the sessions subset
        /// </summary>
        ICoreSessions Sessions { get; }

        /// <summary>
        /// Access to the internal messaging subset
        /// </summary>
        ICoreInternalMessaging InternalMessaging { get; }

        /// <summary>
        /// Access to the external messaging sending subset
        /// </summary>
        ICoreExternalMessaging ExternalMessaging { get; }

        /// <summary>
        /// Access to the logging subset
        /// </summary>
        ICoreLogging Logging { get; }

        /// <summary>
        /// Access to the database services subset
        /// </summary>
        ICoreDatabases Databases { get; }

        /// <summary>
        /// Access to the activation entitlement info subset
        /// </summary>
        ICoreActivation Activation { get; }

        /// <summary>
        /// Access to the configuration subset
        /// </summary>
        ICoreConfiguration Configuration { get; }
    }
}
