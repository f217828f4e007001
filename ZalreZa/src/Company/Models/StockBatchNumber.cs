/*
 * Maps one stock batch row from the cbatch table to an EF Core entity keyed by stock reference
 * plus batch number. Quantities and cost are stored raw in the *_INNER columns and exposed as
 * formatted values through projectable properties. These read the quantity and price settings of
 * the linked StockItemMinimal's StockProfileMinimal, and use fixed defaults when that chain is
 * null. The IUserStockItemMinimal members expose StockReference as a source and alias
 * StockItemMinimal as a target. Assigning ConversionTarget therefore sets the same navigation that
 * every formatted property reads.
 */
using System;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The primary key is the pair StockReference plus BatchNumber, also marked [Key] on both
    /// properties; RecordId is an ordinary column. Two instances with the same reference and batch
    /// are therefore the same entity to EF Core.
    /// </summary>
    [Table("cbatch")]
    [PrimaryKey(nameof(StockReference), nameof(BatchNumber))]
    public class StockBatchNumber : IUserStockItemMinimal
    {
        [Column("id"), Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        [Column("datecreated"), Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state"), Display(Name = "RecordStatus")]
        public virtual Int16 RecordStatus { get; set; }

        [Column("cb_cnref"), Display(Name = "StockReference"), Key]
        public virtual string StockReference { get; set; }

        [Column("cb_cubref"), Display(Name = "BatchNumber"), Key]
        public virtual string BatchNumber { get; set; }

        [Column("cb_slotno"), Display(Name = "SuppliersLotNumber")]
        public virtual string SuppliersLotNumber { get; set; }

        /// <summary>
        /// Raw stored quantity, with EF Core precision 12 and scale 0. Use this for arithmetic and
        /// filters, not the formatted BatchQuantity string.
        /// </summary>
        [Column("cb_qty"), Display(Name = "BatchQuantity"), Precision(12, 0)]
        public virtual decimal BatchQuantity_INNER { get; set; }

        /// <summary>
        /// Projectable expands this body into query expression trees wherever it is used. Rewrite
        /// turns each ?. into explicit null checks, because expression trees cannot hold
        /// null-conditional operators. Example: with StockItemMinimal null, the call becomes
        /// PgfnFormatQty(BatchQuantity_INNER, "D", 1, 2).
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string BatchQuantity => OperaServiceHelper.PgfnFormatQty(BatchQuantity_INNER, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", StockItemMinimal?.StockProfileMinimal?.Factor ?? 1, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);

        [Column("cb_moved"), Display(Name = "MovedQuantity"), Precision(12, 0)]
        public virtual decimal MovedQuantity_INNER { get; set; }

        /// <summary>
        /// Same formatting and fallbacks as BatchQuantity, applied to the moved quantity.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string MovedQuantity => OperaServiceHelper.PgfnFormatQty(MovedQuantity_INNER, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", StockItemMinimal?.StockProfileMinimal?.Factor ?? 1, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);

        [Column("cb_qtyret"), Display(Name = "ReturnQuantity"), Precision(12, 0)]
        public virtual decimal ReturnQuantity_INNER { get; set; }

        /// <summary>
        /// Same formatting and fallbacks as BatchQuantity, applied to the returned quantity.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string ReturnQuantity => OperaServiceHelper.PgfnFormatQty(ReturnQuantity_INNER, StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", StockItemMinimal?.StockProfileMinimal?.Factor ?? 1, StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
        [Column("cb_useby"), Display(Name = "UseByDate")]
        public virtual DateTime? UseByDate { get; set; }

        [Column("cb_sellby"), Display(Name = "SellByDate")]
        public virtual DateTime? SellByDate { get; set; }

        [Column("cb_status"), Display(Name = "UsedByApplications")]
        public virtual bool? UsedByApplications { get; set; }

        [Column("cb_return"), Display(Name = "HasBeenRToVD")]
        public virtual bool? HasBeenRToVD { get; set; }

        [Column("cb_chref"), Display(Name = "GrnReference")]
        public virtual string GrnReference { get; set; }

        [Column("cb_cgline"), Display(Name = "DeliveryLineNumber")]
        public virtual decimal? DeliveryLineNumber { get; set; }

        [Column("cb_crref"), Display(Name = "RtvReference")]
        public virtual string RtvReference { get; set; }

        [Column("cb_crline"), Display(Name = "RtvLineNumber")]
        public virtual decimal? RtvLineNumber { get; set; }

        [Column("cb_cost"), Display(Name = "CostPrice"), Precision(12, 0)]
        public virtual decimal CostPrice_INNER { get; set; }

        /// <summary>
        /// Unlike the quantity projections, this returns a decimal and calls PgfnFormatVal. It
        /// passes the profile code, PDecimalPlaces (1 when the chain is null) and a constant 2 as
        /// the last argument.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal CostPrice => OperaServiceHelper.PgfnFormatVal(CostPrice_INNER, StockItemMinimal?.StockProfileMinimal?.StockProfileCode ?? "", StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces ?? 1, 2);

        [Column("cb_lc"), Display(Name = "LandedCost")]
        public virtual decimal? LandedCost { get; set; }

        public virtual StockGRNLine StockGRNLine { get; set; }

        public virtual StockItem StockItem { get; set; }

        public virtual StockTraceableItem StockTraceableItem { get; set; }

        /// <summary>
        /// NotMapped overrides the Column attribute, so EF Core neither reads nor writes this
        /// value; it holds only what code assigns.
        /// </summary>
        [Column("_Calculation_joinfield_cbatch_StockTraceableItem_fbdbb65c8efe437e85b41867ded6d4f7"), Display(Name = "_Calculation_joinfield_cbatch_StockTraceableItem_fbdbb65c8efe437e85b41867ded6d4f7"), NotMapped]
        public virtual string _Calculation_joinfield_cbatch_StockTraceableItem_fbdbb65c8efe437e85b41867ded6d4f7 { get; set; }

        public virtual ICollection<StockTrackingOfItem> StockTrackingOfItems { get; set; }

        /// <summary>
        /// Also NotMapped, so it exists only on the object, never in the table.
        /// </summary>
        [Column("_Calculation_joinfield_cbatch_StockTrackingOfItems_f9d7e0122a704ba0a080b351fcee7582"), Display(Name = "_Calculation_joinfield_cbatch_StockTrackingOfItems_f9d7e0122a704ba0a080b351fcee7582"), NotMapped]
        public virtual string _Calculation_joinfield_cbatch_StockTrackingOfItems_f9d7e0122a704ba0a080b351fcee7582 { get; set; }

        /// <summary>
        /// Computed from StockReference, so it always equals it; NotMapped keeps it out of the
        /// table.
        /// </summary>
        [NotMapped]
        public string ConversionSource => StockReference;

        /// <summary>
        /// Has no storage of its own: setting it replaces StockItemMinimal. That changes the
        /// profile values every formatted quantity and CostPrice reads next.
        /// </summary>
        [NotMapped]
        public StockItemMinimal ConversionTarget
        {
            get => StockItemMinimal;
            set => StockItemMinimal = value;
        }

        /// <summary>
        /// The single navigation shared by the interface alias and all four formatted properties.
        /// </summary>
        public virtual StockItemMinimal StockItemMinimal { get; set; }
    }
}
