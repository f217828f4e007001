using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// The shorter forms in which the server's own commands call the core objects
    /// </summary>
    internal static class CoreObjectsExtensions
    {
        /// <summary>
        /// Progress sent without a guarantee: if the client can't be reached it is not kept to send again
        /// </summary>
        internal static bool SendProgress(this ICoreInternalMessaging messaging, CommonRequestHeader originalHeader, ProgressMessage details, bool failOnCommsFailure = false)
        {
            return messaging.SendProgress(originalHeader, details, failOnCommsFailure);
        }

        /// <summary>
        /// The connection string of the default Opera system (the same as passing no system identifier)
        /// </summary>
        internal static string GetOperaSystemConnectionString(this ICoreDatabases databases)
        {
            return databases.GetOperaSystemConnectionString(null);
        }
    }
}
