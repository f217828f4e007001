using System.ComponentModel.Composition;
using System.IO;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Written for this build (DataConnector sends it; no file held it). Hands DataConnector the
    /// live model's ZalreZa.dll (built by the AssemblyCreator into the model's DataConnector folder
    /// when a DataConnector licence key is saved) as the one file of a MultiFileMessage. The bytes
    /// go as they are, not compressed, because DataConnector loads FileContent directly.
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "DC.GetComponents",
        Description = "Get the DataConnector components (ZalreZa.dll)",
        Author = "Pegasus",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "Data",
        AllowRunModes = "Sync",
        AllowDetailTypes = "EmptyMessage,NamedStringsMessage",
        AllowOverride = false,
        AllowWhenNotActivated = false)]
    internal sealed class Cmd_DC_GetComponents : IServerCommand
    {
        private const string ComponentsFileName = "ZalreZa.dll";

        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            string componentsFile = ConfigurationManager.GetServerPath("ModelLive", "DataConnector", ComponentsFileName);
            if (!File.Exists(componentsFile))
            {
                return new SimpleMessage { Success = false, MessageText = "DataConnector components are not available" };
            }

            MultiFileMessage result = new MultiFileMessage();
            result.FileContents.Add(new MultiFileMessage.FileWithContent(ComponentsFileName, File.ReadAllBytes(componentsFile)));
            return result;
        }

        public bool IsAvailable()
        {
            return true;
        }
    }
}
