/*
 * Maps one row of the csplit table for Entity Framework Core: a batch split with its stock
 * reference, batch and split numbers, warehouse, bin location, release date, return-to-vendor
 * details and stocktake figures. Six quantity columns are stored as raw decimals with an _INNER
 * suffix: batch part, issued, RToV, discard, last counted and last stocktake adjustment. Each has
 * a projectable string companion that passes the raw value and the linked stock profile's settings
 * to OperaServiceHelper.PgfnFormatQty. The profile comes through StockItemMinimal, which
 * ConversionTarget reads and writes, while StockReference is exposed as ConversionSource.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;
using static ZalreZa.Enums;

namespace ZalreZa.OData.Company.Models
{
    [Table("csplit")]
    [PrimaryKey( nameof(RecordId) )]
    public class StockBatchSplit : IUserStockItemMinimal
    {
        [Column( "id" )]
        [Display(Name = "RecordId")]
        [Key]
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

        [Column( "cz_cnref" )]
        [Display( Name = "StockReference" )]
        public virtual string StockReference { get; set; }

        [Column( "cz_cubref" )]
        [Display( Name = "BatchNumber" )]
        public virtual string BatchNumber { get; set; }

        /// <summary>
        /// Unlike the _INNER quantities, this nullable decimal has no precision attribute and no
        /// formatted companion, so it is returned exactly as stored.
        /// </summary>
        [Column( "cz_split" )]
        [Display( Name = "SplitNumber" )]
        public virtual decimal? SplitNumber { get; set; }

        [Column( "cz_cwref" )]
        [Display( Name = "WarehouseReference" )]
        public virtual string WarehouseReference { get; set; }

        /// <summary>
        /// Raw stored quantity of this batch part, in a column with precision 12 and scale 0;
        /// BatchPartQuantity is the formatted text built from it.
        /// </summary>
        [Column( "cz_qty" )]
        [Display( Name = "BatchPartQuantity" )]
        [Precision(12,0)]
        public virtual decimal BatchPartQuantity_INNER { get; set; }

        /// <summary>
        /// Projectables rewrites each ?. into an explicit null test, so the whole call can sit
        /// inside a query expression. If no StockItemMinimal or no StockProfileMinimal is loaded,
        /// the helper receives "D", factor 1 and 2 decimal places in place of the profile's
        /// ForeignDecimalOrFactor, Factor and QDecimalPlaces.
        /// </summary>
        [Projectable( NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite )]
        public virtual string BatchPartQuantity => OperaServiceHelper.PgfnFormatQty(
                BatchPartQuantity_INNER,
                this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D",
                this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1,
                this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2
            );

        [Column( "cz_qtyiss" )]
        [Display( Name = "IssuedQuantity" )]
        [Precision(12,0)]
        public virtual decimal IssuedQuantity_INNER { get; set; }

        /// <summary>
        /// Same formatting rule as BatchPartQuantity, applied to the issued amount; each formatted
        /// property carries its own copy of the defaults, so a change to them has to be repeated in
        /// all six.
        /// </summary>
        [Projectable( NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite )]
        public virtual string IssuedQuantity => OperaServiceHelper.PgfnFormatQty(
                IssuedQuantity_INNER,
                this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D",
                this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1,
                this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2
            );

        [Column( "cz_qtyret" )]
        [Display( Name = "RToVQuantity" )]
        [Precision(12,0)]
        public virtual decimal RToVQuantity_INNER { get; set; }

        [Projectable( NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite )]
        public virtual string RToVQuantity => OperaServiceHelper.PgfnFormatQty(
                RToVQuantity_INNER,
                this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D",
                this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1,
                this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2
            );

        [Column( "cz_date" )]
        [Display( Name = "ReleasedDate" )]
        public virtual DateTime? ReleasedDate { get; set; }

        [Column( "cz_return" )]
        [Display( Name = "HasBeenRToVD" )]
        public virtual bool? HasBeenRToVD { get; set; }

        [Column( "cz_loc" )]
        [Display( Name = "LocationBinNumber" )]
        public virtual string LocationBinNumber { get; set; }

        [Column( "cz_crref" )]
        [Display( Name = "RtvReference" )]
        public virtual string RtvReference { get; set; }

        [Column( "cz_crline" )]
        [Display( Name = "RtvLineNumber" )]
        public virtual decimal? RtvLineNumber { get; set; }

        /// <summary>
        /// Raw discarded quantity. It is non-nullable and formatted through Discard, whereas
        /// ReturnDiscard below is a nullable decimal with no formatted companion.
        /// </summary>
        [Column( "cz_discard" )]
        [Display( Name = "Discard" )]
        [Precision(12,0)]
        public virtual decimal Discard_INNER { get; set; }

        [Projectable( NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite )]
        public virtual string Discard => OperaServiceHelper.PgfnFormatQty(
                Discard_INNER,
                this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D",
                this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1,
                this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2
            );

        [Column( "cz_retdsrd" )]
        [Display( Name = "ReturnDiscard" )]
        public virtual decimal? ReturnDiscard { get; set; }

        [Column( "cz_takedte" )]
        [Display( Name = "LastCountedDate" )]
        public virtual DateTime? LastCountedDate { get; set; }

        [Column( "cz_takeqty" )]
        [Display( Name = "LastCountedQuantity" )]
        [Precision(12,0)]
        public virtual decimal LastCountedQuantity_INNER { get; set; }

        [Projectable( NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite )]
        public virtual string LastCountedQuantity => OperaServiceHelper.PgfnFormatQty(
                LastCountedQuantity_INNER,
                this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D",
                this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1,
                this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2
            );

        /// <summary>
        /// Raw adjustment from the last stocktake, stored with scale 0 and formatted through
        /// LastStocktakeAdjustmentQuantity with the same profile defaults.
        /// </summary>
        [Column( "cz_takeadj" )]
        [Display( Name = "LastStocktakeAdjustmentQuantity" )]
        [Precision(12,0)]
        public virtual decimal LastStocktakeAdjustmentQuantity_INNER { get; set; }

        [Projectable( NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite )]
        public virtual string LastStocktakeAdjustmentQuantity => OperaServiceHelper.PgfnFormatQty(
                LastStocktakeAdjustmentQuantity_INNER,
                this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D",
                this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1,
                this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2
            );

        /// <summary>
        /// Navigations to the stock item and the warehouse; none of the formatted quantities read
        /// these, since they read StockItemMinimal instead.
        /// </summary>
        public virtual StockItem StockItem { get; set; }

        public virtual StockWarehouse Warehouse { get; set; }

        [NotMapped]
        public string? ConversionSource => this.StockReference;

        /// <summary>
        /// Shares storage with StockItemMinimal, so assigning a target here supplies the stock
        /// profile that every formatted quantity in this class reads. Until something is assigned
        /// or loaded, all six quantities fall back to the defaults.
        /// </summary>
        [NotMapped]
        public StockItemMinimal? ConversionTarget { get => this.StockItemMinimal; set => this.StockItemMinimal = value; }

        public virtual StockItemMinimal? StockItemMinimal { get; set; }
     

    }
}
