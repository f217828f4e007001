/*
 * Reports whether a company code is free within an Opera system. It builds the company key and
 * checks whether any "OperaCompany" data repository already uses it. The result succeeds when the
 * code is unused and fails with "Company already exists" otherwise, and in Async run mode the
 * outcome is also sent as progress.
 */
#region ================== NAMESPACES ==================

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
	[ServerCommand(Name = "Opera.IsCompanyCodeUnused",
					Description = "Check if a company does NOT exist",
					Author = "Pegasus",
					AllowCallerRoles = "ClientDLL",
					AllowUserTypes = "Core", 
					AllowRunModes = "Sync,Async",
					AllowDetailTypes = "NamedStringsMessage")]
	sealed internal class Cmd_Opera_IsCompanyCodeUnused : IServerCommand
	{
		MessageBase IServerCommand.Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
		{
			// Success is the default, so the result only fails when a matching row is found.
			SimpleMessage result = new SimpleMessage { Success = true };
			NamedStringsMessage Message = details as NamedStringsMessage;

			// int.Parse throws if SystemNumber is missing or not numeric.
			int SystemNumber = int.Parse(Message.GetItem("SystemNumber"));
			string CompanyCode = Message.GetItem("CompanyCode");

			// The "00" format pads like D2 in the other company commands, so system 7 with code
			// "XYZ" gives "C07XYZ", the key those commands store and look up.
			string keys = string.Format("C{0:00}{1}", SystemNumber, CompanyCode);
			using (ServiceCoreContext ctx = EFManager.GetServiceCoreContext())
			{
				if (ctx.DataRepositories.Any(r => r.Purpose == "OperaCompany" && r.Keys == keys))
				{
					result.MessageText = "Company already exists";
					result.Success = false;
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
