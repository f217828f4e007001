/*
 * Entity for one stored log line. Only Message is required, and the short text columns hold at
 * most 36 or 5 characters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.EF
{
    public class LogEntry
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity), ScaffoldColumn(false)]
        public int Id { get; set; }

        [DataType(DataType.Date)]
        public DateTime Datestamp { get; set; }

        [MaxLength(36)]
        public String Logger { get; set; }

        [MaxLength(5)]
        public String LogLevel { get; set; }

        [MaxLength(36)]
        public String SId { get; set; }

        [MaxLength(36)]
        public String Keys { get; set; }

        [Required]
        public String Message { get; set; }

        /// <summary>
        /// Has no length limit and may be null.
        /// </summary>
        public String Exception { get; set; }
    }
}
