/*
 * Maps the seqsys table to an EF Core entity that holds system-wide settings: feature flags, label
 * texts, PDF printer options, notification warnings, password expiry and various interval and
 * retention values. A Column attribute binds each property to its database column, and a Display
 * attribute gives the name shown for it. Every setting beyond the four record fields is nullable,
 * so a NULL column reaches callers as null rather than as a default value, and code that reads
 * these settings has to supply its own fallback.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.SystemData.Models
{
    [Table("seqsys")]
    [PrimaryKey("RecordId")]
    public class SystemPreference
    {
        /// <summary>
        /// RecordId is the single-column key, named both by Key here and by PrimaryKey on the
        /// class, so EF Core tracks each row by the id column.
        /// </summary>
        [Key]
        [Column("id")]
        [Display(Name="RecordId")]
        public virtual int RecordId { get; set; }

        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// RecordStatus is a non-nullable short, so a row whose state column is NULL cannot be
        /// materialised into this entity, and reading it fails.
        /// </summary>
        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual short RecordStatus { get; set; }
        
        [Column("sy_in_use")]
        [Display(Name="SystemInUse")]
        public virtual bool? SystemInUse { get; set; }

        [Column("sy_loguser")]
        [Display(Name="LogUser")]
        public virtual bool? LogUser { get; set; }

        [Column("sy_jccnt")]
        [Display(Name="ContractDescription")]
        public virtual string? ContractDescription { get; set; }

        [Column("sy_jcjob")]
        [Display(Name="JobDescription")]
        public virtual string? JobDescription { get; set; }

        [Column("sy_jcphs")]
        [Display(Name="PhaseDescription")]
        public virtual string? PhaseDescription { get; set; }

        [Column("sy_txtrep")]
        [Display(Name="TextReportImages")]
        public virtual bool? TextReportImages { get; set; }

        [Column("sy_fundec")]
        [Display(Name="ForeignUnitDecimal")]
        public virtual bool? ForeignUnitDecimal { get; set; }

        [Column("sy_wwwdef")]
        [Display(Name="WebSiteDefault")]
        public virtual string? WebSiteDefault { get; set; }

        /// <summary>
        /// Counts and limits such as this one are typed decimal? rather than int, which matches a
        /// numeric database column, so turning one into an integer needs both a null check and a
        /// decision about fractional values.
        /// </summary>
        [Column("sy_results")]
        [Display(Name="MaximumSearchResults")]
        public virtual decimal? MaximumSearchResults { get; set; }

        [Column("sy_jcdept")]
        [Display(Name="DepartmentDescription")]
        public virtual string? DepartmentDescription { get; set; }

        [Column("sy_uselogs")]
        [Display(Name="UseUserAndEventLogs")]
        public virtual bool? UseUserAndEventLogs { get; set; }

        [Column("sy_pdfdrv")]
        [Display(Name="PdfPrinterFlag")]
        public virtual bool? PdfPrinterFlag { get; set; }

        [Column("sy_nlproj")]
        [Display(Name="AdvnlProjectDescription")]
        public virtual string? AdvnlProjectDescription { get; set; }

        [Column("sy_nljob")]
        [Display(Name="AdvnlDeptDescription")]
        public virtual string? AdvnlDeptDescription { get; set; }

        [Column("sy_updbals")]
        [Display(Name="UpdateBalances")]
        public virtual bool? UpdateBalances { get; set; }

        [Column("sy_pdffont")]
        [Display(Name="PdfFontFullEmbedding")]
        public virtual bool? PdfFontFullEmbedding { get; set; }

        [Column("sy_pdffval")]
        [Display(Name="PdfPrinterSetFileNameOpt")]
        public virtual decimal? PdfPrinterSetFileNameOpt { get; set; }

        [Column("sy_rclimit")]
        [Display(Name="DeMinimisLevel")]
        public virtual decimal? DeMinimisLevel { get; set; }

        /// <summary>
        /// Unlike the other settings this one is a date, so a NULL column reads as null rather than
        /// as DateTime.MinValue.
        /// </summary>
        [Column("sy_rcdate")]
        [Display(Name="ReverseChargeApplicable")]
        public virtual DateTime? ReverseChargeApplicable { get; set; }

        [Column("sy_pwdays")]
        [Display(Name="PasswordExpiryDays")]
        public virtual decimal? PasswordExpiryDays { get; set; }

        /// <summary>
        /// The first and second warning values are separate columns, and the entity enforces no
        /// order between them, so either may be larger or null.
        /// </summary>
        [Column("sy_nswarn1")]
        [Display(Name="NotificationFirstWarning")]
        public virtual decimal? NotificationFirstWarning { get; set; }

        [Column("sy_nswarn2")]
        [Display(Name="NotificationSecondWarning")]
        public virtual decimal? NotificationSecondWarning { get; set; }

        [Column("sy_grperm")]
        [Display(Name="UseGroupPermissions")]
        public virtual bool? UseGroupPermissions { get; set; }

        [Column("sy_pssitvl")]
        [Display(Name="PwxRequestInterval")]
        public virtual decimal? PwxRequestInterval { get; set; }

        [Column("sy_pwxdays")]
        [Display(Name="PwxRetentionDays")]
        public virtual decimal? PwxRetentionDays { get; set; }

        [Column("sy_tsitvl")]
        [Display(Name="PwxSubmissionInterval")]
        public virtual decimal? PwxSubmissionInterval { get; set; }

        [Column("sy_msitvl")]
        [Display(Name="PwxMobileOrdersInterval")]
        public virtual decimal? PwxMobileOrdersInterval { get; set; }

        [Column("sy_msdays")]
        [Display(Name="MobileOrdersRetain")]
        public virtual decimal? MobileOrdersRetain { get; set; }

        /// <summary>
        /// This count and the unit text in DefNotifUnit are set independently, so either can be
        /// null or changed without the other being checked.
        /// </summary>
        [Column("sy_nsdefn")]
        [Display(Name="DefNumNotifUnits")]
        public virtual decimal? DefNumNotifUnits { get; set; }

        [Column("sy_nsdefu")]
        [Display(Name="DefNotifUnit")]
        public virtual string? DefNotifUnit { get; set; }
    }
}
