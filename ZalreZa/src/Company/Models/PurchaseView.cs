/*
 * Maps rows of the pview table to PurchaseView entities for Entity Framework Core, one property
 * per column, with no computed members and no navigation properties.
 */
using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFrameworkCore.Projectables;
using ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The entity is keyed on RecordId alone, through the id column. Its four record columns match
    /// those on PurchaseTransaction, and the two dates are non-nullable, so NULLs there cannot be
    /// read.
    /// </summary>
    [PrimaryKey(nameof(RecordId))]
    [Table("pview")]
    public class PurchaseView
    {
        [Key]
        [Column("id")]
        [Display(Name = "RecordId")]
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
        [Column("pv_code")]
        [Display(Name = "ViewCode")]
        public virtual string? ViewCode { get; set; }
        [Column("pv_name")]
        [Display(Name = "ViewName")]
        public virtual string? ViewName { get; set; }
        /// <summary>
        /// SystemView and DefaultView are nullable bools, so a row can leave either flag unset as
        /// well as true or false.
        /// </summary>
        [Column("pv_sysview")]
        [Display(Name = "SystemView")]
        public virtual bool? SystemView { get; set; }
        /// <summary>
        /// The six level columns are independent nullable strings. Nothing here links them or
        /// requires a lower level to be set before a higher one.
        /// </summary>
        [Column("pv_lvl1")]
        [Display(Name = "Level1View")]
        public virtual string? Level1View { get; set; }
        [Column("pv_lvl2")]
        [Display(Name = "Level2View")]
        public virtual string? Level2View { get; set; }
        [Column("pv_lvl3")]
        [Display(Name = "Level3View")]
        public virtual string? Level3View { get; set; }
        [Column("pv_lvl4")]
        [Display(Name = "Level4View")]
        public virtual string? Level4View { get; set; }
        [Column("pv_lvl5")]
        [Display(Name = "Level5View")]
        public virtual string? Level5View { get; set; }
        [Column("pv_lvl6")]
        [Display(Name = "Level6View")]
        public virtual string? Level6View { get; set; }
        [Column("pv_default")]
        [Display(Name = "DefaultView")]
        public virtual bool? DefaultView { get; set; }
    }
}
