/*
 * Checks and saves a data connector licence key for Core users. It reads the activation details,
 * passes the key and the Opera licence number to DataConnectorLicenceUtils, and turns the text
 * that comes back into the result. In Async run mode the outcome is also pushed as a progress
 * message.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.DataConnector;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
	/// <summary>
	/// Saves a data connector licence key ("Licence") once DataConnectorLicenceUtils has checked
	/// it against this Opera licence; the reply names why a key is refused.
	/// </summary>
	[Export(typeof(IServerCommand))]
	[ServerCommand(
		Name = "DataConnector.SaveLicence",
		Description = "Save data connector licence.",
		Author = "Pegasus",
		AllowCallerRoles = "*",
		AllowUserTypes = "Core",
		AllowRunModes = "Sync,Async",
		AllowDetailTypes = "EmptyMessage,NamedStringsMessage",
		AllowOverride = false,
		AllowWhenNotActivated = false)]
	internal sealed class Cmd_DataConnector_SaveLicence : IServerCommand
	{
		public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
		{
			var response = new SimpleMessage { Success = true };
			var licenceKey = (details as NamedStringsMessage).GetItem("Licence") ?? string.Empty;

			var areas = ConfigurationManager.GetActivationDescriptives();
			// With no activation details there is no Opera licence number to check the key
			// against, so the command stops before SetDataConnectorLicenceKey is called.
			if (areas == null || areas.Count < 1)
			{
				response.Success = false;
				response.MessageText = "Licence has not been set.";
				return response;
			}

			var licenceSerialNumber = areas["LicenceNumber"];

			response.MessageText = DataConnectorLicenceUtils.SetDataConnectorLicenceKey(licenceKey, licenceSerialNumber);
			// Success follows the returned text. An empty or null text means the key was saved;
			// any other text is the refusal reason, and that reason is what the caller sees.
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
