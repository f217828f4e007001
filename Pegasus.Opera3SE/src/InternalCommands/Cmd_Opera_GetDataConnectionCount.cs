/*
 * Reports how many other sessions use a given key. The "Keys" item is passed with the caller's
 * session id to SessionManager, and the count is returned as text in a successful SimpleMessage.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Sessions;

namespace Pegasus.Opera3SE.InternalCommands
{
	[Export(typeof(IServerCommand))]
	[ServerCommand(Name = "Opera.GetDataConnectionCount",
		Description = "Gets number of other users in a database (SPT)",
		Author = "Pegasus",
		AllowCallerRoles = "ClientDLL",
		AllowUserTypes = "*",
		AllowRunModes = "Sync,Async",
		AllowDetailTypes = "NamedStringsMessage",
		AllowOverride = false,
		AllowWhenNotActivated = false)]
	internal sealed class Cmd_Opera_GetDataConnectionCount : IServerCommand
	{
		MessageBase IServerCommand.Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
		{
			var resultMessage = new SimpleMessage { Success = true };
            
			var keys = ((NamedStringsMessage)details).GetItem("Keys");
			// The caller's own session id is passed in, so only other sessions using the key are
			// counted.
			var totalUse = SessionManager.CountKeyUsedByOtherSessions(header.UserSessionId, keys);

			resultMessage.MessageText = $"{totalUse}";
			// Async callers also get the count through a progress message.
			if (header.RunMode == "Async")
			{
				coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage
				{
					Success = resultMessage.Success,
					Failed = !resultMessage.Success,
					MessageText1 = resultMessage.MessageText
				}, false);
			}
			return resultMessage;
		}

		bool IServerCommand.IsAvailable()
		{
			return true;
		}
	}
}
