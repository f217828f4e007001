using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.EF
{
    /// <summary>
    /// This store exists to allow simple statement queues that can survive a service restart before
    /// they have been handed off to the Opera Data Runner to be executed.
    /// </summary>
    public class GuaranteedCommand
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity), ScaffoldColumn(false)]
        public int Id { get; set; }

        /// <summary>
        /// Holds up to 36 characters, enough for a GUID in text form, and ties a queued command to
        /// its guarantee.
        /// </summary>
        [Required, MaxLength(36)]
        public String GuaranteeId { get; set; }

        [Required, MaxLength(64)] // System generated secondary session name
        public String UserName { get; set; }

        [Required, MaxLength(64)] // System generated secondary session user type
        public String UserType { get; set; }

        [Required, MaxLength(64)]
        public String CommandName { get; set; } // e.g. ExecuteSql, ExecuteBespokeSql

        [Required, MaxLength(36)]
        public String CorrelationId { get; set; }

        /// <summary>
        /// Required, so an empty command must still carry JSON bytes, not null.
        /// </summary>
        [Required]
        public byte[] Details { get; set; } // Details of command encoded as JSON

        /// <summary>
        /// Required; it gives the order for replaying queued commands after a restart.
        /// </summary>
        [Required, DataType(DataType.Date)]
        public DateTime Created { get; set; }

    }
}
