 /*
  * Maps each row of the pdealloct table to an Entity Framework Core entity, with one property per
  * column named by its Column attribute. The class is split into two partial parts: the first
  * holds the stored columns, and the second adds navigation properties to an allocation header, a
  * purchase transaction and a cashbook entry. Every property is virtual with a public getter and
  * setter. This lets EF Core fill and track each one, and lets a proxy subclass, such as a
  * lazy-loading proxy, override it.
  */
 using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

using ZalreZa.OData.Company.Models;



namespace ZalreZa.OData.Company.Models
    {
    [Table("pdealloct")]
    [PrimaryKey("RecordId")]

    public partial class PurchaseRectfdAllocTran 
        {
        /// <summary>
        /// The key is declared twice, by PrimaryKey on the class and by Key here, and both name
        /// RecordId, so EF Core sees one key on the id column. As a single int key it is by
        /// convention generated by the database on insert.
        /// </summary>
        [Column("id")]
        [Display(Name="RecordId")]
        [Key]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// These DateTime columns are not nullable, so a row holding NULL in either cannot be read
        /// into this entity. Nothing in this class sets them, so their values come from whoever
        /// saves the row.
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

        /// <summary>
        /// Nullable types such as decimal?, DateTime?, int? and bool? mirror columns that allow
        /// NULL. A NULL reads as null rather than zero or false, so code using these values must
        /// handle the missing case.
        /// </summary>
        [Column("pg_source")]
         [Display(Name="RecordSource")]
        public virtual decimal? RecordSource { get; set; }

        /// <summary>
        /// The Display name pairs this text column with RecordSource. TransactionTypeDisplayText
        /// and AdvanceIndicatorDisplayText pair with their coded columns in the same way.
        /// </summary>
        [Column("_Calculation_enumdisplay_pdealloct_RecordSourceDisplayText")]
         [Display(Name="RecordSourceDisplayText")]
        public virtual string RecordSourceDisplayText { get; set; }

        [Column("pg_trdate")]
         [Display(Name="TransactionDate")]
        public virtual DateTime? TransactionDate { get; set; }

        [Column("pg_ref1")]
         [Display(Name="Reference1")]
        public virtual string Reference1 { get; set; }

        [Column("pg_ref2")]
         [Display(Name="Reference2")]
        public virtual string Reference2 { get; set; }

        [Column("pg_trtype")]
         [Display(Name="TransactionType")]
        public virtual string TransactionType { get; set; }

        [Column("_Calculation_enumdisplay_pdealloct_TransactionTypeDisplayText")]
         [Display(Name="TransactionTypeDisplayText")]
        public virtual string TransactionTypeDisplayText { get; set; }

        [Column("pg_cbtype")]
         [Display(Name="CashbookTypeCode")]
        public virtual string CashbookTypeCode { get; set; }

        [Column("pg_aeacnt")]
         [Display(Name="CashbookAccountCode")]
        public virtual string CashbookAccountCode { get; set; }

        [Column("pg_aecntr")]
         [Display(Name="CashbookCostCentreCode")]
        public virtual string CashbookCostCentreCode { get; set; }

        /// <summary>
        /// Several columns come in pairs ending in 1 and 2, mapped to Before and After properties.
        /// The class stores both values as given and never derives one from the other or checks
        /// that they agree.
        /// </summary>
        [Column("pg_aeval1")]
         [Display(Name="CashbookValueBefore")]
        public virtual decimal? CashbookValueBefore { get; set; }

        [Column("pg_aeval2")]
         [Display(Name="CashbookValueAfter")]
        public virtual decimal? CashbookValueAfter { get; set; }

        [Column("pg_aeid")]
         [Display(Name="CashbookUniqueId")]
        public virtual int? CashbookUniqueId { get; set; }

        [Column("pg_nacnt")]
         [Display(Name="NominalAccountCode")]
        public virtual string NominalAccountCode { get; set; }

        [Column("pg_ncntr")]
         [Display(Name="NominalCostCentreCode")]
        public virtual string NominalCostCentreCode { get; set; }

        [Column("pg_trvalue")]
         [Display(Name="TransactionValue")]
        public virtual decimal? TransactionValue { get; set; }

        [Column("pg_vatval")]
         [Display(Name="VatValue")]
        public virtual decimal? VatValue { get; set; }

        [Column("pg_trbal1")]
         [Display(Name="TransactionBalanceBefore")]
        public virtual decimal? TransactionBalanceBefore { get; set; }

        [Column("pg_trbal2")]
         [Display(Name="TransactionBalanceAfter")]
        public virtual decimal? TransactionBalanceAfter { get; set; }

        [Column("pg_fcurr")]
         [Display(Name="ForeignCurrencyCode")]
        public virtual string ForeignCurrencyCode { get; set; }

        [Column("pg_fcrate")]
         [Display(Name="ForeignCurrencyRate")]
        public virtual decimal? ForeignCurrencyRate { get; set; }

        [Column("pg_fcdec")]
         [Display(Name="ForeignCurrencyDecPlaces")]
        public virtual decimal? ForeignCurrencyDecPlaces { get; set; }

        [Column("pg_fcval")]
         [Display(Name="ForeignCurrencyValue")]
        public virtual decimal? ForeignCurrencyValue { get; set; }

        [Column("pg_fcbal1")]
         [Display(Name="ForeignCurrencyBalanceBefore")]
        public virtual decimal? ForeignCurrencyBalanceBefore { get; set; }

        [Column("pg_fcbal2")]
         [Display(Name="ForeignCurrencyBalanceAfter")]
        public virtual decimal? ForeignCurrencyBalanceAfter { get; set; }

        /// <summary>
        /// This nullable bool has three states, so null is distinct from false.
        /// </summary>
        [Column("pg_fcmult")]
         [Display(Name="ForeignCurrencyMultiplies")]
        public virtual bool? ForeignCurrencyMultiplies { get; set; }

        [Column("pg_advance")]
         [Display(Name="AdvanceIndicator")]
        public virtual string AdvanceIndicator { get; set; }

        [Column("_Calculation_enumdisplay_pdealloct_AdvanceIndicatorDisplayText")]
         [Display(Name="AdvanceIndicatorDisplayText")]
        public virtual string AdvanceIndicatorDisplayText { get; set; }

        [Column("pg_nkacnt")]
         [Display(Name="BankAccountCode")]
        public virtual string BankAccountCode { get; set; }

        [Column("pg_nkcntr")]
         [Display(Name="CostCentreCode")]
        public virtual string CostCentreCode { get; set; }

        [Column("pg_nkbal1")]
         [Display(Name="NominalValueBefore")]
        public virtual decimal? NominalValueBefore { get; set; }

        [Column("pg_nkbal2")]
         [Display(Name="NominalValueAfter")]
        public virtual decimal? NominalValueAfter { get; set; }

        [Column("pg_entry")]
         [Display(Name="CashbookEntry")]
        public virtual string CashbookEntry { get; set; }

        [Column("pg_removed")]
         [Display(Name="TransactionRemoved")]
        public virtual bool? TransactionRemoved { get; set; }

        [Column("pg_postid")]
         [Display(Name="PostingUniqueId")]
        public virtual string PostingUniqueId { get; set; }

        [Column("pg_trid")]
         [Display(Name="TransactionLineId")]
        public virtual int? TransactionLineId { get; set; }

        [Column("pg_pfid")]
         [Display(Name="HeaderTableId")]
        public virtual int? HeaderTableId { get; set; }

        [Column("pg_xratadj")]
         [Display(Name="ExchangeRateAdjustment")]
        public virtual bool? ExchangeRateAdjustment { get; set; }

    }

 public partial class PurchaseRectfdAllocTran 
        {
        /// <summary>
        /// None of these navigation properties carries a ForeignKey attribute, so the columns
        /// linking them are chosen by EF Core conventions or model configuration, not by this
        /// class. Each one stays null until it is loaded by Include, lazy loading or relationship
        /// fixup.
        /// </summary>
        public virtual PurchaseRectfdAllocation Header { get; set; }
        public virtual PurchaseTransaction PurchaseTransaction { get; set; }
        /// <summary>
        /// The name cannot be CashbookEntry because that name is already taken by the string
        /// property mapped to pg_entry.
        /// </summary>
        public virtual CashbookEntry CashbookEntryPurchaseRectify { get; set; }
        }

}
