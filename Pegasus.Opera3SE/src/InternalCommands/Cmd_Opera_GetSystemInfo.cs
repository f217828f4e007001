/*
 * Returns SQL connection details of the Opera system repository, the "OperaSystem" row with key
 * "S". The requested Item chooses the server name, the database name, or both joined by "|". A
 * missing repository or an unknown item gives a failed result, and in Async run mode the outcome
 * is also sent as progress.
 */
#region ================== NAMESPACES ==================

using System;
using System.Linq;
using System.ComponentModel.Composition;

using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;

#endregion

namespace Pegasus.Opera3SE.InternalCommands
{
	[Export(typeof(IServerCommand))]
	[ServerCommand(Name = "Opera.GetSystemInfo",
					Description = "Get information about the system",
					Author = "Pegasus",
					AllowCallerRoles = "ClientDLL",
					AllowUserTypes = "Opera,Core", 
					AllowRunModes = "Sync,Async",
					AllowDetailTypes = "NamedStringsMessage")]
	sealed internal class Cmd_Opera_GetSystemInfo : IServerCommand
	{
		MessageBase IServerCommand.Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
		{
			SimpleMessage result = new SimpleMessage { Success = true };
			NamedStringsMessage Message = details as NamedStringsMessage;

			// A missing Item defaults to "sql". Lower-casing makes matching case-insensitive, so
			// "SqlServerName" selects the server name.
			string Item = (Message.GetItem("Item") ?? "sql").ToLower();

			string keys = "S";
			using (ServiceCoreContext ctx = EFManager.GetServiceCoreContext())
			{
				// Only the system row with key "S" is considered; any other "OperaSystem" rows are
				// ignored.
				EF.DataRepository system = ctx.DataRepositories.FirstOrDefault(r => r.Purpose == "OperaSystem" && r.Keys == keys);
				if (system == null)
				{
					result.MessageText = "Could not find system";
					result.Success = false;
				}
				else
				{
					switch (Item)
					{
						case "sqlservername":
							result.MessageText = system.SqlServerName;
							break;

						case "sqldatabasename":
							result.MessageText = system.SqlDatabaseName;
							break;

						case "sql":
							// A server "SRV1" hosting database "OPSYS" gives "SRV1|OPSYS".
							result.MessageText = system.SqlServerName + "|" + system.SqlDatabaseName;
							break;

						// Fails even though the system was found; the text reports the item, not
						// the system.
						default:
							result.MessageText = "Unknown item";
							result.Success = false;
							break;
					}
				}
			}

			if (header.RunMode == "Async")
				coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage { Success = result.Success, Failed = !result.Success, MessageText1 = result.MessageText });

			return result;
		}

		bool IServerCommand.IsAvailable()
		{
			return true;
		}
	}
}
