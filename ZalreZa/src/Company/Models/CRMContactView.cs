using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Salesperson view used by Contact driver
    /// </summary>
    [Table("dmcview")]
    [PrimaryKey(nameof(RecordId))]
    public class CRMContactView
    {
        /// <summary>Salesperson view record identifier</summary>
        [Column("id"), Display(Name = "RecordId"), Key]
        public virtual int RecordId { get;  set; }

        /// <summary>Record creation date/time</summary>
        [Column("datecreated"), Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get;  set; }

        /// <summary>Record last modified date/time</summary>
        [Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get;  set; }

        /// <summary>Record state</summary>
        [Column("state"), Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get;  set; }

        /// <summary>Code</summary>
        [Column("ct_code"), Display(Name = "CtCode")]
        public virtual string? CtCode { get;  set; }

        /// <summary>Name</summary>
        [Column("ct_name"), Display(Name = "CtName")]
        public virtual string? CtName { get;  set; }

        /// <summary>System View ?</summary>
        [Column("ct_sysview"), Display(Name = "IsSystemView")]
        public virtual bool? IsSystemView { get;  set; }

        /// <summary>Level 1</summary>
        [Column("ct_lvl1"), Display(Name = "Level1")]
        public virtual string? Level1 { get;  set; }

        /// <summary>Level 2</summary>
        [Column("ct_lvl2"), Display(Name = "Level2")]
        public virtual string? Level2 { get;  set; }

        /// <summary>Level 3</summary>
        [Column("ct_lvl3"), Display(Name = "Level3")]
        public virtual string? Level3 { get;  set; }

        /// <summary>Lebel 4</summary>
        [Column("ct_lvl4"), Display(Name = "Level4")]
        public virtual string? Level4 { get;  set; }

        /// <summary>Level 5</summary>
        [Column("ct_lvl5"), Display(Name = "Level5")]
        public virtual string? Level5 { get;  set; }

        /// <summary>Level 6</summary>
        [Column("ct_lvl6"), Display(Name = "Level6")]
        public virtual string? Level6 { get;  set; }

        /// <summary>Default View</summary>
        [Column("ct_default"), Display(Name = "IsDefault")]
        public virtual bool? IsDefault { get;  set; }
    }
}
