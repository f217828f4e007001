/*
 * Maps rows of the "nview" table to an EF Core entity keyed by RecordId. Each row holds a view
 * code and name, flags for system and default views, and six level strings, all read straight from
 * their columns without navigations or computed members.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models {
    /// <summary>
    /// The primary key is declared both here and by [Key] on RecordId; both name the same property.
    /// </summary>
    [Table("nview")]
    [PrimaryKey(nameof(RecordId))]
    public class NominalView {
        [Column("id")]
        [Key]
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

        [Column("nv_code")]
        [Display(Name = "ViewCode")]
        public virtual string ViewCode { get; set; }

        [Column("nv_name")]
        [Display(Name = "ViewName")]
        public virtual string ViewName { get; set; }

        /// <summary>
        /// SystemView and DefaultView are nullable, so each may be true, false or unset, and code
        /// reading them must handle null.
        /// </summary>
        [Column("nv_sysview")]
        [Display(Name = "SystemView")]
        public virtual bool? SystemView { get; set; }

        /// <summary>
        /// The six level columns are plain strings with no relation configured in this class, so
        /// nothing here checks that they refer to existing rows.
        /// </summary>
        [Column("nv_lvl1")]
        [Display(Name = "Level1View")]
        public virtual string Level1View { get; set; }

        [Column("nv_lvl2")]
        [Display(Name = "Level2View")]
        public virtual string Level2View { get; set; }

        [Column("nv_lvl3")]
        [Display(Name = "Level3View")]
        public virtual string Level3View { get; set; }

        [Column("nv_lvl4")]
        [Display(Name = "Level4View")]
        public virtual string Level4View { get; set; }

        [Column("nv_lvl5")]
        [Display(Name = "Level5View")]
        public virtual string Level5View { get; set; }

        [Column("nv_lvl6")]
        [Display(Name = "Level6View")]
        public virtual string Level6View { get; set; }

        [Column("nv_default")]
        [Display(Name = "DefaultView")]
        public virtual bool? DefaultView { get; set; }
    }
}
