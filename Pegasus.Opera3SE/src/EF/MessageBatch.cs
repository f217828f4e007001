using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

///
/// Status values:
///
/// R - Ready (Waiting for interval)
/// I - In Preparation (Requests being transformed)
/// T - Transmitting
/// P - Passed (Completed with all Passed/Transformed requests)
/// F - Failed (Completed with one or more Failed requests, some may have been Passed)
/// C - Cancelled (Completed with no Pased requests - all Transformed, Failed or Cancelled)
/// A - Abandoned (All Expired)
/// E - Empty (No requests sent)
/// 

namespace Pegasus.Opera3SE.EF
{
    /// <summary>
    /// Status follows the single-letter codes at the top of this file; the counts record how many
    /// items reached each state.
    /// </summary>
    public class MessageBatch
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity), ScaffoldColumn(false)]
        public int MessageBatchId { get; set; }

        [MaxLength(64)]
        public String Origin { get; set; }
        /// <summary>
        /// No length limit, unlike Origin, so full address lists fit.
        /// </summary>
        public String SenderAddress { get; set; }
        public String SenderDisplay { get; set; }
        
        [MaxLength(1)]
        public String Transport { get; set; }

        [MaxLength(255)]
        public String TransportSettingsOverride { get; set; }

        [MaxLength(1)]
        public String Priority { get; set; }

        // Status

        [MaxLength(1)]
        public String Status { get; set; }

        /// <summary>
        /// Nullable, since a batch that has not been sent yet has no send time.
        /// </summary>
        [DataType(DataType.Date)]
        public DateTime? LastSent { get; set; }

        [DataType(DataType.Date)]
        public DateTime? CreatedDate { get; set; }

        [DataType(DataType.Date)]
        public DateTime? ExpiryDate { get; set; }

        /// <summary>
        /// These counts are stored separately from the items, so they have to be changed along with
        /// item status changes.
        /// </summary>
        public int TransformCount { get; set; }
        public int ReadyCount { get; set; }
        public int PassedCount { get; set; }
        public int FailedCount { get; set; }
        public int CancelledCount { get; set; }

        /// <summary>
        /// Virtual so that Entity Framework can lazy-load the items of a batch.
        /// </summary>
        public virtual ICollection<MessageItem> MessageItems { get; set; }

        public virtual ICollection<MessageBatchContent> MessageBatchContents { get; set; }
    }
}
