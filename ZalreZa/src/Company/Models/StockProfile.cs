/*
 * Maps the cfact table to an EF Core entity keyed on the text code cf_code. It holds a factor,
 * decimal places for quantities and prices, split-pack settings, and costing and traceability
 * flags. IssueQuantityDefault exposes the raw stored quantity as a formatted string through a
 * projectable expression, which lets the formatting be translated into queries.
 * ToStockProfileMinimal copies the five fields used for that formatting into a StockProfileMinimal
 * and replaces nulls with fixed defaults. Navigations link a stocktake profile, stock items and
 * supplier products.
 */
namespace ZalreZa.OData.Company.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Microsoft.EntityFrameworkCore;
    using EntityFrameworkCore.Projectables;

    [PrimaryKey("StockProfileCode")]
	[Table("cfact")]
	public class StockProfile
    {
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

        [Column("cf_code")]
        [Key]
        [Display(Name = "StockProfileCode")]
        public virtual string StockProfileCode { get; set; }

        [Column("cf_name")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }

        [Column("cf_factor")]
        [Display(Name = "Factor")]
        public virtual decimal? Factor { get; set; }

        [Column("cf_desc")]
        [Display(Name = "UnitDescription")]
        public virtual string UnitDescription { get; set; }

        /// <summary>
        /// ForeignDecimalOrFactor is a string that is passed straight into quantity formatting and
        /// copied into StockProfileMinimal. Its display-text companion below is mapped as an
        /// ordinary column.
        /// </summary>
        [Column("cf_factdp")]
        [Display(Name = "ForeignDecimalOrFactor")]
        public virtual string ForeignDecimalOrFactor { get; set; }

        [Column("_Calculation_enumdisplay_cfact_ForeignDecimalOrFactorDisplayText")]
        [Display(Name = "ForeignDecimalOrFactorDisplayText")]
        public virtual string ForeignDecimalOrFactorDisplayText { get; set; }

        [Column("cf_split")]
        [Display(Name = "SplitPack")]
        public virtual bool? SplitPack { get; set; }

        [Column("cf_dps")]
        [Display(Name = "QDecimalPlaces")]
        public virtual decimal? QDecimalPlaces { get; set; }

        [Column("cf_uplift")]
        [Display(Name = "SplitPackSurcharge")]
        public virtual decimal? SplitPackSurcharge { get; set; }

        [Column("cf_selldps")]
        [Display(Name = "PDecimalPlaces")]
        public virtual decimal? PDecimalPlaces { get; set; }

        [Column("cf_fifo")]
        [Display(Name = "Fifo")]
        public virtual bool? Fifo { get; set; }

        [Column("cf_aver")]
        [Display(Name = "AverageCost")]
        public virtual bool? AverageCost { get; set; }

        [Column("cf_stock")]
        [Display(Name = "StockItem")]
        public virtual bool? StockItem { get; set; }

        [Column("cf_sellupl")]
        [Display(Name = "SpUpLift")]
        public virtual decimal? SpUpLift { get; set; }

        /// <summary>
        /// The stored value has precision 12 and scale 0, so it holds whole numbers of up to 12
        /// digits. The projectable IssueQuantityDefault below passes it to
        /// OperaServiceHelper.PgfnFormatQty with ForeignDecimalOrFactor, Factor ?? 0 and
        /// QDecimalPlaces ?? 2. A profile with a null Factor and a null QDecimalPlaces therefore
        /// calls it with 0 and 2.
        /// </summary>
        [Column("cf_isqty")]
        [Display(Name = "IssueQuantityDefault")]
        [Precision(12, 0)]
        public virtual decimal IssueQuantityDefault_INNER { get; set; }

        /// <summary>
        /// Projectable version of the column.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string IssueQuantityDefault => ZalreZa.Helpers.OperaServiceHelper.PgfnFormatQty(IssueQuantityDefault_INNER, ForeignDecimalOrFactor, Factor ?? 0, QDecimalPlaces ?? 2);

        [Column("cf_moddate")]
        [Display(Name = "LastModified")]
        public virtual DateTime? LastModified { get; set; }

        [Column("cf_dfprice")]
        [Display(Name = "DefaultIssuePrice")]
        public virtual string DefaultIssuePrice { get; set; }

        [Column("cf_batch")]
        [Display(Name = "BatchTraceable")]
        public virtual bool? BatchTraceable { get; set; }

        [Column("cf_serial")]
        [Display(Name = "SerialTraceable")]
        public virtual bool? SerialTraceable { get; set; }

        [Column("cf_labour")]
        [Display(Name = "LabourItem")]
        public virtual bool? LabourItem { get; set; }

        /// <summary>
        /// StocktakeProfileCode is held as plain text next to the StocktakeProfile navigation, and
        /// no attribute in this class links the two.
        /// </summary>
        [Column("cf_takepr")]
        [Display(Name = "StocktakeProfileCode")]
        public virtual string StocktakeProfileCode { get; set; }

        [Column("cf_adjfifo")]
        [Display(Name = "FifoAdjustment")]
        public virtual bool? FifoAdjustment { get; set; }

        public virtual StockTakeProfile StocktakeProfile { get; set; }

        public virtual ICollection<StockItem> StockItems { get; set; }

        public virtual ICollection<POPSupplierProduct> POPSupplierProducts { get; set; }

        /// <summary>
        /// Builds a new, unattached StockProfileMinimal and fills its non-nullable decimals with
        /// defaults: QDecimalPlaces 2, Factor 1 and PDecimalPlaces 2. For example, a profile with a
        /// null Factor and QDecimalPlaces 3 yields Factor 1, QDecimalPlaces 3 and PDecimalPlaces 2.
        /// Factor defaults to 1 here but to 0 in IssueQuantityDefault, so the two paths pass
        /// different factors for the same null.
        /// </summary>
        public StockProfileMinimal ToStockProfileMinimal() => new()
        {
            StockProfileCode = StockProfileCode,
            ForeignDecimalOrFactor = ForeignDecimalOrFactor,
			QDecimalPlaces = QDecimalPlaces ?? 2,
            Factor = Factor ?? 1,
			PDecimalPlaces = PDecimalPlaces ?? 2
        };
    }
}
