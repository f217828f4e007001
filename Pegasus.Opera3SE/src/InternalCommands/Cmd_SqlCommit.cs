/*
 * Commits the SQL Server transaction on the connection named by Handle, within the caller's user
 * session, through SessionManager.SqlCommit. If the session does not exist, the preset result of
 * -1 stays, and success is reported only when the result equals 1. The reply text is the numeric
 * result, and in Async mode the same value is also sent as a progress message.
 */
using System;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.SPT;
using Pegasus.Opera3SE.Sessions;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "SqlCommit",
                   Description = "Commit SQL Server transaction",
                   Author = "Pegasus",
                   AllowCallerRoles = "ClientDLL",
                   AllowUserTypes = "Opera",
                   AllowRunModes = "Sync,Async",
                   AllowDetailTypes = "NamedStringsMessage",
                   AllowOverride = false,
                   AllowWhenNotActivated = false)]
    internal sealed class Cmd_SqlCommit : IServerCommand
    {
        MessageBase IServerCommand.Execute(CommonRequestHeader header,
                                           MessageBase details,
                                           ICoreObjects coreObjects)
        {
            // Assume failure
            SPTResults spt = new SPTResults() { Result = -1, Outcome = "User session does not exist" };

            // Handle must be integer text; Int32.Parse throws on anything else before the session
            // is checked.
            int handle = Int32.Parse((details as NamedStringsMessage).GetItem("Handle"));

            if (SessionManager.UserSessionExists(header.UserSessionId))
            {
                // The SPTResults returned by SessionManager replaces the preset object, Outcome
                // included.
                spt = SessionManager.SqlCommit(header.UserSessionId, handle);
            }

            // Asynchronous running returns a ProgressMessage
            if (header.RunMode == "Async")
            {
                coreObjects.InternalMessaging.SendProgress(header,
                                                           new ProgressMessage()
                                                           {
                                                               Success = (spt.Result == 1),
                                                               MessageText1 = spt.Result.ToString()
                                                           },
                                                           false);
            }

            // Only the numeric result is returned; Outcome is not sent to the caller.
            return new SimpleMessage() { Success = (spt.Result == 1), MessageText = spt.Result.ToString() };
        }

        bool IServerCommand.IsAvailable()
        {
            // Can never be NOT available
            return true;
        }
    }
}
