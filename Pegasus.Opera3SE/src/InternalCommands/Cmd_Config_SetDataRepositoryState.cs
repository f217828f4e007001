/*
 * Sets the State, StateDescription and StateLockedBy columns of one OperaCompany data repository
 * row, found by its Keys. A missing State means Open, and a non-Open state with no locker named is
 * attributed to the caller. The command runs synchronously or asynchronously. In async mode the
 * outcome is also queued as a progress message before the same SimpleMessage is returned.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;
using System.ComponentModel.Composition;
using System.Linq;

namespace Pegasus.Opera3SE.InternalCommands
{
    /// <summary>
    /// Update DataRepository Internal Status
    /// </summary>
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "Config.SetDataRepositoryState",
        Description = "Update DataRepository state",
        Author = "Pegasus",
        AllowCallerRoles = "*",
        AllowUserTypes = "Core",
        AllowRunModes = "Sync,Async",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false,
        AllowWhenNotActivated = true)]
    sealed class Cmd_Config_SetDataRepositoryState : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage result = new SimpleMessage { Success = true };
            NamedStringsMessage nameDets = details as NamedStringsMessage;

            //Get the params
            string keys = nameDets.GetItem("Keys");
            // Only a null State falls back to Open, so an empty string is stored as given.
            string state = nameDets.GetItem("State") ?? "Open";
            string stateDesc = nameDets.GetItem("StateDescription");
            string stateBy = nameDets.GetItem("StateLockedBy");

            // Default the "by" field to the usertype (ie. Core/Opera) if it's not passed
            if (string.IsNullOrEmpty(stateBy) && state != "Open")
            {
                // The default locker is the user type and user name joined by a bar, for example
                // Core|Admin.
                stateBy = header.UserType + "|" + header.UserName;
            }

            using (var db = EFManager.GetServiceCoreContext())
            {
                DataRepository companyRepoItem = db.DataRepositories.FirstOrDefault(r => r.Purpose == "OperaCompany" && r.Keys == keys);
                if (companyRepoItem != null)
                {
                    companyRepoItem.State = state;
                    companyRepoItem.StateDescription = stateDesc;
                    // When the state is Open and no locker is passed, the incoming StateLockedBy
                    // value overwrites the old one, even if it is empty.
                    companyRepoItem.StateLockedBy = stateBy;
                    db.SaveChanges();
                }
                else
                {
                    result.MessageText = "Company does not exist";
                    result.Success = false;
                }
            }

            if (header.RunMode == "Async")
            {
                // add the details to the reply message
                var r = new ProgressMessage { Success = result.Success, Failed = !result.Success, MessageText1 = result.MessageText };

                // queue the reply
                coreObjects.InternalMessaging.SendProgress(header, r, false);
            }

            return result;
        }

        public bool IsAvailable() { return true; }
    }
}
