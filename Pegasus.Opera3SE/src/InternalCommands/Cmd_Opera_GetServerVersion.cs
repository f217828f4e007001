/*
 * Returns the server version string, cut to its first seven characters, as the message text; in
 * Async mode the same text also goes out as a progress message. Both members are explicit
 * IServerCommand implementations, so they can be reached only through that interface.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.ComponentModel.Composition;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Opera.GetServerVersion",
                   Description = "Get SE server version (n.nn.nn)",
                   Author = "Pegasus",
                   AllowCallerRoles = "ClientDLL",
                   AllowUserTypes = "#",
                   AllowRunModes = "Sync,Async",
                   AllowDetailTypes = "NamedStringsMessage",
                   AllowOverride = false,
                   AllowWhenNotActivated = true)]
    internal sealed class Cmd_Opera_GetServerVersion : IServerCommand
    {
        MessageBase IServerCommand.Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // Prepare the response message
            SimpleMessage response = new SimpleMessage
            {
                Success = true,
            };

            string serverVersion = Utils.GetServerVersion();

            if (!string.IsNullOrEmpty(serverVersion) && serverVersion.Length > 7)
            {
                // Remove detail
                serverVersion = serverVersion.Substring(0, 7);
            }

            response.MessageText = serverVersion;

            // Progress (asynchronous commands)
            if (header.RunMode == "Async")
            {
                // The progress message carries the same trimmed version, and Success is always
                // true here.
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

        bool IServerCommand.IsAvailable()
        {
            // Other cores or logs might need to send request to the server
            return true;
        }
    }
}
