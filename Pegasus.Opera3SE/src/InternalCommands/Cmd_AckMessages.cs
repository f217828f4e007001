/*
 * Acknowledges guaranteed server-to-client messages. It checks the caller's user session, hands
 * the request's strings to the internal messaging manager, and returns that call's boolean as the
 * response's Success flag.
 */
using Pegasus.Opera3SE.IMS.Messages;
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.InternalMessaging;

namespace Pegasus.Opera3SE.InternalCommands
{
	[Export(typeof(IServerCommand))]
  [ServerCommandAttribute(Name = "AckMessages",
    Description = "Acknowledge guaranteed server to client messages",
    Author = "Pegasus", AllowCallerRoles = "ClientDLL",
    AllowUserTypes = "*",
    AllowRunModes = "Sync",
    AllowDetailTypes = "MultiStringMessage",
    AllowOverride = false, AllowWhenNotActivated = false)]
	sealed class Cmd_AckMessages : IServerCommand
	{
		MessageBase IServerCommand.Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
		{
			MultiStringMessage message = details as MultiStringMessage;

			coreObjects.Sessions.UserSessionExists(header.UserSessionId);	// ensures user is logged in

			// There is no exception handling here, so a failure in the session check or in the
			// acknowledgement reaches the caller rather than becoming Success = false.
			bool result = InternalMessagingManager.AckGuaranteedMessages(message.MultiString);
			return new SimpleMessage() { Success = result };
		}

		bool IServerCommand.IsAvailable()
		{
			return true;
		}
	}
}
