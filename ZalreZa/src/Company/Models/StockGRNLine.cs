/*
 * Maps one detail row of the cgline table to an entity keyed by GRN reference and line number.
 * Besides plain columns, it carries navigations to the header, account, warehouse, stock item and
 * related batch, serial, tracking and return lines. Quantity and money columns are stored in
 * *_INNER properties. Projectable getters pass those raw values, together with settings read
 * through StockItemMinimal.StockProfileMinimal, to OperaServiceHelper formatting functions. When
 * that navigation chain is not loaded in memory, the getters use constant defaults.
 * ToStockGRNLineMinimal copies the key, stock reference and stock item link into the lighter
 * StockGRNLineMinimal type.
 */
using ZalreZa.Helpers;
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZalreZa.OData.Company.Context;

namespace ZalreZa.OData.Company.Models
{
    // Stock GRN Detail.
    [PrimaryKey("GrnReference", "LineNumber")]
    [Table("cgline")]
    public class StockGRNLine : IUserStockItemMinimal
    {
        [Column("id")]
        [Display(Name = ("RecordId"))]
        public virtual System.Int32 RecordId { get; set; }

        [Column("datecreated")] 
        [Display(Name = ("RecordCreationDate"))]
        public virtual global::System.DateTime RecordCreationDate { get; set; }

        [Column("datemodified")] 
        [Display(Name = ("RecordLastModifiedDate"))]
        public virtual global::System.DateTime RecordLastModifiedDate { get; set; }

        [Column("state")] 
        [Display(Name = ("RecordStatus"))]
        public virtual global::System.Int16 RecordStatus { get; set; }

        /// <summary>
        /// First half of the composite key; the PrimaryKey attribute on the class fixes the key
        /// order as GrnReference, then LineNumber.
        /// </summary>
        [Key]
        [Column("ci_chref")]
        [Display(Name = ("GrnReference"))]
        public virtual System.String GrnReference { get; set; }

        /// <summary>
        /// Nullable although it is part of the key; ToStockGRNLineMinimal substitutes 1 when it is
        /// null.
        /// </summary>
        [Key]
        [Column("ci_line")]
        [Display(Name = ("LineNumber"))]
        public virtual global::System.Decimal? LineNumber { get; set; }

        [Column("ci_dnote")] 
        [Display(Name = ("DeliveryNoteReference"))]
        public virtual System.String DeliveryNoteReference { get; set; }

        [Column("ci_account")] 
        [Display(Name = ("PurchaseAccountCode"))]
        public virtual System.String PurchaseAccountCode { get; set; }

        [Column("ci_supref")] 
        [Display(Name = ("SupplierStockReference"))]
        public virtual System.String SupplierStockReference { get; set; }

        [Column("ci_desc")] 
        [Display(Name = ("SuppsDescription"))]
        public virtual System.String SuppsDescription { get; set; }

        [Column("ci_cnref")] 
        [Display(Name = ("StockReference"))]
        public virtual System.String StockReference { get; set; }

        [Column("ci_weight")] 
        [Display(Name = ("WeightReceived"))]
        public virtual System.Decimal? WeightReceived { get; set; }

        [Column("ci_condit")] 
        [Display(Name = ("ReceiptCondition"))]
        public virtual System.String ReceiptCondition { get; set; }

        /// <summary>
        /// Raw stored quantity; Precision(12, 0) gives the database column zero scale, so only
        /// whole numbers round-trip through EF.
        /// </summary>
        [Column("ci_qtyrcv")]
        [Display(Name = ("QuantityReceived"))]
        [Precision(12, 0)]
        public virtual System.Decimal QuantityReceived_INNER { get; set; }


        /// <summary>
        /// Projectable lets EF translate this getter body into the query when the property is
        /// selected or filtered. The Rewrite option turns the ?. operators into explicit null
        /// checks, because expression trees cannot contain them. If StockItemMinimal, its
        /// StockProfileMinimal or the individual setting is null, the call uses the format flag
        /// "D", factor 1.0 and 2 decimal places instead.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual String QuantityReceived
        {
            get
            {
                return OperaServiceHelper.PgfnFormatQty(QuantityReceived_INNER, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", StockItemMinimal?.StockProfileMinimal?.Factor ?? 1.0M, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2.00M);
            }
        }

 

        /// <summary>
        /// Raw assigned quantity, with the same zero-scale precision as the received quantity.
        /// </summary>
        [Column("ci_assgnd")]
        [Display(Name = ("QuantityAssigned"))]
        [Precision(12, 0)]
        public virtual System.Decimal QuantityAssigned_INNER { get; set; }


        /// <summary>
        /// Formats the assigned quantity with the same profile settings and fallbacks as
        /// QuantityReceived.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual String QuantityAssigned
        {
            get
            {
                return OperaServiceHelper.PgfnFormatQty(QuantityAssigned_INNER, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", StockItemMinimal?.StockProfileMinimal?.Factor ?? 1.0M, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2.00M);
            }
        }

 

        /// <summary>
        /// Raw released quantity, with zero-scale precision.
        /// </summary>
        [Column("ci_qtyrel")]
        [Display(Name = ("QuantityReleased"))]
        [Precision(12, 0)]
        public virtual System.Decimal QuantityReleased_INNER { get; set; }


        /// <summary>
        /// Same formatting path as QuantityReceived, applied to the released quantity.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual String QuantityReleased
        {
            get
            {
                return OperaServiceHelper.PgfnFormatQty(QuantityReleased_INNER, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", StockItemMinimal?.StockProfileMinimal?.Factor ?? 1.0M, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2.00M);
            }
        }

 

        /// <summary>
        /// Raw returned quantity, with zero-scale precision.
        /// </summary>
        [Column("ci_qtyret")]
        [Display(Name = ("QuantityRtvd"))]
        [Precision(12, 0)]
        public virtual System.Decimal QuantityRtvd_INNER { get; set; }


        /// <summary>
        /// Same formatting path as QuantityReceived, applied to the returned quantity.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual String QuantityRtvd
        {
            get
            {
                return OperaServiceHelper.PgfnFormatQty(QuantityRtvd_INNER, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", StockItemMinimal?.StockProfileMinimal?.Factor ?? 1.0M, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2.00M);
            }
        }

 

        /// <summary>
        /// Raw matched quantity, with zero-scale precision.
        /// </summary>
        [Column("ci_qtymat")]
        [Display(Name = ("QuantityMatched"))]
        [Precision(12, 0)]
        public virtual System.Decimal QuantityMatched_INNER { get; set; }


        /// <summary>
        /// Same formatting path as QuantityReceived, applied to the matched quantity.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual String QuantityMatched
        {
            get
            {
                return OperaServiceHelper.PgfnFormatQty(QuantityMatched_INNER, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", StockItemMinimal?.StockProfileMinimal?.Factor ?? 1.0M, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2.00M);
            }
        }

 

        /// <summary>
        /// Raw stored cost with zero-scale precision; the decimal exposed below is derived from it.
        /// </summary>
        [Column("ci_cost")]
        [Display(Name = ("UnitCost"))]
        [Precision(12, 0)]
        public virtual System.Decimal UnitCost_INNER { get; set; }


        /// <summary>
        /// Unlike the quantity getters, this one returns a decimal through PgfnFormatVal. It passes
        /// the profile code, PDecimalPlaces (1.0 when the chain is null) and a fixed 2.00 as the
        /// last argument.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual System.Decimal UnitCost
        {
            get
            {
                return OperaServiceHelper.PgfnFormatVal(UnitCost_INNER, StockItemMinimal?.StockProfileMinimal?.StockProfileCode ?? "", StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces ?? 1.0M, 2.00M);
            }
        }

 

        /// <summary>
        /// Raw stored delivery value, with zero-scale precision.
        /// </summary>
        [Column("ci_value")]
        [Display(Name = ("ValueOfDelivery"))]
        [Precision(12, 0)]
        public virtual System.Decimal ValueOfDelivery_INNER { get; set; }


        /// <summary>
        /// Derived in the same way as UnitCost, from the stored delivery value and the same profile
        /// settings.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual System.Decimal ValueOfDelivery
        {
            get
            {
                return OperaServiceHelper.PgfnFormatVal(ValueOfDelivery_INNER, StockItemMinimal?.StockProfileMinimal?.StockProfileCode ?? "", StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces ?? 1.0M, 2.00M);
            }
        }

 

        [Column("ci_bkware")] 
        [Display(Name = ("WarehouseBookedIntoReference"))]
        public virtual System.String WarehouseBookedIntoReference { get; set; }

        [Column("ci_reldate")] 
        [Display(Name = ("LastReleasedDate"))]
        public virtual global::System.DateTime? LastReleasedDate { get; set; }

        [Column("ci_towh")] 
        [Display(Name = ("DestinationWH"))]
        public virtual System.String DestinationWH { get; set; }

        /// <summary>
        /// Read straight from its column as a string; it does not go through the _INNER formatting
        /// path used by the quantities above.
        /// </summary>
        [Column("ci_balqty")] 
        [Display(Name = ("BalanceQuantity"))]
        public virtual System.String BalanceQuantity { get; set; }

        /// <summary>
        /// Also a plain string column, not derived from any _INNER value.
        /// </summary>
        [Column("ci_relqty")] 
        [Display(Name = ("QuantityToRelease"))]
        public virtual System.String QuantityToRelease { get; set; }

        [Column("ci_sfied")] 
        [Display(Name = ("Satisfied"))]
        public virtual System.Boolean? Satisfied { get; set; }

        [Column("ci_dcref")] 
        [Display(Name = ("PickedPOrderReference"))]
        public virtual System.String PickedPOrderReference { get; set; }

        /// <summary>
        /// Together with PickedPOrderReference, identifies the picked purchase order line.
        /// </summary>
        [Column("ci_dcline")] 
        [Display(Name = ("PickedPurchaseOrderLineNumber"))]
        public virtual System.Decimal? PickedPurchaseOrderLineNumber { get; set; }

        [Column("ci_delqual")] 
        [Display(Name = ("LastDelQuality"))]
        public virtual System.String LastDelQuality { get; set; }

        [Column("sq_memo")] 
        [Display(Name = ("Comments"))]
        public virtual System.String Comments { get; set; }

        [Column("ci_creator")] 
        [Display(Name = ("GrnOriginator"))]
        public virtual System.String GrnOriginator { get; set; }

        [Column("_Calculation_enumdisplay_cgline_GrnOriginatorDisplayText")] 
        [Display(Name = ("GrnOriginatorDisplayText"))]
        public virtual System.String GrnOriginatorDisplayText { get; set; }

        [Column("ci_woref")] 
        [Display(Name = ("PickedWOrderReference"))]
        public virtual System.String PickedWOrderReference { get; set; }

        [Column("ci_lc")] 
        [Display(Name = ("TotalLandedCost"))]
        public virtual System.Decimal? TotalLandedCost { get; set; }

        // Navigation properties :


        public virtual StockGRNHeader Grn { get; set; }

        /// <summary>
        /// Collection navigations are virtual, so EF can lazy-load them when proxies are enabled;
        /// otherwise they stay null until included.
        /// </summary>
        public virtual global::System.Collections.Generic.ICollection<StockBatchNumber> StockBatchNumbers { get; set; }

        public virtual PurchaseAccount PurchaseAccount { get; set; }

        public virtual StockPerWarehouse StockPerWarehouse { get; set; }

        public virtual StockWarehouse StockWarehouse { get; set; }

        public virtual StockGRNLinesMatched StockGRNLinesMatched { get; set; }

        public virtual StockItem StockItem { get; set; }

        public virtual global::System.Collections.Generic.ICollection<StockRTVLine> StockRTVLines { get; set; }

        public virtual global::System.Collections.Generic.ICollection<StockSerialNumber> StockSerialNumbers { get; set; }

        public virtual StockTransaction StockTransaction { get; set; }

        public virtual global::System.Collections.Generic.ICollection<StockTrackingOfItem> StockTrackingOfItems { get; set; }

        /// <summary>
        /// NotMapped keeps EF from treating this as a column; reading it returns StockReference.
        /// </summary>
        [NotMapped]
        public string ConversionSource { get => StockReference; }
        /// <summary>
        /// Reads and writes the same StockItemMinimal navigation that every formatted getter reads.
        /// Assigning a value here therefore changes what those getters return in memory.
        /// </summary>
        [NotMapped]
        public StockItemMinimal ConversionTarget 
        {
            get
            {
                return StockItemMinimal;
            }
            set
            {
                StockItemMinimal = value;
            }
        }

        /// <summary>
        /// Builds the minimal form of this line. A null LineNumber becomes 1, while a value such as
        /// 3 is copied as 3. The StockItemMinimal reference is shared with the new object, not
        /// cloned.
        /// </summary>
        public StockGRNLineMinimal ToStockGRNLineMinimal()
        {
            return new StockGRNLineMinimal()
            {
                GrnReference = GrnReference,
                LineNumber = LineNumber ?? 1,
                StockReference = StockReference,
                StockItemMinimal = StockItemMinimal
            };
        }

        /// <summary>
        /// The source of the profile settings that every formatted quantity and value property
        /// reads; when it is null, those properties fall back to their defaults.
        /// </summary>
        public virtual StockItemMinimal StockItemMinimal { get; set; }
    }
}
