/*
 * Maps one row of the wscon table to an Entity Framework Core entity holding Ni figures for an
 * employee reference, code, year and payroll group. Each figure exists twice, as a total column
 * and a carry-forward column, stored independently with no code here that derives one from the
 * other. The key is the id column. The employee is held only as a reference string with no
 * navigation, so related employee data must be joined in a query.
 */
namespace ZalreZa.OData.Company.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

[Table("wscon")]
[PrimaryKey(nameof(RecordId))]
public class PayrollSconTransaction
{
    /// <summary>
    /// Key and PrimaryKey both name RecordId, so unlike the profile and pattern header entities,
    /// this table is keyed by its id column.
    /// </summary>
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

    [Column("wc_ref")]
    [Display(Name = "EmployeeReference")]
    public virtual string? EmployeeReference { get; set; }

    [Column("wc_scon")]
    [Display(Name = "SconCode")]
    public virtual string? SconCode { get; set; }

    [Column("wc_nicde")]
    [Display(Name = "NiCode")]
    public virtual string? NiCode { get; set; }

    /// <summary>
    /// NiYear and PayrollGroup are held as text, so comparisons and ordering on them are
    /// string-based; for example, "9" sorts after "10".
    /// </summary>
    [Column("wc_year")]
    [Display(Name = "NiYear")]
    public virtual string? NiYear { get; set; }

    [Column("wc_group")]
    [Display(Name = "PayrollGroup")]
    public virtual string? PayrollGroup { get; set; }

    /// <summary>
    /// All amounts are decimal?, and C# lifted arithmetic propagates null. For example, 12.50m plus
    /// a null CarryForwardEmployerNi gives null, not 12.50, so sums need ?? 0 wherever a missing
    /// value should count as zero.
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
    [Display(Name = "EarningsUpToEetTotal")]
    public virtual decimal? EarningsUpToEetTotal { get; set; }

    [Column("wc_cleee")]
    [Display(Name = "EarningsUpToEetCarryForward")]
    public virtual decimal? EarningsUpToEetCarryForward { get; set; }

}
