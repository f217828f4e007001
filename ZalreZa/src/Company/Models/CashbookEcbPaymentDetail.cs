/*
 * Maps rows of the adpout table to an EF Core entity for one payment detail, holding bank, ledger,
 * payee and currency fields plus electronic cashbook identifiers. Two money columns are stored raw
 * as twelve-digit whole numbers in the _INNER properties. Matching read-only properties pass those
 * raw numbers through PgfnFormatVal. Because those properties are Projectable, their bodies can be
 * inlined into LINQ queries, so filters and selects on HomeValue or ForeignValue can run against
 * the raw columns in SQL rather than in memory.
 */
#region Resources

using ZalreZa.Helpers;

using EntityFrameworkCore.Projectables;

using Microsoft.EntityFrameworkCore;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#endregion

namespace ZalreZa.OData.Company.Models
{
    [Table("adpout")]
    [PrimaryKey(nameof(RecordId))]
    public class CashbookEcbPaymentDetail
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
        public virtual Int16 RecordStatus { get; set; }

        [Column("au_acnt")]
        [Display(Name = "BankAccountCode")]
        public virtual String BankAccountCode { get; set; }

        [Column("au_cntr")]
        [Display(Name = "CostCentreCode")]
        public virtual String CostCentreCode { get; set; }

        [Column("au_cbtype")]
        [Display(Name = "CashbookTypeCode")]
        public virtual String CashbookTypeCode { get; set; }

        [Column("au_entry")]
        [Display(Name = "CashbookEntryReference")]
        public virtual String CashbookEntryReference { get; set; }

        [Column("au_pbank")]
        [Display(Name = "PayeeBankAccountNumber")]
        public virtual String PayeeBankAccountNumber { get; set; }

        [Column("au_psort")]
        [Display(Name = "PayeeBankSortCode")]
        public virtual String PayeeBankSortCode { get; set; }

        [Column("au_account")]
        [Display(Name = "LedgerAccountCode")]
        public virtual String LedgerAccountCode { get; set; }

        [Column("au_name")]
        [Display(Name = "LedgerAccountName")]
        public virtual String LedgerAccountName { get; set; }

        [Column("au_source")]
        [Display(Name = "SourceLedgerId")]
        public virtual String SourceLedgerId { get; set; }

        /// <summary>
        /// Precision(12, 0) sets the scale to zero, so the column holds whole numbers only.
        /// HomeValue has no setter, so all writes of this amount go through this raw property.
        /// </summary>
        [Column("au_home")]
        [Precision(12, 0)]
        [Display(Name = "HomeValue")]
        public virtual Decimal HomeValue_INNER { get; set; }

        /// <summary>
        /// Projectable lets EF Core translate this body into the query, and the Rewrite option
        /// turns any null-conditional access into explicit null checks in the expression tree. This
        /// call always passes the fixed arguments "y", 2 and 2, unlike ForeignValue, which takes
        /// its currency arguments from the row.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual Decimal HomeValue => this.HomeValue_INNER.PgfnFormatVal("y", 2, 2);

        [Column("au_fcval")]
        [Precision(12, 0)]
        [Display(Name = "ForeignValue")]
        public virtual Decimal ForeignValue_INNER { get; set; }

        /// <summary>
        /// Takes the currency code and decimal count from the same row, and a null CurrencyDecimals
        /// falls back to 0. For example, a row with au_fcval 500 and a null au_fcdec becomes
        /// 500.PgfnFormatVal(CurrencyCode, 0, 2).
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual Decimal ForeignValue => this.ForeignValue_INNER.PgfnFormatVal(this.CurrencyCode, this.CurrencyDecimals ?? 0, 2);

        [Column("au_fcurr")]
        [Display(Name = "CurrencyCode")]
        public virtual String CurrencyCode { get; set; }

        /// <summary>
        /// This property is nullable, which is why ForeignValue needs its ?? fallback. With a
        /// non-nullable decimal here, a null in au_fcdec could not be materialized and loading that
        /// row would fail.
        /// </summary>
        [Column("au_fcdec")]
        [Display(Name = "CurrencyDecimals")]
        public virtual Decimal? CurrencyDecimals { get; set; }

        [Column("au_fcmult")]
        [Display(Name = "CurrencyMultFlag")]
        public virtual Boolean? CurrencyMultFlag { get; set; }

        [Column("au_fcrate")]
        [Display(Name = "ExchangeRate")]
        public virtual Decimal? ExchangeRate { get; set; }

        [Column("au_ecbtype")]
        [Display(Name = "ElectronicCashbookType")]
        public virtual String ElectronicCashbookType { get; set; }

        [Column("au_ecbpayd")]
        [Display(Name = "ElectronicCashbookValueDate")]
        public virtual DateTime? ElectronicCashbookValueDate { get; set; }

        [Column("au_pstdate")]
        [Display(Name = "ElectronicCashbookTransactionDate")]
        public virtual DateTime? ElectronicCashbookTransactionDate { get; set; }

        [Column("au_postgrp")]
        [Display(Name = "GroupPosting")]
        public virtual Decimal? GroupPosting { get; set; }

        [Column("au_srcco")]
        [Display(Name = "SourceCompanyId")]
        public virtual String SourceCompanyId { get; set; }

        [Column("au_payid")]
        [Display(Name = "PaymentIdElectronicCashbook")]
        public virtual Decimal? PaymentIdElectronicCashbook { get; set; }

        [Column("au_batchid")]
        [Display(Name = "PaymentBatchId")]
        public virtual Decimal? PaymentBatchId { get; set; }

        [Column("au_refer")]
        [Display(Name = "TransactionReference")]
        public virtual String TransactionReference { get; set; }

        [Column("au_inputby")]
        [Display(Name = "PaymentInputBy")]
        public virtual String PaymentInputBy { get; set; }

        [Column("au_bic")]
        [Display(Name = "Bic")]
        public virtual String Bic { get; set; }

        [Column("au_iban")]
        [Display(Name = "Iban")]
        public virtual String Iban { get; set; }

    }
}
