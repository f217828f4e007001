using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.EF
{
    /// <summary>
    /// This store exists to allow simple messages to survive a restart before as they will be waiting
    /// in the mail queue ready for flush. This may go through restart as sending Messages are immediately
    /// marked as complete.
    /// </summary>
    public class GuaranteedMessage
    {

        /// <summary>
        /// Identity key assigned by the database.
        /// </summary>
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity), ScaffoldColumn(false)]
        public int Id { get; set; }

        /// <summary>
        /// Up to 36 characters, enough for a GUID in text form; it identifies the message for
        /// replay after a restart.
        /// </summary>
        [Required, MaxLength(36)]
        public String GuaranteeId { get; set; }

        [Required, MaxLength(64)] // System generated secondary session name
        public String UserName { get; set; }

        [Required, MaxLength(64)] // System generated secondary session user type
        public String UserType { get; set; }

        [Required, MaxLength(64)]
        public String CommandName { get; set; } // e.g. SimpleEmail

       [Required, MaxLength(36)]
        public String CorrelationId { get; set; }

        /// <summary>
        /// Required JSON bytes that hold the message details.
        /// </summary>
        [Required]
        public byte[] Details { get; set; } // Details of command encoded as JSON

        /// <summary>
        /// Required; it gives the order for replaying messages.
        /// </summary>
        [Required, DataType(DataType.Date)]
        public DateTime Created { get; set; }

    }
}
