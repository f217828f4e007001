/*
 * Holds the outcome of a migration run. The error and warning totals are not stored: each read
 * sums the counts reported by every company result and every top-level task result, so they track
 * whatever is in the two lists at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.OperaMigrator.Feedback.CoreFeedback
{
    public class MigrateResult
    {
        public bool ProcessCancelled { get; set; }
        public string MigrateLogFile { get; set; }

        public int ErrorCount
        {
            get
            {
                return Companies.Sum(c => c.ErrorCount) + Tasks.Sum(t => t.ErrorCount);
            }
        }
        public int WarningCount
        {
            get
            {
                return Companies.Sum(c => c.WarningCount) + Tasks.Sum(t => t.WarningCount);
            }
        }
        public List<MigrateCompanyResult> Companies { get; set; } = new List<MigrateCompanyResult>();

        public List<MigrateTaskResult> Tasks { get; set; } = new List<MigrateTaskResult>();

        /// <summary>
        /// Set to the local time when the result object is constructed, unless a caller assigns
        /// another value.
        /// </summary>
        public DateTime MigrateStartTime { get; set; } = DateTime.Now;
    }
}
