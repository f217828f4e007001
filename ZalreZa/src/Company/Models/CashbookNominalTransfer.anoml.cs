/*
 * Maps each row of the anoml table to a cashbook-to-nominal transfer record for Entity Framework
 * Core and exposes it through IUserNominalAccountMinimal. ConversionSource returns the account
 * code held in ax_nacnt. ConversionTarget reads and writes the NominalAccountMinimal navigation,
 * so code working through the interface fills the same navigation EF tracks. The raw foreign
 * amount has a Projectable companion computed by OperaServiceHelper.PgfnFormatVal. Three further
 * navigations link the row to an account, a department and a project.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models;

[Table("anoml")]
[PrimaryKey("RecordId")]
public class CashbookNominalTransfer : IUserNominalAccountMinimal
{
    /// <summary>
    /// PrimaryKey on the class and Key here both name RecordId. Apart from ForeignValue_INNER, the
    /// only non-nullable columns are id, datecreated, datemodified and state.
    /// </summary>
    [Column("id")]
    [Display(Name = "RecordId")]
    [Key]
    public virtual Int32 RecordId
    { get; set; }

    [Column("datecreated")]
    [Display(Name = "RecordCreationDate")]
    public virtual DateTime RecordCreationDate
    { get; set; }

    [Column("datemodified")]
    [Display(Name = "RecordLastModifiedDate")]
    public virtual DateTime RecordLastModifiedDate
    { get; set; }

    [Column("state")]
    [Display(Name = "RecordStatus")]
    public virtual Int16 RecordStatus
    { get; set; }

    [Column("ax_nacnt")]
    [Display(Name = "NominalAccountCode")]
    public virtual String? NominalAccountCode
    { get; set; }

    [Column("ax_ncntr")]
    [Display(Name = "CostCentreCode")]
    public virtual String? CostCentreCode
    { get; set; }

    [Column("ax_source")]
    [Display(Name = "Source")]
    public virtual String? Source
    { get; set; }

    /// <summary>
    /// The two _Calculation_enumdisplay_ columns are mapped as ordinary string columns beside the
    /// codes they accompany, Source and Transferred. Nothing in this class derives their values.
    /// </summary>
    [Column("_Calculation_enumdisplay_anoml_SourceDisplayText")]
    [Display(Name = "SourceDisplayText")]
    public virtual String? SourceDisplayText
    { get; set; }

    [Column("ax_date")]
    [Display(Name = "Date")]
    public virtual DateTime? Date
    { get; set; }

    [Column("ax_value")]
    [Display(Name = "Value")]
    public virtual Decimal? Value
    { get; set; }

    [Column("ax_tref")]
    [Display(Name = "Reference")]
    public virtual String? Reference
    { get; set; }

    [Column("ax_comment")]
    [Display(Name = "Comment")]
    public virtual String? Comment
    { get; set; }

    [Column("ax_done")]
    [Display(Name = "Transferred")]
    public virtual String? Transferred
    { get; set; }

    [Column("_Calculation_enumdisplay_anoml_TransferredDisplayText")]
    [Display(Name = "TransferredDisplayText")]
    public virtual String? TransferredDisplayText
    { get; set; }

    [Column("ax_fcurr")]
    [Display(Name = "CurrencyCode")]
    public virtual String? CurrencyCode
    { get; set; }

    /// <summary>
    /// Scale 0 stores no fractional digits. The Display name is that of the computed ForeignValue,
    /// so raw and computed values share one label.
    /// </summary>
    [Column("ax_fvalue")]
    [Display(Name = "ForeignValue")]
    [Precision(12, 0)]
    public virtual Decimal ForeignValue_INNER
    { get; set; }

    /// <summary>
    /// Passes the fixed code "y" rather than this row's CurrencyCode, and passes
    /// ForeignCurrencyDecimalPlaces with ?? 0. A row with no decimal places recorded is therefore
    /// passed 0, for example (250, "y", 0, 2).
    /// </summary>
    [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
    public virtual Decimal ForeignValue
        => OperaServiceHelper.PgfnFormatVal(ForeignValue_INNER, "y", ForeignCurrencyDecimalPlaces ?? 0, 2);

    [Column("ax_fcrate")]
    [Display(Name = "ExchangeRate")]
    public virtual Decimal? ExchangeRate
    { get; set; }

    [Column("ax_fcmult")]
    [Display(Name = "ForeignCurrencyMultiply")]
    public virtual Boolean? ForeignCurrencyMultiply
    { get; set; }

    [Column("ax_fcdec")]
    [Display(Name = "ForeignCurrencyDecimalPlaces")]
    public virtual Decimal? ForeignCurrencyDecimalPlaces
    { get; set; }

    [Column("ax_srcco")]
    [Display(Name = "SourceCompany")]
    public virtual String? SourceCompany
    { get; set; }

    [Column("ax_unique")]
    [Display(Name = "UniqueId")]
    public virtual String? UniqueId
    { get; set; }

    [Column("ax_project")]
    [Display(Name = "NominalProjectCode")]
    public virtual String? NominalProjectCode
    { get; set; }

    [Column("ax_job")]
    [Display(Name = "NominalDepartmentCode")]
    public virtual String? NominalDepartmentCode
    { get; set; }

    [Column("ax_jrnl")]
    [Display(Name = "JournalNumber")]
    public virtual Decimal? JournalNumber
    { get; set; }

    [Column("ax_nlpdate")]
    [Display(Name = "NominalLedgerPostingDate")]
    public virtual DateTime? NominalLedgerPostingDate
    { get; set; }

    /// <summary>
    /// No ForeignKey attribute appears on these navigations in this class, so the columns that link
    /// them are not named here.
    /// </summary>
    public virtual NominalAccount? IntendedNominalAccount
    { get; set; }
    public virtual NominalDepartment? NominalDepartment
    { get; set; }
    public virtual NominalProject? NominalProject
    { get; set; }

    /// <summary>
    /// NotMapped keeps EF from creating columns for the interface members. ConversionSource is
    /// read-only and returns NominalAccountCode unchanged, including null.
    /// </summary>
    [NotMapped]
    public String? ConversionSource => NominalAccountCode;
    /// <summary>
    /// The setter writes straight into NominalAccountMinimal, so assigning ConversionTarget is the
    /// same as setting that navigation, and reading it returns whatever EF loaded there.
    /// </summary>
    [NotMapped]
    public NominalAccountMinimal? ConversionTarget { get => NominalAccountMinimal; set => NominalAccountMinimal = value; }
    public virtual NominalAccountMinimal? NominalAccountMinimal { get; set; }
}
