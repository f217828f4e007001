namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// Provide from Core to Commands access to the Core's server sessions manager
    /// </summary>
    public interface ICoreSessions
    {
        /// <summary>
        /// Check if the specified user session id exists still, and is not targeted for removal yet (not guaranteed).
        /// </summary>
        /// <param name="userSessionId"></param>
        /// <returns></returns>
        bool UserSessionExists(string userSessionId);
    }
}
