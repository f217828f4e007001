using Pegasus.Opera3SE.DatabaseHealthCheckerInterfaces;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaMigrator.Feedback.MigrationLogTemplates;
using Pegasus.Opera3SE.OperaMigrator.InputParameters;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Pegasus.Opera3SE.OperaMigrator.Feedback.CoreFeedback
{
    /// <summary>
    /// Collects the feedback of a migration run into <see cref="Result"/> (tasks, nested subtasks
    /// and their messages, per company) and raises <see cref="FeedbackEvent"/> with the progress
    /// so far. A listener that sets Cancel on the event arguments cancels the run
    /// (<see cref="MigrateResult.ProcessCancelled"/>).
    /// </summary>
    public static class FeedbackHandler
    {
        // Types
        /// <summary>
        /// One open level: the migration itself, a company or a task, with its expected and started
        /// subtask counts (the progress bar of the level below).
        /// </summary>
        private class OpenLevel
        {
            public MigrateTaskResult Task { get; set; }
            public int TotalSubTasks { get; set; }
            public int SubTasksStarted { get; set; }
        }

        private const int ProgressLevels = 4;

        private static readonly List<OpenLevel> OpenLevels = new List<OpenLevel> { new OpenLevel() };
        private static readonly Dictionary<string, Stopwatch> Timings = new Dictionary<string, Stopwatch>();

        // Events
        public static event MigrateFeedbackDelegate FeedbackEvent;

        // Properties
        public static MigrateResult Result { get; private set; } = new MigrateResult();

        /// <summary>
        /// The company being migrated, or null outside a company migration.
        /// </summary>
        public static MigrateCompanyResult CurrentCompany { get; private set; }

        // Methods
        public static void LogMigrateStart(int totalTasks)
        {
            Result = new MigrateResult();
            CurrentCompany = null;
            Timings.Clear();
            OpenLevels.Clear();
            OpenLevels.Add(new OpenLevel { TotalSubTasks = totalTasks });

            DoFeedbackEvent(SeverityTypes.Information);
        }

        public static void LogMigrateEnd()
        {
            CurrentCompany = null;
            OpenLevels.RemoveRange(1, OpenLevels.Count - 1);
            OpenLevels[0].SubTasksStarted = OpenLevels[0].TotalSubTasks;

            var feedback = GetProgressMessage();
            feedback.Ongoing = false;
            feedback.Failed = Result.ErrorCount > 0;
            feedback.Success = !feedback.Failed && !Result.ProcessCancelled;
            feedback.ErrorCount = Result.ErrorCount;
            feedback.WarningCount = Result.WarningCount;
            feedback.MessageText1 = Result.ProcessCancelled ? "Migration cancelled" : (feedback.Failed ? "Migration failed" : "Migration completed");

            RaiseFeedbackEvent(feedback.Failed ? SeverityTypes.Error : (Result.WarningCount > 0 ? SeverityTypes.Warning : SeverityTypes.Information), feedback);
        }

        public static void LogCompanyMigrateStart(char companyId, int totalTasks)
        {
            OpenLevels.RemoveRange(1, OpenLevels.Count - 1);
            OpenLevels[0].SubTasksStarted++;

            CurrentCompany = new MigrateCompanyResult { CompanyId = companyId, CompanyName = $"Company {companyId}", TaskName = $"Company {companyId}" };
            Result.Companies.Add(CurrentCompany);
            OpenLevels.Add(new OpenLevel { Task = CurrentCompany, TotalSubTasks = totalTasks });

            DoFeedbackEvent(SeverityTypes.Information);
        }

        public static void LogCompanyMigrateEnd()
        {
            OpenLevels.RemoveRange(1, OpenLevels.Count - 1);
            CurrentCompany = null;

            DoFeedbackEvent(SeverityTypes.Information);
        }

        /// <summary>
        /// Opens a task under the current one (or at the top, or under the current company);
        /// totalSubTasks is the number of subtasks it expects, for the progress bars.
        /// </summary>
        public static void LogTaskStart(string taskName, int totalSubTasks = 0)
        {
            var parent = OpenLevels.Last();
            var task = new MigrateTaskResult { TaskName = taskName };

            parent.SubTasksStarted++;
            (parent.Task == null ? Result.Tasks : parent.Task.Tasks).Add(task);
            OpenLevels.Add(new OpenLevel { Task = task, TotalSubTasks = totalSubTasks });

            DoFeedbackEvent(SeverityTypes.Information);
        }

        public static void LogTaskEnd()
        {
            // The migration (and the company) levels are closed by their own End methods.
            if (OpenLevels.Count > 1 && OpenLevels.Last().Task != CurrentCompany)
            {
                OpenLevels.RemoveAt(OpenLevels.Count - 1);
            }
        }

        /// <summary>
        /// Adds a message to the current task. A message given outside any task goes to the current
        /// company, else to the last top level task (one named "Migration" is opened if none).
        /// </summary>
        public static void LogTaskMessage(SeverityTypes severity, string message)
        {
            var task = OpenLevels.Last().Task ?? Result.Tasks.LastOrDefault();
            if (task == null)
            {
                task = new MigrateTaskResult { TaskName = "Migration" };
                Result.Tasks.Add(task);
            }
            task.Feedback.Add(new MigrateTaskMessage(severity, message));

            var feedback = GetProgressMessage();
            feedback.SetMessageText(Math.Min(OpenLevels.Count, ProgressLevels), message);
            RaiseFeedbackEvent(severity, feedback);
        }

        public static void LogStartTime(string timingName)
        {
            Timings[timingName] = Stopwatch.StartNew();
        }

        /// <summary>
        /// Traces how long the step named at LogStartTime took (it is no message of the result).
        /// </summary>
        public static void LogEndTime(string timingName)
        {
            Stopwatch timing;
            if (Timings.TryGetValue(timingName, out timing))
            {
                timing.Stop();
                Timings.Remove(timingName);
                Trace.WriteLine($"{timingName}: {timing.Elapsed}");
            }
        }

        /// <summary>
        /// Tells the listeners where the migration is; a listener setting Cancel cancels it.
        /// </summary>
        public static void DoFeedbackEvent(SeverityTypes severity)
        {
            RaiseFeedbackEvent(severity, GetProgressMessage());
        }

        /// <summary>
        /// Passes the health checker's progress on to the listeners, under the current task, and
        /// their cancel request back to the health checker.
        /// </summary>
        public static void HealthChecker_HealthCheckerProgress(ProgressMessage feedback, CancelEventArgs args)
        {
            var progress = GetProgressMessage();
            for (int level = OpenLevels.Count; level <= ProgressLevels; level++)
            {
                var checkerLevel = level - OpenLevels.Count + 1;
                progress.SetMessageText(level, feedback.GetMessageText(checkerLevel));
                progress.SetBarMax(level, feedback.GetBarMax(checkerLevel));
                progress.SetBarCurrent(level, feedback.GetBarCurrent(checkerLevel));
            }

            RaiseFeedbackEvent(SeverityTypes.Information, progress);

            args.Cancel = args.Cancel || Result.ProcessCancelled;
        }

        /// <summary>
        /// Logs the outcome of a health check of a source database in the current task.
        /// </summary>
        public static void LogCompanyHealthCheckResult(HealthCheckerResult healthCheckResult)
        {
            var source = healthCheckResult.SourceDatabase;
            var database = source.SourceDatabaseType == HealthCheckerSourceDatabaseResult.SourceDatabaseTypes.SqlServer
                ? $"{source.SqlServerName}.{source.SqlServerDatabase}"
                : source.FoxproDatabaseFolder;

            LogTaskMessage(SeverityTypes.Information, $"Health check of '{database}' found {healthCheckResult.ErrorCount} error(s) and {healthCheckResult.WarningCount} warning(s)" + (healthCheckResult.ProcessCancelled ? " before it was cancelled" : string.Empty));
        }

        /// <summary>
        /// Logs each error and warning the health check found: those of the database in the current
        /// task, those of each table in a subtask named after the table.
        /// </summary>
        public static void LogHealthCheckerResults(HealthCheckerResult healthCheckResult)
        {
            healthCheckResult.DatabaseExceptions.ForEach(e => LogTaskMessage(GetSeverity(e), e.ExceptionMessage));

            foreach (var table in healthCheckResult.Tables.Where(t => t.Exceptions.Count > 0))
            {
                LogTaskStart($"Health check of table '{table.TableName}'");
                table.Exceptions.ForEach(e => LogTaskMessage(GetSeverity(e), e.ExceptionMessage));
                LogTaskEnd();
            }
        }

        /// <summary>
        /// Writes the result as an HTML log file and records its name in the result.
        /// </summary>
        public static void CreateLogFile(string filename, MigrateParameters parameters)
        {
            try
            {
                File.WriteAllText(filename, new MigrationLogFileTemplate(Result, parameters).TransformText());
                Result.MigrateLogFile = filename;
            }
            catch (Exception ex)
            {
                LogTaskMessage(SeverityTypes.Warning, $"Cannot write the migration log file '{filename}'. Reason: {ex.Message}");
            }
        }

        private static SeverityTypes GetSeverity(HealthCheckerException exception)
        {
            return exception.Severity == HealthCheckerException.ExceptionSeverityTypes.Error ? SeverityTypes.Error : SeverityTypes.Warning;
        }

        /// <summary>
        /// Level n of the message is the open company or task n: its name, and the position of the
        /// level above (subtasks started out of those expected).
        /// </summary>
        private static ProgressMessage GetProgressMessage()
        {
            var feedback = new ProgressMessage { Ongoing = true, ErrorCount = Result.ErrorCount, WarningCount = Result.WarningCount };

            for (int level = 1; level <= ProgressLevels && level < OpenLevels.Count; level++)
            {
                feedback.SetMessageText(level, OpenLevels[level].Task.TaskName);
            }
            for (int level = 1; level <= ProgressLevels && level <= OpenLevels.Count; level++)
            {
                feedback.SetBarMax(level, OpenLevels[level - 1].TotalSubTasks);
                feedback.SetBarCurrent(level, Math.Min(OpenLevels[level - 1].SubTasksStarted, Math.Max(OpenLevels[level - 1].TotalSubTasks, 0)));
            }

            return feedback;
        }

        private static void RaiseFeedbackEvent(SeverityTypes severity, ProgressMessage feedback)
        {
            var args = new CancelEventArgs();
            FeedbackEvent?.Invoke(severity, feedback, args);
            if (args.Cancel)
            {
                Result.ProcessCancelled = true;
            }
        }
    }
}
