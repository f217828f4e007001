/*
 * Maps each row of the stran table to a SalesTransaction entity, with one settable property per
 * column and RecordId as the key. Three foreign amount columns are read raw into the _INNER
 * properties and exposed through get-only ForeignValue, ForeignBalance and ForeignVat. Each of
 * these passes its raw amount, the ForeignDecimalPlaces column and the constants "y" and 2 to
 * PgfnFormatVal. Because they are marked Projectable, the same expression can be inlined into LINQ
 * queries for the database as well as run in memory on a loaded entity. The trailing navigation
 * properties link a transaction to single SalesAccount, SystemExchangeRate and
 * SalesReasonsForDispute entities and to two collections of allocation rows.
 */
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Models
{
    [Table("stran")]
    [PrimaryKey(nameof(RecordId))]
    public class SalesTransaction
    {
        /// <summary>
        /// Non-nullable int named by both Key and PrimaryKey, so every row needs a value in the id
        /// column.
        /// </summary>
        [Column("id"), Display(Name = "RecordId"), Key]
        public virtual int RecordId { get; set; }
        /// <summary>
        /// RecordCreationDate and RecordLastModifiedDate are non-nullable DateTime, so a NULL in
        /// either column makes EF Core fail when it materializes the row; the st_ dates further
        /// down are DateTime? and accept NULL.
        /// </summary>
        [Column("datecreated"), Display(Name = "RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate { get; set; }
        [Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }
        [Column("state"), Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }
        [Column("st_account"), Display(Name = "SalesAccountCode")]
        public virtual string SalesAccountCode { get; set; }
        /// <summary>
        /// Date is non-nullable, unlike CreationDate, PaymentDate and DueDate, so each row read
        /// through this entity needs a value in st_trdate.
        /// </summary>
        [Column("st_trdate"), Display(Name = "Date")]
        public virtual DateTime Date { get; set; }
        [Column("st_trref"), Display(Name = "Reference")]
        public virtual string Reference { get; set; }
        [Column("st_custref"), Display(Name = "CustomerReference")]
        public virtual string CustomerReference { get; set; }
        [Column("st_trtype"), Display(Name = "Type")]
        public virtual string Type { get; set; }
        /// <summary>
        /// Read as stored, like any other mapped column; nothing in this class derives it from
        /// Type.
        /// </summary>
        [Column("_Calculation_enumdisplay_stran_TypeDisplayText"), Display(Name = "TypeDisplayText")]
        public virtual string TypeDisplayText { get; set; }
        /// <summary>
        /// Amounts are decimal?, so a NULL column reads as null, not 0, and lifted arithmetic
        /// carries it: Value + VatValue is null whenever VatValue is null.
        /// </summary>
        [Column("st_trvalue"), Display(Name = "Value")]
        public virtual decimal? Value { get; set; }
        [Column("st_vatval"), Display(Name = "VatValue")]
        public virtual decimal? VatValue { get; set; }
        [Column("st_trbal"), Display(Name = "Balance")]
        public virtual decimal? Balance { get; set; }
        [Column("st_paid"), Display(Name = "PaidIndicator")]
        public virtual string PaidIndicator { get; set; }
        [Column("_Calculation_enumdisplay_stran_PaidIndicatorDisplayText"), Display(Name = "PaidIndicatorDisplayText")]
        public virtual string PaidIndicatorDisplayText { get; set; }
        [Column("st_crdate"), Display(Name = "CreationDate")]
        public virtual DateTime? CreationDate { get; set; }
        [Column("st_advance"), Display(Name = "Advanced")]
        public virtual string Advanced { get; set; }
        [Column("_Calculation_enumdisplay_stran_AdvancedDisplayText"), Display(Name = "AdvancedDisplayText")]
        public virtual string AdvancedDisplayText { get; set; }
        [Column("st_memo"), Display(Name = "Memo")]
        public virtual string Memo { get; set; }
        [Column("st_payflag"), Display(Name = "PaidFlag")]
        public virtual decimal? PaidFlag { get; set; }
        [Column("st_set1day"), Display(Name = "S1DiscountDays")]
        public virtual decimal? S1DiscountDays { get; set; }
        [Column("st_set1"), Display(Name = "Settlement1Discount")]
        public virtual decimal? Settlement1Discount { get; set; }
        [Column("st_set2day"), Display(Name = "S2DiscountDays")]
        public virtual decimal? S2DiscountDays { get; set; }
        [Column("st_set2"), Display(Name = "Settlement2Discount")]
        public virtual decimal? Settlement2Discount { get; set; }
        [Column("st_payday"), Display(Name = "PaymentDate")]
        public virtual DateTime? PaymentDate { get; set; }
        [Column("st_dueday"), Display(Name = "DueDate")]
        public virtual DateTime? DueDate { get; set; }
        [Column("st_fcurr"), Display(Name = "CurrencyCode")]
        public virtual string CurrencyCode { get; set; }
        [Column("st_fcrate"), Display(Name = "ForeignExchangeRate")]
        public virtual decimal? ForeignExchangeRate { get; set; }
        /// <summary>
        /// Feeds all three Projectable foreign amounts below; when it is null, GetValueOrDefault
        /// passes 0 as their decimal places argument.
        /// </summary>
        [Column("st_fcdec"), Display(Name = "ForeignDecimalPlaces")]
        public virtual decimal? ForeignDecimalPlaces { get; set; }
        /// <summary>
        /// Precision(12, 0) declares precision 12 and scale 0 for this column in the EF Core model.
        /// This public, settable raw value is what EF reads and writes; ForeignValue is derived
        /// from it.
        /// </summary>
        [Column("st_fcval"), Display(Name = "ForeignValue"), Precision(12, 0)]
        public virtual decimal ForeignValue_INNER { get; set; }

        /// <summary>
        /// Get-only, so EF Core does not map it as a column by convention. Projectable lets a query
        /// that uses ForeignValue have this expression substituted in its place, and the Rewrite
        /// option rewrites any null-conditional operators in that expression. Example: with
        /// ForeignDecimalPlaces null, the call receives ForeignValue_INNER, "y", 0 and 2.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignValue => ForeignValue_INNER.PgfnFormatVal("y", ForeignDecimalPlaces.GetValueOrDefault(), (decimal)2);

        /// <summary>
        /// Same raw-plus-derived pairing as ForeignValue_INNER; ForeignBalance reads this property,
        /// so change the two together.
        /// </summary>
        [Column("st_fcbal"), Display(Name = "ForeignBalance"), Precision(12, 0)]
        public virtual decimal ForeignBalance_INNER { get; set; }

        /// <summary>
        /// Same expression as ForeignValue with the balance as input, so the three foreign amounts
        /// share one decimal-places column.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignBalance => ForeignBalance_INNER.PgfnFormatVal("y", ForeignDecimalPlaces.GetValueOrDefault(), (decimal)2);

        /// <summary>
        /// bool? flags have three states; null is distinct from false, so a test such as == true
        /// treats null as not set.
        /// </summary>
        [Column("st_fcmult"), Display(Name = "ForeignMultiply")]
        public virtual bool? ForeignMultiply { get; set; }
        [Column("st_dispute"), Display(Name = "DisputedIndicator")]
        public virtual bool? DisputedIndicator { get; set; }
        [Column("st_edi"), Display(Name = "EdiProcessedFlag")]
        public virtual bool? EdiProcessedFlag { get; set; }
        [Column("st_editx"), Display(Name = "EdiTransactionNumber")]
        public virtual decimal? EdiTransactionNumber { get; set; }
        [Column("st_edivn"), Display(Name = "EdiTransVersion")]
        public virtual decimal? EdiTransVersion { get; set; }
        [Column("st_txtrep"), Display(Name = "TextImage")]
        public virtual string TextImage { get; set; }
        [Column("st_binrep"), Display(Name = "BinaryImage")]
        public virtual bool? BinaryImage { get; set; }
        [Column("st_advallc"), Display(Name = "AllocatedInAdvance")]
        public virtual decimal? AllocatedInAdvance { get; set; }
        [Column("st_cbtype"), Display(Name = "CashbookTypeCode")]
        public virtual string CashbookTypeCode { get; set; }
        [Column("st_entry"), Display(Name = "CashbookEntryReference")]
        public virtual string CashbookEntryReference { get; set; }
        [Column("st_unique"), Display(Name = "UniqueId")]
        public virtual string UniqueId { get; set; }
        [Column("st_region"), Display(Name = "SalesRegionCode")]
        public virtual string SalesRegionCode { get; set; }
        [Column("st_terr"), Display(Name = "SalesTerritoryCode")]
        public virtual string SalesTerritoryCode { get; set; }
        [Column("st_type"), Display(Name = "SalesType")]
        public virtual string SalesType { get; set; }
        [Column("st_fadval"), Display(Name = "ForAllocInAdvan")]
        public virtual decimal? ForAllocInAdvan { get; set; }
        [Column("st_delacc"), Display(Name = "DeliveryAccountCode")]
        public virtual string DeliveryAccountCode { get; set; }
        [Column("st_euro"), Display(Name = "EuroValue")]
        public virtual decimal? EuroValue { get; set; }
        [Column("st_payadvl"), Display(Name = "BalanceHoldForAdvPay")]
        public virtual decimal? BalanceHoldForAdvPay { get; set; }
        [Column("st_eurind"), Display(Name = "EuroConversionFlag")]
        public virtual string EuroConversionFlag { get; set; }
        [Column("st_origcur"), Display(Name = "HoldsOriginalCurry")]
        public virtual string HoldsOriginalCurry { get; set; }
        [Column("st_pedate"), Display(Name = "PeriodEndDate")]
        public virtual DateTime? PeriodEndDate { get; set; }
        [Column("st_gateid"), Display(Name = "GatewayUniqueId")]
        public virtual decimal? GatewayUniqueId { get; set; }
        [Column("st_gatetr"), Display(Name = "GatewayTransferred")]
        public virtual decimal? GatewayTransferred { get; set; }
        [Column("st_extdate"), Display(Name = "LastExtractedDate")]
        public virtual DateTime? LastExtractedDate { get; set; }
        [Column("st_exttime"), Display(Name = "LastExtractedTime")]
        public virtual string LastExtractedTime { get; set; }
        [Column("st_lupdate"), Display(Name = "LastUpdatedDate")]
        public virtual DateTime? LastUpdatedDate { get; set; }
        [Column("st_luptime"), Display(Name = "LastUpdatedTime")]
        public virtual string LastUpdatedTime { get; set; }
        [Column("st_fullamt"), Display(Name = "FullAmountImport")]
        public virtual bool? FullAmountImport { get; set; }
        [Column("st_fullcb"), Display(Name = "CashBookTypeCodeImport")]
        public virtual string CashBookTypeCodeImport { get; set; }
        [Column("st_fullnar"), Display(Name = "NarrativeImport")]
        public virtual string NarrativeImport { get; set; }
        [Column("st_cash"), Display(Name = "CashReceiptRefundImport")]
        public virtual bool? CashReceiptRefundImport { get; set; }
        [Column("st_rcode"), Display(Name = "ReasonCode")]
        public virtual string ReasonCode { get; set; }
        [Column("st_ruser"), Display(Name = "DisputedBy")]
        public virtual string DisputedBy { get; set; }
        [Column("st_rdate"), Display(Name = "DispDate")]
        public virtual DateTime? DispDate { get; set; }
        [Column("st_revchrg"), Display(Name = "ReverseCharge")]
        public virtual bool? ReverseCharge { get; set; }
        [Column("st_nlpdate"), Display(Name = "NominalLedgerPostingDate")]
        public virtual DateTime? NominalLedgerPostingDate { get; set; }
        [Column("st_adjsv"), Display(Name = "SettlementDiscountVatAdjustment")]
        public virtual decimal? SettlementDiscountVatAdjustment { get; set; }
        [Column("_Calculation_enumdisplay_stran_SettlementDiscountVatAdjustmentDisplayText"), Display(Name = "SettlementDiscountVatAdjustmentDisplayText")]
        public virtual string SettlementDiscountVatAdjustmentDisplayText { get; set; }
        [Column("st_lastrec"), Display(Name = "LastReceipt")]
        public virtual DateTime? LastReceipt { get; set; }
        /// <summary>
        /// Third raw foreign amount, declared with the same precision as the other two.
        /// </summary>
        [Column("st_fcvat"), Display(Name = "ForeignVat"), Precision(12, 0)]
        public virtual decimal ForeignVat_INNER { get; set; }

        /// <summary>
        /// Mirrors ForeignValue and ForeignBalance; keep the arguments of all three in step if the
        /// formatting changes.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal ForeignVat => ForeignVat_INNER.PgfnFormatVal("y", ForeignDecimalPlaces.GetValueOrDefault(), (decimal)2);

        /// <summary>
        /// Nullable int, so a transaction may have no contract id; its column name does not follow
        /// the st_ prefix used by the rest of the table.
        /// </summary>
        [Column("jxservid"), Display(Name = "ContractId")]
        public virtual int? ContractId { get; set; }
        [Column("jxrenewal"), Display(Name = "ContractRenewalInvoice")]
        public virtual bool? ContractRenewalInvoice { get; set; }
        [Column("st_taxpoin"), Display(Name = "TaxPointDate")]
        public virtual DateTime? TaxPointDate { get; set; }

        /// <summary>
        /// No foreign key attribute appears on these navigations, so the join columns come from EF
        /// Core conventions or model configuration.
        /// </summary>
        public virtual SalesAccount? SalesAccountsSl { get; set; }
        public virtual SystemExchangeRate? SystemExchangeRate { get; set; }
        public virtual SalesReasonsForDispute? SalesReasonsForDispute { get; set; }
        /// <summary>
        /// Collection navigations are nullable, so code that enumerates them must handle null when
        /// the related rows were not loaded.
        /// </summary>
        public virtual ICollection<SalesAllocation>? SalesAllocations { get; set; }
        public virtual ICollection<SalesRectfdAllocTran>? SalesRectfdAllocTrans { get; set; }

    }
}
