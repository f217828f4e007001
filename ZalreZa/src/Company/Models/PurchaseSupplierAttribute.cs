/*
 * Maps the pcontattr table to an EF Core entity holding a code and description pair plus the usual
 * id, audit date and status columns. It has no navigation properties, so it is queried on its own.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [Table("pcontattr")]
    [PrimaryKey(nameof(RecordId))]
    public class PurchaseSupplierAttribute
    {
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
        public virtual int RecordId { get; set; }

        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// Code carries no [Key], [Required] or length attribute, so this class enforces neither
        /// its presence nor its uniqueness.
        /// </summary>
        [Column("ca_code")]
        [Display(Name = "Code")]
        public virtual string Code { get; set; }

        [Column("ca_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }
    }

}
