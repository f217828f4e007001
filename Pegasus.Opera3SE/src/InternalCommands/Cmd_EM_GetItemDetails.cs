/*
 * Looks up one external message item within a batch and returns the manager's SimpleMessage.
 * BatchId is parsed first, and the item can be identified by its string ItemRef or by its numeric
 * ItemId, with ItemRef checked first. When both come back null, the preset "Invalid parameters"
 * failure is returned unchanged. In Async mode the outcome is also reported as progress.
 */
using System.ComponentModel.Composition;

using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand)),
    ServerCommand(
    Name = "EM.GetItemDetails",
    Description = "Get Item Details for sinlge external message (e.g. Email)",
    Author = "Pegasus",
    AllowCallerRoles = "ClientDLL",
    AllowUserTypes = "*",
    AllowRunModes = "Sync,Async",
    AllowDetailTypes = "NamedStringsMessage",
    AllowOverride = false,
    AllowWhenNotActivated = false)]
    sealed internal class Cmd_EM_GetItemDetails : IServerCommand
    {
        MessageBase IServerCommand.Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            int batchId = int.Parse((details as NamedStringsMessage).GetItem("BatchId"));
            string itemRef = (details as NamedStringsMessage).GetItem("ItemRef");

            // This default is kept only when neither lookup key is present, because each branch
            // below that finds a key replaces it.
            IMS.Messages.SimpleMessage result = new IMS.Messages.SimpleMessage() { Success = false, MessageText = "Invalid parameters" };

            if (itemRef != null)
            {
                result = ExternalMessaging.ExternalMessagingManager.GetItemDetails(batchId, itemRef);
            }
            else
            {
                // ItemId is read only when ItemRef is null, so a request that carries both keys is
                // resolved by reference.
                string itemId = (details as NamedStringsMessage).GetItem("ItemId");

                if (itemId != null)
                {
                    result = ExternalMessaging.ExternalMessagingManager.GetItemDetails(batchId, int.Parse(itemId));
                }
            }

            if (header.RunMode == "Async")
            {
                // update command status with the progress details
                coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage() { Success = result.Success, Failed = !result.Success, MessageText1 = result.MessageText }, false);
            }

            return result;
        }

        bool IServerCommand.IsAvailable()
        {
            return true;
        }
    }
}
