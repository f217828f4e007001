/*
 * Maps each row of the ptran table to a PurchaseTransaction entity for Entity Framework Core, with
 * one property per column named by its Column attribute. Most properties hold the column value
 * unchanged. The three foreign amounts work differently: each is stored in an _INNER property and
 * read through a projectable getter. That getter passes the stored value and ForeignDecimalPlaces
 * to OperaServiceHelper.PgfnFormatVal, so the same expression is used in memory and inside LINQ
 * queries. Navigation properties link each row to PurchaseAccount, SystemExchangeRate and
 * PurchaseReasonsForHolding entities, and to collections of allocation rows.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFrameworkCore.Projectables;
using ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// RecordId is named as the key both here and by [Key] below, and both refer to the single id
    /// column. EF Core therefore tracks each instance by that one value. Every property is virtual,
    /// so EF Core proxy types can override them when proxies are configured.
    /// </summary>
    [PrimaryKey(nameof(RecordId))]
    [Table("ptran")]
    public class PurchaseTransaction
    {
        [Key]
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }
        /// <summary>
        /// These dates are non-nullable DateTime values, so a NULL in these columns cannot be read
        /// into the entity. The same holds for Date (pt_trdate), while the other date columns are
        /// nullable.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        /// RecordStatus is a short, unlike the string flags used for Paid, Advanced and Held
        /// further down.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }
        [Column("pt_account")]
        [Display(Name = "PurchaseAccountCode")]
        public virtual string? PurchaseAccountCode { get; set; }
        [Column("pt_trdate")]
        [Display(Name = "Date")]
        public virtual DateTime Date { get; set; }
        [Column("pt_trref")]
        [Display(Name = "Reference")]
        public virtual string? Reference { get; set; }
        [Column("pt_supref")]
        [Display(Name = "SuppsReference")]
        public virtual string? SuppsReference { get; set; }
        [Column("pt_trtype")]
        [Display(Name = "Type")]
        public virtual string? Type { get; set; }
        /// <summary>
        /// Coded columns such as Type, Paid, Advanced, Held, SettlementDiscountVatAdjustment and
        /// PaymentRoute each have a companion DisplayText property. That property is read from its
        /// own _Calculation_enumdisplay_ptran_ column. The entity never derives the text from the
        /// code, so setting a code in memory leaves its DisplayText unchanged.
        /// </summary>
        [Column("_Calculation_enumdisplay_ptran_TypeDisplayText")]
        [Display(Name = "TypeDisplayText")]
        public virtual string? TypeDisplayText { get; set; }
        [Column("pt_trvalue")]
        [Display(Name = "Value")]
        public virtual decimal? Value { get; set; }
        [Column("pt_vatval")]
        [Display(Name = "VatValue")]
        public virtual decimal? VatValue { get; set; }
        [Column("pt_trbal")]
        [Display(Name = "Balance")]
        public virtual decimal? Balance { get; set; }
        [Column("pt_paid")]
        [Display(Name = "Paid")]
        public virtual string? Paid { get; set; }
        [Column("_Calculation_enumdisplay_ptran_PaidDisplayText")]
        [Display(Name = "PaidDisplayText")]
        public virtual string? PaidDisplayText { get; set; }
        [Column("pt_crdate")]
        [Display(Name = "CreationDate")]
        public virtual DateTime? CreationDate { get; set; }
        [Column("pt_advance")]
        [Display(Name = "Advanced")]
        public virtual string? Advanced { get; set; }
        [Column("_Calculation_enumdisplay_ptran_AdvancedDisplayText")]
        [Display(Name = "AdvancedDisplayText")]
        public virtual string? AdvancedDisplayText { get; set; }
        [Column("pt_payflag")]
        [Display(Name = "PaidFlag")]
        public virtual decimal? PaidFlag { get; set; }
        [Column("pt_set1day")]
        [Display(Name = "S1DiscountDays")]
        public virtual decimal? S1DiscountDays { get; set; }
        [Column("pt_set1")]
        [Display(Name = "Settlement1DiscountPercent")]
        public virtual decimal? Settlement1DiscountPercent { get; set; }
        [Column("pt_set2day")]
        [Display(Name = "S2DiscountDays")]
        public virtual decimal? S2DiscountDays { get; set; }
        [Column("pt_set2")]
        [Display(Name = "Settlement2DiscountPercent")]
        public virtual decimal? Settlement2DiscountPercent { get; set; }
        [Column("pt_payday")]
        [Display(Name = "PayDate")]
        public virtual DateTime? PayDate { get; set; }
        [Column("pt_dueday")]
        [Display(Name = "DueDate")]
        public virtual DateTime? DueDate { get; set; }
        [Column("pt_held")]
        [Display(Name = "Held")]
        public virtual string? Held { get; set; }
        [Column("_Calculation_enumdisplay_ptran_HeldDisplayText")]
        [Display(Name = "HeldDisplayText")]
        public virtual string? HeldDisplayText { get; set; }
        [Column("pt_fcurr")]
        [Display(Name = "CurrencyCode")]
        public virtual string? CurrencyCode { get; set; }
        /// <summary>
        /// ForeignDecimalPlaces feeds all three projectable foreign amounts. When it is null, each
        /// getter passes 0 to PgfnFormatVal in its place.
        /// </summary>
        [Column("pt_fcrate")]
        [Display(Name = "ForeignExchangeRate")]
        public virtual decimal? ForeignExchangeRate { get; set; }
        [Column("pt_fcdec")]
        [Display(Name = "ForeignDecimalPlaces")]
        public virtual decimal? ForeignDecimalPlaces { get; set; }
        /// <summary>
        /// The raw pt_fcval value is held here, non-nullable unlike the other amounts.
        /// [Precision(12, 0)] configures it as 12 digits with scale 0, so the model gives this
        /// column no fractional digits. Callers read ForeignValue below rather than this property.
        /// </summary>
        [Column("pt_fcval")]
        [Display(Name = "ForeignValue")]
        [Precision(12, 0)]
        public virtual decimal ForeignValue_INNER {get;set;}
        /// <summary>
        /// This property has no setter, so EF Core does not map it to a column. [Projectable] lets
        /// EntityFrameworkCore.Projectables inline the getter expression when ForeignValue appears
        /// in a LINQ query, instead of requiring a stored column. Rewrite mode handles
        /// null-conditional operators in that expression. For a row whose ForeignDecimalPlaces is
        /// null, the call receives ForeignValue_INNER, "y", 0 and 2.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)] 
        public virtual decimal ForeignValue { get => OperaServiceHelper.PgfnFormatVal(this.ForeignValue_INNER, "y", this.ForeignDecimalPlaces??0, 2);}
        /// <summary>
        /// Same stored/projected pair as ForeignValue, for pt_fcbal, with the same 12-digit,
        /// scale-0 configuration.
        /// </summary>
        [Column("pt_fcbal")]
        [Display(Name = "ForeignBalance")]
        [Precision(12, 0)]
        public virtual decimal ForeignBalance_INNER {get;set;}
        /// <summary>
        /// Uses the same helper arguments as ForeignValue, so both amounts are formatted with one
        /// rule for a given ForeignDecimalPlaces.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)] 
        public virtual decimal ForeignBalance { get => OperaServiceHelper.PgfnFormatVal(this.ForeignBalance_INNER, "y", this.ForeignDecimalPlaces??0, 2);}
        [Column("pt_memo")]
        [Display(Name = "Memo")]
        public virtual string? Memo { get; set; }
        [Column("pt_adval")]
        [Display(Name = "AdvAllocatedValue")]
        public virtual decimal? AdvAllocatedValue { get; set; }
        [Column("pt_fadval")]
        [Display(Name = "AdvAllocatedValF")]
        public virtual decimal? AdvAllocatedValF { get; set; }
        [Column("pt_fcmult")]
        [Display(Name = "ForeignMultiply")]
        public virtual bool? ForeignMultiply { get; set; }
        [Column("pt_cbtype")]
        [Display(Name = "CashbookTypeCode")]
        public virtual string? CashbookTypeCode { get; set; }
        [Column("pt_entry")]
        [Display(Name = "CashbookEntryReference")]
        public virtual string? CashbookEntryReference { get; set; }
        [Column("pt_unique")]
        [Display(Name = "UniqueId")]
        public virtual string? UniqueId { get; set; }
        [Column("pt_suptype")]
        [Display(Name = "PurchaseTypeCode")]
        public virtual string? PurchaseTypeCode { get; set; }
        [Column("pt_euro")]
        [Display(Name = "EuroValue")]
        public virtual decimal? EuroValue { get; set; }
        [Column("pt_payadvl")]
        [Display(Name = "BalanceHoldForAdvPay")]
        public virtual decimal? BalanceHoldForAdvPay { get; set; }
        [Column("pt_origcur")]
        [Display(Name = "HoldsOriginalCurry")]
        public virtual string? HoldsOriginalCurry { get; set; }
        [Column("pt_eurind")]
        [Display(Name = "EuroConversionFlag")]
        public virtual string? EuroConversionFlag { get; set; }
        [Column("pt_pedate")]
        [Display(Name = "PeriodEndDate")]
        public virtual DateTime? PeriodEndDate { get; set; }
        [Column("pt_rcode")]
        [Display(Name = "ReasonCode")]
        public virtual string? ReasonCode { get; set; }
        [Column("pt_ruser")]
        [Display(Name = "HeldBy")]
        public virtual string? HeldBy { get; set; }
        [Column("pt_rdate")]
        [Display(Name = "HeldDate")]
        public virtual DateTime? HeldDate { get; set; }
        [Column("pt_revchrg")]
        [Display(Name = "ReverseCharge")]
        public virtual bool? ReverseCharge { get; set; }
        [Column("pt_nlpdate")]
        [Display(Name = "NominalLedgerPostingDate")]
        public virtual DateTime? NominalLedgerPostingDate { get; set; }
        [Column("pt_adjsv")]
        [Display(Name = "SettlementDiscountVatAdjustment")]
        public virtual decimal? SettlementDiscountVatAdjustment { get; set; }
        [Column("_Calculation_enumdisplay_ptran_SettlementDiscountVatAdjustmentDisplayText")]
        [Display(Name = "SettlementDiscountVatAdjustmentDisplayText")]
        public virtual string? SettlementDiscountVatAdjustmentDisplayText { get; set; }
        [Column("pt_vatset1")]
        [Display(Name = "VatAftSettlementDiscount1")]
        public virtual decimal? VatAftSettlementDiscount1 { get; set; }
        [Column("pt_vatset2")]
        [Display(Name = "VatAftSettlementDiscount2")]
        public virtual decimal? VatAftSettlementDiscount2 { get; set; }
        [Column("pt_pyroute")]
        [Display(Name = "PaymentRoute")]
        public virtual decimal? PaymentRoute { get; set; }
        [Column("_Calculation_enumdisplay_ptran_PaymentRouteDisplayText")]
        [Display(Name = "PaymentRouteDisplayText")]
        public virtual string? PaymentRouteDisplayText { get; set; }
        [Column("pt_lastpay")]
        [Display(Name = "LastPayment")]
        public virtual DateTime? LastPayment { get; set; }
        /// <summary>
        /// This is the third _INNER column, following the same pattern as pt_fcval and pt_fcbal.
        /// </summary>
        [Column("pt_fcvat")]
        [Display(Name = "ForeignVat")]
        [Precision(12, 0)]
        public virtual decimal ForeignVat_INNER {get;set;}
        /// <summary>
        /// Projects pt_fcvat through PgfnFormatVal with the same arguments as the other two foreign
        /// amounts.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)] 
        public virtual decimal ForeignVat { get => OperaServiceHelper.PgfnFormatVal(this.ForeignVat_INNER, "y", this.ForeignDecimalPlaces??0, 2);}
        [Column("pt_apadoc")]
        [Display(Name = "ApReference")]
        public virtual string? ApReference { get; set; }
        [Column("pt_plimage")]
        [Display(Name = "ApImage")]
        public virtual string? ApImage { get; set; }

        /// <summary>
        /// None of the navigation properties has a [ForeignKey] attribute. Their join columns
        /// therefore come from EF Core conventions or fluent configuration rather than from
        /// attributes in this class. Each reference is null until it is loaded or assigned.
        /// </summary>
        public virtual PurchaseAccount? PurchaseAccountsPl { get; set; }
        public virtual SystemExchangeRate? SystemExchangeRate { get; set; }
        public virtual PurchaseReasonsForHolding? PurchaseReasonsForHolding { get; set; }
        /// <summary>
        /// Both collections are nullable and have no initializer. Code that adds to them or
        /// enumerates them must handle null when they have not been loaded.
        /// </summary>
        public virtual ICollection<PurchaseAllocation>? PurchaseAllocations { get; set; }
        public virtual ICollection<PurchaseRectfdAllocTran>? PurchaseRectfdAllocTrans { get; set; }
    }
}
