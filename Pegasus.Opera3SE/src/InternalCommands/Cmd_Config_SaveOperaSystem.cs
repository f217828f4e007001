/*
 * Checks whether an Opera system id already appears as a Setting item, and returns the request
 * message with a status set. The id and description come from the request's OperaSystems list. If
 * the list has several entries, the last one wins, and an empty list leaves the id at 0.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;
using System.ComponentModel.Composition;
using System.Linq;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Returns new opera system index
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Config.SaveOperaSystem",
        Description = "Returns new opera system index",
        Author = "Pegasus",
        AllowCallerRoles = "*",
        AllowUserTypes = "Core",
        AllowRunModes = "Sync",
        AllowDetailTypes = "OperaSystemMessage",
        AllowOverride = false,
        AllowWhenNotActivated = true)]
    sealed class Cmd_Config_SaveOperaSystem :  IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            OperaSystemMessage results = details as OperaSystemMessage;
            string description = string.Empty;
            int systemId = 0;
            foreach (var operaSystem in results.OperaSystems)
            {
                description = operaSystem.Description;
                systemId = operaSystem.Id;
            }

            using (var _db = EFManager.GetServiceCoreContext())
            {
                // Settings are matched on their Item text against the id as a string, and
                // SingleOrDefault throws if more than one row matches.
                Setting operaSetting = _db.Settings.Where(x => x.Item == systemId.ToString()).SingleOrDefault();
                if (operaSetting == null)
                {
                    // Status carries the id when no matching setting exists and is 0 when one
                    // does. For example, id 4 with no row gives Status 4.
                    results.Status = systemId;
                }
                else
                {
                    results.Status = 0;
                }
            }
            return results;
        }

        public bool IsAvailable() { return true; }
    }
}
