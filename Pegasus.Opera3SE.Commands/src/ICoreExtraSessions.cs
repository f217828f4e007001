using System.Collections.Generic;

namespace Pegasus.Opera3SE.Commands
{
    /// <summary>
    /// Provide from Core to Commands more authoritative - but read only access
    /// to the list of user sessions 
    /// </summary>
    public interface ICoreExtraSessions
    {
        /// <summary>
        /// This returns a list of filtered sessions info classes - whatever
        /// types or combination are requested - or only remote ones
        /// </summary>
        /// <returns></returns>
       List<SessionInfo> GetSessions();

       /// <summary>
       /// Takes the id as found in SessionInfo.SessionId from GetSessions.
       /// </summary>
       void DropSession(string SessionId);

        /// <summary>
        /// This call is paired with UnblockNewSessions. Once blocked, new sessions stay refused
        /// until the matching unblock runs, so put the unblock in a finally block.
        /// </summary>
        void BlockNewSessions();

        void UnblockNewSessions();
    }
}
