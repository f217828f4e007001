/*
 * Maps each row of the jview table to an EF Core entity. Column attributes name the database
 * columns and Display attributes supply labels, and the class holds no logic, so reading and
 * saving go through whatever DbContext exposes it.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The key is declared twice, by PrimaryKey on the class and by Key on RecordId, and both name
    /// the same property, so they agree.
    /// </summary>
    [Table("jview"), PrimaryKey("RecordId")]
    public class CostingJobCostingView
    {
        #region Properties

        [Key, Column("id"), Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        [Column("datecreated"), Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state"), Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        [Column("jv_code"), Display(Name = "ViewCode")]
        public virtual string ViewCode { get; set; }

        [Column("jv_name"), Display(Name = "ViewName")]
        public virtual string ViewName { get; set; }

        /// <summary>
        /// Nullable flags have three states (true, false, or a null column), so callers must treat
        /// null separately from false.
        /// </summary>
        [Column("jv_sysview"), Display(Name = "SystemView")]
        public virtual bool? SystemView { get; set; }

        [Column("jv_lvl1"), Display(Name = "Level1View")]
        public virtual string Level1View { get; set; }

        [Column("jv_lvl2"), Display(Name = "Level2View")]
        public virtual string Level2View { get; set; }

        [Column("jv_lvl3"), Display(Name = "Level3View")]
        public virtual string Level3View { get; set; }

        [Column("jv_lvl4"), Display(Name = "Level4View")]
        public virtual string Level4View { get; set; }

        [Column("jv_lvl5"), Display(Name = "Level5View")]
        public virtual string Level5View { get; set; }

        [Column("jv_lvl6"), Display(Name = "Level6View")]
        public virtual string Level6View { get; set; }

        /// <summary>
        /// DefaultView is nullable like SystemView, so a query filtering on true skips rows where
        /// the column is null.
        /// </summary>
        [Column("jv_default"), Display(Name = "DefaultView")]
        public virtual bool? DefaultView { get; set; }

        #endregion
    }
}
