/*
 * Lets remote callers list sessions, drop one by id, and block or unblock new sessions, with each
 * call passing straight to SessionManager. The null lease keeps the object alive for as long as it
 * is remotely referenced.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Sessions;
using System;
using System.Collections.Generic;

namespace Pegasus.Opera3SE.CoreExtra
{
    internal class CoreExtraSessions : MarshalByRefObject, ICoreExtraSessions
    {
        public List<SessionInfo> GetSessions()
        {
            return SessionManager.GetSessionInfos();
        }
        public void DropSession(string SessionId)
        {
            SessionManager.DropUserSession(SessionId, true);
        }
        public void BlockNewSessions()
        {
            SessionManager.BlockNewUserSessions();
        }
        public void UnblockNewSessions()
        {
            SessionManager.UnblockNewUserSessions();
        }
        public override object InitializeLifetimeService() { return null; }
    }
}
