/*
 * Lets a client confirm that an outgoing split file group has been saved, by removing that group
 * id from the OutgoingSplitFileGroups of the caller's user session.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Sessions;
using System.Linq;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand( Name              = "UserSession.AckSplitFilesSaved",
                    Description       = "Acknowledge that a split file group has been saved by the client",
                    Author            = "Pegasus",
                    AllowCallerRoles  = "ClientDLL",
                    AllowUserTypes    = "#",
                    AllowRunModes     = "Sync,Async",
                    AllowDetailTypes  = "NamedStringsMessage",
                    AllowOverride     = false,
                    AllowWhenNotActivated = false
                    )]
    sealed class Cmd_UserSession_AckSplitFilesSaved : IServerCommand
    {
        #region IServerCommand Members

        MessageBase IServerCommand.Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            NamedStringsMessage msg     = details as NamedStringsMessage;
            string groupId              = msg.GetItem("GroupId");
            // The session is looked up by the header's session id; FirstOrDefault yields null when
            // none matches.
            UserSession session         = SessionManager.UserSessions.FirstOrDefault(se => se.SessionId == header.UserSessionId);

            if (session != null)
            {
                // The outcome of Remove is ignored, so an unknown group id or a missing session
                // still produces a success reply and, in Async mode, a success progress message.
                session.OutgoingSplitFileGroups.Remove(groupId);
            }

            if (header.RunMode == "Async")
                coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage() { Success = true });
            
            return new SimpleMessage() { Success = true };
        }

        bool IServerCommand.IsAvailable()
        {
            return true;
        }

        #endregion
    }
}
