/*
 * Returns system codes mapped to system names, read from the Settings rows in group
 * "Opera.System". The codes are normalised to two characters before they are used as keys.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Opera.AllSystems",
        Description = "Get the list of all opera systems",
        Author = "Pegasus",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "#",
        AllowRunModes = "Sync,Async",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false,
        AllowWhenNotActivated = false)]
    internal sealed class Cmd_Opera_AllSystems : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var resultMessage = new CodeToNameMessage();
            
            
            using (var coreContext = EFManager.GetServiceCoreContext())
            {
                // Item is ordered as a string, descending, so "9" comes before "10".
                var systemSettings = from x in coreContext.Settings where x.Group == "Opera.System" orderby x.Item descending select x;
                foreach (var system in systemSettings)
                {
                    // Trims spaces and left-pads with '0' to width 2: " 1 " becomes "01" and "12"
                    // stays "12". Longer values are not cut.
                    var itemKey = system.Item.Trim().PadLeft(2, '0');
                    resultMessage.AddItem(itemKey, system.Value);
                }
                
            }
            return resultMessage;
        }

        /// <summary>
        /// No runtime condition: the command is always offered.
        /// </summary>
        bool IServerCommand.IsAvailable()
        {
            return true;
        }
    }
}
