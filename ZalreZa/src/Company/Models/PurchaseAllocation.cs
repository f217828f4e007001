/*
 * Maps rows of the palloc table to an Entity Framework Core entity, with one property per column
 * as named by its Column attribute and RecordId as the single key. Scalar properties carry values
 * straight to and from their columns, and nullable types mark the columns that may hold NULL. The
 * last three properties are navigations to other entities. They stay null unless a query includes
 * them or lazy loading fetches them.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The table name fixes where rows are read and written. [PrimaryKey] here and [Key] on
    /// RecordId name the same key, so a change to one must be matched in the other.
    /// </summary>
    [Table("palloc")]
    [PrimaryKey(nameof(RecordId))]
    public class PurchaseAllocation
    {
        /// <summary>
        /// Unless configured otherwise, EF Core treats a single int key as store-generated, so a
        /// new row is added with RecordId left at 0 and the generated value is read back after
        /// saving.
        /// </summary>
        [Column("id")]
        [Display(Name="RecordId")]
        [Key]
        public virtual int RecordId { get; set; }
        
        /// <summary>
        /// This DateTime is not nullable, so an unset new entity saves DateTime.MinValue, and a
        /// NULL in this column makes materializing the row fail.
        /// </summary>
        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        
        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        
        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual short RecordStatus { get; set; }
        
        [Column("al_account")]
        [Display(Name="PurchaseAccountCode")]
        public virtual string PurchaseAccountCode { get; set; }
        
        [Column("al_date")]
        [Display(Name="Date")]
        public virtual DateTime Date { get; set; }
        
        [Column("al_ref1")]
        [Display(Name="Reference")]
        public virtual string Reference { get; set; }
        
        [Column("al_ref2")]
        [Display(Name="SecondReference")]
        public virtual string SecondReference { get; set; }
        
        [Column("al_type")]
        [Display(Name="Type")]
        public virtual string Type { get; set; }
        
        /// <summary>
        /// Columns whose names begin with _Calculation_ are mapped like any other column. The
        /// queried table or view must therefore expose a column with exactly this name, or every
        /// query on this entity fails.
        /// </summary>
        [Column("_Calculation_enumdisplay_palloc_TypeDisplayText")]
        [Display(Name="TypeDisplayText")]
        public virtual string TypeDisplayText { get; set; }
        
        /// <summary>
        /// Amounts are nullable, so a NULL column comes back as null, not zero. In C#, 5m + Value
        /// gives null when Value is null, so any totals need an explicit fallback such as ?? 0.
        /// </summary>
        [Column("al_val")]
        [Display(Name="Value")]
        public virtual decimal? Value { get; set; }
        
        [Column("al_dval")]
        [Display(Name="DebitValue")]
        public virtual decimal? DebitValue { get; set; }
        
        [Column("al_origval")]
        [Display(Name="OriginalValue")]
        public virtual decimal? OriginalValue { get; set; }
        
        [Column("al_payind")]
        [Display(Name="PaidIndicator")]
        public virtual string PaidIndicator { get; set; }
        
        [Column("_Calculation_enumdisplay_palloc_PaidIndicatorDisplayText")]
        [Display(Name="PaidIndicatorDisplayText")]
        public virtual string PaidIndicatorDisplayText { get; set; }
        
        [Column("al_payflag")]
        [Display(Name="PaidFlag")]
        public virtual decimal? PaidFlag { get; set; }
        
        /// <summary>
        /// PaidDate is nullable, unlike Date above, so rows may have no paid date and code reading
        /// it must handle null.
        /// </summary>
        [Column("al_payday")]
        [Display(Name="PaidDate")]
        public virtual DateTime? PaidDate { get; set; }
        
        [Column("al_ctype")]
        [Display(Name="CrType")]
        public virtual string CrType { get; set; }
        
        [Column("_Calculation_enumdisplay_palloc_CrTypeDisplayText")]
        [Display(Name="CrTypeDisplayText")]
        public virtual string CrTypeDisplayText { get; set; }
        
        [Column("al_rem")]
        [Display(Name="Remark")]
        public virtual string Remark { get; set; }
        
        [Column("_Calculation_enumdisplay_palloc_RemarkDisplayText")]
        [Display(Name="RemarkDisplayText")]
        public virtual string RemarkDisplayText { get; set; }
        
        [Column("al_cheq")]
        [Display(Name="Cheque")]
        public virtual string Cheque { get; set; }
        
        [Column("_Calculation_enumdisplay_palloc_ChequeDisplayText")]
        [Display(Name="ChequeDisplayText")]
        public virtual string ChequeDisplayText { get; set; }
        
        [Column("al_payee")]
        [Display(Name="PayeeName")]
        public virtual string PayeeName { get; set; }
        
        [Column("al_fcurr")]
        [Display(Name="CurrencyCode")]
        public virtual string CurrencyCode { get; set; }
        
        [Column("al_fval")]
        [Display(Name="ForeignValue")]
        public virtual decimal? ForeignValue { get; set; }
        
        [Column("al_fdval")]
        [Display(Name="ForeignDiscountValue")]
        public virtual decimal? ForeignDiscountValue { get; set; }
        
        [Column("al_forigvl")]
        [Display(Name="ForeignOrignalValue")]
        public virtual decimal? ForeignOrignalValue { get; set; }
        
        [Column("al_fdec")]
        [Display(Name="ForeignDecimalPlaces")]
        public virtual decimal? ForeignDecimalPlaces { get; set; }
        
        [Column("al_unique")]
        [Display(Name="UniqueField")]
        public virtual int? UniqueField { get; set; }
        
        [Column("al_acnt")]
        [Display(Name="BankAccountCode")]
        public virtual string BankAccountCode { get; set; }
        
        [Column("al_cntr")]
        [Display(Name="CostCentreCode")]
        public virtual string CostCentreCode { get; set; }
        
        /// <summary>
        /// These bool? flags have three states: NULL reads as null, distinct from false. A filter
        /// like AdvancedIndicator == true therefore leaves out both false and null rows.
        /// </summary>
        [Column("al_advind")]
        [Display(Name="AdvancedIndicator")]
        public virtual bool? AdvancedIndicator { get; set; }
        
        [Column("al_advtran")]
        [Display(Name="AdvancedSourceTran")]
        public virtual bool? AdvancedSourceTran { get; set; }
        
        [Column("al_preprd")]
        [Display(Name="PreviousPeriodIndicator")]
        public virtual bool? PreviousPeriodIndicator { get; set; }
        
        [Column("al_cnclchq")]
        [Display(Name="HoldsCancelledCheques")]
        public virtual string HoldsCancelledCheques { get; set; }
        
        [Column("al_bacsid")]
        [Display(Name="BacsSystem")]
        public virtual decimal? BacsSystem { get; set; }
        
        [Column("al_adjsv")]
        [Display(Name="SettlementDiscountVatAdjustment")]
        public virtual decimal? SettlementDiscountVatAdjustment { get; set; }
        
        [Column("_Calculation_enumdisplay_palloc_SettlementDiscountVatAdjustmentDisplayText")]
        [Display(Name="SettlementDiscountVatAdjustmentDisplayText")]
        public virtual string SettlementDiscountVatAdjustmentDisplayText { get; set; }
    
        /// <summary>
        /// No ForeignKey attribute is declared on these navigations, so EF Core conventions or
        /// model configuration decide which columns link them to this row. Being virtual lets
        /// lazy-loading proxies override them when that feature is enabled.
        /// </summary>
        public virtual PurchaseAccount PurchaseAccountsPl { get; set; }
        
        public virtual SystemExchangeRate SystemExchangeRate { get; set; }
        
        public virtual PurchaseTransaction PurchaseTransaction { get; set; }
    }
}
