/*
 * Lists the run history of planned commands as CSV text, one line per run. A caller whose user
 * type is not Core gets the history of one task, newest first, or only its latest run. A Core
 * caller gets nine-field lines for core tasks or for all tasks, limited to runs started within a
 * date range. Either way the lines are joined with Environment.NewLine into the reply text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Configuration;
using Pegasus.Opera3SE.EF;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.InternalCommands
{
    [Export(typeof(IServerCommand))]
    [ServerCommand(
        Name = "Scheduler.GetTaskHistoryList",
        Description = "Get history for a planned command",
        Author = "Pegasus",
        AllowCallerRoles = "ClientDLL",
        AllowUserTypes = "*",
        AllowRunModes = "Sync,Async",
        AllowDetailTypes = "NamedStringsMessage",
        AllowOverride = false,
        AllowWhenNotActivated = false)]
    internal sealed class Cmd_Scheduler_GetTaskHistoryList : IServerCommand
    {
        /// <summary>
        /// The client path reads LastOnly through Utils.IsTrue. The Core path uses bool.Parse and
        /// DateTime.Parse, so those arguments must parse or the command throws.
        /// </summary>
        MessageBase IServerCommand.Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            NamedStringsMessage args = details as NamedStringsMessage;

            SimpleMessage reply = new SimpleMessage { Success = true };

            if (header.UserType != "Core")
            {
                int Id = int.Parse(args.GetItem("Id"));
                bool lastOnly = Utils.IsTrue(args.GetItem("LastOnly"));

                // Called by the client program
                reply = ProcessForClient(Id, lastOnly);
            }
            else
            {
                bool includeAllTasks = bool.Parse(args.GetItem("IncludeAllTasks"));
                
                // Get history range
                DateTime from = DateTime.Parse(args.GetItem("DateFrom"));
                DateTime to = DateTime.Parse(args.GetItem("DateTo"));

                // Called by SAM to get report
                reply = ProcessForSAM(includeAllTasks, from, to);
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

        private string AsCSV(CommandHistory ch)
        {
            // The format is fixed and culture-independent, and it gives day/month/year with a
            // 24-hour clock. Each line reads "Id,finished,status".
            string finished = ch.Finished.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);

            return string.Format("{0},{1},{2}",
                ch.Id,
                finished,
                ch.Status);
        }

        private string AsCSVForSAM(CommandHistory ch, List<PlannedCommand> tasks)
        {
            string started = ch.Started.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            string finished = ch.Finished.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);

            string systemId = string.Empty;

            // The matching plan is looked up in the task list already loaded. It is found through
            // ch.PlannedCommand, which ProcessForSAM loads with Include.
            PlannedCommand pc = tasks.Where(x => x.Id == ch.PlannedCommand.Id).FirstOrDefault();

            // Decipher the sytem Id from the user type
            if (ch.UserType.Contains("Opera"))
            {
                // The characters at indexes 6 and 7 are trimmed and then passed to
                // ConfigurationManager.GetSetting with the setting name "Opera.System". A
                // non-Opera user type is written unchanged.
                systemId = ch.UserType.Substring(6, 2);
                systemId = systemId.Trim();
                systemId = ConfigurationManager.GetSetting("Opera.System", systemId);
            }
            else
            {
                systemId = ch.UserType;
            }

            return string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8}",
                pc.PlanId,
                pc.PlanName,
                ch.Id,
                ch.CommandName,
                started,
                finished,
                ch.UserName,
                systemId,
                ch.Status);
        }

        private SimpleMessage ProcessForClient(int id, bool lastOnly)
        {
            SimpleMessage reply = new SimpleMessage { Success = true };

            using (ServiceCoreContext context = EFManager.GetServiceCoreContext())
            {
                // Get the history rows, or only the last one
                List<CommandHistory> histories = new List<CommandHistory>();

                if (lastOnly)
                {
                    // The row with the highest Id counts as the latest run. If the plan has no
                    // history, the list stays empty.
                    CommandHistory ch = context.CommandHistory.OrderByDescending(x => x.Id).FirstOrDefault(x => x.PlannedCommand.Id == id);
                    if (ch != null)
                    {
                        histories.Add(ch);
                    }
                }
                else
                {
                    histories = context.CommandHistory.OrderByDescending(x => x.Id).Where(x => x.PlannedCommand.Id == id).ToList();
                }

                List<string> lines = histories.Select(x => AsCSV(x)).ToList();

                // An empty history gives an empty string with Success still true.
                reply.MessageText = string.Join(Environment.NewLine, lines);
            }

            return reply;
        }

        private SimpleMessage ProcessForSAM(bool includeAllTasks, DateTime from, DateTime to)
        {
            SimpleMessage reply = new SimpleMessage { Success = true };

            List<CommandHistory> histories = new List<CommandHistory>();

            List<PlannedCommand> tasks = new List<PlannedCommand>();

            using (ServiceCoreContext context = EFManager.GetServiceCoreContext())
            {
                if (!includeAllTasks)
                {
                    // Get the core tasks only
                    tasks = context.PlannedCommands
                        .AsNoTracking()
                        .Where(x => x.UserType == "Core")
                        .ToList();
                }
                else
                {
                    // All tasks relating to any user program on this workstation
                    tasks = context.PlannedCommands.AsNoTracking().ToList();
                }

                // Use the task list to fetch the history
                foreach (PlannedCommand task in tasks)
                {
                    // Include loads PlannedCommand with each row, so AsCSVForSAM can read its Id
                    // after the context is disposed. Both ends of the Started range are inclusive.
                    List<CommandHistory> localHistories = context.CommandHistory
                        .Include("PlannedCommand")
                        .Where(x => x.PlannedCommand.Id == task.Id && x.Started >= from && x.Started <= to)
                        .ToList();

                    if (localHistories.Count > 0)
                    {
                        histories.AddRange(localHistories);
                    }
                }
            }

            // Create reply - limited to the first 100 rows
            List<string> lines = histories.Select(x => AsCSVForSAM(x, tasks)).Take(100).ToList();

            // Rows stay grouped in task order and are not sorted by time, so with 80 rows for the
            // first task and 50 for the second, the reply holds all 80 and the first 20. Take runs
            // lazily, so only those 100 rows are formatted.
            reply.MessageText = string.Join(Environment.NewLine, lines);

            return reply;
        }
    }
}
