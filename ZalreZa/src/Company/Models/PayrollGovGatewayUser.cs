/*
 * Maps the wggusr table to an Entity Framework Core entity keyed by RecordId, and each property is
 * bound to one column by its Column attribute. The class has no logic, so values pass unchanged
 * between the database and callers.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("wggusr")]
    [PrimaryKey(nameof(RecordId))]
    public class PayrollGovGatewayUser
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
        /// GovGatUserCode is an ordinary nullable column, not the key, so the class itself does not
        /// stop two rows from holding the same code.
        /// </summary>
        [Column("wgu_code")]
        [Display(Name = "GovGatUserCode")]
        public virtual string? GovGatUserCode { get; set; }

        [Column("wgu_desc")]
        [Display(Name = "Description")]
        public virtual string? Description { get; set; }

        [Column("wgu_usrid")]
        [Display(Name = "UserId")]
        public virtual string? UserId { get; set; }

        [Column("wgu_usrpw")]
        [Display(Name = "UserPassword")]
        public virtual string? UserPassword { get; set; }

        [Column("wgu_usrop")]
        [Display(Name = "OperaUser")]
        public virtual string? OperaUser { get; set; }

        /// <summary>
        /// This is a nullable bool, so the column may hold true, false or null, and callers must
        /// handle null separately from false.
        /// </summary>
        [Column("wgu_srvtxc")]
        [Display(Name = "QuasalixP6P9Service")]
        public virtual bool? QuasalixP6P9Service { get; set; }

    }
}
