using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Written for this build (DataConnector sends it; no file held it). The DataConnector licence
    /// check: refreshes the "DA" activation flag from the saved DataConnector licence key
    /// (ConfigurationManager.UpdateDataConnectorFlags: the key must be unexpired and linked to this
    /// Opera licence) and, when it is set, answers the DataConnector expiry date as "dd/MM/yyyy".
    /// DataConnector counts itself activated while that date is today or later.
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
            ConfigurationManager.UpdateDataConnectorFlags();

            Dictionary<string, bool> flags = ConfigurationManager.GetActivationFlags();
            Dictionary<string, DateTime> dates = ConfigurationManager.GetActivationDates();

            bool licensed = flags != null && flags.ContainsKey("DA") && flags["DA"];
            if (!licensed || dates == null || !dates.ContainsKey("DataConnectorExpiryDate"))
            {
                return new SimpleMessage { Success = false, MessageText = "DataConnector is not licensed" };
            }

            return new SimpleMessage
            {
                Success = true,
                MessageText = dates["DataConnectorExpiryDate"].ToString(StandardDateFormat, CultureInfo.InvariantCulture)
            };
        }

        public bool IsAvailable()
        {
            return true;
        }
    }
}
