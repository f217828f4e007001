using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

///
/// Status values:
///
/// R - Ready to be Transformed
/// T - Transformed (Ready TX)
/// P - Passed P
/// F - Failed
/// C - Cancelled
/// A - Abandoned
/// 

namespace Pegasus.Opera3SE.EF
{
    /// <summary>
    /// One message to send within a batch; Status uses the single-letter codes at the top of this
    /// file.
    /// </summary>
    public class MessageItem
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity), ScaffoldColumn(false)]
        public int MessageItemId { get; set; }

        [MaxLength(64)]
        public String Reference { get; set; }

        /// <summary>
        /// No length limit, so long recipient lists are kept whole.
        /// </summary>
        public String RecipientsTo { get; set; }
        public String RecipientsCC { get; set; }

        public String Subject { get; set; }

        /// <summary>
        /// Not nullable, so an item with no hold still has to hold a date.
        /// </summary>
        [DataType(DataType.Date)]
        public DateTime HoldUntil { get; set; }

        /// <summary>
        /// Sticky or non-sticky: 
        /// N - None
        /// M - Manual
        /// X - Expiry
        /// F - Failure
        /// 
        /// No Hold = F
        /// 
        /// Non-Sticky Hold:
        /// N = None
        /// 
        /// Sticky Hold:
        /// M = Manual
        /// X/F = Sticky Reset Offline (X), Sticky Remove Offline (F);
        /// </summary>
        public String HoldOther { get; set; }

        /// <summary>
        /// Nullable, since it is empty until the item is first updated.
        /// </summary>
        [DataType(DataType.Date)]
        public DateTime? LastUpdate { get; set; }

        [MaxLength(1)]
        public String Status { get; set; }

        public String StatusText { get; set; }

        public virtual ICollection<MessageContent> MessageContents { get; set; }

        /// <summary>
        /// Required, so an item cannot exist without its parent batch.
        /// </summary>
        [Required]
        public MessageBatch MessageBatch { get; set; } // FK
    }
}
