/*
 * Maps rows of the arline table to an Entity Framework Core entity with four navigations. Three
 * money columns, Amount, Discount and VatValue, are stored in _INNER properties with scale 0. Each
 * has a projectable counterpart that passes the stored value, the literal "y" and this row's own
 * ForeignCurrencyDecimalPlaces to PgfnFormatVal. Unlike CashbookEcbStatement, the decimal places
 * come from a column on the same row rather than from a navigation, so the computed amounts need
 * no join. The navigations carry no foreign key attributes, so their joins rest on conventions or
 * model configuration.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
#nullable disable
    [Table("arline")]
    [PrimaryKey(nameof(RecordId))]
    public class CashbookRecurringTransaction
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
        [Column("at_entry")]
        [Display(Name="EntryNumber")]
        public virtual string EntryNumber { get; set; }
        [Column("at_line")]
        [Display(Name="LineNo")]
        public virtual decimal? LineNo { get; set; }
        [Column("at_acnt")]
        [Display(Name="AccountCode")]
        public virtual string AccountCode { get; set; }
        [Column("at_cntr")]
        [Display(Name="CostCentreCode")]
        public virtual string CostCentreCode { get; set; }
        [Column("at_account")]
        [Display(Name="SourceAccountCode")]
        public virtual string SourceAccountCode { get; set; }
        [Column("at_cbtype")]
        [Display(Name="CashbookTypeCode")]
        public virtual string CashbookTypeCode { get; set; }
        [Column("at_entref")]
        [Display(Name="EntryReference")]
        public virtual string EntryReference { get; set; }
        [Column("at_comment")]
        [Display(Name="RefComment")]
        public virtual string RefComment { get; set; }
        [Column("at_ref2")]
        [Display(Name="Reference2")]
        public virtual string Reference2 { get; set; }
        [Column("at_fcurr")]
        [Display(Name="CurrencyCode")]
        public virtual string CurrencyCode { get; set; }
        /// <summary>
        /// ForeignCurrencyDecimalPlaces feeds all three computed amounts. When it is null, default
        /// gives 0, so a row with Amount_INNER 1250 and no value here calls PgfnFormatVal(1250,
        /// "y", 0, 2).
        /// </summary>
        [Column("at_fcdec")]
        [Display(Name="ForeignCurrencyDecimalPlaces")]
        public virtual decimal? ForeignCurrencyDecimalPlaces { get; set; }
        /// <summary>
        /// Stored with precision 12 and scale 0, so the column keeps whole numbers only, and Amount
        /// holds the computed form.
        /// </summary>
        [Column("at_value")]
        [Display(Name="Amount")]
        [Precision(12, 0)]
        public virtual decimal Amount_INNER { get; set; }
        /// <summary>
        /// Projectable lets EF Core Projectables replace Amount with this expression body when it
        /// appears in a LINQ query, so it can be used in Where and Select like a mapped column.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal Amount => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(Amount_INNER, "y", ForeignCurrencyDecimalPlaces ?? default, new decimal(2));
        /// <summary>
        /// Discount follows the same pattern as Amount. The raw value is stored here, and the
        /// computed value comes from the same call using the same decimal places.
        /// </summary>
        [Column("at_disc")]
        [Display(Name="Discount")]
        [Precision(12, 0)]
        public virtual decimal Discount_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal Discount => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(Discount_INNER, "y", ForeignCurrencyDecimalPlaces ?? default, new decimal(2));
        [Column("at_discnl")]
        [Display(Name="DiscountNominal")]
        public virtual string DiscountNominal { get; set; }
        [Column("at_vattyp")]
        [Display(Name="VatType")]
        public virtual string VatType { get; set; }
        [Column("at_vatcde")]
        [Display(Name="VatCode")]
        public virtual string VatCode { get; set; }
        /// <summary>
        /// VatValue is the third amount formatted with ForeignCurrencyDecimalPlaces. A change to
        /// how amounts are computed needs all three expressions kept in step.
        /// </summary>
        [Column("at_vatval")]
        [Display(Name="VatValue")]
        [Precision(12, 0)]
        public virtual decimal VatValue_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal VatValue => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatVal(VatValue_INNER, "y", ForeignCurrencyDecimalPlaces ?? default, new decimal(2));
        /// <summary>
        /// The print flags are nullable, so null is a third state, distinct from false, in filters.
        /// </summary>
        [Column("at_remit")]
        [Display(Name="RemitPrint")]
        public virtual bool? RemitPrint { get; set; }
        [Column("at_chqprn")]
        [Display(Name="ChequePrint")]
        public virtual bool? ChequePrint { get; set; }
        [Column("at_bacprn")]
        [Display(Name="BacsPrintFlag")]
        public virtual bool? BacsPrintFlag { get; set; }
        [Column("at_payee")]
        [Display(Name="PayeeCode")]
        public virtual string PayeeCode { get; set; }
        [Column("at_payname")]
        [Display(Name="PayeeName")]
        public virtual string PayeeName { get; set; }
        [Column("at_sort")]
        [Display(Name="SortCode")]
        public virtual string SortCode { get; set; }
        [Column("at_number")]
        [Display(Name="AccountNo")]
        public virtual string AccountNo { get; set; }
        [Column("at_ccdno")]
        [Display(Name="CreditCardNumber")]
        public virtual string CreditCardNumber { get; set; }
        [Column("at_ccddate")]
        [Display(Name="CreditCardExpiryDate")]
        public virtual DateTime? CreditCardExpiryDate { get; set; }
        /// <summary>
        /// The sq_ columns record creation and amendment details, with dates and times in separate
        /// columns. The times are strings, so ordering by them is textual.
        /// </summary>
        [Column("sq_memo")]
        [Display(Name="Memo")]
        public virtual string Memo { get; set; }
        [Column("sq_crdate")]
        [Display(Name="DateCreated")]
        public virtual DateTime? DateCreated { get; set; }
        [Column("sq_crtime")]
        [Display(Name="TimeCreated")]
        public virtual string TimeCreated { get; set; }
        [Column("sq_cruser")]
        [Display(Name="UserCreated")]
        public virtual string UserCreated { get; set; }
        [Column("sq_amdate")]
        [Display(Name="DateLastAmendment")]
        public virtual DateTime? DateLastAmendment { get; set; }
        [Column("sq_amtime")]
        [Display(Name="TimeLastAmendment")]
        public virtual string TimeLastAmendment { get; set; }
        [Column("sq_amuser")]
        [Display(Name="UserLastAmended")]
        public virtual string UserLastAmended { get; set; }
        [Column("at_ecb")]
        [Display(Name="ElectronicCashbookFlag")]
        public virtual bool? ElectronicCashbookFlag { get; set; }
        [Column("at_ecbtype")]
        [Display(Name="ElectronicCashbookType")]
        public virtual string ElectronicCashbookType { get; set; }
        [Column("at_srcco")]
        [Display(Name="SourceCompanyId")]
        public virtual string SourceCompanyId { get; set; }
        [Column("at_atpycd")]
        [Display(Name="BankReference")]
        public virtual string BankReference { get; set; }
        [Column("at_project")]
        [Display(Name="NominalProjectCode")]
        public virtual string NominalProjectCode { get; set; }
        [Column("at_job")]
        [Display(Name="NominalDepartmentCode")]
        public virtual string NominalDepartmentCode { get; set; }
        /// <summary>
        /// UniqueId is a plain string column and not a key. RecordId remains the only key.
        /// </summary>
        [Column("at_unique")]
        [Display(Name="UniqueId")]
        public virtual string UniqueId { get; set; }
        [Column("at_bic")]
        [Display(Name="Bic")]
        public virtual string Bic { get; set; }
        [Column("at_iban")]
        [Display(Name="Iban")]
        public virtual string Iban { get; set; }

        /// <summary>
        /// Each navigation is virtual, so EF Core proxies can override it when proxies are enabled.
        /// Without lazy loading or Include, each one is null after a query.
        /// </summary>
        public virtual CashbookRecurringEntry CashbookRecurringEntry { get; set; }
        public virtual NominalDepartment NominalDepartment { get; set; }
        public virtual CashbookPayeeName CashbookPayeeName { get; set; }
        public virtual NominalProject NominalProject { get; set; }
    }
#nullable restore
}
