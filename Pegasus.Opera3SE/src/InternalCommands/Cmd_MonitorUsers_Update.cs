/*
 * Changes the activity text of a monitored entry: the request's Key and Activity items and the
 * caller's session id go to SessionManager.UpdateMonitorUsers. Nothing here sets failure, so the
 * response is always successful, and in Async mode it is repeated as a progress message.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Sessions;
using System;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "MonitorUsers.Update",
                   Description = "Update the activity description on an existing MonitorUsers entry",
                   Author = "Pegasus",
                   AllowCallerRoles = "ClientDLL",
                   AllowUserTypes = "Opera",
                   AllowRunModes = "Sync,Async",
                   AllowDetailTypes = "NamedStringsMessage",
                   AllowOverride = false,
                   AllowWhenNotActivated = false)]
    internal sealed class Cmd_MonitorUsers_Update : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // Prepare the response message
            SimpleMessage response = new SimpleMessage
            {
                Success = true,
            };

            // Process based on the cast type
            NamedStringsMessage convDetails = details as NamedStringsMessage;

            // ====================================================================================

            string key = convDetails.GetItem("Key");
            // Activity is the only value supplied for change; the entry is identified by Key
            // together with the header's session id.
            string activity = convDetails.GetItem("Activity");

            // The session id comes from the header, matching what the Add command stored alongside
            // the same Key.
            SessionManager.UpdateMonitorUsers(header.UserSessionId, key, activity);

            // ====================================================================================

            // Progress (asynchronous commands)
            if (header.RunMode == "Async")
            {
                // Failed is the inverse of Success, so an Async caller always gets a successful
                // progress message here.
                coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage
                {
                    Success = response.Success,
                    Failed = !response.Success,
                    MessageText1 = response.MessageText
                });
            }

            // Done
            return response;
        }

        public bool IsAvailable()
        {
            // Other cores or logs might need to send request to the server
            return true;
        }

    }
}
