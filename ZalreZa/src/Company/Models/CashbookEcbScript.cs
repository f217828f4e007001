/*
 * Maps rows of the ascrpt table to an Entity Framework Core entity, with one property per column
 * and RecordId as the single key. The class holds no logic of its own, so queries and change
 * tracking go through whatever DbContext registers it.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
#nullable disable
    [Table("ascrpt")]
    [PrimaryKey(nameof(RecordId))]
    public class CashbookEcbScript
    {
        /// <summary>
        /// RecordId is named as the key by both [PrimaryKey] and [Key], and both point at the same
        /// id column, so the key stays a single column.
        /// </summary>
        [Column("id")]
        [Display(Name="RecordId")]
        [Key]
        public virtual int RecordId { get; set; }
        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual short RecordStatus { get; set; }
        [Column("ac_hook")]
        [Display(Name="Hook")]
        public virtual string Hook { get; set; }
        [Column("ac_bksoft")]
        [Display(Name="Software")]
        public virtual string Software { get; set; }
        [Column("ac_desc")]
        [Display(Name="Description")]
        public virtual string Description { get; set; }
    }
#nullable restore
}
