/*
 * Maps each row of the wtran table to one object through Entity Framework Core. Each object
 * carries an employee reference, a code, value and balance fields, period details and three
 * display-text columns, plus navigations to PayrollControl, PayrollEmployee and
 * PayrollPaymentsDeductn. The virtual properties let EF Core substitute proxies when the context
 * is configured for them. Nothing in the class fills or checks any field.
 */
#pragma warning disable CS1591
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;

[Table("wtran")]
[PrimaryKey(nameof(RecordId))]
public class PayrollTransaction
{
    [Column("id")]
    [Display(Name = "RecordId")]
    [Key]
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

    [Column("wr_ref")]
    [Display(Name = "EmployeeReference")]
    public virtual string? EmployeeReference { get; set; }

    [Column("wr_trncde")]
    [Display(Name = "Code")]
    public virtual string? Code { get; set; }

    [Column("wr_permval")]
    [Display(Name = "PermValue")]
    public virtual decimal? PermValue { get; set; }

    [Column("wr_tempval")]
    [Display(Name = "TempValue")]
    public virtual decimal? TempValue { get; set; }

    [Column("wr_units")]
    [Display(Name = "Units")]
    public virtual decimal? Units { get; set; }

    [Column("wr_rate")]
    [Display(Name = "Rate")]
    public virtual decimal? Rate { get; set; }

    [Column("wr_payval")]
    [Display(Name = "ThisPeriodValue")]
    public virtual decimal? ThisPeriodValue { get; set; }

    [Column("wr_baltd")]
    [Display(Name = "ToDateBalance")]
    public virtual decimal? ToDateBalance { get; set; }

    [Column("wr_baltdtp")]
    [Display(Name = "ToDateThisPeriodBalance")]
    public virtual decimal? ToDateThisPeriodBalance { get; set; }

    [Column("wr_perprm")]
    [Display(Name = "PercFlag")]
    public virtual string? PercFlag { get; set; }

    /// <summary>
    /// Each _Calculation_enumdisplay column is mapped as its own column beside its code, here
    /// PercFlag. This class does not keep the pair in step, so changing PercFlag in memory leaves
    /// PercFlagDisplayText as it was.
    /// </summary>
    [Column("_Calculation_enumdisplay_wtran_PercFlagDisplayText")]
    [Display(Name = "PercFlagDisplayText")]
    public virtual string? PercFlagDisplayText { get; set; }

    [Column("wr_pertmp")]
    [Display(Name = "TempZeroFlag")]
    public virtual string? TempZeroFlag { get; set; }

    [Column("_Calculation_enumdisplay_wtran_TempZeroFlagDisplayText")]
    [Display(Name = "TempZeroFlagDisplayText")]
    public virtual string? TempZeroFlagDisplayText { get; set; }

    [Column("wr_group")]
    [Display(Name = "PayrollGroupCode")]
    public virtual string? PayrollGroupCode { get; set; }

    [Column("wr_tcoride")]
    [Display(Name = "TaxCreditOverride")]
    public virtual bool? TaxCreditOverride { get; set; }

    [Column("wr_project")]
    [Display(Name = "NominalProjectCode")]
    public virtual string? NominalProjectCode { get; set; }

    [Column("wr_job")]
    [Display(Name = "NominalDepartmentCode")]
    public virtual string? NominalDepartmentCode { get; set; }

    /// <summary>
    /// TaxYear and Period are strings, so ordering or comparing them works on text: "10" sorts
    /// before "9", and a numeric range check needs a parse first.
    /// </summary>
    [Column("wr_taxyear")]
    [Display(Name = "TaxYear")]
    public virtual string? TaxYear { get; set; }

    [Column("wr_payprd")]
    [Display(Name = "Period")]
    public virtual string? Period { get; set; }

    [Column("wr_payfrq")]
    [Display(Name = "PayFrequency")]
    public virtual string? PayFrequency { get; set; }

    [Column("_Calculation_enumdisplay_wtran_PayFrequencyDisplayText")]
    [Display(Name = "PayFrequencyDisplayText")]
    public virtual string? PayFrequencyDisplayText { get; set; }

    [Column("wr_paydte")]
    [Display(Name = "ActualPaymentDate")]
    public virtual DateTime? ActualPaymentDate { get; set; }

    /// <summary>
    /// null! only silences the nullable warning. Until EF Core loads the related row, through
    /// Include, lazy loading or relationship fixup, this reference is null at runtime despite its
    /// non-nullable type, as is PayrollPaymentsDeductn below.
    /// </summary>
    public virtual PayrollControl PayrollControl { get; set; } = null!;

    /// <summary>
    /// Employee alone is declared nullable, so code must allow for a transaction loaded without, or
    /// with no, related employee.
    /// </summary>
    public virtual PayrollEmployee? Employee { get; set; }

    public virtual PayrollPaymentsDeductn PayrollPaymentsDeductn { get; set; } = null!;
}
