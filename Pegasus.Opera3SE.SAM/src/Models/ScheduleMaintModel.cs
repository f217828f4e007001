/*
 * Holds one planned task of the schedule grid; only Created is a DateTime, while the last run time
 * and status are kept as text.
 */
using System;

namespace Pegasus.Opera3SE.SAM.Models
{
    /// <summary>
    /// One planned task of the task schedule page (from Scheduler.GetTaskList).
    /// </summary>
    public class ScheduleMaintModel
    {
        public int PlanId { get; set; }
        public string CommandName { get; set; }
        public DateTime Created { get; set; }
        public string Description { get; set; }
        public string LastStatus { get; set; }
        /// <summary>
        /// LastWhen is a string, so sorting on it orders by text, not by time.
        /// </summary>
        public string LastWhen { get; set; }
        public string PlanName { get; set; }
        public string System { get; set; }
        public string UserName { get; set; }
        public string Details { get; set; }
        public string Schedule { get; set; }
        public string PlanUniqueId { get; set; }
    }
}
