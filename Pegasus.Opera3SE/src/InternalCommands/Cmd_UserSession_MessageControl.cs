/*
 * Server command that lets a client throttle server-to-client messages for its own user session.
 * Execute finds the session whose id matches the request header. If the Limiter detail parses as
 * an integer, it passes that value to the session queue's AdjustLimiter. The reply is always a
 * plain success, also sent as progress in async mode, whether or not a session was found or the
 * limiter was applied.
 */
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using System.Linq.Expressions;
using Pegasus.Opera3SE.ExternalMessaging;
using Pegasus.Opera3SE.InternalMessaging;
using System.Data.Entity;
using NLog;
using Pegasus.Opera3SE.Sessions;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "UserSession.MessageControl"
        , Description = "Control flow of Server to Client messages"
        , Author = "Pegasus"
        , AllowCallerRoles = "ClientDLL"
        , AllowUserTypes = "Opera,Core"
        , AllowRunModes = "Sync,Async"
        , AllowDetailTypes = "NamedStringsMessage"
        , AllowOverride = false)]
    internal sealed class Cmd_UserSession_MessageControl : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var nameDetails = details as NamedStringsMessage;
            var limiterStr = nameDetails.GetItem("Limiter");
            // FirstOrDefault yields null when no session has this id, and the adjustment is then
            // skipped without any error.
            var session = SessionManager.UserSessions.FirstOrDefault(se => se.SessionId == header.UserSessionId);

            if (session != null)
            {
                var q = session.Queue;
                if (limiterStr != null)
                {
                    int limiter = -1;
                    // A non-numeric Limiter such as "abc" leaves the queue untouched; the -1 start
                    // value is overwritten by TryParse either way.
                    if (int.TryParse(limiterStr, out limiter))
                    {
                        q.AdjustLimiter(limiter);
                    }
                }
            }

            if (header.RunMode == CommandRunMode.Async.ToString())
            {
                coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage
                {
                    Success = true,
                });
            }

            return new SimpleMessage
            {
                Success = true
            };
        }

        public bool IsAvailable()
        {
            return true;
        }
    }
}
