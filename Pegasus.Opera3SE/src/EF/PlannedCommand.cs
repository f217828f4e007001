/*
 * Entity for a scheduled command. It holds the plan's identity, the schedule text, the session
 * user it runs as, the command name and its JSON details, plus optional addresses to notify on
 * success or failure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.EF
{
	public class PlannedCommand
	{
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity), ScaffoldColumn(false)]
        public int Id { get; set; }

        [Required, MaxLength(36)]
        public String PlanId { get; set; }

        [Required, MaxLength(50)]
        public String PlanName { get; set; }

        [Required, MaxLength(128)]
        public String Schedule { get; set; }

        [Required, MaxLength(64)] // System generated secondary session name
        public String UserName { get; set; }

        [Required, MaxLength(64)] // System generated secondary session user type
        public String UserType { get; set; }

        [Required, MaxLength(64)]
        public String CommandName { get; set; } // e.g. ExecuteSql, ExecuteBespokeSql

        /// <summary>
        /// Stored as raw bytes, so readers must decode the JSON themselves.
        /// </summary>
        [Required]
        public byte[] Details { get; set; } // Details of command encoded as JSON

        [Required, DataType(DataType.Date)]
        public DateTime Created { get; set; }

        public String Description { get; set; }

        public String SendToIfSuccess { get; set; }

        public String SendToIfFailure { get; set; }

        /// <summary>
        /// The other side of CommandHistory.PlannedCommand. It is virtual, so EF can lazy-load the
        /// runs recorded for this plan.
        /// </summary>
        public virtual ICollection<CommandHistory> CommandHistory { get; set; }
    }
}
