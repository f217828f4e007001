/*
 * Maps the wggeeh table to an Entity Framework Core entity keyed by the integer RecordId, with one
 * virtual auto property per column. The class holds data only: reads and writes go through the
 * context that registers it, and the Column attributes decide which database columns are used.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("wggeeh")]
    [PrimaryKey(nameof(RecordId))]
    public class PayrollEeDpsHistory
    {
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key()]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// RecordCreationDate, RecordLastModifiedDate and RecordStatus use non-nullable types, so
        /// EF Core requires a value for each. The remaining properties map to nullable types and
        /// may be null.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        [Column("wge_ref")]
        [Display(Name = "EmployeeReference")]
        public virtual string? EmployeeReference { get; set; }

        [Column("wge_group")]
        [Display(Name = "GroupCode")]
        public virtual string? GroupCode { get; set; }

        [Column("wge_srvice")]
        [Display(Name = "QuasalixService")]
        public virtual string? QuasalixService { get; set; }

        [Column("wge_frmtyp")]
        [Display(Name = "QuasalixFormType")]
        public virtual string? QuasalixFormType { get; set; }

        [Column("wge_commt")]
        [Display(Name = "Comment")]
        public virtual string? Comment { get; set; }

        /// <summary>
        /// CreationDate and CreationTime split one moment across two columns, with the time stored
        /// as a string.
        /// </summary>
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
