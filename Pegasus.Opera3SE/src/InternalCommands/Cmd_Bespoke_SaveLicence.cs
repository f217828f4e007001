/*
 * Stores a bespoke licence key, supplied as the Licence named string, against the licence number
 * taken from the activation details. With no activation details it fails at once, without setting
 * the key and without sending a progress message. Otherwise BespokeLicenceUtils returns an error
 * text, and an empty result means success.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Bespoke;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
	[Export(typeof(IServerCommand))]
	[ServerCommand(
		Name = "Bespoke.SaveLicence",
		Description = "Save bespoke licence.",
		Author = "Pegasus",
		AllowCallerRoles = "*",
		AllowUserTypes = "Core",
		AllowRunModes = "Sync,Async",
		AllowDetailTypes = "EmptyMessage,NamedStringsMessage",
		AllowOverride = false,
		AllowWhenNotActivated = false)]
	internal sealed class Cmd_Bespoke_SaveLicence : IServerCommand
	{
		public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
		{
			var response = new SimpleMessage { Success = true };
			// A missing Licence item becomes an empty key, which is still passed on to be set.
			var licenceKey = (details as NamedStringsMessage).GetItem("Licence") ?? string.Empty;

			var areas = ConfigurationManager.GetActivationDescriptives();
			if (areas == null || areas.Count < 1)
			{
				response.Success = false;
				response.MessageText = "Licence has not been set.";
				return response;
			}

			var licenceSerialNumber = areas["LicenceNumber"];

			response.MessageText = BespokeLicenceUtils.SetBespokeLicenceKey(licenceKey, licenceSerialNumber);
			response.Success = string.IsNullOrEmpty(response.MessageText);

			if (header.RunMode == "Async")
			{
				coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage { Success = response.Success, Failed = !response.Success, MessageText1 = response.MessageText });
			}

			return response;
		}

		public bool IsAvailable()
		{
			return true;
		}
	}
}
