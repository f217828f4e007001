/*
 * Maps each row of the dohead table to one purchase order entity for Entity Framework Core, keyed
 * by the order reference rather than the numeric id column. Most members are plain column mappings
 * that EF Core reads and writes as they are. TotalValue is the exception: it has no column and is
 * computed from TotalValue_INNER and DecimalPlaces through OperaServiceHelper.PgfnFormatVal. The
 * Projectable attribute lets that expression be expanded into queries. The POPOrderLines
 * collection links the order to its line entities.
 */
using ZalreZa.Helpers;
using Microsoft.EntityFrameworkCore;
using EntityFrameworkCore.Projectables;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace ZalreZa.OData.Company.Models {
    /// <summary>
    /// The key is declared twice, once on the class by name and once with Key on the property; the
    /// two must name the same property, or EF Core model building sees conflicting keys.
    /// </summary>
    [Table("dohead")]
    [PrimaryKey("PurchaseOrderReference")]    
    public class POPPurchaseOrder {
        /// <summary>
        /// Mapped but not the key, so EF Core treats it as an ordinary column; lookups and
        /// relationships go through PurchaseOrderReference instead.
        /// </summary>
        [Column("id")]
        [Display(Name="RecordId")]        
        public virtual int RecordId { get; set; }
        /// <summary>
        /// These two stamps are non-nullable DateTime, so a NULL in either column fails
        /// materialisation, while the sq_ audit dates below are nullable and tolerate it.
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
        /// Acts as the entity key, so it must be unique and non-null for each row EF Core tracks.
        /// </summary>
        [Column("dc_ref")]
        [Display(Name="PurchaseOrderReference")]        
        [Key]
        public virtual string PurchaseOrderReference { get; set; }
        [Column("dc_account")]
        [Display(Name="PurchaseAccountCode")]        
        public virtual string PurchaseAccountCode { get; set; }
        [Column("dc_odisc")]
        [Display(Name="OverallDiscount")]        
        public virtual decimal? OverallDiscount { get; set; }
        [Column("dc_cancel")]
        [Display(Name="CancelledOrder")]        
        public virtual bool? CancelledOrder { get; set; }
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
        [Column("dc_porder")]
        [Display(Name="PurchaseOrderImage")]        
        public virtual string PurchaseOrderImage { get; set; }
        [Column("dc_currcy")]
        [Display(Name="CurrencyCode")]        
        public virtual string CurrencyCode { get; set; }
        /// <summary>
        /// ExchangeRate, MultiplyIndicator and DecimalPlaces are all nullable, so code combining
        /// them must handle a missing value; TotalValue handles a null DecimalPlaces by passing 0.
        /// </summary>
        [Column("dc_exrate")]
        [Display(Name="ExchangeRate")]        
        public virtual decimal? ExchangeRate { get; set; }
        [Column("dc_exmult")]
        [Display(Name="MultiplyIndicator")]        
        public virtual bool? MultiplyIndicator { get; set; }
        [Column("dc_dplace")]
        [Display(Name="DecimalPlaces")]        
        public virtual decimal? DecimalPlaces { get; set; }
        /// <summary>
        /// Precision(12, 0) gives this raw column twelve digits and no scale in the model, so a
        /// fractional value such as 123.45 has no digits to be held in after the point. Queries and
        /// filters that want the formatted figure should use TotalValue instead.
        /// </summary>
        [Column("dc_totval")]
        [Display(Name="TotalValue")]        
        [Precision(12, 0)]
        public virtual decimal TotalValue_INNER { get; set; }
        /// <summary>
        /// With no setter and no Column attribute, this member is not stored. Projectable lets EF
        /// Core expand the expression when it is used inside a LINQ query, instead of needing it to
        /// be computed in memory. For example, a row with TotalValue_INNER 12345 and DecimalPlaces
        /// null calls PgfnFormatVal(12345, "y", 0, 2).
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal TotalValue => OperaServiceHelper.PgfnFormatVal(this.TotalValue_INNER, "y", this.DecimalPlaces ?? 0, 2);

        [Column("sq_crdate")]
        [Display(Name="DateCreated")]        
        public virtual System.DateTime? DateCreated { get; set; }
        /// <summary>
        /// The creation time is kept as a string, separate from the nullable date above, so a full
        /// timestamp needs both columns combined by the caller.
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
        [Display(Name="TimeLastAmendment")]        
        public virtual string TimeLastAmendment { get; set; }
        [Column("sq_amuser")]
        [Display(Name="UserLastAmended")]        
        public virtual string UserLastAmended { get; set; }
        [Column("sq_memo")]
        [Display(Name="Comments")]        
        public virtual string Comments { get; set; }
        [Column("dc_txtrep")]
        [Display(Name="TextImage")]        
        public virtual string TextImage { get; set; }
        [Column("dc_binrep")]
        [Display(Name="BinaryImage")]        
        public virtual bool? BinaryImage { get; set; }
        [Column("dc_ref2")]
        [Display(Name="Reference")]        
        public virtual string Reference { get; set; }
        [Column("dc_printed")]
        [Display(Name="PrintedFlag")]        
        public virtual bool? PrintedFlag { get; set; }
        [Column("dc_b2bord")]
        [Display(Name="BackToBackOrder")]        
        public virtual bool? BackToBackOrder { get; set; }
        [Column("dc_prnstat")]
        [Display(Name="PrintStatus")]        
        public virtual string PrintStatus { get; set; }
        /// <summary>
        /// Mapped like any stored column with no generation setting, so the source must expose a
        /// column with exactly this name. EF Core also includes it when it writes the entity.
        /// </summary>
        [Column("_Calculation_enumdisplay_dohead_PrintStatusDisplayText")]
        [Display(Name="PrintStatusDisplayText")]        
        public virtual string PrintStatusDisplayText { get; set; }
        [Column("dc_reqdat")]
        [Display(Name="DateRequired")]        
        public virtual System.DateTime? DateRequired { get; set; }
        [Column("dc_apemail")]
        [Display(Name="OriginatorEmail")]        
        public virtual string OriginatorEmail { get; set; }
        /// <summary>
        /// Stored as a nullable decimal rather than an enum, so any code comparing it must handle
        /// null and the numeric values as they appear in the column.
        /// </summary>
        [Column("dc_apstat")]
        [Display(Name="ApOrderStatus")]        
        public virtual decimal? ApOrderStatus { get; set; }
        [Column("dc_apsmod")]
        [Display(Name="ApStatusModified")]        
        public virtual System.DateTime? ApStatusModified { get; set; }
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
        /// Loaded only when included in a query or when lazy loading is set up; the foreign key and
        /// inverse side are defined on POPOrderLine or in model configuration, not here.
        /// </summary>
        public virtual ICollection<POPOrderLine> POPOrderLines { get; set; }
    }
}
