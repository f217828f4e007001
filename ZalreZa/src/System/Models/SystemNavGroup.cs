/*
 * Maps each row of the seqnavgrps table to an EF Core entity, one property per column, keyed by
 * the integer RecordId; attributes alone tie property names to the stored column names.
 */
using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.SystemData.Models {

    [Table("seqnavgrps")]
    [PrimaryKey(nameof(RecordId))]
    public class SystemNavGroup
    {

        [Column("id")]
        [Display(Name="RecordId")]
        [Key]
        public virtual int RecordId {get; set; }

        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual DateTime RecordCreationDate {get; set; }

        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate {get; set; }

        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual short RecordStatus {get; set; }

        [Column("commandid")]
        [Display(Name="Commandid")]
        public virtual string Commandid {get; set; }

        /// <summary>
        /// The column names order and user are SQL keywords. EF Core quotes identifiers when it
        /// builds SQL, so they map unchanged. Order is nullable, so a NULL reads back as null, not
        /// 0.
        /// </summary>
        [Column("order")]
        [Display(Name="Order")]
        public virtual Decimal? Order {get; set; }

        [Column("user")]
        [Display(Name="User")]
        public virtual string User {get; set; }

        [Column("sysid")]
        [Display(Name="SystemId")]
        public virtual string SystemId {get; set; }

    }
}
