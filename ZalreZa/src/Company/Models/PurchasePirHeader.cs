/*
 * Maps each row of the phead table to an Entity Framework Core entity for a purchase invoice
 * header. It covers the account, dates, two-tier settlement discount terms, foreign currency
 * figures, VAT registration flags, authorisation, creation and assignment stamps, and project
 * codes. The key is the string OurReference, not the integer id column. Navigations reach a
 * purchase lookup, the supplier account, an exchange rate and two child collections, and EF Core
 * fills them only when they are included or lazily loaded. One calculated join field is excluded
 * from the mapping, so EF Core never reads it from the table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models;

    /// <summary>
    /// PrimaryKey and the Key attribute on OurReference both choose the reference string as the
    /// key. Find, change tracking and identity resolution therefore use OurReference, and RecordId
    /// is just another column.
    /// </summary>
    [Table("phead")]
    [Microsoft.EntityFrameworkCore.PrimaryKey("OurReference")]
    public class PurchasePirHeader
    {
    
        /// <summary>
        /// This id is mapped but is not the key. EF Core will not let the key of a tracked entity
        /// change, so OurReference must be set before the entity is added or attached.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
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

        [Column("ph_account")]
        [Display(Name = "PurchaseAccountCode")]
        public virtual string PurchaseAccountCode { get; set; }

        [Column("ph_trdate")]
        [Display(Name = "InvoiceDate")]
        public virtual DateTime? InvoiceDate { get; set; }

        [Column("ph_trref")]
        [Display(Name = "OurReference")]
        [Key]
        public virtual string OurReference { get; set; }

        [Column("ph_supref")]
        [Display(Name = "SuppsReference")]
        public virtual string SuppsReference { get; set; }

        [Column("ph_taxdate")]
        [Display(Name = "TaxPoint")]
        public virtual DateTime? TaxPoint { get; set; }

        /// <summary>
        /// Settlement discounts come in two tiers. Each tier pairs a day count, held as a decimal
        /// rather than a date, with a percentage in the matching Settlement property.
        /// </summary>
        [Column("ph_set1day")]
        [Display(Name = "S1DiscountDays")]
        public virtual decimal? S1DiscountDays { get; set; }

        [Column("ph_set1")]
        [Display(Name = "Settlement1DiscountPercent")]
        public virtual decimal? Settlement1DiscountPercent { get; set; }

        [Column("ph_set2day")]
        [Display(Name = "S2DiscountDays")]
        public virtual decimal? S2DiscountDays { get; set; }

        [Column("ph_set2")]
        [Display(Name = "Settlement2DiscountPercent")]
        public virtual decimal? Settlement2DiscountPercent { get; set; }

        [Column("ph_dueday")]
        [Display(Name = "DueDate")]
        public virtual DateTime? DueDate { get; set; }

        [Column("ph_trtype")]
        [Display(Name = "TransactionType")]
        public virtual string TransactionType { get; set; }

        /// <summary>
        /// This property has a Column attribute and no NotMapped marker, so EF Core treats it as a
        /// stored column like the others, despite its generated-looking name.
        /// </summary>
        [Column("_Calculation_enumdisplay_phead_TransactionTypeDisplayText")]
        [Display(Name = "TransactionTypeDisplayText")]
        public virtual string TransactionTypeDisplayText { get; set; }

        [Column("ph_fcurr")]
        [Display(Name = "CurrencyCode")]
        public virtual string CurrencyCode { get; set; }

        /// <summary>
        /// The exchange rate, the multiply indicator and the decimal places are stored next to
        /// ForeignValue and ForeignBalance. No property here converts between currencies; each one
        /// only carries its column value.
        /// </summary>
        [Column("ph_fcrate")]
        [Display(Name = "CurrExchangeRate")]
        public virtual decimal? CurrExchangeRate { get; set; }

        /// <summary>
        /// Like every bool? flag in this class, it has three states: true, false, or null when the
        /// column is NULL.
        /// </summary>
        [Column("ph_fcm")]
        [Display(Name = "ForeignMultIndicator")]
        public virtual bool? ForeignMultIndicator { get; set; }

        [Column("ph_fcdec")]
        [Display(Name = "CurrDecimalPlaces")]
        public virtual decimal? CurrDecimalPlaces { get; set; }

        [Column("ph_fcval")]
        [Display(Name = "ForeignValue")]
        public virtual decimal? ForeignValue { get; set; }

        [Column("ph_fcmval")]
        [Display(Name = "ForeignBalance")]
        public virtual decimal? ForeignBalance { get; set; }

        [Column("ph_supanal")]
        [Display(Name = "SuppAnalysisCode")]
        public virtual string SuppAnalysisCode { get; set; }

        [Column("ph_suptype")]
        [Display(Name = "TypeSuppCode")]
        public virtual string TypeSuppCode { get; set; }

        [Column("ph_regctry")]
        [Display(Name = "VatRegistrationCountryPreference")]
        public virtual string VatRegistrationCountryPreference { get; set; }

        [Column("ph_regvat")]
        [Display(Name = "VatRegistration")]
        public virtual string VatRegistration { get; set; }

        [Column("ph_interbr")]
        [Display(Name = "InterBranch")]
        public virtual bool? InterBranch { get; set; }

        [Column("ph_country")]
        [Display(Name = "CtryOfSupply")]
        public virtual string CtryOfSupply { get; set; }

        [Column("ph_nrthire")]
        [Display(Name = "NorthernIrelandIndicator")]
        public virtual bool? NorthernIrelandIndicator { get; set; }

        /// <summary>
        /// The amounts are nullable decimals, so an unset column reads as null, and any arithmetic
        /// that mixes them gives null unless null is handled first.
        /// </summary>
        [Column("ph_trvalue")]
        [Display(Name = "Value")]
        public virtual decimal? Value { get; set; }

        [Column("ph_mval")]
        [Display(Name = "Balance")]
        public virtual decimal? Balance { get; set; }

        [Column("ph_vatval")]
        [Display(Name = "VatValue")]
        public virtual decimal? VatValue { get; set; }

        [Column("ph_mvat")]
        [Display(Name = "MatchedVatValue")]
        public virtual decimal? MatchedVatValue { get; set; }

        [Column("ph_posted")]
        [Display(Name = "PostedToPurchaseLedger")]
        public virtual bool? PostedToPurchaseLedger { get; set; }

        [Column("ph_author")]
        [Display(Name = "AuthorisedInvoice")]
        public virtual bool? AuthorisedInvoice { get; set; }

        [Column("ph_audate")]
        [Display(Name = "DateAuthorised")]
        public virtual DateTime? DateAuthorised { get; set; }

        /// <summary>
        /// Times are kept as strings, apart from their nullable date columns. To combine a date and
        /// time into one moment the string must be parsed, and this class does not fix the format.
        /// </summary>
        [Column("ph_autime")]
        [Display(Name = "TimeAuthorised")]
        public virtual string TimeAuthorised { get; set; }

        [Column("ph_auuser")]
        [Display(Name = "UserAuthorised")]
        public virtual string UserAuthorised { get; set; }

        [Column("sq_crdate")]
        [Display(Name = "DateCreated")]
        public virtual DateTime? DateCreated { get; set; }

        [Column("sq_crtime")]
        [Display(Name = "TimeCreated")]
        public virtual string TimeCreated { get; set; }

        [Column("sq_cruser")]
        [Display(Name = "UserCreated")]
        public virtual string UserCreated { get; set; }

        [Column("sq_memo")]
        [Display(Name = "Comments")]
        public virtual string Comments { get; set; }

        [Column("ph_setmark")]
        [Display(Name = "MarkIndicator")]
        public virtual bool? MarkIndicator { get; set; }

        /// <summary>
        /// Assignment uses the same split as authorisation: a string user, a string time and a
        /// nullable date.
        /// </summary>
        [Column("ph_assto")]
        [Display(Name = "AssignedTo")]
        public virtual string AssignedTo { get; set; }

        [Column("ph_asstime")]
        [Display(Name = "AssignedTime")]
        public virtual string AssignedTime { get; set; }

        [Column("ph_assdate")]
        [Display(Name = "AssignedDate")]
        public virtual DateTime? AssignedDate { get; set; }

        [Column("ph_project")]
        [Display(Name = "NominalProjectCode")]
        public virtual string NominalProjectCode { get; set; }

        [Column("ph_job")]
        [Display(Name = "NominalDepartmentCode")]
        public virtual string NominalDepartmentCode { get; set; }

        [Column("ph_revchrg")]
        [Display(Name = "ReverseCharge")]
        public virtual bool? ReverseCharge { get; set; }

        /// <summary>
        /// Each tier's VAT-after-discount amount pairs with the settlement tier of the same number
        /// above.
        /// </summary>
        [Column("ph_vatset1")]
        [Display(Name = "VatAftSettlementDiscount1")]
        public virtual decimal? VatAftSettlementDiscount1 { get; set; }

        [Column("ph_vatset2")]
        [Display(Name = "VatAftSettlementDiscount2")]
        public virtual decimal? VatAftSettlementDiscount2 { get; set; }

        /*--------------------------Forge.JoinField(s)--------------------------*/

        public virtual PurchaseLookup? PurchaseLookup { get; set; }

        /// <summary>
        /// NotMapped overrides the Column and Display attributes for EF Core. The property is left
        /// out of the model, so queries neither select nor save it, and it keeps whatever value
        /// code assigns, which is null on a new instance.
        /// </summary>
        [Column("_Calculation_joinfield_phead_PurchaseLookup_22bebd1f5d8846a188fbefda1b7edeae")]
        [Display(Name = "_Calculation_joinfield_phead_PurchaseLookup_22bebd1f5d8846a188fbefda1b7edeae")]
        [NotMapped]
        public virtual string _Calculation_joinfield_phead_PurchaseLookup_22bebd1f5d8846a188fbefda1b7edeae { get; set; }

        /*--------------------------Forge.JoinRelationship(s)--------------------------*/

        public virtual PurchaseAccount? PurchaseAccount { get; set; }

        /// <summary>
        /// No attribute in this class sets the columns this navigation joins on.
        /// </summary>
        public virtual SystemExchangeRate? SystemExchangeRate { get; set; }

        /// <summary>
        /// The collection navigations are nullable and have no initializer, so a new instance holds
        /// null here until EF Core loads related rows or a caller assigns a collection. Code that
        /// adds child rows must create the collection first.
        /// </summary>
        public virtual ICollection<PurchasePirLinesDetail>? PurchasePirLinesDetails { get; set; }

        /// <summary>
        /// This navigation follows the same null-until-loaded rule as the line details collection.
        /// </summary>
        public virtual ICollection<PurchasePirMatchTable>? PurchasePirMatchTables { get; set; }

}
