/*
 * Maps rows of the astat table to an Entity Framework Core entity and adds one computed amount.
 * The stored value lives in TransactionAmount_INNER, and TransactionAmount passes it to
 * PgfnFormatVal together with the CurrencyCode and DecPlaces of the related
 * SystemExchangeRateMinimal row. Because that property is projectable, its expression can be
 * expanded inside LINQ queries, so the currency values come from the navigation only when it is
 * reachable there; otherwise the fallbacks are used.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
#nullable disable
    [Table("astat")]
    [PrimaryKey(nameof(RecordId))]
    public class CashbookEcbStatement
    {
        [Column("id")]
        [Display(Name="RecordId")]
        [Key]
        public virtual int RecordId { get; set; }
        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual short RecordStatus { get; set; }
        [Column("as_acnt")]
        [Display(Name="BankAccountCode")]
        public virtual string BankAccountCode { get; set; }
        [Column("as_cntr")]
        [Display(Name="CostCentreCode")]
        public virtual string CostCentreCode { get; set; }
        [Column("as_ref1")]
        [Display(Name="EntryReference1")]
        public virtual string EntryReference1 { get; set; }
        [Column("as_type")]
        [Display(Name="TransactionType")]
        public virtual string TransactionType { get; set; }
        [Column("as_date")]
        [Display(Name="EntryDate")]
        public virtual DateTime? EntryDate { get; set; }
        /// <summary>
        /// Precision(12, 0) maps the column with scale 0, so values are read and written without
        /// fractional digits. The computed form is exposed as TransactionAmount.
        /// </summary>
        [Column("as_value")]
        [Display(Name="TransactionAmount")]
        [Precision(12, 0)]
        public virtual decimal TransactionAmount_INNER { get; set; }
        /// <summary>
        /// With no related exchange-rate row, the call gets an empty currency code and a DecPlaces
        /// fallback of decimal.One (1), and the last argument is always 2. The Rewrite option lets
        /// EF Core Projectables translate the ?. operators, which expression trees cannot hold,
        /// when this body is inlined into a query.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal TransactionAmount => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(TransactionAmount_INNER, SystemExchangeRateMinimal?.CurrencyCode ?? "", SystemExchangeRateMinimal?.DecPlaces ?? decimal.One, new decimal(2));
        [Column("as_ref2")]
        [Display(Name="ChequeNumber")]
        public virtual string ChequeNumber { get; set; }
        [Column("as_trantla")]
        [Display(Name="TransactionTla")]
        public virtual string TransactionTla { get; set; }
        [Column("as_status")]
        [Display(Name="EntryStatus")]
        public virtual string EntryStatus { get; set; }
        [Column("as_reclnum")]
        [Display(Name="ReconciliationNumber")]
        public virtual decimal? ReconciliationNumber { get; set; }
        [Column("as_entry")]
        [Display(Name="EntryReference")]
        public virtual string EntryReference { get; set; }
        [Column("as_cbtype")]
        [Display(Name="CashbookTypeCode")]
        public virtual string CashbookTypeCode { get; set; }
        [Column("as_statno")]
        [Display(Name="StatementNumber")]
        public virtual decimal? StatementNumber { get; set; }
        [Column("as_lineno")]
        [Display(Name="LineNumber")]
        public virtual decimal? LineNumber { get; set; }
        /// <summary>
        /// LineReconciledFlag is a nullable bool, so filters must treat null separately from false.
        /// </summary>
        [Column("as_complet")]
        [Display(Name="LineReconciledFlag")]
        public virtual bool? LineReconciledFlag { get; set; }
        [Column("as_dldate")]
        [Display(Name="DateOfDownload")]
        public virtual DateTime? DateOfDownload { get; set; }
        [Column("as_dltime")]
        [Display(Name="TimeOfDownload")]
        public virtual string TimeOfDownload { get; set; }
        [Column("as_user")]
        [Display(Name="DownloadUser")]
        public virtual string DownloadUser { get; set; }
        [Column("as_payid")]
        [Display(Name="PaymentIdElectronicCashbook")]
        public virtual decimal? PaymentIdElectronicCashbook { get; set; }
        [Column("as_fcurr")]
        [Display(Name="TransactionCurrencyCode")]
        public virtual string TransactionCurrencyCode { get; set; }
        [Column("as_brwptr")]
        [Display(Name="ReconcilePointer")]
        public virtual string ReconcilePointer { get; set; }

        /// <summary>
        /// No [ForeignKey] attribute names a column for this navigation, so EF Core conventions or
        /// model configuration decide how it joins. It stays null unless EF Core has loaded it, and
        /// in that case TransactionAmount falls back to its defaults.
        /// </summary>
        public virtual SystemExchangeRateMinimal SystemExchangeRateMinimal { get; set; }
    }
#nullable restore
}
