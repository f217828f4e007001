/*
 * Server command that returns the items of one external-messaging batch, optionally narrowed by a
 * status code. Execute reads BatchId and StatusCode from the named-string details, hands them to
 * ExternalMessagingManager.GetBatchItems and returns that response unchanged. In async run mode it
 * also echoes the response's success flag and text as a progress message.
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
    [ServerCommand(Name = "EM.GetBatchItems"
        , Description = "Get Batch Items for external messages (e.g. Emails)"
        , Author = "Pegasus"
        , AllowCallerRoles = "ClientDLL"
        , AllowUserTypes = "*"
        , AllowRunModes = "Sync,Async"
        , AllowDetailTypes = "NamedStringsMessage"
        , AllowOverride = false)]
    internal sealed class Cmd_EM_GetBatchItems : IServerCommand
    {
        MessageBase IServerCommand.Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var nameDetails = details as NamedStringsMessage;
            var batchIdStr = nameDetails.GetItem("BatchId");
            var statusCode = nameDetails.GetItem("StatusCode");

            // int.Parse throws when BatchId is missing or not a whole number, so no lookup
            // happens. StatusCode is passed through as received, null included.
            var response = ExternalMessagingManager.GetBatchItems(int.Parse(batchIdStr), statusCode);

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
