/*
 * Deletes planned commands as a server command. A caller whose user type is not Core deletes one
 * task by Id. A Core caller either deletes every task whose schedule contains asap or single, or
 * deletes one task and then runs a Scheduler.DeleteTaskNotification command for it. Each deletion
 * goes through DeleteTask, which opens its own EF context. In Async run mode the outcome is also
 * sent as a progress message.
 */
using System;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Linq;
using EntityFramework.Extensions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(
        Name = "Scheduler.DeleteTask",
        Description = "Delete a planned command",
        Author = "Pegasus",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "*",
        AllowRunModes = "Sync,Async",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false,
        AllowWhenNotActivated = false)]
    internal sealed class Cmd_Scheduler_DeleteTask : IServerCommand
    {
        /// <summary>
        /// Routing depends only on header.UserType: exactly "Core" takes the SAM path, and any
        /// other value takes the client path, which reads Id with int.Parse. The reply is returned
        /// in both run modes; Async also sends a progress message with the same success flag and
        /// text.
        /// </summary>
        MessageBase IServerCommand.Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage reply = new SimpleMessage { Success = true };
            NamedStringsMessage args = details as NamedStringsMessage;

            if (header.UserType != "Core")
            {
                int Id = int.Parse(args.GetItem("Id"));
                reply = ProcessForClient(Id);
            }
            else
            {
                reply = ProcessForSAM(args, header, coreObjects);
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

        private SimpleMessage ProcessForClient(int id)
        {
            SimpleMessage reply = new SimpleMessage { Success = true };

            return DeleteTask(id);
        }

        private SimpleMessage ProcessForSAM(NamedStringsMessage args, CommonRequestHeader header, ICoreObjects coreObjects)
        {
            SimpleMessage reply = new SimpleMessage { Success = true };

            // DeleteAllTasks is read with bool.Parse, so it must be "True" or "False" in any
            // letter case, or the parse throws.
            if (bool.Parse(args.GetItem("DeleteAllTasks")))
            {
                using (ServiceCoreContext context = EFManager.GetServiceCoreContext())
                {
                    // Get each task of type Single or ASAP.  We don't want
                    // to remove the user's own and essential schedulers (e.g. any used by SAM)
                    var tasks = context.PlannedCommands.AsNoTracking().Where(x => x.Schedule.Contains("asap") || x.Schedule.Contains("single")).ToList();

                    // Each task is deleted through DeleteTask in its own context, so only the
                    // untracked Ids are used here. A failure neither stops the loop nor clears
                    // Success: if one of three deletions fails, the reply is still successful and
                    // its text gains a newline plus that failure's message.
                    foreach (PlannedCommand task in tasks)
                    {
                        SimpleMessage deleteReply = DeleteTask(task.Id);

                        if (!deleteReply.Success)
                        {
                            reply.MessageText += "\n" + deleteReply.MessageText;
                        }
                    }
                }
            }
            else
            {
                int Id = int.Parse(args.GetItem("Id"));

                bool deleteEmailTaskReport = false;
                string planName = string.Empty;
                string planId = string.Empty;
                string userType = string.Empty;
                string userName = string.Empty;
                // The task is read before deletion because DeleteTask removes the row, and its
                // details are still needed for the notification. If no task matches, the flag
                // stays false, so only DeleteTask's not-found failure comes back.
                using (ServiceCoreContext context = EFManager.GetServiceCoreContext())
                {
                    PlannedCommand task = context.PlannedCommands.FirstOrDefault(x => x.Id == Id);

                    if (task != null)
                    {
                        // A task whose UserName is "SAM" is deleted without a notification.
                        deleteEmailTaskReport = task.UserName != "SAM";
                        
                        planName = task.PlanName;
                        planId = task.PlanId;
                        userType = task.UserType;
                        userName = task.UserName;
                    }
                }

                reply = DeleteTask(Id);

                if (reply.Success && deleteEmailTaskReport)
                {
                    // Decipher the system Id from the user type
                    string systemId = string.Empty;

                    if (userType.Contains("Opera"))
                    {
                        // The two characters at indexes 6 and 7 become the system Id, so the user
                        // type needs at least eight characters. A user type without "Opera" sends
                        // an empty system Id.
                        systemId = userType.Substring(6, 2);
                    }

                    CommonRequestHeader replyTo = header.MakeCopy();

                    replyTo.CommandName = "Scheduler.DeleteTaskNotification";

                    NamedStringsMessage myArgs = new NamedStringsMessage();
                    myArgs.AddItem("Username", userName);
                    myArgs.AddItem("SystemId", systemId);
                    myArgs.AddItem("CompanyId", string.Empty);
                    myArgs.AddItem("PlanName", planName);
                    myArgs.AddItem("PlanId", planId);

                    // The notification runs as a separate server command through
                    // CommandsManager.CallHelper, using MakeCopy's header with only CommandName
                    // changed.
                    SimpleMessage emailReply = CommandsManager.CallHelper(replyTo, myArgs, coreObjects) as SimpleMessage;

                    // A failed notification turns the whole reply into a failure, even though the
                    // task is already deleted.
                    if (!emailReply.Success)
                    {
                        reply.Success = false;
                        reply.MessageText = emailReply.MessageText;
                    }
                }
            }

            return reply;
        }

        /// <summary>
        /// Removes a task in three steps: its Windows schedule (found by PlanName), every
        /// CommandHistory row that points at it, and then the plan row. An unknown Id changes
        /// nothing and returns a failed reply.
        /// </summary>
        private SimpleMessage DeleteTask(int planId)
        {
            SimpleMessage reply = new SimpleMessage { Success = true };

            using (ServiceCoreContext context = EFManager.GetServiceCoreContext())
            {
                PlannedCommand toDelete = context.PlannedCommands.FirstOrDefault(x => x.Id == planId);

                if (toDelete != null)
                {
                    // Delete the task from the Windows task scheduler
                    WindowsScheduler.DeleteSchedule(toDelete.PlanName);

                    // Delete any history rows - none, some or all could exist
                    context.CommandHistory.Where(h => h.PlannedCommand.Id == planId).Delete();
    
                    // Delete the plan from the planning grid
                    context.PlannedCommands.Remove(toDelete);
                    // The batch Delete from EntityFramework.Extensions runs against the database
                    // at once. SaveChanges only commits the removal of the plan row.
                    context.SaveChanges();
                }
                else
                {
                    reply.Success = false;
                    reply.MessageText = "Scheduled task does not exist.";
                }
            }

            return reply;
        }
    }
}
