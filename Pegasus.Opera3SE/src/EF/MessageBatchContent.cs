/*
 * Entity holding one named binary blob that belongs to a message batch, stored as varbinary(max).
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.EF
{
    public class MessageBatchContent
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity), ScaffoldColumn(false)]
        public int MessageBatchContentId { get; set; }

        [DataType("varbinary(max)")]
        public byte[] Content { get; set; }

        [MaxLength(64)]
        public String Name { get; set; }

        /// <summary>
        /// Required, so a content row cannot be saved without its batch. It pairs with
        /// MessageBatch.MessageBatchContents.
        /// </summary>
        [Required]
        public MessageBatch MessageBatch { get; set; } // FK
    }
}
