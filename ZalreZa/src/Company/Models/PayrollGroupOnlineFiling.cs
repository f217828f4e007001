/*
 * Maps the wgonf table to an Entity Framework Core entity keyed by RecordId. For a payroll group
 * code it records the status, date, time and period of the filings labelled Fps, Eas and Nvr,
 * along with first-FPS and prior-year FPS details. Each of these filings follows the same pattern:
 * a decimal status, a DateTime date, a time held as text and a decimal period. The class has no
 * logic, and every value is read from or written to its column as it is.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("wgonf")]
    [PrimaryKey(nameof(RecordId))]
    public class PayrollGroupOnlineFiling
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
        /// PayrollGroupCode is a plain column with no navigation to PayrollGroup, and it is not the
        /// key. This class therefore does not limit a group to one row.
        /// </summary>
        [Column("wgo_group")]
        [Display(Name = "PayrollGroupCode")]
        public virtual string? PayrollGroupCode { get; set; }

        [Column("wgo_fpsst")]
        [Display(Name = "FpsStatus")]
        public virtual decimal? FpsStatus { get; set; }

        /// <summary>
        /// The first-FPS date and time are stored in separate columns, so a full timestamp needs
        /// both values. The same split applies to each of the other date and time pairs below.
        /// </summary>
        [Column("wgo_1fpsd")]
        [Display(Name = "FirstFpsDate")]
        public virtual DateTime? FirstFpsDate { get; set; }

        [Column("wgo_1fpst")]
        [Display(Name = "FirstFpsTime")]
        public virtual string? FirstFpsTime { get; set; }

        [Column("wgo_fpsd")]
        [Display(Name = "FpsDate")]
        public virtual DateTime? FpsDate { get; set; }

        [Column("wgo_fpst")]
        [Display(Name = "FpsTime")]
        public virtual string? FpsTime { get; set; }

        [Column("wgo_fpsp")]
        [Display(Name = "FpsPeriod")]
        public virtual decimal? FpsPeriod { get; set; }

        [Column("wgo_1fpsst")]
        [Display(Name = "FirstFpsStatus")]
        public virtual decimal? FirstFpsStatus { get; set; }

        [Column("wgo_easst")]
        [Display(Name = "EasStatus")]
        public virtual decimal? EasStatus { get; set; }

        [Column("wgo_easd")]
        [Display(Name = "EasDate")]
        public virtual DateTime? EasDate { get; set; }

        [Column("wgo_east")]
        [Display(Name = "EasTime")]
        public virtual string? EasTime { get; set; }

        [Column("wgo_easp")]
        [Display(Name = "EasPeriod")]
        public virtual decimal? EasPeriod { get; set; }

        [Column("wgo_nvrst")]
        [Display(Name = "NvrStatus")]
        public virtual decimal? NvrStatus { get; set; }

        [Column("wgo_nvrd")]
        [Display(Name = "NvrDate")]
        public virtual DateTime? NvrDate { get; set; }

        [Column("wgo_nvrt")]
        [Display(Name = "NvrTime")]
        public virtual string? NvrTime { get; set; }

        [Column("wgo_nvrp")]
        [Display(Name = "NvrPeriod")]
        public virtual decimal? NvrPeriod { get; set; }

        [Column("wgo_latersn")]
        [Display(Name = "LatePayeReason")]
        public virtual string? LatePayeReason { get; set; }

        /// <summary>
        /// LatePayeReasonDisplayText is read from its own database column. Nothing here derives it
        /// from LatePayeReason, so the two agree only as far as the stored data does.
        /// </summary>
        [Column("_Calculation_enumdisplay_wgonf_LatePayeReasonDisplayText")]
        [Display(Name = "LatePayeReasonDisplayText")]
        public virtual string? LatePayeReasonDisplayText { get; set; }

        /// <summary>
        /// PriorYearFpsTaxYear is a string, so tax years compare as text, not as numbers.
        /// </summary>
        [Column("wgo_prfpsy")]
        [Display(Name = "PriorYearFpsTaxYear")]
        public virtual string? PriorYearFpsTaxYear { get; set; }

        [Column("wgo_prfpsd")]
        [Display(Name = "PriorYearFpsDate")]
        public virtual DateTime? PriorYearFpsDate { get; set; }

        [Column("wgo_prfpst")]
        [Display(Name = "PriorYearFpsTime")]
        public virtual string? PriorYearFpsTime { get; set; }

    }
}
