using System.ComponentModel.Composition;
using Newtonsoft.Json;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Written for this build (DataConnector sends it; no file held it). For "Key" ("S" or a company
    /// key such as "C05A") answers a JSON object with the repository state:
    /// {"Key":…,"IsOpen":…,"State":…,"Description":…}; an unknown key gives State "NotFound".
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "DC.CheckDBAvailability",
        Description = "Check whether an Opera database is available to DataConnector",
        Author = "Pegasus",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "Data",
        AllowRunModes = "Sync",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false,
        AllowWhenNotActivated = false)]
    internal sealed class Cmd_DC_CheckDBAvailability : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            string key = ((NamedStringsMessage)details).GetItem("Key") ?? string.Empty;
            string purpose = key == "S" ? "OperaSystem" : "OperaCompany";

            StateInfo state = ConfigurationManager.GetRepositoryState(purpose, key);

            return new SimpleMessage
            {
                Success = true,
                MessageText = JsonConvert.SerializeObject(new { Key = key, state.IsOpen, state.State, state.Description })
            };
        }

        public bool IsAvailable()
        {
            return true;
        }
    }
}
