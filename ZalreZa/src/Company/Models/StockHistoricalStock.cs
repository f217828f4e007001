/*
 * Maps one row of the chval table to an Entity Framework Core entity keyed by RecordId. Each row
 * holds a stock reference, warehouse, date, bin, quantities and values. The two quantity columns
 * use the same pattern as BOMWorkOrder: raw _INNER values are mapped to columns, and projectable
 * string properties format them with settings read through StockItemMinimal, using fixed defaults
 * when it is missing. StockReference is the conversion source for IUserStockItemMinimal.
 */
using ZalreZa.Helpers;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using EntityFrameworkCore.Projectables;
using static ZalreZa.Helpers.OperaServiceHelper;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Unlike BOMWorkOrder, the key here is the integer RecordId, so the model does not require
    /// StockReference, warehouse or date to be unique across rows.
    /// </summary>
    [Table("chval")]
    [PrimaryKey(nameof(RecordId))]
    public class StockHistoricalStock : Context.IUserStockItemMinimal
    {
        [Column("id")]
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

        [Column("cj_ref")]
        [Display(Name = "StockReference")]
        public virtual string StockReference { get; set; }

        [Column("cj_loc")]
        [Display(Name = "WarehouseReference")]
        public virtual string WarehouseReference { get; set; }

        [Column("cj_date")]
        [Display(Name = "Date")]
        public virtual DateTime? Date { get; set; }

        [Column("cj_bin")]
        [Display(Name = "BinNumber")]
        public virtual string BinNumber { get; set; }

        /// <summary>
        /// Raw stored quantity with precision 12 and scale 0. Only this property maps to cj_quan.
        /// </summary>
        [Column("cj_quan")]
        [Display(Name = "Quantity")]
        [Precision(12, 0)]
        public virtual decimal Quantity_INNER { get; set; }
        /// <summary>
        /// Passes the raw quantity to PgfnFormatQty with the profile's ForeignDecimalOrFactor,
        /// Factor and QDecimalPlaces. These default to "D", 1 and 2 wherever the chain to
        /// StockProfileMinimal breaks.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string Quantity => PgfnFormatQty(Quantity_INNER, this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1, this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);

        [Column("cj_costval")]
        [Display(Name = "CostValue")]
        public virtual decimal? CostValue { get; set; }

        [Column("cj_lc")]
        [Display(Name = "LandedCost")]
        public virtual decimal? LandedCost { get; set; }

        [Column("cj_sellval")]
        [Display(Name = "SellingValue")]
        public virtual decimal? SellingValue { get; set; }

        [Column("cj_wipval")]
        [Display(Name = "CompWipValue")]
        public virtual decimal? CompWipValue { get; set; }

        [Column("cj_wipqty")]
        [Display(Name = "CompWipQuantity")]
        [Precision(12, 0)]
        public virtual decimal CompWipQuantity_INNER { get; set; }
        /// <summary>
        /// Applies the same formatting as Quantity to cj_wipqty. CostValue, LandedCost and the
        /// other value columns here are mapped directly with no formatter.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string CompWipQuantity => PgfnFormatQty(CompWipQuantity_INNER, this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1, this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);

        [Column("cj_cost")]
        [Display(Name = "CostPrice")]
        public virtual decimal? CostPrice { get; set; }

        [Column("cj_sell")]
        [Display(Name = "SellingPrice")]
        public virtual decimal? SellingPrice { get; set; }

        public virtual StockPerWarehouse StockPerWarehouse { get; set; }

        public virtual StockWarehouse Warehouse { get; set; }

        public virtual StockItem StockItem { get; set; }

        #region StockItemMinimal
        /// <summary>
        /// NotMapped; gives interface-based code this row's StockReference.
        /// </summary>
        [NotMapped]
        public string ConversionSource => StockReference;
        /// <summary>
        /// NotMapped; reads and writes the StockItemMinimal navigation itself, so both names refer
        /// to one object.
        /// </summary>
        [NotMapped]
        public StockItemMinimal ConversionTarget { get => StockItemMinimal; set => this.StockItemMinimal = value; }

        public virtual StockItemMinimal StockItemMinimal { get; set; }
        #endregion
    }
}
