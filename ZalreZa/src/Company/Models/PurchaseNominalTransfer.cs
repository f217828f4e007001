/*
 * Maps each row of the "pnoml" table to an Entity Framework Core entity with an integer key, audit
 * dates, a status code, and nominal posting fields for a purchase transfer. Most properties are
 * plain column mappings. The one exception is ForeignValue, which has no column of its own. It is
 * computed from the stored px_fvalue amount and the row's ForeignCurrencyDecimalPlaces through
 * OperaServiceHelper.PgfnFormatVal. Because it is marked projectable, queries can use it as well
 * as loaded objects.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using ZalreZa.Helpers;

using EntityFrameworkCore.Projectables;

using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// Properties and methods of the PurchaseNominalTransfer class.
/// </summary>
[Table("pnoml")]
[PrimaryKey(nameof(PurchaseNominalTransfer.RecordId))]
public class PurchaseNominalTransfer
{
  /// <summary>
  /// The key is declared twice, through [Key] here and through the class-level PrimaryKey
  /// attribute, and both name this property alone.
  /// </summary>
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

  [Column("px_nacnt")]
  [Display(Name = "NominalAccountCode")]
  public virtual string? NominalAccountCode { get; set; }

  [Column("px_ncntr")]
  [Display(Name = "CostCentreCode")]
  public virtual string? CostCentreCode { get; set; }

  [Column("px_type")]
  [Display(Name = "Type")]
  public virtual string? Type { get; set; }

  /// <summary>
  /// This is mapped like any other column, so EF reads and writes it as stored and computes nothing
  /// in this class.
  /// </summary>
  [Column("_Calculation_enumdisplay_pnoml_TypeDisplayText")]
  [Display(Name = "TypeDisplayText")]
  public virtual string? TypeDisplayText { get; set; }

  [Column("px_date")]
  [Display(Name = "Date")]
  public virtual DateTime? Date { get; set; }

  [Column("px_value")]
  [Display(Name = "Value")]
  public virtual decimal? Value { get; set; }

  [Column("px_tref")]
  [Display(Name = "Reference")]
  public virtual string? Reference { get; set; }

  [Column("px_comment")]
  [Display(Name = "Comment")]
  public virtual string? Comment { get; set; }

  [Column("px_done")]
  [Display(Name = "Transferred")]
  public virtual string? Transferred { get; set; }

  [Column("_Calculation_enumdisplay_pnoml_TransferredDisplayText")]
  [Display(Name = "TransferredDisplayText")]
  public virtual string? TransferredDisplayText { get; set; }

  [Column("px_fcurr")]
  [Display(Name = "CurrencyCode")]
  public virtual string? CurrencyCode { get; set; }

  /// <summary>
  /// The _INNER property holds the raw stored amount and is the one EF maps. Precision(12, 0) gives
  /// it a scale of zero, so EF treats it as a whole number of up to 12 digits.
  /// </summary>
  [Column("px_fvalue")]
  [Display(Name = "ForeignValue")]
  [Precision(12, 0)]
  public virtual decimal ForeignValue_INNER { get; set; }

  /// <summary>
  /// The Projectables library rewrites this expression body into queries that reference
  /// ForeignValue. A null ForeignCurrencyDecimalPlaces is passed as 0 through ?? default. For
  /// example, a row with px_fvalue 1250 and null decimal places calls PgfnFormatVal(1250, "y", 0,
  /// 2m).
  /// </summary>
  [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
  public virtual decimal ForeignValue => OperaServiceHelper.PgfnFormatVal(ForeignValue_INNER, "y", ForeignCurrencyDecimalPlaces ?? default, 2m);
  
  [Column("px_fcrate")]
  [Display(Name = "ExchangeRate")]
  public virtual decimal? ExchangeRate { get; set; }

  [Column("px_fcmult")]
  [Display(Name = "ForeignCurrencyMultiply")]
  public virtual bool? ForeignCurrencyMultiply { get; set; }

  /// <summary>
  /// This nullable value is the decimal-places argument to ForeignValue above.
  /// </summary>
  [Column("px_fcdec")]
  [Display(Name = "ForeignCurrencyDecimalPlaces")]
  public virtual decimal? ForeignCurrencyDecimalPlaces { get; set; }

  [Column("px_srcco")]
  [Display(Name = "SourceCompany")]
  public virtual string? SourceCompany { get; set; }

  [Column("px_unique")]
  [Display(Name = "UniqueId")]
  public virtual string? UniqueId { get; set; }

  [Column("px_cdesc")]
  [Display(Name = "ItemDescription")]
  public virtual string? ItemDescription { get; set; }

  [Column("px_project")]
  [Display(Name = "NominalProjectCode")]
  public virtual string? NominalProjectCode { get; set; }

  [Column("px_job")]
  [Display(Name = "NominalDepartmentCode")]
  public virtual string? NominalDepartmentCode { get; set; }

  [Column("px_jrnl")]
  [Display(Name = "JournalNumber")]
  public virtual decimal? JournalNumber { get; set; }

  [Column("px_nlpdate")]
  [Display(Name = "NominalLedgerPostingDate")]
  public virtual DateTime? NominalLedgerPostingDate { get; set; }
}
