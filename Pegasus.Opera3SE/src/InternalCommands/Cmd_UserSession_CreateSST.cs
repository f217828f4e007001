/*
 * Issues a secondary session token for the caller's current user session through
 * SessionManager.IssueSSTToParent and returns it as the reply text. A null token is reported as a
 * request made from inside a secondary session. Exceptions are caught, logged and returned as
 * failure text, and in Async mode the outcome is also sent as progress.
 */
using System;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Sessions;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand( Name              = "UserSession.CreateSST",
                    Description       = "Issue a SecondarySessionToken",
                    Author            = "Pegasus",
                    AllowCallerRoles  = "ClientDLL",
                    AllowUserTypes    = "Opera",
                    AllowRunModes     = "Sync,Async",
                    AllowDetailTypes  = "NamedStringsMessage",
                    AllowOverride     = false,
                    AllowWhenNotActivated = false
                    )]
    sealed class Cmd_UserSession_CreateSST : IServerCommand
    {
        #region IServerCommand Members

        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage result = new SimpleMessage() { Success = false };

            try
            {
                string token = SessionManager.IssueSSTToParent(header.UserSessionId);

                // Only a non-null token is audited, together with the user type and user name.
                if (token != null)
                {
                    result.MessageText = token;
                    result.Success = true;

                    coreObjects.Logging.WriteAudit("New secondary session token issued for " + header.UserType + "|" + header.UserName + " (" + token + ")");
                }
                else
                {
                    // Success stays false, so the Async progress message is marked Failed.
                    result.MessageText = "Cannot issue secondary session token from within a Secondary Session.";
                }
            }
            catch(Exception exc)
            {
                result.MessageText = "Problem while issuing secondary session token: " + exc.Message;
                coreObjects.Logging.WriteError("Problem while issuing secondary session token", exc);
            }

            // Progress mirrors the final result, covering the success, null-token and exception
            // paths alike.
            if (header.RunMode == "Async")
                coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage() { Success = result.Success, Failed = !result.Success, MessageText1 = result.MessageText });
            
            return result;
        }

        public bool IsAvailable()
        {
            return true;
        }

        #endregion
    }
}
