using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Gives the full path of one of the server's own folders, named by "Item" (main, modellive,
    /// modelnext, modellast, modeltemp, serverreports, metadata, ditsupport, patches). SAM and the
    /// migrator ask for "modellive" to load the live model's support files.
    /// </summary>
    [Export(typeof(IServerCommand)),
    ServerCommand(Name = "Config.GetServerPath",
                  Description = "Get the path of a server folder",
                  Author = "Pegasus",
                  AllowCallerRoles = "*",            // Warning, this command is given a role of *
                  AllowUserTypes = "Core",
                  AllowRunModes = "Sync",
                  AllowDetailTypes = "NamedStringsMessage",
                  AllowOverride = false,
                  AllowWhenNotActivated = true)]
    internal sealed class Cmd_Config_GetServerPath : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            NamedStringsMessage parameters = details as NamedStringsMessage;
            string item = parameters.GetItem("Item") ?? string.Empty;

            string path = ConfigurationManager.GetServerPath(item);
            if (path == null)
            {
                return new SimpleMessage { Success = false, MessageText = "Unknown item" };
            }

            return new SimpleMessage { Success = true, MessageText = path };
        }

        public bool IsAvailable()
        {
            return true;  // This command is always available
        }
    }
}
