using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

///
/// Status values:
///
/// K - Queued for transform
/// R - Ready for distribution
/// P - Passed (Transmitted)
/// F - Failed
/// C - Cancelled (close manually)
/// 

namespace Pegasus.Opera3SE.EF
{
    /// <summary>
    /// Status uses the single-letter codes listed at the top of this file; Usage decides how the
    /// content is sent.
    /// </summary>
    public class MessageContent
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity), ScaffoldColumn(false)]
        public int MessageContentId { get; set; }

        /// <summary>
        /// 'E' - Email
        /// 'A' - Attachment
        /// 'D' - Direct
        /// 'F' - File
        /// </summary>
        [MaxLength(1)]
        public String Usage { get; set; }

        [MaxLength(8)]
        public String CurrentFormat { get; set; }

        /// <summary>
        /// When this differs from CurrentFormat, the content waits for a transform (status K)
        /// before it is ready.
        /// </summary>
        [MaxLength(8)]
        public String DesiredFormat { get; set; }

        [DataType("varbinary(max)")]
        public byte[] Content { get; set; }

        [MaxLength(64)]
        public String Name { get; set; } // e.g. Name of the file to send

        /// <summary>
        /// Stored as given, up to 64 characters.
        /// </summary>
        [MaxLength(64)]
        public String Password { get; set; }

        /// <summary>
        /// Up to 255 characters, longer than Name, so it can hold a full target path.
        /// </summary>
        [MaxLength(255)]
        public String SaveAs { get; set; }

        [MaxLength(1)]
        public String Status { get; set; }
        public String StatusText { get; set; }

        /// <summary>
        /// Required, so content cannot exist without its message item.
        /// </summary>
        [Required]
        public MessageItem MessageItem { get; set; } // FK
    }
}
