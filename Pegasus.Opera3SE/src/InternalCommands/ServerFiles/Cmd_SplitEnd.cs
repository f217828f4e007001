/*
 * Server command that finishes a split upload of files from client to server. Execute asks
 * SessionManager.EndSplitFileSaving to close the group for the caller's session, logs the end, and
 * replies with that result under the caller-supplied FakeCorrelationId.
 */
using System.ComponentModel.Composition;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using System.Linq.Expressions;
using Pegasus.Opera3SE.ExternalMessaging;
using Pegasus.Opera3SE.InternalMessaging;
using System.Data.Entity;
using NLog;
using Pegasus.Opera3SE.Sessions;

namespace Pegasus.Opera3SE.InternalCommands.ServerFiles
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(Name = "SplitEnd"
        , Description = "Finish putting files on to Server"
        , Author = "Pegasus"
        , AllowCallerRoles = "ClientDLL"
        , AllowUserTypes = "Opera,Core,CIS"
        , AllowRunModes = "Sync"
        , AllowDetailTypes = "NamedStringsMessage"
        , AllowOverride = false)]
    internal sealed class Cmd_SplitEnd : IServerCommand
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var nameDetails = details as NamedStringsMessage;
            var groupId = nameDetails.GetItem("GroupId");
            // The command itself accepts only Sync. ActualRunMode and FakeCorrelationId in the
            // details decide whether progress is sent and under which correlation id.
            var actualRunMode = nameDetails.GetItem("ActualRunMode");
            var fakeCorrelationId = nameDetails.GetItem("FakeCorrelationId");

            var succeeded = SessionManager.EndSplitFileSaving(header.UserSessionId, groupId);
            var response = new SimpleMessage { Success = succeeded };
            response.CorrelationId = fakeCorrelationId;
            
            // Logs eight characters starting at index 28 of the group id; a GroupId shorter than
            // 36 characters makes Substring throw.
            coreObjects.Logging.WriteInfo("File C->S [" + groupId.Substring(28, 8) + "] END");

            if (actualRunMode == CommandRunMode.Async.ToString())
            {
                // The correlation id is set on the object that MakeCopy returns, not on header,
                // before the progress is sent.
                var newHeader = header.MakeCopy();
                newHeader.CorrelationId = fakeCorrelationId;

                coreObjects.InternalMessaging.SendProgress(newHeader, new ProgressMessage
                {
                    Success = response.Success,
                    Failed = !response.Success,
                    MessageText1 = response.MessageText
                });
            }

            return response;
        }

        public bool IsAvailable()
        {
            return true;
        }
    }
}
