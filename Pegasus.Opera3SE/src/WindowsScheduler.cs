using Microsoft.Win32.TaskScheduler;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Globalization;

namespace Pegasus.Opera3SE
{
    /// <summary>
    /// Turns saved plans into Task Scheduler tasks under the "Pegasus" folder. Each task runs
    /// OperaRunner.exe with the plan Id as its only argument. Every method opens and disposes its
    /// own TaskService connection.
    /// </summary>
    public static class WindowsScheduler
    {
        private const string Prefix = "PegTask ";

        private const string Folder = "Pegasus";
        /// <summary>
        /// Tasks run as LocalService through the service-account logon type, so no password is
        /// stored. This is a different account from the LocalSystem account the service itself is
        /// installed under.
        /// </summary>
        private const string RunAsUser = "LocalService";
        private const TaskLogonType RunAsType = TaskLogonType.ServiceAccount;

        /// <summary>
        /// Deletes the OS schedule
        /// </summary>
        /// <param name="taskName"></param>
        /// <returns></returns>
        internal static bool DeleteSchedule(string taskName)
        {
            using (TaskService ts = new TaskService())
            {
                // Is the folder already here?
                if (ts.RootFolder.SubFolders.Exists(Folder))
                {
                    // Go to our folder.
                    TaskFolder tf = ts.GetFolder(Folder);

                    // Passing false means a task that is not there is not an error, so deleting an
                    // unknown name still succeeds.
                    tf.DeleteTask(taskName, false);
                }
            }

            // Always true. A missing folder just means there is nothing to delete.
            return true;
        }

        /// <summary>
        /// Generates the OS schedule
        /// </summary>
        /// <param name="planId"></param>
        /// <param name="planParts"></param>
        /// <returns></returns>
        internal static bool MakeSchedule(string planId, Dictionary<string, string> planParts)
        {
            // planParts must hold "mode", "name", "description", "days" and "time", or a
            // KeyNotFoundException is thrown. The layout of "days" depends on the mode: a date for
            // single, seven letters for weekdays, a comma list for monthdays.
            switch (planParts["mode"])
            {
                case "single":

                    {
                        return MakeScheduleSingle(planId, planParts["name"], planParts["description"], planParts["days"], planParts["time"]);
                    }

                case "weekdays":

                    {
                        return MakeScheduleWeekdays(planId, planParts["name"], planParts["description"], planParts["days"], planParts["time"]);
                    }

                case "monthdays":

                    {
                        return MakeScheduleMonthdays(planId, planParts["name"], planParts["description"], planParts["days"], planParts["time"]);
                    }
            }

            // An unrecognised mode registers nothing and returns false.
            return false;
        }

        /// <summary>
        /// Generates the OS schedule for a single date
        /// </summary>
        /// <param name="planId"></param>
        /// <param name="taskName"></param>
        /// <param name="taskDescription"></param>
        /// <param name="days"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        private static bool MakeScheduleSingle(string planId, string taskName, string taskDescription, string days, string time)
        {
            using (TaskService ts = new TaskService())
            {
                // days must be dd/MM/yyyy and time 24-hour HH:mm, both zero-padded. Anything else
                // throws FormatException here, before any task is built.
                DateTime dt = DateTime.ParseExact(days + " " + time, "dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);

                // Create our skeleton task
                TaskDefinition td = ts.NewTask();

                td.RegistrationInfo.Description = taskDescription;

                // And the times when we wish it to start
                td.Triggers.Add(new TimeTrigger(dt));

                // We'll run as the specified user
                td.Principal.UserId = RunAsUser;
                td.Principal.LogonType = RunAsType;

                RegisterTask(planId, taskName, ts, td);
            }
            return true;
        }

        /// <summary>
        /// Generates the OS schedule for multiple weekdays
        /// </summary>
        /// <param name="planId"></param>
        /// <param name="taskName"></param>
        /// <param name="taskDescription"></param>
        /// <param name="days"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        private static bool MakeScheduleWeekdays(string planId, string taskName, string taskDescription, string days, string time)
        {
            using (TaskService ts = new TaskService())
            {
                // The start boundary is today at the given time. The weekly pattern then picks the
                // actual days.
                DateTime dt = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + " " + time, "dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);

                DaysOfTheWeek dotw = DaysOfTheWeek.AllDays;

                // What days we require (Mon-Sun)
                if (days == "MTWTFSS")
                {
                    // Every day
                    dotw = DaysOfTheWeek.AllDays;
                }
                else
                {
                    // Cleared so that only the marked days end up set.
                    dotw = 0;

                    if (days.Substring(0, 1) == "M")
                    {
                        dotw |= DaysOfTheWeek.Monday;
                    }

                    if (days.Substring(1, 1) == "T")
                    {
                        dotw |= DaysOfTheWeek.Tuesday;
                    }

                    if (days.Substring(2, 1) == "W")
                    {
                        dotw |= DaysOfTheWeek.Wednesday;
                    }

                    if (days.Substring(3, 1) == "T")
                    {
                        dotw |= DaysOfTheWeek.Thursday;
                    }

                    if (days.Substring(4, 1) == "F")
                    {
                        dotw |= DaysOfTheWeek.Friday;
                    }

                    if (days.Substring(5, 1) == "S")
                    {
                        dotw |= DaysOfTheWeek.Saturday;
                    }

                    if (days.Substring(6, 1) == "S")
                    {
                        dotw |= DaysOfTheWeek.Sunday;
                    }

                }

                // Create our skeleton task
                TaskDefinition td = ts.NewTask();

                td.RegistrationInfo.Description = taskDescription;

                // Make a weekly trigger
                WeeklyTrigger wt = new WeeklyTrigger(dotw);
                wt.StartBoundary = dt;

                td.Triggers.Add(wt);

                // We'll run as the specified user
                td.Principal.UserId = RunAsUser;
                td.Principal.LogonType = RunAsType;

                RegisterTask(planId, taskName, ts, td);
            }
            return true;
        }

        /// <summary>
        /// Generates the OS schedule for multiple monthdays
        /// </summary>
        /// <param name="planId"></param>
        /// <param name="taskName"></param>
        /// <param name="taskDescription"></param>
        /// <param name="days"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        private static bool MakeScheduleMonthdays(string planId, string taskName, string taskDescription, string days, string time)
        {
            using (TaskService ts = new TaskService())
            {
                // An empty days string, or any item that is neither a number nor exactly "Last",
                // throws FormatException when the days are parsed below.
                DateTime dt = DateTime.ParseExact(DateTime.Now.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + " " + time, "dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);

                // "1,6,15,Last"

                bool runEndOfMonth = days.Contains("Last");

                // Take out the Last if present and convert to an Int
                int[] iDays = days.Split(',').Where(y => y != "Last").Select(x => int.Parse(x)).ToArray();

                // Create our skeleton task
                TaskDefinition td = ts.NewTask();

                td.RegistrationInfo.Description = taskDescription;

                // Make a monthdays trigger
                MonthlyTrigger mt = new MonthlyTrigger
                {
                    MonthsOfYear = MonthsOfTheYear.AllMonths,
                    DaysOfMonth = iDays
                };

                // "1,6,15,Last" gives days 1, 6 and 15 plus the last day. "Last" alone leaves
                // DaysOfMonth empty and relies on this flag.
                if (runEndOfMonth == true)
                {
                    mt.RunOnLastDayOfMonth = true;
                }

                mt.StartBoundary = dt;
                td.Triggers.Add(mt);

                // We'll run as the specified user
                td.Principal.UserId = RunAsUser;
                td.Principal.LogonType = RunAsType;

                RegisterTask(planId, taskName, ts, td);
            }
            return true;
        }

        /// <summary>
        /// Adds the exec action and registers the OS task
        /// </summary>
        /// <param name="planId"></param>
        /// <param name="taskName"></param>
        /// <param name="taskService"></param>
        /// <param name="taskDefinition"></param>
        private static void RegisterTask(string planId, string taskName, TaskService taskService, TaskDefinition taskDefinition)
        {
            // Get our runner location (this should be in our service folder)
            string taskRunnerPath = Path.Combine(Utils.GetEXEDirectory(), "OperaRunner.exe").ToString();

            // Add the exec which is what we want to execute.  We only pass the Plan Id.
            taskDefinition.Actions.Add(new ExecAction(taskRunnerPath, planId));

            // The folder must exist before GetFolder is called, so it is created on first use.
            // Registering a name that is already in the folder replaces that task, so saving a
            // plan again updates its schedule.
            MakePegasusFolder(taskService);

            // Register our task
            taskService.GetFolder(Folder).RegisterTaskDefinition(taskName, taskDefinition);
        }

        /// <summary>
        /// Checks if the Pegasus folder is existing and if it is not, creates it
        /// </summary>
        /// <param name="ts"></param>
        private static void MakePegasusFolder(TaskService ts)
        {
            // Is the folder already here?
            if (!ts.RootFolder.SubFolders.Exists(Folder))
            {
                ts.RootFolder.CreateFolder(Folder);
            }
        }
    }
}
