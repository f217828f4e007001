/*
 * Entity recording one command run: who ran it, its correlation id, its one-letter status, its log
 * text, and its start and finish times.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace Pegasus.Opera3SE.EF
{
    public class CommandHistory
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity), ScaffoldColumn(false)]
        public int Id { get; set; }

        [Required, MaxLength(36)]
        public String CorrelationId { get; set; }

        /// <summary>
        /// Optional, since it has no Required attribute. It pairs with
        /// PlannedCommand.CommandHistory, so one planned command can own many history rows.
        /// </summary>
        public PlannedCommand PlannedCommand { get; set; }

        [Required, MaxLength(64)]
        public String CommandName { get; set; }

        [Required, MaxLength(64)]
        public String UserName { get; set; }

        [Required, MaxLength(64)]
        public String UserType { get; set; }

        /// <summary>
        /// R = Running
        /// P = Passed
        /// F = Failed
        /// U = Unsuccessful
        /// A = Abandoned
        /// </summary>
        [MaxLength(1)]
        public String Status { get; set; }

        public String LogText { get; set; }

        [DataType(DataType.Date)]
        public DateTime Started { get; set; }

        /// <summary>
        /// Not nullable, so this column always holds a value, even while Status is R.
        /// </summary>
        [DataType(DataType.Date)]
        public DateTime Finished { get; set; }
    }
}
