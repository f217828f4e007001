/*
 * Maps the wgrup table to an Entity Framework Core entity and links it to related payroll records
 * through three navigation properties. The key is the string PayrollGroupCode, and RecordId is
 * mapped as an ordinary int column.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// PrimaryKey and Key both name PayrollGroupCode. The property is typed string?, but EF Core
    /// requires key values, so a group cannot be saved without a code.
    /// </summary>
    [Table("wgrup")]
    [PrimaryKey(nameof(PayrollGroupCode))]
    public class PayrollGroup
    {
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

        [Column("wg_group")]
        [Display(Name = "PayrollGroupCode")]
        [Key()]
        public virtual string? PayrollGroupCode { get; set; }

        [Column("wg_name")]
        [Display(Name = "GroupName")]
        public virtual string? GroupName { get; set; }

        [Column("wg_refp")]
        [Display(Name = "Checksum")]
        public virtual decimal? Checksum { get; set; }

        [Column("pwxid")]
        [Display(Name = "PwxUniqueId")]
        public virtual string? PwxUniqueId { get; set; }

        /// <summary>
        /// Navigation properties have no Column attribute. EF Core sets how they join to
        /// PayrollGroup by convention or by configuration kept outside this class, and fills them
        /// only when it loads the related rows.
        /// </summary>
        public virtual PayrollControl? PayrollControl { get; set; }

        public virtual ICollection<PayrollEmployee>? PayrollEmployees { get; set; }

        public virtual ICollection<PayrollGroupArchive>? PayrollGroupArchives { get; set; }


    }
}
