/*
 * Maps each row of the ahpout table to one electronic cashbook payment record for Entity Framework
 * Core, with one virtual property per column. Three money columns are mapped as raw decimals with
 * scale 0 under an _INNER name. Each has a read-only Projectable companion that passes the raw
 * value to OperaServiceHelper.PgfnFormatVal. Being Projectable, the companions can be expanded
 * into that expression over the stored column when a query selects or filters on them, so they
 * work inside queries as well as on loaded objects.
 */
using ZalreZa.Helpers;
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// The class-level PrimaryKey attribute and the Key attribute on RecordId both name the same single
/// key column, id.
/// </summary>
[Table("ahpout")]
[PrimaryKey("RecordId")]
public class CashbookEcbPaymentHeader
{
    /// <summary>
    /// Virtual members let Entity Framework Core proxies override them. The only non-nullable
    /// properties are id, datecreated, datemodified and state, plus the three raw _INNER amounts.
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

    [Column("ao_acnt")]
    [Display(Name = "BankAccountCode")]
    public virtual String? BankAccountCode
    { get; set; }

    [Column("ao_cntr")]
    [Display(Name = "CostCentreCode")]
    public virtual String? CostCentreCode
    { get; set; }

    [Column("ao_cbtype")]
    [Display(Name = "CashbookTypeCode")]
    public virtual String? CashbookTypeCode
    { get; set; }

    [Column("ao_entry")]
    [Display(Name = "CashbookEntryReference")]
    public virtual String? CashbookEntryReference
    { get; set; }

    [Column("ao_status")]
    [Display(Name = "PaymentStatusTla")]
    public virtual String? PaymentStatusTla
    { get; set; }

    [Column("ao_stattxt")]
    [Display(Name = "PaymentStatusDescription")]
    public virtual String? PaymentStatusDescription
    { get; set; }

    [Column("ao_stdate")]
    [Display(Name = "DateOfStatusUpd")]
    public virtual DateTime? DateOfStatusUpd
    { get; set; }

    /// <summary>
    /// The time of a status update is kept as text in its own column, separate from the DateTime
    /// held in DateOfStatusUpd.
    /// </summary>
    [Column("ao_sttime")]
    [Display(Name = "TimeOfStatusUpd")]
    public virtual String? TimeOfStatusUpd
    { get; set; }

    [Column("ao_reason")]
    [Display(Name = "ReasonForRejection")]
    public virtual String? ReasonForRejection
    { get; set; }

    [Column("ao_actpay")]
    [Display(Name = "ActualPaymentDate")]
    public virtual DateTime? ActualPaymentDate
    { get; set; }

    /// <summary>
    /// Scale 0 means this column holds no fractional digits. Its Display name is that of the
    /// computed ForeignValue, so both share one label.
    /// </summary>
    [Column("ao_fcval")]
    [Display(Name = "ForeignValue")]
    [Precision(12, 0)]
    public virtual Decimal ForeignValue_INNER
    { get; set; }

    /// <summary>
    /// CurrencyDecimals is nullable, so ?? 0 supplies zero decimals when a row has none. For
    /// example, raw value 1500 with null decimals is passed as (1500, CurrencyCode, 0, 2).
    /// </summary>
    [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
    public virtual Decimal ForeignValue
        => OperaServiceHelper.PgfnFormatVal(ForeignValue_INNER, CurrencyCode, CurrencyDecimals ?? 0, 2);

    [Column("ao_fcurr")]
    [Display(Name = "CurrencyCode")]
    public virtual String? CurrencyCode
    { get; set; }

    [Column("ao_fcdec")]
    [Display(Name = "CurrencyDecimals")]
    public virtual Decimal? CurrencyDecimals
    { get; set; }

    [Column("ao_home")]
    [Display(Name = "HomeValue")]
    [Precision(12, 0)]
    public virtual Decimal HomeValue_INNER
    { get; set; }

    /// <summary>
    /// Unlike ForeignValue, this amount and TotalAmountDebited pass fixed arguments, with 2 in
    /// place of a row's decimal count, so neither depends on CurrencyCode or CurrencyDecimals.
    /// </summary>
    [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
    public virtual Decimal HomeValue
        => OperaServiceHelper.PgfnFormatVal(HomeValue_INNER, "y", 2, 2);

    [Column("ao_totdeb")]
    [Display(Name = "TotalAmountDebited")]
    [Precision(12, 0)]
    public virtual Decimal TotalAmountDebited_INNER
    { get; set; }

    [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
    public virtual Decimal TotalAmountDebited
        => OperaServiceHelper.PgfnFormatVal(TotalAmountDebited_INNER, "y", 2, 2);

    /// <summary>
    /// Nullable flag, so null is a third state that a reader must handle apart from false.
    /// </summary>
    [Column("ao_lock")]
    [Display(Name = "ProcessingLock")]
    public virtual Boolean? ProcessingLock
    { get; set; }

    [Column("ao_payid")]
    [Display(Name = "PaymentIdElectronicCashbook")]
    public virtual Decimal? PaymentIdElectronicCashbook
    { get; set; }

    [Column("ao_batchid")]
    [Display(Name = "PaymentBatchId")]
    public virtual Decimal? PaymentBatchId
    { get; set; }

    [Column("ao_ecbtype")]
    [Display(Name = "ElectronicCashbookType")]
    public virtual String? ElectronicCashbookType
    { get; set; }

    [Column("ao_raised")]
    [Display(Name = "DatePaymentRaised")]
    public virtual DateTime? DatePaymentRaised
    { get; set; }

    [Column("ao_errno")]
    [Display(Name = "BankSwErrorNo")]
    public virtual String? BankSwErrorNo
    { get; set; }

    [Column("ao_refer")]
    [Display(Name = "TransactionReference")]
    public virtual String? TransactionReference
    { get; set; }

    [Column("ao_inputby")]
    [Display(Name = "PaymentInputBy")]
    public virtual String? PaymentInputBy
    { get; set; }
}
