/*
 * Models a tree of task results in which each task holds its own feedback messages and any nested
 * subtasks. A task's error and warning counts add its own messages of that severity to the
 * recursive totals of its subtasks, so the root of the tree reports the whole tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.OperaMigrator.Feedback.CoreFeedback
{
    public class MigrateTaskResult
    {
        public string TaskName { get; set; }

        /// <summary>
        /// Example: a task with two Error messages and one subtask holding one Error and one
        /// Warning reports 3 here. Messages of any other severity are never counted.
        /// </summary>
        public virtual int ErrorCount
        {
            get
            {
                return Feedback.Count(f => f.Severity == SeverityTypes.Error) + Tasks.Sum(s => s.ErrorCount);
            }

        }
        public virtual int WarningCount
        {
            get
            {
                return Feedback.Count(f => f.Severity == SeverityTypes.Warning) + Tasks.Sum(s => s.WarningCount);
            }

        }

        public List<MigrateTaskResult> Tasks { get; set; } = new List<MigrateTaskResult>();

        public List<MigrateTaskMessage> Feedback { get; set; } = new List<MigrateTaskMessage>();
    }

    public class MigrateTaskMessage
    {
        public MigrateTaskMessage(SeverityTypes severityType, string messageText)
        {
            Severity = severityType;
            Message = messageText;
        }
        public SeverityTypes Severity { get; set; }
        public string Message { get; set; }
    }

}
