/*
 * Maps each row of the dodoc table to a document entity for Entity Framework Core, keyed by
 * DocumentReference. Most column names match the ones the dohead purchase order mapping uses, but
 * this type adds on-order and printed fields and leaves out the image and back-to-back columns.
 * TotalValue is computed, not stored: it passes the raw TotalValue_INNER and DecimalPlaces to
 * OperaServiceHelper.PgfnFormatVal, and the Projectable attribute lets queries use that
 * expression. Two separate collections of POPOrderLine hang off each document.
 */
using ZalreZa.Helpers;
using Microsoft.EntityFrameworkCore;
using EntityFrameworkCore.Projectables;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace ZalreZa.OData.Company.Models {
    /// <summary>
    /// The class-level PrimaryKey and the property-level Key both name DocumentReference and must
    /// stay in step, or model building sees two different keys.
    /// </summary>
    [Table("dodoc")]
    [PrimaryKey("DocumentReference")]    
    public class POPUncommittedDocument {
        /// <summary>
        /// Mapped but not used as the key; identity and relationships go through DocumentReference.
        /// </summary>
        [Column("id")]
        [Display(Name="RecordId")]        
        public virtual int RecordId { get; set; }
        /// <summary>
        /// Non-nullable, so a NULL in datecreated or datemodified cannot be materialised into this
        /// entity.
        /// </summary>
        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]        
        public virtual System.DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]        
        public virtual System.DateTime RecordLastModifiedDate { get; set; }
        [Column("state")]
        [Display(Name="RecordStatus")]        
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// Each tracked row needs a unique, non-null value here, since it is the entity key.
        /// </summary>
        [Column("dc_ref")]
        [Display(Name="DocumentReference")]        
        [Key]
        public virtual string DocumentReference { get; set; }
        [Column("dc_account")]
        [Display(Name="PurchaseAccountCode")]        
        public virtual string PurchaseAccountCode { get; set; }
        [Column("dc_odisc")]
        [Display(Name="OverallDiscount")]        
        public virtual decimal? OverallDiscount { get; set; }
        /// <summary>
        /// Held as a nullable decimal; the paired display-text column below carries a text form,
        /// and the two are read independently with no link enforced here.
        /// </summary>
        [Column("dc_onorder")]
        [Display(Name="OnOrder")]        
        public virtual decimal? OnOrder { get; set; }
        /// <summary>
        /// Mapped as an ordinary column with no generation setting, so the source must expose this
        /// exact column name, and EF Core writes it back on save like any other property.
        /// </summary>
        [Column("_Calculation_enumdisplay_dodoc_OnOrderDisplayText")]
        [Display(Name="OnOrderDisplayText")]        
        public virtual string OnOrderDisplayText { get; set; }
        [Column("dc_printed")]
        [Display(Name="Printed")]        
        public virtual bool? Printed { get; set; }
        [Column("dc_cwcode")]
        [Display(Name="IntendedWarehouseReference")]        
        public virtual string IntendedWarehouseReference { get; set; }
        [Column("dc_delnam")]
        [Display(Name="DeliveryName")]        
        public virtual string DeliveryName { get; set; }
        [Column("dc_delad1")]
        [Display(Name="DeliveryAddress1")]        
        public virtual string DeliveryAddress1 { get; set; }
        [Column("dc_delad2")]
        [Display(Name="DeliveryAddress2")]        
        public virtual string DeliveryAddress2 { get; set; }
        [Column("dc_delad3")]
        [Display(Name="DeliveryAddress3")]        
        public virtual string DeliveryAddress3 { get; set; }
        [Column("dc_delad4")]
        [Display(Name="DeliveryAddress4")]        
        public virtual string DeliveryAddress4 { get; set; }
        [Column("dc_deladpc")]
        [Display(Name="DeliveryPostCode")]        
        public virtual string DeliveryPostCode { get; set; }
        [Column("dc_deltele")]
        [Display(Name="DeliveryPhoneNumber")]        
        public virtual string DeliveryPhoneNumber { get; set; }
        [Column("dc_delfax")]
        [Display(Name="DeliveryFaxNumber")]        
        public virtual string DeliveryFaxNumber { get; set; }
        [Column("dc_contact")]
        [Display(Name="Contact")]        
        public virtual string Contact { get; set; }
        [Column("dc_narr1")]
        [Display(Name="NarrativeLine1")]        
        public virtual string NarrativeLine1 { get; set; }
        [Column("dc_narr2")]
        [Display(Name="NarrativeLine2")]        
        public virtual string NarrativeLine2 { get; set; }
        [Column("dc_currcy")]
        [Display(Name="CurrencyCode")]        
        public virtual string CurrencyCode { get; set; }
        /// <summary>
        /// The three currency members are nullable, so callers must handle a missing rate, flag or
        /// place count; only TotalValue supplies a default, 0 for DecimalPlaces.
        /// </summary>
        [Column("dc_exrate")]
        [Display(Name="ExchangeRate")]        
        public virtual decimal? ExchangeRate { get; set; }
        [Column("dc_exmult")]
        [Display(Name="MuliplyIndicator")]        
        public virtual bool? MuliplyIndicator { get; set; }
        [Column("dc_dplace")]
        [Display(Name="DecimalPlaces")]        
        public virtual decimal? DecimalPlaces { get; set; }
        /// <summary>
        /// Precision(12, 0) sets twelve digits with zero scale in the model, so a fractional amount
        /// such as 99.5 cannot be held as is; use TotalValue when the formatted figure is needed.
        /// </summary>
        [Column("dc_totval")]
        [Display(Name="TotalValue")]        
        [Precision(12, 0)]
        public virtual decimal TotalValue_INNER { get; set; }
        /// <summary>
        /// Has no setter and no column, so it is never stored. Projectable lets EF Core expand it
        /// inside LINQ queries. For example, TotalValue_INNER 500 with DecimalPlaces null becomes
        /// PgfnFormatVal(500, "y", 0, 2), with the null replaced by 0 before the call.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal TotalValue => OperaServiceHelper.PgfnFormatVal(this.TotalValue_INNER, "y", this.DecimalPlaces ?? 0, 2);

        [Column("sq_crdate")]
        [Display(Name="DateCreated")]        
        public virtual System.DateTime? DateCreated { get; set; }
        /// <summary>
        /// Creation time is a string kept apart from the nullable creation date, so a full
        /// timestamp has to be built from both.
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name="TimeCreated")]        
        public virtual string TimeCreated { get; set; }
        [Column("sq_cruser")]
        [Display(Name="UserCreated")]        
        public virtual string UserCreated { get; set; }
        [Column("sq_amdate")]
        [Display(Name="DateLastAmendment")]        
        public virtual System.DateTime? DateLastAmendment { get; set; }
        [Column("sq_amtime")]
        [Display(Name="TimeLastAmended")]        
        public virtual string TimeLastAmended { get; set; }
        [Column("sq_amuser")]
        [Display(Name="UserLastAmended")]        
        public virtual string UserLastAmended { get; set; }
        [Column("sq_memo")]
        [Display(Name="Comments")]        
        public virtual string Comments { get; set; }
        [Column("dc_ref2")]
        [Display(Name="Reference")]        
        public virtual string Reference { get; set; }
        [Column("dc_prnstat")]
        [Display(Name="PrintStatus")]        
        public virtual string PrintStatus { get; set; }
        /// <summary>
        /// Like OnOrderDisplayText, this name must exist as a column in the source, and EF Core
        /// includes it in writes.
        /// </summary>
        [Column("_Calculation_enumdisplay_dodoc_PrintStatusDisplayText")]
        [Display(Name="PrintStatusDisplayText")]        
        public virtual string PrintStatusDisplayText { get; set; }
        [Column("dc_reqdat")]
        [Display(Name="DateRequired")]        
        public virtual System.DateTime? DateRequired { get; set; }
        [Column("dc_apemail")]
        [Display(Name="OriginatorEmail")]        
        public virtual string OriginatorEmail { get; set; }
        [Column("dc_apstat")]
        [Display(Name="ApOrderStatus")]        
        public virtual decimal? ApOrderStatus { get; set; }
        [Column("dc_apsmod")]
        [Display(Name="ApaStatusModified")]        
        public virtual System.DateTime? ApaStatusModified { get; set; }
        [Column("dc_denial")]
        [Display(Name="DenialReason")]        
        public virtual string DenialReason { get; set; }
        [Column("dc_apreca")]
        [Display(Name="RecalledBy")]        
        public virtual string RecalledBy { get; set; }
        [Column("dc_aprecdt")]
        [Display(Name="RecalledDate")]        
        public virtual System.DateTime? RecalledDate { get; set; }
        [Column("dc_apcln1")]
        [Display(Name="ClonedBy")]        
        public virtual string ClonedBy { get; set; }
        [Column("dc_apcln2")]
        [Display(Name="CloneOf")]        
        public virtual string CloneOf { get; set; }
        [Column("dc_apclnr")]
        [Display(Name="ClonedUser")]        
        public virtual string ClonedUser { get; set; }
        [Column("dc_apordr")]
        [Display(Name="ApaOrderReference")]        
        public virtual string ApaOrderReference { get; set; }
        [Column("dc_aperror")]
        [Display(Name="ErrorDetails")]        
        public virtual string ErrorDetails { get; set; }
        /// <summary>
        /// This collection and the next both hold POPOrderLine, so each must map to its own
        /// relationship in the line entity or in model configuration. Otherwise EF Core cannot keep
        /// them apart, and the same lines could appear under both.
        /// </summary>
        public virtual ICollection<POPOrderLine> POPOrderLinesRequisition { get; set; }
        /// <summary>
        /// Filled only when the query includes it or lazy loading is configured; it is independent
        /// of POPOrderLinesRequisition, and a line can belong to either one.
        /// </summary>
        public virtual ICollection<POPOrderLine> POPOrderLinesUncommitted { get; set; }
    }
}
