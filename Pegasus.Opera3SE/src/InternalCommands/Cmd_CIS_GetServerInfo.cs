/*
 * Returns the server version string to CIS clients as the text of a successful response, or an
 * empty string when no version is available. Both interface members are implemented explicitly, so
 * they are reached only through IServerCommand. Async runs also receive the same result as a
 * progress message.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
	[Export(typeof(IServerCommand))]
	[ServerCommand(
		Name = "CIS.GetServerInfo",
		Description = "Get SE Server information for CIS5",
		Author = "Pegasus",
		AllowCallerRoles = "ClientDLL",
		AllowUserTypes = "CIS",
		AllowRunModes = "Sync,Async",
		AllowDetailTypes = "NamedStringsMessage,EmptyMessage",
		AllowOverride = false,
		AllowWhenNotActivated = false)]
	internal sealed class Cmd_CIS_GetServerInfo : IServerCommand
	{
		MessageBase IServerCommand.Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
		{
			var results = new SimpleMessage { Success = true };

			var ver = Utils.GetServerVersion();
			results.MessageText = ver ?? "";

			if (header.RunMode == "Async")
			{
				coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage { Success = results.Success, Failed = !results.Success, MessageText1 = results.MessageText });
			}

			return results;
		}

		bool IServerCommand.IsAvailable()
		{
			return true;
		}
	}
}
