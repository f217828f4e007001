/*
 * Maps each row of the wenic table to an Entity Framework Core entity that holds payroll NI
 * figures: reference codes, year, period, totals paired with carry-forward amounts for
 * contributions, earnings bands and rebates, and a director flag. Attributes alone set the
 * mapping. Each property names its database column and carries a display name equal to the
 * property name. The class has no behaviour of its own and reaches a PayrollEmployee through a
 * navigation property.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using EntityFrameworkCore.Projectables;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The PrimaryKey attribute here and the Key attribute on RecordId both name the same single
    /// column, id, so they must be changed together to keep one key definition.
    /// </summary>
    [Table("wenic")]
    [PrimaryKey(nameof(RecordId))]
    public class PayrollNic
    {
        [Key]
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// The creation date, modification date and status are non-nullable, unlike every later
        /// column, so a NULL in datecreated, datemodified or state cannot be materialised and
        /// reading such a row fails.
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

        /// <summary>
        /// The string codes are nullable references, so a NULL column arrives as null rather than
        /// as an empty string, and filters on these codes must allow for null.
        /// </summary>
        [Column("wc_ref")]
        [Display(Name = "EmployeeReference")]
        public virtual string? EmployeeReference { get; set; }

        [Column("wc_scon")]
        [Display(Name = "SconCode")]
        public virtual string? SconCode { get; set; }

        [Column("wc_nicde")]
        [Display(Name = "NiCode")]
        public virtual string? NiCode { get; set; }

        [Column("wc_year")]
        [Display(Name = "NiYear")]
        public virtual string? NiYear { get; set; }

        [Column("wc_group")]
        [Display(Name = "PayrollGroupCode")]
        public virtual string? PayrollGroupCode { get; set; }

        /// <summary>
        /// Every amount is decimal?, so a NULL column reads as null, not zero. In C#, 10.50m + null
        /// gives null, so adding a total to its carry-forward partner needs coalescing first, as in
        /// (TotalEmployeeNi ?? 0) + (CarryForwardEmployeeNi ?? 0).
        /// </summary>
        [Column("wc_tnier")]
        [Display(Name = "TotalEmployerNi")]
        public virtual decimal? TotalEmployerNi { get; set; }

        [Column("wc_tniee")]
        [Display(Name = "TotalEmployeeNi")]
        public virtual decimal? TotalEmployeeNi { get; set; }

        [Column("wc_tnico")]
        [Display(Name = "TotalContractedOut")]
        public virtual decimal? TotalContractedOut { get; set; }

        [Column("wc_tniern")]
        [Display(Name = "TotNiableEarnings")]
        public virtual decimal? TotNiableEarnings { get; set; }

        [Column("wc_tnicoe")]
        [Display(Name = "TotalContractedOutEarnings")]
        public virtual decimal? TotalContractedOutEarnings { get; set; }

        /// <summary>
        /// The carry-forward columns swap the t after the wc_ prefix for a c and otherwise mirror
        /// the total columns, for example wc_tniee and wc_cniee.
        /// </summary>
        [Column("wc_cnier")]
        [Display(Name = "CarryForwardEmployerNi")]
        public virtual decimal? CarryForwardEmployerNi { get; set; }

        [Column("wc_cniee")]
        [Display(Name = "CarryForwardEmployeeNi")]
        public virtual decimal? CarryForwardEmployeeNi { get; set; }

        [Column("wc_cnico")]
        [Display(Name = "CarryForwardContractedOut")]
        public virtual decimal? CarryForwardContractedOut { get; set; }

        [Column("wc_cniern")]
        [Display(Name = "CarryForwardNiableEarnings")]
        public virtual decimal? CarryForwardNiableEarnings { get; set; }

        [Column("wc_cnioe")]
        [Display(Name = "CarryForwardContractedOutEarnings")]
        public virtual decimal? CarryForwardContractedOutEarnings { get; set; }

        [Column("wc_tlee")]
        [Display(Name = "EarningsUpToLelTotal")]
        public virtual decimal? EarningsUpToLelTotal { get; set; }

        [Column("wc_teee")]
        [Display(Name = "EarningsUpToThrTotal")]
        public virtual decimal? EarningsUpToThrTotal { get; set; }

        [Column("wc_tuee")]
        [Display(Name = "EarningsUpToUelTotal")]
        public virtual decimal? EarningsUpToUelTotal { get; set; }

        [Column("wc_clee")]
        [Display(Name = "EarningsUpToLelCarryForward")]
        public virtual decimal? EarningsUpToLelCarryForward { get; set; }

        [Column("wc_ceee")]
        [Display(Name = "EarningsUpToThrCarryForward")]
        public virtual decimal? EarningsUpToThrCarryForward { get; set; }

        [Column("wc_cuee")]
        [Display(Name = "EarningsUpToUelCarryForward")]
        public virtual decimal? EarningsUpToUelCarryForward { get; set; }

        [Column("wc_tleee")]
        [Display(Name = "EarningsUpToUapTotal")]
        public virtual decimal? EarningsUpToUapTotal { get; set; }

        [Column("wc_cleee")]
        [Display(Name = "EarningsUpToUapCarryForward")]
        public virtual decimal? EarningsUpToUapCarryForward { get; set; }

        /// <summary>
        /// DirectorFlag is bool?, so it has three states, and code testing it has to decide whether
        /// null counts as false.
        /// </summary>
        [Column("wc_dirflg")]
        [Display(Name = "DirectorFlag")]
        public virtual bool? DirectorFlag { get; set; }

        [Column("wc_pertype")]
        [Display(Name = "PeriodType")]
        public virtual string? PeriodType { get; set; }

        [Column("wc_pperiod")]
        [Display(Name = "PayrollPeriod")]
        public virtual decimal? PayrollPeriod { get; set; }

        [Column("wc_terreb")]
        [Display(Name = "EmployerRebateBroughtForward")]
        public virtual decimal? EmployerRebateBroughtForward { get; set; }

        [Column("wc_cerreb")]
        [Display(Name = "EmployerRebateCarryForward")]
        public virtual decimal? EmployerRebateCarryForward { get; set; }

        [Column("wc_teerebc")]
        [Display(Name = "EmployeeCalcdRebateBroughtForward")]
        public virtual decimal? EmployeeCalcdRebateBroughtForward { get; set; }

        [Column("wc_ceerebc")]
        [Display(Name = "EmployeeCalcdRebateCarryForward")]
        public virtual decimal? EmployeeCalcdRebateCarryForward { get; set; }

        [Column("wc_teerebp")]
        [Display(Name = "EmployeeRebatePaidBroughtForward")]
        public virtual decimal? EmployeeRebatePaidBroughtForward { get; set; }

        [Column("wc_ceerebp")]
        [Display(Name = "EmployeeRebatePaidCarryForward")]
        public virtual decimal? EmployeeRebatePaidCarryForward { get; set; }

        /// <summary>
        /// No foreign key property or attribute is declared for this link, so its join to
        /// PayrollEmployee rests on EF Core conventions or fluent model configuration. The property
        /// holds null until the employee is loaded, for example with Include.
        /// </summary>
        public virtual PayrollEmployee? Employee { get; set; }
    }
}
