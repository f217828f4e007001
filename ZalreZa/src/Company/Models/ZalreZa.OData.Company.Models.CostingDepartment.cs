/*
 * Maps the jdept table to an EF Core entity for a costing department, keyed by the string
 * CostingDepartmentCode and carrying a description plus the record and sq_ audit columns. Its two
 * collections point at job and estimate headers. On the estimate side, CostingEstimateHeader has a
 * nullable CostingDepartmentCode and a CostingDepartment navigation, so an estimate header can
 * exist without a department.
 */
namespace ZalreZa.OData.Company.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Microsoft.EntityFrameworkCore;

    [Table("jdept")]
    [PrimaryKey(nameof(CostingDepartmentCode))]
    public class CostingDepartment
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
        /// <summary>
        /// The key has the same name and type as CostingEstimateHeader.CostingDepartmentCode; it is
        /// non-nullable here, so every department needs a code, while an estimate header may leave
        /// its copy empty.
        /// </summary>
        [Column("jm_code")]
        [Display(Name = "CostingDepartmentCode")]
        [Key]
        public virtual string CostingDepartmentCode { set; get; }
        [Column("jm_desc")]
        [Display(Name = "Description")]
        public virtual string Description { set; get; }
        /// <summary>
        /// Unlike CostingCostCode, these sq_ dates carry no TypeName, so EF Core uses the
        /// provider's default column type for DateTime.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "DateCreated")]
        public virtual System.DateTime? DateCreated { set; get; }
        [Column("sq_crtime")]
        [Display(Name = "TimeCreated")]
        public virtual string? TimeCreated { set; get; }
        [Column("sq_cruser")]
        [Display(Name = "UserCreated")]
        public virtual string? UserCreated { set; get; }
        [Column("sq_amdate")]
        [Display(Name = "DateLastAmendment")]
        public virtual System.DateTime? DateLastAmendment { set; get; }
        [Column("sq_amtime")]
        [Display(Name = "TimeLastAmendment")]
        public virtual string? TimeLastAmendment { set; get; }
        [Column("sq_amuser")]
        [Display(Name = "UserLastAmendment")]
        public virtual string? UserLastAmendment { set; get; }

        // Navigation properties
        public virtual ICollection<CostingJobHeader> CostingJobHeaders { set; get; }
        /// <summary>
        /// Neither collection is initialised, so both are null on a new instance until they are set
        /// or loaded.
        /// </summary>
        public virtual ICollection<CostingEstimateHeader> CostingEstimateHeaders { set; get; }
    }
}
