using System;
using System.ComponentModel.Composition;
using System.Globalization;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.DataConnector;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Written for this build (DataConnector sends it; no file held it). The DataConnector licence
    /// check, by the rule Activation.UpdateDataConnectorFlags applies for the "DA" flag: with the
    /// product activated, the saved DataConnector licence key gives its expiry date, dropped when
    /// an unexpired key is linked to another Opera licence. The date is answered as "dd/MM/yyyy";
    /// DataConnector counts itself activated while it is today or later. (UpdateDataConnectorFlags
    /// itself is not called: on a refusal it would also stop every Opera login.)
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "DC.GetActivation",
        Description = "Get the DataConnector licence expiry date",
        Author = "Pegasus",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "Data",
        AllowRunModes = "Sync",
        AllowDetailTypes = "EmptyMessage,NamedStringsMessage",
        AllowOverride = false,
        AllowWhenNotActivated = false)]
    internal sealed class Cmd_DC_GetActivation : IServerCommand
    {
        private const string StandardDateFormat = "dd/MM/yyyy";

        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            string licenceNumber = ConfigurationManager.GetActivationDescriptive("LicenceNumber");
            DateTime? dataConnectorExpiry = null;
            if (!string.IsNullOrEmpty(licenceNumber))
            {
                dataConnectorExpiry = DataConnectorLicenceUtils.GetDataConnectorExpiryDate();
                bool expired = dataConnectorExpiry == null || DateTime.Now.Date.CompareTo(dataConnectorExpiry) > 0;
                if (!expired && DataConnectorLicenceUtils.GetDataConnectorLinkedOpera() != int.Parse(licenceNumber))
                {
                    dataConnectorExpiry = null;
                }
            }

            if (dataConnectorExpiry == null)
            {
                return new SimpleMessage { Success = false, MessageText = "DataConnector is not licensed" };
            }

            return new SimpleMessage
            {
                Success = true,
                MessageText = dataConnectorExpiry.Value.ToString(StandardDateFormat, CultureInfo.InvariantCulture)
            };
        }

        public bool IsAvailable()
        {
            return true;
        }
    }
}
