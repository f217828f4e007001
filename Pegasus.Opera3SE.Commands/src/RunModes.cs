namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// Execution modes and specialisation tags
    /// </summary>
    public struct RunModes
    {
        /// <summary>
        /// Any option is permitted
        /// </summary>
        public const string All = "*";

        /// <summary>
        /// Allowed to run synchronously (main thread)
        /// </summary>
        public const string Sync = "Sync";

        /// <summary>
        /// Allowed to run asynchronously (background thread) - this will log asynchronous errors, warns, and progress - use Async with care
        /// </summary>
        public const string Async = "Async";

        /// <summary>
        /// Allowed to run as guaranteed asynchronously - this will wait until the client (and its application) disconnects the service on close - only one per client application possible
        /// </summary>
        public const string GuaranteedAsync = "GAsync";

        /// <summary>
        /// Allowed to run as planned async task
        /// </summary>
        public const string Planned = "Planned";

        /// <summary>
        /// Allowed to run either synchronously (main thread) or asynchronously (background thread) - this will log asynchronous errors, warns, and progress - use Async with care
        /// </summary>
        public const string SyncOrAsync = Sync + "," + Async;

        /// <summary>
        /// Allowed to run asynchronously (background thread) - this will log asynchronous errors, warns, and progress - use Async with care or plan to customise
        /// </summary>
        public const string AsyncOrPlanned = Async + "," + Planned;
    }
}
