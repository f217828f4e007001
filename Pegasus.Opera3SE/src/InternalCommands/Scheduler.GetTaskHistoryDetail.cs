/*
 * Returns the stored log text of one run of a planned command. The run is found by both the plan
 * Id and the history Id; a missing match gives a failed reply. In Async run mode the same result
 * is also sent as a progress message.
 */
using System.ComponentModel.Composition;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(
        Name = "Scheduler.GetTaskHistoryDetail",
        Description = "Get log text for a planned command run",
        Author = "Pegasus",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "*",
        AllowRunModes = "Sync,Async",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false,
        AllowWhenNotActivated = false)]
    internal sealed class Cmd_Scheduler_GetTaskHistoryDetail : IServerCommand
    {
        MessageBase IServerCommand.Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            NamedStringsMessage args = details as NamedStringsMessage;

            int Id = int.Parse(args.GetItem("Id"));
            int historyId = int.Parse(args.GetItem("HistoryId"));

            SimpleMessage reply = new SimpleMessage { Success = true };

            using (ServiceCoreContext context = EFManager.GetServiceCoreContext())
            {
                // Both Ids must match, so a history Id that belongs to another plan is reported as
                // not found. The descending order only decides which match FirstOrDefault takes.
                CommandHistory ch = context.CommandHistory.OrderByDescending(x => x.Id).FirstOrDefault(x => x.PlannedCommand.Id == Id && x.Id == historyId);

                if (ch == null)
                {
                    reply.Success = false;
                    reply.MessageText = "History not found.  No details are available";
                }
                else
                {
                    // A null LogText becomes an empty string, so a successful reply always carries
                    // text.
                    reply.MessageText = (ch.LogText == null ? string.Empty : ch.LogText);
                }
            }

            if (header.RunMode == "Async")
            {
                coreObjects.InternalMessaging.SendProgress(header,
                    new ProgressMessage
                    {
                        Success = reply.Success,
                        Failed = !reply.Success,
                        MessageText1 = reply.MessageText
                    });
            }

            return reply;
        }

        bool IServerCommand.IsAvailable()
        {
            return true;
        }
    }
}
