/*
 * Remotable wrapper that reports whether a user session exists by asking SessionManager, with an
 * unlimited remoting lifetime.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Sessions;
using System;

namespace Pegasus.Opera3SE
{
	class CoreSessions : MarshalByRefObject, ICoreSessions
	{
		bool ICoreSessions.UserSessionExists(string userSessionId)
		{
			return SessionManager.UserSessionExists(userSessionId);
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}
	}
}
