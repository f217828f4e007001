/*
 * Server command that returns per-status counts for one external-messaging batch. Execute reads
 * BatchId from the named-string details, passes it to
 * ExternalMessagingManager.GetBatchStatusCounts and returns that response. When the header's run
 * mode is Async, the same success flag and message text are also pushed as a progress message
 * before returning.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using System.Linq.Expressions;
using Pegasus.Opera3SE.ExternalMessaging;
using Pegasus.Opera3SE.InternalMessaging;
using System.Data.Entity;
using NLog;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "EM.GetBatchStatusCounts"
        , Description = "Get Batch Status counts for external messages (e.g. Emails)"
        , Author = "Pegasus"
        , AllowCallerRoles = "ClientDLL"
        , AllowUserTypes = "*"
        , AllowRunModes = "Sync,Async"
        , AllowDetailTypes = "NamedStringsMessage"
        , AllowOverride = false)]
    internal sealed class Cmd_EM_GetBatchStatusCounts : IServerCommand
    {
        MessageBase IServerCommand.Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var nameDetails = details as NamedStringsMessage;
            var batchIdStr = nameDetails.GetItem("BatchId");

            // A missing or non-numeric BatchId makes int.Parse throw before the manager is called.
            var response = ExternalMessagingManager.GetBatchStatusCounts(int.Parse(batchIdStr));

            // The run mode is compared as text against the enum name, so only an exact "Async"
            // string triggers progress.
            if (header.RunMode == CommandRunMode.Async.ToString())
            {
                coreObjects.InternalMessaging.SendProgress(header, new ProgressMessage
                {
                    Success = response.Success,
                    Failed = !response.Success,
                    MessageText1 = response.MessageText
                });
            }

            return response;
        }

        bool IServerCommand.IsAvailable()
        {
            return true;
        }
    }
}
