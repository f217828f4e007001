// Stand-in for the Windows Task Scheduler (an OS service this machine lacks): the task definition, triggers and
// action the server's WindowsScheduler builds. They only hold what they are given; nothing fires and no program
// is started.
using System;
using System.Collections.Generic;

namespace Microsoft.Win32.TaskScheduler
{
    public sealed class TaskDefinition
    {
        public TaskRegistrationInfo RegistrationInfo { get; } = new TaskRegistrationInfo();
        public List<Trigger> Triggers { get; } = new List<Trigger>();
        public TaskPrincipal Principal { get; } = new TaskPrincipal();
        public List<ExecAction> Actions { get; } = new List<ExecAction>();
    }

    public sealed class TaskRegistrationInfo
    {
        public string Description { get; set; }
    }

    public sealed class TaskPrincipal
    {
        public string UserId { get; set; }
        public TaskLogonType LogonType { get; set; }
    }

    /// <summary>
    /// Only ServiceAccount is defined, here as 0; in the library's enum its value is 5.
    /// </summary>
    public enum TaskLogonType
    {
        ServiceAccount
    }

    public abstract class Trigger
    {
        public DateTime StartBoundary { get; set; }
    }

    public sealed class TimeTrigger : Trigger
    {
        public TimeTrigger(DateTime startBoundary)
        {
            StartBoundary = startBoundary;
        }
    }

    [Flags]
    public enum DaysOfTheWeek : short
    {
        Sunday = 1, Monday = 2, Tuesday = 4, Wednesday = 8, Thursday = 16, Friday = 32, Saturday = 64, AllDays = 127
    }

    public sealed class WeeklyTrigger : Trigger
    {
        public WeeklyTrigger(DaysOfTheWeek daysOfWeek)
        {
            DaysOfWeek = daysOfWeek;
        }

        public DaysOfTheWeek DaysOfWeek { get; set; }
    }

    [Flags]
    public enum MonthsOfTheYear : short
    {
        AllMonths = 4095
    }

    /// <summary>
    /// Unlike the library's, whose constructor defaults to day 1 of all months, this leaves
    /// DaysOfMonth null and MonthsOfYear 0.
    /// </summary>
    public sealed class MonthlyTrigger : Trigger
    {
        public MonthsOfTheYear MonthsOfYear { get; set; }
        public int[] DaysOfMonth { get; set; }
        public bool RunOnLastDayOfMonth { get; set; }
    }

    public sealed class ExecAction
    {
        public ExecAction(string path, string arguments)
        {
            Path = path;
            Arguments = arguments;
        }

        public string Path { get; }
        public string Arguments { get; }
    }
}
