using NLog;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.InternalMessaging;
using Pegasus.Opera3SE.Sessions;
using Newtonsoft.Json;
using System.Linq;

namespace Pegasus.Opera3SE.Utilities
{
    /// <summary>
    /// Sends user connection and event log messages to the connected SAM session through
    /// InternalMessagingManager. Each message carries SAM's own session id in its header.
    /// </summary>
    public static class NotifySAM
    {
        /// <summary>
        /// Whether to notify SAM for the event given
        /// </summary>
        /// <param name="clientSessionId"></param>
        /// <returns></returns>
        private static bool WhetherToNotify(string clientSessionId)
        {
            // An empty session id has no user to report.
            if (string.IsNullOrEmpty(clientSessionId))
            {
                return false;
            }

            // Don't notify if the session is just a SAM user logging in or out
            if (SessionManager.IsSAMSession(clientSessionId))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Whether to notify SAM for the event given
        /// </summary>
        /// <param name="clientSessionId"></param>
        /// <returns></returns>
        private static bool WhetherToNotify(string clientSessionId, LogLevel eventType)
        {
            // NB NEVER EVER notify events back to SAM because it could create a message loop
            return false;
        }

        /// <summary>
        /// Prepares the common header
        /// </summary>
        /// <param name="clientCommand"></param>
        /// <param name="header"></param>
        private static void PrepareHeader(string clientCommand, ref CommonRequestHeader header)
        {
            // Send our SAM special user session
            header.UserSessionId = SessionManager.GetSAMSession()?.SessionId;
            // UserSessionId is null when GetSAMSession returns null.
            header.CommandName = clientCommand;
        }

        /// <summary>
        /// Prepares the User Connection payload
        /// </summary>
        /// <param name="message"></param>
        /// <param name="clientSessionId"></param>
        /// <param name="clientCommand"></param>
        /// <param name="payload"></param>
        private static void PreparePayload(SimpleMessage message, string clientSessionId, string clientCommand, ref UserConnectionMessage.UserConnection payload)
        {
            UserSession session = SessionManager.UserSessions.FirstOrDefault(x => x.SessionId == clientSessionId);

            string userName = session?.UserName;
            payload.User = userName;

            if (session != null)
            {
                payload.System = ConfigurationManager.Opera.GetSystemNameFromUserType(session.UserType);
            }
            payload.LastLoggedIn = session?.PreviousLoginAt ?? System.DateTime.Now;
            payload.LoggedInAt = session?.CurrentLoginAt ?? System.DateTime.Now;

            // SAM session tracking relies on me sending back the datetime for logged in and logged out
            if (clientCommand == "C.UserRemoved")
            {
                // For C.UserRemoved, LoggedInAt carries the removal time instead of the login
                // time.
                payload.LoggedInAt = System.DateTime.Now;
            }
        }

        /// <summary>
        /// Prepares the Event Log payload
        /// </summary>
        /// <param name="message"></param>
        /// <param name="clientSessionId"></param>
        /// <param name="clientCommand"></param>
        /// <param name="payload"></param>
        private static void PreparePayload(SimpleMessage message, CommonRequestHeader header, string clientSessionId, string clientCommand, LogEventInfo logEvent, ref EventLogMessage.EventLog payload)
        {
            using (ServiceCoreContext ctx = EFManager.GetServiceCoreContext())
            {
                string keys = string.Empty;

                foreach (var property in logEvent.Properties)
                {
                    // Only the "Keys" property is used. If it is absent, entries whose Keys are
                    // empty are matched.
                    if ((string)property.Key == "Keys")
                    {
                        keys = (string)property.Value;
                    }
                }

                var myentries = ctx.LogEntries.Where(entry => entry.Keys == keys);

                if (myentries != null)
                {
                    // Enumerated inside the using block, since the query runs against the context.
                    // With several matches the last one's Id is kept; with none, Id keeps its
                    // default.
                    foreach (var myentry in myentries)
                    {
                        payload.Id = myentry.Id;
                    }
                }
            }

            payload.EventLoggedAt = logEvent.TimeStamp;
            payload.Level = logEvent.Level.Name;
            payload.Message = logEvent.Message;
            if (logEvent.Exception != null)
            {
                // Only the exception message is sent, not the stack trace.
                payload.Exception = logEvent.Exception.Message;
            }
            payload.Logger = logEvent.LoggerName;
        }

        public static void Notify(string clientSessionId, string clientCommand)
        {
            try
            {
                // Only if configured
                if (ConfigurationManager.IsConfigured)
                {
                    // If SAM is actually connected
                    if (SessionManager.IsSAMConnected())
                    {
                        // Skips empty ids and SAM's own session, so SAM's own logins are never
                        // reported back to it.
                        if (!WhetherToNotify(clientSessionId))
                        {
                            return;
                        }

                        CommonRequestHeader header = new CommonRequestHeader();
                        PrepareHeader(clientCommand, ref header);

                        SimpleMessage message = new SimpleMessage();
                        UserConnectionMessage.UserConnection payload = new UserConnectionMessage.UserConnection();

                        PreparePayload(message, clientSessionId, clientCommand, ref payload);

                        // The payload travels as an indented JSON string inside the message.
                        string sPayload = JsonConvert.SerializeObject(payload, Formatting.Indented);
                        message.Payload = sPayload;

                        // Send it
                        InternalMessagingManager.SendMessage(header, message, false);
                    }
                }
            }

            catch
            {
                // Log if you like but this is run on a Task so exceptions like ours are swallowed regardless
            }
        }

        public static void Notify(string clientSessionId, string clientCommand, LogEventInfo logEvent)
        {
            try
            {
                // Only if configured
                if (ConfigurationManager.IsConfigured)
                {
                    // If SAM is actually connected
                    if (SessionManager.IsSAMConnected())
                    {
                        // The two-argument check returns false for every level, so this overload
                        // always returns here and nothing below runs.
                        if (!WhetherToNotify(clientSessionId, logEvent.Level))
                        {
                            return;
                        }

                        CommonRequestHeader header = new CommonRequestHeader();
                        PrepareHeader(clientCommand, ref header);

                        SimpleMessage message = new SimpleMessage();
                        EventLogMessage.EventLog payload = new EventLogMessage.EventLog();

                        PreparePayload(message, header, clientSessionId, clientCommand, logEvent, ref payload);

                        string sPayload = JsonConvert.SerializeObject(payload, Formatting.Indented);
                        message.Payload = sPayload;

                        // Send it
                        InternalMessagingManager.SendMessage(header, message, false);
                    }
                }
            }

            catch
            {
                // Log if you like but this is run on a Task so exceptions like ours are swallowed regardless
            }
        }
    }
}
