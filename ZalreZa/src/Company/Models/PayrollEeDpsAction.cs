/*
 * Maps rows of the wggact table to an Entity Framework Core entity keyed by the integer RecordId.
 * Each property is a plain auto property tied to one column by its Column attribute, and each
 * Display name repeats its property name. Every property is virtual, so EF Core proxies can
 * override them when proxies are enabled.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("wggact")]
    [PrimaryKey(nameof(RecordId))]
    public class PayrollEeDpsAction
    {
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key()]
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
        /// EmployeeReference and GroupCode are plain strings with no navigation property. Nothing
        /// in this class ties them to an employee or group row, or stops several rows from holding
        /// the same values.
        /// </summary>
        [Column("wgc_ref")]
        [Display(Name = "EmployeeReference")]
        public virtual string? EmployeeReference { get; set; }

        [Column("wgc_group")]
        [Display(Name = "GroupCode")]
        public virtual string? GroupCode { get; set; }

        [Column("wgc_srvice")]
        [Display(Name = "QuasalixService")]
        public virtual string? QuasalixService { get; set; }

        [Column("wgc_year")]
        [Display(Name = "TaxYear")]
        public virtual string? TaxYear { get; set; }

        [Column("wgc_effdt")]
        [Display(Name = "DateEffective")]
        public virtual DateTime? DateEffective { get; set; }

        [Column("wgc_action")]
        [Display(Name = "Action")]
        public virtual string? Action { get; set; }

        /// <summary>
        /// State is a nullable decimal column, separate from the short RecordStatus above.
        /// </summary>
        [Column("wgc_state")]
        [Display(Name = "State")]
        public virtual decimal? State { get; set; }

        [Column("sq_crdate")]
        [Display(Name = "CreationDate")]
        public virtual DateTime? CreationDate { get; set; }

        [Column("sq_crtime")]
        [Display(Name = "CreationTime")]
        public virtual string? CreationTime { get; set; }

        [Column("sq_cruser")]
        [Display(Name = "CreationUser")]
        public virtual string? CreationUser { get; set; }

    }
}
