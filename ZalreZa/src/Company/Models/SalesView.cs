/*
 * Maps each row of the sview table to a SalesView entity for EF Core, keyed on RecordId, with each
 * property bound to its column by the Column attribute. The record metadata columns are
 * non-nullable while the view fields allow NULL, and the six Level properties hold one string
 * column each rather than a collection.
 */
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Models
{
    [Table("sview")]
    [PrimaryKey(nameof(RecordId))]
    public class SalesView
    {
        [Column("id"), Display(Name = "RecordId"), Key]
        public virtual int RecordId { get; set; }
        [Column("datecreated"), Display(Name = "RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate { get; set; }
        [Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }
        [Column("state"), Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }
        [Column("sv_code"), Display(Name = "ViewCode")]
        public virtual string ViewCode { get; set; }
        [Column("sv_name"), Display(Name = "ViewName")]
        public virtual string ViewName { get; set; }
        /// <summary>
        /// SystemView and DefaultView are bool?, so a NULL column reads as null, which is not the
        /// same as false.
        /// </summary>
        [Column("sv_sysview"), Display(Name = "SystemView")]
        public virtual bool? SystemView { get; set; }
        /// <summary>
        /// Level1View to Level6View map to the fixed columns sv_lvl1 to sv_lvl6; adding a level
        /// means adding a new property and column.
        /// </summary>
        [Column("sv_lvl1"), Display(Name = "Level1View")]
        public virtual string Level1View { get; set; }
        [Column("sv_lvl2"), Display(Name = "Level2View")]
        public virtual string Level2View { get; set; }
        [Column("sv_lvl3"), Display(Name = "Level3View")]
        public virtual string Level3View { get; set; }
        [Column("sv_lvl4"), Display(Name = "Level4View")]
        public virtual string Level4View { get; set; }
        [Column("sv_lvl5"), Display(Name = "Level5View")]
        public virtual string Level5View { get; set; }
        [Column("sv_lvl6"), Display(Name = "Level6View")]
        public virtual string Level6View { get; set; }
        [Column("sv_default"), Display(Name = "DefaultView")]
        public virtual bool? DefaultView { get; set; }
    }
}
