/*
 * Maps the jccstc table to an EF Core entity keyed by the string CostCode, carrying a description,
 * a numeric CostType and the sq_ audit columns. The CostingType navigation links each cost code to
 * a row of CostingType, whose key property is also a decimal? named CostType.
 */
namespace ZalreZa.OData.Company.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Microsoft.EntityFrameworkCore;

    [Table("jccstc")]
    [PrimaryKey(nameof(CostCode))]
    public partial class CostingCostCode
    {
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId { set; get; }
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate { set; get; }
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate { set; get; }
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { set; get; }
        [Column("jv_cstcod")]
        [Display(Name = "CostCode")]
        [Key]
        public virtual string CostCode { set; get; }
        [Column("jv_desc")]
        [Display(Name = "Description")]
        public virtual string Description { set; get; }
        /// <summary>
        /// Held as decimal? like CostingType.CostType, the key of the jctype table, so the two
        /// properties hold directly comparable values.
        /// </summary>
        [Column("jv_type")]
        [Display(Name = "CostType")]
        public virtual decimal? CostType { set; get; }
        /// <summary>
        /// TypeName "Date" asks for a date-only column type, so the time of day is kept separately
        /// as text in TimeCreated; the amendment date below is mapped the same way and paired with
        /// TimeLastAmendment.
        /// </summary>
        [Column("sq_crdate", TypeName = "Date")]
        [Display(Name = "DateCreated")]
        public virtual System.DateTime? DateCreated { set; get; }
        [Column("sq_crtime")]
        [Display(Name = "TimeCreated")]
        public virtual string? TimeCreated { set; get; }
        [Column("sq_cruser")]
        [Display(Name = "UserCreated")]
        public virtual string? UserCreated { set; get; }
        [Column("sq_amdate", TypeName = "Date")]
        [Display(Name = "DateLastAmendment")]
        public virtual System.DateTime? DateLastAmendment { set; get; }
        [Column("sq_amtime")]
        [Display(Name = "TimeLastAmendment")]
        public virtual string? TimeLastAmendment { set; get; }
        [Column("sq_amuser")]
        [Display(Name = "UserLastAmendment")]
        public virtual string? UserLastAmendment { set; get; }

        // Navigation properties
        public virtual CostingType CostingType { get; set; }
    }
}
